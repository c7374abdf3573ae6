/*
 * Entity for one activity row, which owns its BleData rows through BleDatas and is linked to a
 * User and, optionally, a RoutineItem. Its Delete override removes the child BleData rows with SQL
 * first. It then marks the activity itself for removal in the context.
 */
namespace Shared.Model
{
    using System;
    using System.Collections.Generic;

    [Serializable]
    public class Activity : TableBase
    {
        public Activity()
        {
            // Starts with an empty set, so BleDatas is never null on a newly built activity.
            this.BleDatas = new HashSet<BleData>();
        }

        /// <summary>
        /// This overrides the global Id
        /// </summary>
        public override String Id { get; set; }
        public  string UserId { set; get; }
        public  string Title { set; get; }
        public bool Indoor { set; get; }
        public  int Seconds { set; get; }
        public  int Type { set; get; }
        public  DateTime DateCreated { set; get; }
        public  DateTime DateModified { set; get; }
        public string GhostId { set; get; }
        public DateTime? StartTime { set; get; }
        public DateTime? EndTime { set; get; }
        public string RoutineItemId { set; get; }
        public double? Lat { set; get; }
        public double? Long { set; get; }
        public bool HasBleData { set; get; }
        public bool IsDeleted { set; get; }
        public DateTime? TimeSynced { set; get; }


    
        /// <summary>
        /// JavaScriptSerializer skips this navigation property. ApplyToOverrides keeps it skipped
        /// on subclasses that override the virtual property, so serializing an activity does not
        /// pull in its user, routine item or readings.
        /// </summary>
        [System.Web.Script.Serialization.ScriptIgnore(ApplyToOverrides = true)]
        public virtual RoutineItem RoutineItem { get; set; }
        [System.Web.Script.Serialization.ScriptIgnore(ApplyToOverrides = true)]
        public virtual User User { get; set; }
        [System.Web.Script.Serialization.ScriptIgnore(ApplyToOverrides = true)]
        public virtual ICollection<BleData> BleDatas { get; set; }

        /// <summary>
        /// Cascade delete child entities
        /// </summary>
        /// <param name="DBContext"></param>
        public override void Delete(MinoVexEntities DBContext, DateTime CurrentUTC)
        {
            // delete child entities
            if (!String.IsNullOrWhiteSpace(this.Id))
            {
                // The @p0 placeholder is bound to Id. The statement runs against the database at
                // once, not at SaveChanges.
                string query = "DELETE FROM BleData WHERE ActivityId = @p0";
                DBContext.Database.ExecuteSqlCommand(query, Id);
            }
            // Only marks the activity as deleted in the context; the row goes at the next
            // SaveChanges, after the BleData rows are already gone.
            DBContext.Activities.Remove(this);
        }
    }
}
