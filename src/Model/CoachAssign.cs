/*
 * Entity linking two users through UserId and CoachId, with matching Coach and User navigation
 * properties. Its Delete removes only this row from the context, marking it for deletion at the
 * next SaveChanges, and neither user is touched.
 */
namespace Shared.Model
{
    using System;

    [Serializable]
    public class CoachAssign : TableBase
    {
        public override void Delete(MinoVexEntities DBContext, DateTime CurrentUTC)
        {
            DBContext.CoachAssigns.Remove(this);
        }

        /// <summary>
        /// This overrides the global Id
        /// </summary>
        public override String Id { get; set; }
        public  string UserId { set; get; }
        public  string CoachId { set; get; }
        public  DateTime DateCreated { set; get; }
        public  DateTime DateModified { set; get; }

    
        [System.Web.Script.Serialization.ScriptIgnore(ApplyToOverrides = true)]
        public virtual User Coach { get; set; }
        [System.Web.Script.Serialization.ScriptIgnore(ApplyToOverrides = true)]
        public virtual User User { get; set; }
    }
}
