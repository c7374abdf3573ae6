/*
 * Holds name, principal_id, diagram_id, a nullable version and a binary definition; Id is
 * inherited from TableBase, not overridden.
 */
namespace Shared.Model
{
    using System;

    [Serializable]
    public class sysdiagram : TableBase
    {
        public  string name { set; get; }
        public  int principal_id { set; get; }
        public  int diagram_id { set; get; }
        public int? version { set; get; }
        public  byte[] definition { set; get; }
    }
}
