/*
 * Runs the library's main jobs end to end against the database. It builds a coach, a user, a
 * routine with one item and two activities with one sample each, and saves them together. It then
 * reads them back through the library's helpers, deletes the ride and the routine, and prints a
 * JSON view and what is left. Each stage opens its own MinoVexEntities context, so reads after a
 * save go to the database rather than to entities an earlier context still tracks.
 */
namespace Shared.Example
{
    using System;
    using System.Linq;
    using System.Web.Script.Serialization;
    using Shared.Model;
    using Shared.Models;

    /// <summary>
    /// What a back end does with the library: a coach, a user, a routine and two activities with BLE samples.
    /// </summary>
    class Program
    {
        /// <summary>
        /// Keys are Guid strings made in memory, so rows can point at each other's Id before
        /// anything is saved.
        /// </summary>
        static string NewId() => Guid.NewGuid().ToString();

        static void Main()
        {
            var now = DateTime.UtcNow;
            var coach = new User { Id = NewId(), FirstName = "Carla", LastName = "Coach", AccessLevel = (int)UserPermissions.COACH };
            var user = new User { Id = NewId(), FirstName = "Ulf", LastName = "User" };
            var routine = new Routine { Id = NewId(), CoachId = coach.Id, Name = "Base miles" };
            var item = new RoutineItem { Id = NewId(), RoutineId = routine.Id, ActivityType = (int)ActivityTypes.RUN };
            // Only the run has a position; the ride has no Lat or Long, so the location loop below
            // is expected to list just the run.
            var run = new Activity { Id = NewId(), UserId = user.Id, Title = "Morning run", RoutineItemId = item.Id, DateCreated = now.AddDays(-1), Lat = 59.33, Long = 18.07 };
            var ride = new Activity { Id = NewId(), UserId = user.Id, Title = "Indoor ride", Type = (int)ActivityTypes.CYCLING, Indoor = true, DateCreated = now };
            using (var db = new MinoVexEntities())
            {
                db.Users.Add(coach);
                db.Users.Add(user);
                db.CoachAssigns.Add(new CoachAssign { Id = NewId(), CoachId = coach.Id, UserId = user.Id });
                db.Routines.Add(routine);
                db.RoutineItems.Add(item);
                db.RoutineAssigns.Add(new RoutineAssign { Id = NewId(), RoutineId = routine.Id, UserId = user.Id });
                db.Activities.Add(run);
                db.Activities.Add(ride);
                db.BleDatas.Add(new BleData { Id = NewId(), ActivityId = run.Id, BPM = 142, HRV = 23 });
                db.BleDatas.Add(new BleData { Id = NewId(), ActivityId = ride.Id, BPM = 128, HRV = 61 });
                // One SaveChanges writes every row added above in a single call.
                db.SaveChanges();
            }
            using (var db = new MinoVexEntities())
            {
                Console.WriteLine("Last activity: " + user.GetLastActivityDate(db));
                foreach (var activity in db.Activities.Where(a => a.UserId == user.Id).ToList())
                    Console.WriteLine($"{activity.Title}: {ActivityType.GetActivtyNameByType(activity.Type)}, HRV {BleData.ScaleHRV(activity.BleDatas.Single().HRV.Value)}");
                // AccessLevel is stored as an int and cast back to the enum; the result is true
                // because COACH is one of the listed values.
                Console.WriteLine("Coach may manage routines: " + ((UserPermissions)coach.AccessLevel).MatchesPermission(UserPermissions.COACH, UserPermissions.ADMIN));
                foreach (var location in db.ActivityLocations.Where(l => l.UserId == user.Id).ToList())
                    Console.WriteLine($"Location: {location.Title} by {location.FirstName} {location.LastName} at {location.Lat}, {location.Long}");
            }
            using (var db = new MinoVexEntities())
            {
                // Each row is loaded in this context and handed the context, so its Delete can
                // remove related rows before the one SaveChanges below.
                db.Activities.Find(ride.Id).Delete(db);
                db.Routines.Find(routine.Id).Delete(db);
                db.SaveChanges();
            }
            using (var db = new MinoVexEntities())
            {
                // Mono's JavaScriptSerializer does not skip the navigation properties that a lazy-loading
                // proxy overrides, so this read takes the plain class.
                db.Configuration.ProxyCreationEnabled = false;
                // With proxies off, Find returns a plain Activity.
                Console.WriteLine("JSON: " + new JavaScriptSerializer().Serialize(db.Activities.Find(run.Id)));
                // Counting in memory after ToList keeps the query to a filtered scan, which the
                // provider in stubs/NpgsqlServices.cs can write; a Count aggregate would reach its
                // NotSupportedException. After the deletes this prints 1 activity and 0 samples,
                // and Find gives null for the routine, so ?. and ?? print "gone".
                Console.WriteLine($"Left: {db.Activities.Where(a => a.UserId == user.Id).ToList().Count} activity, "
                    + $"{db.BleDatas.Where(b => b.ActivityId == ride.Id).ToList().Count} samples of the deleted one, routine {db.Routines.Find(routine.Id)?.Name ?? "gone"}");
            }
        }
    }
}
