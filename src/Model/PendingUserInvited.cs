/*
 * Like PendingCoachInvited, with CoachId, UserId, Status and two User navigation properties, but
 * it also keeps UserEmail, FirstName and LastName as columns. There is no Delete override, so
 * calling Delete on it removes nothing.
 */
namespace Shared.Model
{
    using System;

    [Serializable]
    public class PendingUserInvited : TableBase
    {
        /// <summary>
        /// This overrides the global Id
        /// </summary>
        public override String Id { get; set; }
        public  string UserId { set; get; }
        public  string CoachId { set; get; }
        public  string UserEmail { set; get; }
        public  int Status { set; get; }
        public  DateTime DateCreated { set; get; }
        public  DateTime DateModified { set; get; }
        public  string FirstName { set; get; }
        public  string LastName { set; get; }


    
        [System.Web.Script.Serialization.ScriptIgnore(ApplyToOverrides = true)]
        public virtual User Coach { get; set; }
        [System.Web.Script.Serialization.ScriptIgnore(ApplyToOverrides = true)]
        public virtual User User { get; set; }
    }
}
