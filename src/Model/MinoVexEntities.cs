/*
 * Entity Framework context exposing one DbSet per table class; the Delete overrides and
 * User.GetLastActivityDate use these sets to query and remove rows. The model is not built from
 * these classes at runtime; it comes from the mapping metadata named in the MinoVexEntities
 * connection string.
 */
namespace Shared.Model
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;

    public class MinoVexEntities : DbContext
    {
        /// <summary>
        /// The name= form makes Entity Framework read the connection string from configuration and
        /// fail if no entry by that name exists.
        /// </summary>
        public MinoVexEntities()
            : base("name=MinoVexEntities")
        {
        }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Throwing here stops Code First from building a model from the classes, so the
            // context only works through a database-first connection string.
            throw new UnintentionalCodeFirstException();
        }

        public virtual DbSet<Activity> Activities { get; set; }
        public virtual DbSet<BleData> BleDatas { get; set; }
        public virtual DbSet<CoachAssign> CoachAssigns { get; set; }
        public virtual DbSet<Firmware> Firmwares { get; set; }
        public virtual DbSet<PasswordReset> PasswordResets { get; set; }
        public virtual DbSet<PendingCoachInvited> PendingCoachInviteds { get; set; }
        public virtual DbSet<PendingUserInvited> PendingUserInviteds { get; set; }
        public virtual DbSet<Routine> Routines { get; set; }
        public virtual DbSet<RoutineAssign> RoutineAssigns { get; set; }
        public virtual DbSet<RoutineItem> RoutineItems { get; set; }
        public virtual DbSet<sysdiagram> sysdiagrams { get; set; }
        public virtual DbSet<User> Users { get; set; }
        public virtual DbSet<ActivityLocation> ActivityLocations { get; set; }
        public virtual DbSet<ActivityDelete> ActivityDeletes { get; set; }
        public virtual DbSet<BleDataDelete> BleDataDeletes { get; set; }
        public virtual DbSet<ServerLog> ServerLogs { get; set; }
        public virtual DbSet<EmailSent> EmailSents { get; set; }
    }
}
