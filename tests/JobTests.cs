/*
 * Tests the library's jobs against the PostgreSQL database through MinoVexEntities. Rows are saved
 * in one context, the job runs in a second, and the result is read in a third, so each check sees
 * what reached the database rather than what a context still tracks. Save and DeleteAndFind carry
 * that pattern for any entity type through the non-generic Set. The HRV scaling, activity names,
 * permission matching and JSON tests call the library directly without a database. Every row gets
 * a fresh Guid key, so tests do not collide with one another's data.
 */
namespace Shared.Tests
{
    using System;
    using System.Linq;
    using System.Web.Script.Serialization;
    using Shared.Model;
    using Shared.Models;
    using Xunit;

    /// <summary>
    /// One test a job of DESIGN.md, through the real context against the PostgreSQL database that setup makes.
    /// </summary>
    public class JobTests
    {
        static string NewId() => Guid.NewGuid().ToString();

        /// <summary>
        /// The non-generic Set picks the set from each row's runtime type, so one call can insert
        /// rows of mixed types with a single SaveChanges.
        /// </summary>
        static void Save(params TableBase[] rows)
        {
            using (var db = new MinoVexEntities())
            {
                foreach (var row in rows) db.Set(row.GetType()).Add(row);
                db.SaveChanges();
            }
        }

        /// <summary>Loads the row in a new context, runs its Delete, saves, and tells which rows are left.</summary>
        static bool[] DeleteAndFind<T>(string id, params TableBase[] others) where T : TableBase
        {
            // The Delete runs in its own context and is saved before the check.
            using (var db = new MinoVexEntities())
            {
                db.Set<T>().Find(id).Delete(db);
                db.SaveChanges();
            }
            // A fresh context is needed because Find first looks among tracked entities; in the
            // deleting context it could return rows that are already gone from the database. The
            // result keeps the order of others, with true meaning the row still exists.
            using (var db = new MinoVexEntities())
                return others.Select(o => db.Set(o.GetType()).Find(o.Id) != null).ToArray();
        }

        [Fact]
        public void EverySetIsWrittenAndReadBackAndNavigationsLoadLazily()
        {
            var user = new User { Id = NewId() };
            var routine = new Routine { Id = NewId(), CoachId = user.Id };
            var item = new RoutineItem { Id = NewId(), RoutineId = routine.Id, Order = 2 };
            var activity = new Activity { Id = NewId(), UserId = user.Id, RoutineItemId = item.Id };
            var sample = new BleData { Id = NewId(), ActivityId = activity.Id, HRV = 7 };
            // The list puts one row into each set of the context, with foreign keys set so the
            // navigations checked below have rows to load.
            var rows = new TableBase[]
            {
                user, routine, item, activity, sample, new CoachAssign { Id = NewId(), CoachId = user.Id, UserId = user.Id },
                new Firmware { Id = NewId() }, new PasswordReset { Id = NewId(), UserId = user.Id },
                new PendingCoachInvited { Id = NewId(), CoachId = user.Id }, new PendingUserInvited { Id = NewId(), UserId = user.Id },
                new RoutineAssign { Id = NewId(), RoutineId = routine.Id }, new ActivityDelete { Id = NewId() }, new BleDataDelete { Id = NewId() },
                new ServerLog { Id = NewId() }, new EmailSent { Id = NewId() }, new sysdiagram { diagram_id = new Random().Next(), definition = new byte[] { 1, 2 } },
            };
            Save(rows);
            using (var db = new MinoVexEntities())
            {
                foreach (var row in rows)
                    Assert.NotNull(db.Set(row.GetType()).Find(row is sysdiagram diagram ? (object)diagram.diagram_id : row.Id));
                // The activity has no Lat or Long, so no location is expected for this user.
                Assert.Empty(db.ActivityLocations.Where(l => l.UserId == user.Id).ToList());
                // No Include is used, so each navigation in this chain loads on access, from
                // Routine to its one item, that item's one activity, and then its samples and
                // owner.
                var loaded = db.Routines.Find(routine.Id).RoutineItems.Single().Activities.Single();
                Assert.Equal(7, loaded.BleDatas.Single().HRV);
                Assert.Equal(activity.Id, loaded.User.Activities.Single().Id);
            }
        }

