/*
 * Entity holding CoachId, UserId and an integer Status, plus two User navigation properties, Coach
 * and User, both skipped by JavaScriptSerializer. There is no Delete override, so calling Delete
 * on it removes nothing.
 */
namespace Shared.Model
{
    using System;

    [Serializable]
    public class PendingCoachInvited : TableBase
    {
        /// <summary>
        /// This overrides the global Id
        /// </summary>
        public override String Id { get; set; }
        public  string UserId { set; get; }
        public  string CoachId { set; get; }
        public  int Status { set; get; }
        public  DateTime DateCreated { set; get; }
        public  DateTime DateModified { set; get; }

    
        [System.Web.Script.Serialization.ScriptIgnore(ApplyToOverrides = true)]
        public virtual User Coach { get; set; }
        [System.Web.Script.Serialization.ScriptIgnore(ApplyToOverrides = true)]
        public virtual User User { get; set; }
    }
}
