CREATE TABLE "user" (Id text PRIMARY KEY, Height int4 NOT NULL, HRZone1 int4 NOT NULL, HRZone2 int4 NOT NULL, HRZone3 int4 NOT NULL,
  HRZone4 int4 NOT NULL, HRZone5 int4 NOT NULL, MaxHR int4 NOT NULL, RestHR int4 NOT NULL, DOB timestamp NOT NULL, Weight float8 NOT NULL,
  Email text, FirstName text, LastName text, Gender text, DateCreated timestamp NOT NULL, DateModified timestamp NOT NULL, Pic text,
  Password text, AccessLevel int4 NOT NULL, Salt text, isEnabled bool NOT NULL, Title text, Description text);
CREATE TABLE Routine (Id text PRIMARY KEY, CoachId text REFERENCES "user", Name text, Description text, DateCreated timestamp NOT NULL,
  DateModified timestamp NOT NULL, Difficulty int4 NOT NULL, Duration int4 NOT NULL, Category int4 NOT NULL, IsReminder bool NOT NULL);
CREATE TABLE RoutineItem (Id text PRIMARY KEY, RoutineId text REFERENCES Routine, ActivityType int4 NOT NULL, "order" int4 NOT NULL,
  DateCreated timestamp NOT NULL, DateModified timestamp NOT NULL, Setting text, Instruction text, StartDate timestamp NOT NULL,
  EndDate timestamp NOT NULL);
CREATE TABLE RoutineAssign (Id text PRIMARY KEY, RoutineId text REFERENCES Routine, UserId text REFERENCES "user",
  DateCreated timestamp NOT NULL, DateModified timestamp NOT NULL);
CREATE TABLE Activity (Id text PRIMARY KEY, UserId text REFERENCES "user", Title text, Indoor bool NOT NULL, Seconds int4 NOT NULL,
  Type int4 NOT NULL, DateCreated timestamp NOT NULL, DateModified timestamp NOT NULL, GhostId text, StartTime timestamp, EndTime timestamp,
  RoutineItemId text REFERENCES RoutineItem, Lat float8, Long float8, HasBleData bool NOT NULL, IsDeleted bool NOT NULL, TimeSynced timestamp);
CREATE TABLE ActivityDelete (Id text PRIMARY KEY, UserId text, Title text, Indoor bool NOT NULL, Seconds int4 NOT NULL, Type int4 NOT NULL,
  DateCreated timestamp NOT NULL, DateModified timestamp NOT NULL, GhostId text, StartTime timestamp, EndTime timestamp, RoutineItemId text,
  Lat float8, Long float8, HasBleData bool NOT NULL);
CREATE TABLE BleData (Id text PRIMARY KEY, ActivityId text REFERENCES Activity, BPM int4 NOT NULL, Cadence int4 NOT NULL, Calr int4 NOT NULL,
  Cals int4 NOT NULL, Dist float8 NOT NULL, Elegain int4 NOT NULL, SPM int4 NOT NULL, Steps int4 NOT NULL, Elevation float8 NOT NULL,
  GPSPM float8 NOT NULL, Lat float8 NOT NULL, Long float8 NOT NULL, MPH float8 NOT NULL, Pace float8 NOT NULL, Score float8 NOT NULL,
  Signal text, DateCreated timestamp NOT NULL, DateModified timestamp NOT NULL, Seconds int4 NOT NULL, HRV int4, MHRV int4, RRI int4,
  TimeSynced timestamp);
CREATE TABLE BleDataDelete (Id text PRIMARY KEY, ActivityId text, BPM int4 NOT NULL, Cadence int4 NOT NULL, Calr int4 NOT NULL,
  Cals int4 NOT NULL, Dist float8 NOT NULL, Elegain int4 NOT NULL, SPM int4 NOT NULL, Steps int4 NOT NULL, Elevation float8 NOT NULL,
  GPSPM float8 NOT NULL, Lat float8 NOT NULL, Long float8 NOT NULL, MPH float8 NOT NULL, Pace float8 NOT NULL, Score float8 NOT NULL,
  Signal text, DateCreated timestamp NOT NULL, DateModified timestamp NOT NULL, Seconds int4 NOT NULL, HRV int4, MHRV int4, RRI int4);
CREATE TABLE CoachAssign (Id text PRIMARY KEY, UserId text REFERENCES "user", CoachId text REFERENCES "user",
  DateCreated timestamp NOT NULL, DateModified timestamp NOT NULL);
CREATE TABLE PendingCoachInvited (Id text PRIMARY KEY, UserId text REFERENCES "user", CoachId text REFERENCES "user", Status int4 NOT NULL,
  DateCreated timestamp NOT NULL, DateModified timestamp NOT NULL);
CREATE TABLE PendingUserInvited (Id text PRIMARY KEY, UserId text REFERENCES "user", CoachId text REFERENCES "user", UserEmail text,
  Status int4 NOT NULL, DateCreated timestamp NOT NULL, DateModified timestamp NOT NULL, FirstName text, LastName text);
CREATE TABLE PasswordReset (Id text PRIMARY KEY, UserId text REFERENCES "user", ExpiryDate timestamp NOT NULL);
CREATE TABLE Firmware (Id text PRIMARY KEY, FirmwareURL text, Name text, IsPublished bool NOT NULL, DateCreated timestamp NOT NULL,
  DateModified timestamp NOT NULL, SourceNumber int4 NOT NULL, TargetNumber int4 NOT NULL);
CREATE TABLE ServerLog (Id text PRIMARY KEY, Message text, DateCreated timestamp NOT NULL);
CREATE TABLE EmailSent (Id text PRIMARY KEY, ActivityId text);
CREATE TABLE sysdiagram (name text, principal_id int4 NOT NULL, diagram_id int4 PRIMARY KEY, version int4, definition bytea);
CREATE VIEW ActivityLocation AS SELECT a.Id, a.Lat, a.Long, a.Type, a.UserId, a.Title, a.Seconds, u.FirstName, u.LastName
  FROM Activity a JOIN "user" u ON u.Id = a.UserId WHERE a.Lat IS NOT NULL AND a.Long IS NOT NULL;
