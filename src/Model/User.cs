/*
 * Entity for a user, holding profile and account columns and every collection of rows that
 * references a user. GetLastActivityDate asks the database for the user's newest activity, but it
 * neither reads nor sets the LastActivityDate property. There is no Delete override, so
 * TableBase.Delete removes nothing for a user.
 */
namespace Shared.Model
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    [Serializable]
    public class User : TableBase
    {
        /// <summary>
        /// Plain column with no logic here; GetLastActivityDate computes the same kind of value but
        /// does not store it in this property.
        /// </summary>
        public  DateTime? LastActivityDate { set; get; }

        /// <summary>
        /// Filters activities by this.Id, sorts by DateCreated newest first and takes one, so the
        /// database returns at most one row. For a user with activities created at two different
        /// times, the later DateCreated is returned; with none, the result is null.
        /// </summary>
        public DateTime? GetLastActivityDate(MinoVexEntities model)
        {
            // efficient query to fetch the latest activity
            var lastActivity = model
                .Activities
                .Where(t => t.UserId == this.Id)
                .OrderByDescending(t => t.DateCreated)
                .Take(1)
                .FirstOrDefault();

            if (lastActivity != null)
                return lastActivity.DateCreated;
            else
                return null;
        }

        public User()
        {
            // Each collection starts empty, so navigation properties are never null on a new user.
            this.Activities = new HashSet<Activity>();
            // UserAssigns and CoachAssigns both hold CoachAssign rows because CoachAssign
            // references User twice, as Coach and as User. The same reason explains the two
            // PendingCoachInvited and two PendingUserInvited sets. Which set matches which
            // reference comes from the model mapping, not from these names.
            this.UserAssigns = new HashSet<CoachAssign>();
            this.CoachAssigns = new HashSet<CoachAssign>();
            this.PasswordResets = new HashSet<PasswordReset>();
            this.PendingCoachInvites = new HashSet<PendingCoachInvited>();
            this.PendingCoachInviteds = new HashSet<PendingCoachInvited>();
            this.PendingUserInviteds = new HashSet<PendingUserInvited>();
            this.PendingUserInvites = new HashSet<PendingUserInvited>();
            this.Routines = new HashSet<Routine>();
            this.RoutineAssigns = new HashSet<RoutineAssign>();
        }

        /// <summary>
        /// This overrides the global
        /// </summary>
        public override String Id { get; set; }
        public  int Height { set; get; }
        public  int HRZone1 { set; get; }
        public  int HRZone2 { set; get; }
        public  int HRZone3 { set; get; }
        public  int HRZone4 { set; get; }
        public  int HRZone5 { set; get; }
        public  int MaxHR { set; get; }
        public  int RestHR { set; get; }
        public  DateTime DOB { set; get; }
        public  double Weight { set; get; }
        public  string Email { set; get; }
        public  string FirstName { set; get; }
        public  string LastName { set; get; }
        public  string Gender { set; get; }
        public  DateTime DateCreated { set; get; }
        public  DateTime DateModified { set; get; }
        public  string Pic { set; get; }
        public  string Password { set; get; }
        public  int AccessLevel { set; get; }
        public string Salt { set; get; }
        public bool isEnabled { set; get; }
        public string Title { set; get; }
        public string Description { set; get; }


    


        /// <summary>
        /// Ignored by JavaScriptSerializer, like every collection below, so serializing a user
        /// emits its columns and none of its related rows.
        /// </summary>
        [System.Web.Script.Serialization.ScriptIgnore(ApplyToOverrides = true)]
        public virtual ICollection<Activity> Activities { get; set; }
        [System.Web.Script.Serialization.ScriptIgnore(ApplyToOverrides = true)]
        public virtual ICollection<CoachAssign> UserAssigns { get; set; }
        [System.Web.Script.Serialization.ScriptIgnore(ApplyToOverrides = true)]
        public virtual ICollection<CoachAssign> CoachAssigns { get; set; }
        [System.Web.Script.Serialization.ScriptIgnore(ApplyToOverrides = true)]
        public virtual ICollection<PasswordReset> PasswordResets { get; set; }
        [System.Web.Script.Serialization.ScriptIgnore(ApplyToOverrides = true)]
        public virtual ICollection<PendingCoachInvited> PendingCoachInvites { get; set; }
        [System.Web.Script.Serialization.ScriptIgnore(ApplyToOverrides = true)]
        public virtual ICollection<PendingCoachInvited> PendingCoachInviteds { get; set; }
        [System.Web.Script.Serialization.ScriptIgnore(ApplyToOverrides = true)]
        public virtual ICollection<PendingUserInvited> PendingUserInviteds { get; set; }
        [System.Web.Script.Serialization.ScriptIgnore(ApplyToOverrides = true)]
        public virtual ICollection<PendingUserInvited> PendingUserInvites { get; set; }
        [System.Web.Script.Serialization.ScriptIgnore(ApplyToOverrides = true)]
        public virtual ICollection<Routine> Routines { get; set; }
        [System.Web.Script.Serialization.ScriptIgnore(ApplyToOverrides = true)]
        public virtual ICollection<RoutineAssign> RoutineAssigns { get; set; }
    }
}
