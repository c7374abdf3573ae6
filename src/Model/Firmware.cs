/*
 * Row holding FirmwareURL, Name, an IsPublished flag and two integers, SourceNumber and
 * TargetNumber. There is no Delete override, so TableBase.Delete does nothing for it.
 */
namespace Shared.Model
{
    using System;

    [Serializable]
    public class Firmware : TableBase
    {
        /// <summary>
        /// This overrides the global Id
        /// </summary>
        public override String Id { get; set; }
        public  string FirmwareURL { set; get; }
        public  string Name { set; get; }
        public  bool IsPublished { set; get; }
        public  DateTime DateCreated { set; get; }
        public  DateTime DateModified { set; get; }
        public int SourceNumber { set; get; }
        public int TargetNumber { set; get; }
    }
}
