/*
 * Entity for one BleData row, attached to an Activity through ActivityId, plus a static helper
 * that maps a small integer through a fixed lookup table. Its Delete removes only this row,
 * whereas Activity.Delete removes all of an activity's rows in bulk with SQL.
 */
namespace Shared.Model
{
    using System;
    using System.Collections.Generic;

    [Serializable]
    public class BleData : TableBase
    {
        /// <summary>
        /// Fifty ascending entries, read only by ScaleHRV; index 0 gives 1 and index 49 gives 98.
        /// </summary>
        private readonly static int[] scale = { 1, 2, 4, 6, 8, 10, 12, 13, 14, 18, 20, 25, 30, 35, 39, 43, 46, 49, 50, 51, 52, 54, 55, 56, 58, 60, 62, 64, 65, 66, 67, 70, 71, 72, 74, 75, 76, 77, 78, 79, 80, 82, 84, 86, 88, 90, 92, 94, 96, 98 };

        /// <summary>
        /// utility function used to pre-scale RMSSD data 
        /// </summary>
        /// <param name="hrv">scaled rmssd</param>
        /// <returns></returns>
        public static int ScaleHRV(int hrv)
        {
            // Accepts indexes 0 to 49. For example, 3 returns scale[3], which is 6, while -1 or 50
            // fall through to 99, one above the largest table entry.
            if (hrv >= 0 && hrv < scale.Length)
            {
                return scale[hrv];
            }
            return 99;
        }

        /// <summary>
        /// This overrides the global
        /// </summary>
        public override String Id { get; set; }
        public  string ActivityId { set; get; }
        public  int BPM { set; get; }
        public  int Cadence { set; get; }
        public  int Calr { set; get; }
        public  int Cals { set; get; }
        public  double Dist { set; get; }
        public  int Elegain { set; get; }
        public  int SPM { set; get; }
        public  int Steps { set; get; }
        public  double Elevation { set; get; }
        public  double GPSPM { set; get; }
        public  double Lat { set; get; }
        public  double Long { set; get; }
        public  double MPH { set; get; }
        public  double Pace { set; get; }
        public  double Score { set; get; }
        public  string Signal { set; get; }
        public  DateTime DateCreated { set; get; }
        public  DateTime DateModified { set; get; }
        public  int Seconds { set; get; }


        //HRV and RRI values
        public  int? HRV { set; get; }
        public  int? MHRV { set; get; }
        public  int? RRI { set; get; }
        public DateTime? TimeSynced { set; get; }


    
        [System.Web.Script.Serialization.ScriptIgnore(ApplyToOverrides = true)]
        public virtual Activity Activity { get; set; }

        /// <summary>
        /// Removes only this row from the context; the deletion is written at the next SaveChanges
        /// and the parent Activity is untouched.
        /// </summary>
        public override void Delete(MinoVexEntities DBContext, DateTime CurrentUTC)
        {
            DBContext.BleDatas.Remove(this);
        }
    }
}