        [Fact]
        public void ActivityLocationsListPositionedActivitiesWithOwnerNames()
        {
            var user = new User { Id = NewId(), FirstName = "Ann", LastName = "Lee" };
            var placed = new Activity { Id = NewId(), UserId = user.Id, Lat = 51.5, Long = -0.1, Title = "Park" };
            // The second activity has Lat but no Long, and the Single below expects it to be left
            // out of the locations.
            Save(user, placed, new Activity { Id = NewId(), UserId = user.Id, Lat = 51.5 });
            using (var db = new MinoVexEntities())
            {
                var location = db.ActivityLocations.Where(l => l.UserId == user.Id).ToList().Single();
                // Object arrays are compared element by element, so one assertion checks the key,
                // title, both coordinates and both owner names.
                Assert.Equal(new object[] { placed.Id, "Park", 51.5, -0.1, "Ann", "Lee" },
                    new object[] { location.Id, location.Title, location.Lat, location.Long, location.FirstName, location.LastName });
            }
        }

        [Fact]
        public void ActivityDeleteRemovesItsSamplesThenItself()
        {
            var activity = new Activity { Id = NewId() };
            var sample = new BleData { Id = NewId(), ActivityId = activity.Id };
            Save(activity, sample);
            // Both come back false: the activity's Delete is expected to remove its sample as well
            // as itself.
            Assert.Equal(new[] { false, false }, DeleteAndFind<Activity>(activity.Id, activity, sample));
        }

        [Fact]
        public void BleDataDeleteRemovesOneSampleOnly()
        {
            var activity = new Activity { Id = NewId() };
            var sample = new BleData { Id = NewId(), ActivityId = activity.Id };
            var other = new BleData { Id = NewId(), ActivityId = activity.Id };
            Save(activity, sample, other);
            // Only the deleted sample is gone; its sibling and the activity remain.
            Assert.Equal(new[] { false, true, true }, DeleteAndFind<BleData>(sample.Id, sample, other, activity));
        }

        [Fact]
        public void RoutineDeleteRemovesItemsAndAssignmentsAndKeepsActivities()
        {
            var user = new User { Id = NewId() };
            var routine = new Routine { Id = NewId() };
            var item = new RoutineItem { Id = NewId(), RoutineId = routine.Id };
            var assign = new RoutineAssign { Id = NewId(), RoutineId = routine.Id, UserId = user.Id };
            var activity = new Activity { Id = NewId(), RoutineItemId = item.Id };
            Save(user, routine, item, assign, activity);
            // The routine, its item and its assignment go; the activity that used the item and the
            // user stay.
            Assert.Equal(new[] { false, false, false, true, true }, DeleteAndFind<Routine>(routine.Id, routine, item, assign, activity, user));
            using (var db = new MinoVexEntities())
                Assert.Null(db.Activities.Find(activity.Id).RoutineItemId);
        }

        [Fact]
        public void AssignDeletesRemoveTheLinkOnly()
        {
            var coach = new User { Id = NewId() };
            var user = new User { Id = NewId() };
            var routine = new Routine { Id = NewId(), CoachId = coach.Id };
            var coachAssign = new CoachAssign { Id = NewId(), CoachId = coach.Id, UserId = user.Id };
            var routineAssign = new RoutineAssign { Id = NewId(), RoutineId = routine.Id, UserId = user.Id };
            Save(coach, user, routine, coachAssign, routineAssign);
            // Deleting a coach assignment leaves the other assignment and both users.
            Assert.Equal(new[] { false, true, true, true }, DeleteAndFind<CoachAssign>(coachAssign.Id, coachAssign, routineAssign, coach, user));
            // Deleting a routine assignment leaves the routine and the user.
            Assert.Equal(new[] { false, true, true }, DeleteAndFind<RoutineAssign>(routineAssign.Id, routineAssign, routine, user));
        }

        /// <summary>
        /// Overrides only the two-argument Delete to record the time it receives, so the test can
        /// see what the one-argument Delete passes on.
        /// </summary>
        class Stamped : TableBase
        {
            public DateTime Stamp;
            public override void Delete(MinoVexEntities DBContext, DateTime CurrentUTC) => Stamp = CurrentUTC;
        }

