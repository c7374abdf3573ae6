/*
 * Only adds ActivityId; Id is inherited from TableBase rather than overridden.
 */
namespace Shared.Model
{
    using System;

    [Serializable]
    public class EmailSent : TableBase
    {
        public string ActivityId { set; get; }
    }
}
