/*
 * Entity for a routine with a CoachId, holding its RoutineItems and RoutineAssigns. Delete
 * cascades by hand: each item and each assignment is deleted through its own Delete before the
 * routine itself is removed. This way, all three kinds of row are marked together for the next
 * SaveChanges.
 */
namespace Shared.Model
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    [Serializable]
    public class Routine : TableBase
    {
        public override void Delete(MinoVexEntities DBContext, DateTime CurrentUTC)
        {
            // ToList copies each collection first, because a child's Remove can change the
            // navigation collection while it is being walked. Items go first, so their activities
            // have RoutineItemId cleared and survive.
            this.RoutineItems.ToList().ForEach(t=>t.Delete(DBContext,CurrentUTC));
            this.RoutineAssigns.ToList().ForEach(t=>t.Delete(DBContext, CurrentUTC));
            DBContext.Routines.Remove(this);
        }

        public Routine()
        {
            // Both sets start empty, so Delete can iterate them on a new routine without a null
            // check.
            this.RoutineAssigns = new HashSet<RoutineAssign>();
            this.RoutineItems = new HashSet<RoutineItem>();
        }

        /// <summary>
        /// This overrides the global Id
        /// </summary>
        public override String Id { get; set; }
        public  string CoachId { set; get; }
        public  string Name { set; get; }
        public  string Description { set; get; }
        public  DateTime DateCreated { set; get; }
        public  DateTime DateModified { set; get; }
        public  int Difficulty { set; get; }
        public  int Duration { set; get; }
        public  int Category { set; get; }
        public bool IsReminder { set; get; }

    
        [System.Web.Script.Serialization.ScriptIgnore(ApplyToOverrides = true)]
        public virtual User Coach { get; set; }
        [System.Web.Script.Serialization.ScriptIgnore(ApplyToOverrides = true)]
        public virtual ICollection<RoutineAssign> RoutineAssigns { get; set; }
        [System.Web.Script.Serialization.ScriptIgnore(ApplyToOverrides = true)]
        public virtual ICollection<RoutineItem> RoutineItems { get; set; }
    }
}
