/*
 * Entity linking a Routine to a User through RoutineId and UserId. Its Delete removes only this
 * row from the context and leaves the routine and user in place; Routine.Delete calls it for each
 * assignment.
 */
namespace Shared.Model
{
    using System;
    using System.Collections.Generic;

    [Serializable]
    public class RoutineAssign : TableBase
    {
        public override void Delete(MinoVexEntities DBContext, DateTime CurrentUTC)
        {
            DBContext.RoutineAssigns.Remove(this);
        }

        /// <summary>
        /// This overrides the global Id
        /// </summary>
        public override String Id { get; set; }
        public  string RoutineId { set; get; }
        public  string UserId { set; get; }
        public  DateTime DateCreated { set; get; }
        public  DateTime DateModified { set; get; }

    
        [System.Web.Script.Serialization.ScriptIgnore(ApplyToOverrides = true)]
        public virtual Routine Routine { get; set; }
        [System.Web.Script.Serialization.ScriptIgnore(ApplyToOverrides = true)]
        public virtual User User { get; set; }
    }
}
