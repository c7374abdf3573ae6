/*
 * Entity with the same scalar columns as Activity, except IsDeleted and TimeSynced, and with no
 * navigation properties. It does not override Delete, so calling Delete on it runs the empty
 * TableBase version and removes nothing.
 */
namespace Shared.Model
{
    using System;

    [Serializable]
    public class ActivityDelete : TableBase
    {
        /// <summary>
        /// This overrides the global Id
        /// </summary>
        public override String Id { get; set; }
        public string UserId { set; get; }
        public string Title { set; get; }
        public bool Indoor { set; get; }
        public int Seconds { set; get; }
        public int Type { set; get; }
        public DateTime DateCreated { set; get; }
        public DateTime DateModified { set; get; }
        public string GhostId { set; get; }
        public DateTime? StartTime { set; get; }
        public DateTime? EndTime { set; get; }
        public string RoutineItemId { set; get; }
        public double? Lat { set; get; }
        public double? Long { set; get; }
        public bool HasBleData { set; get; }
    }
}
