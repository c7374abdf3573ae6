/*
 * Entity for one entry of a routine, carrying Order, ActivityType, Setting, Instruction, StartDate
 * and EndDate, and the activities recorded against it. Deleting it keeps those activities and only
 * unlinks them.
 */
namespace Shared.Model
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    [Serializable]
    public class RoutineItem : TableBase
    {
        public override void Delete(MinoVexEntities DBContext, DateTime CurrentUTC)
        {
            // Clears each linked activity's RoutineItemId, so the activities stay in the database
            // once the item row is removed. ToList copies the set before the loop.
            Activities.ToList().ForEach(t => t.RoutineItemId = null);
            DBContext.RoutineItems.Remove(this);
        }

        public RoutineItem()
        {
            this.Activities = new HashSet<Activity>();
        }

        /// <summary>
        /// This overrides the global Id
        /// </summary>
        public override String Id { get; set; }
        public  string RoutineId { set; get; }
        public  int ActivityType { set; get; }
        public  int Order { set; get; }
        public  DateTime DateCreated { set; get; }
        public  DateTime DateModified { set; get; }
        public  string Setting { set; get; }
        public  string Instruction { set; get; }
        public  DateTime StartDate { set; get; }
        public  DateTime EndDate { set; get; }


    
        [System.Web.Script.Serialization.ScriptIgnore(ApplyToOverrides = true)]
        public virtual ICollection<Activity> Activities { get; set; }
        [System.Web.Script.Serialization.ScriptIgnore(ApplyToOverrides = true)]
        public virtual Routine Routine { get; set; }
    }
}