        [Fact]
        public void DeleteWithoutTimePassesUtcNowAndRemovesNothingWithoutOverride()
        {
            var stamped = new Stamped();
            var before = DateTime.UtcNow;
            // A null context is enough because the override never touches it.
            stamped.Delete(null);
            // The stamp must fall between the times read just before and just after the call, and
            // be of Utc kind.
            Assert.InRange(stamped.Stamp, before, DateTime.UtcNow);
            Assert.Equal(DateTimeKind.Utc, stamped.Stamp.Kind);

            var user = new User { Id = NewId() };
            var firmware = new Firmware { Id = NewId() };
            Save(user, firmware);
            // User and Firmware rows are expected to survive their own Delete.
            Assert.Equal(new[] { true, true }, DeleteAndFind<User>(user.Id, user, firmware));
            Assert.Equal(new[] { true }, DeleteAndFind<Firmware>(firmware.Id, firmware));
        }

        [Fact]
        public void LastActivityDateIsTheNewestOrNull()
        {
            var user = new User { Id = NewId() };
            var other = new User { Id = NewId() };
            Save(user, other, new Activity { Id = NewId(), UserId = user.Id, DateCreated = new DateTime(2020, 1, 2) },
                new Activity { Id = NewId(), UserId = user.Id, DateCreated = new DateTime(2021, 3, 4) },
                new Activity { Id = NewId(), UserId = user.Id, DateCreated = new DateTime(2019, 5, 6) });
            using (var db = new MinoVexEntities())
            {
                // Expects the newest DateCreated of the three (2021-03-04), whatever order they
                // were saved in. The user objects are not tracked by this context; only their Id
                // is used.
                Assert.Equal(new DateTime(2021, 3, 4), user.GetLastActivityDate(db));
                // A user with no activities gets null rather than a default date.
                Assert.Null(other.GetLastActivityDate(db));
            }
        }

        [Fact]
        public void ScaleHRVUsesItsTableFrom0To49()
        {
            // Worked values from the table: 0 gives 1, 1 gives 2, 49 gives 98, and inputs outside
            // 0 to 49 (here -1 and 50) give 99.
            Assert.Equal(new[] { 99, 1, 2, 98, 99 }, new[] { -1, 0, 1, 49, 50 }.Select(BleData.ScaleHRV));
        }

        [Fact]
        public void ActivityNameIsTheDescriptionOrOther()
        {
            // Types 0 and 6 map to their names, and both 7 and -1 fall back to "Other".
            Assert.Equal(new[] { "Run", "Heart And Mind", "Other", "Other" }, new[] { 0, 6, 7, -1 }.Select(ActivityType.GetActivtyNameByType));
        }

        [Fact]
        public void MatchesPermissionMatchesExactValuesOnly()
        {
            // True because COACH equals one of the listed values.
            Assert.True(UserPermissions.COACH.MatchesPermission(UserPermissions.ADMIN, UserPermissions.COACH));
            // False because neither USER nor ADMIN equals COACH, so a higher level does not count
            // as a match.
            Assert.False(UserPermissions.COACH.MatchesPermission(UserPermissions.USER, UserPermissions.ADMIN));
            // An empty list matches nothing.
            Assert.False(UserPermissions.ADMIN.MatchesPermission());
        }

        [Fact]
        public void JsonOfAnEntityLeavesOutNavigations()
        {
            // The sample points back to the activity, making a cycle that JavaScriptSerializer
            // would throw on if it followed navigations; passing, with none of them in the JSON,
            // shows they are skipped.
            var activity = new Activity { Id = NewId(), Title = "Ride", User = new User(), RoutineItem = new RoutineItem() };
            activity.BleDatas.Add(new BleData { Activity = activity });
            var json = new JavaScriptSerializer().Serialize(activity);
            Assert.Contains("\"Title\":\"Ride\"", json);
            Assert.DoesNotContain("BleDatas", json);
            Assert.DoesNotContain("\"User\"", json);
            Assert.DoesNotContain("\"RoutineItem\"", json);
        }
    }
}
