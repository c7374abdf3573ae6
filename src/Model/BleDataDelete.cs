/*
 * Entity with the same columns as BleData except TimeSynced, but with no Activity navigation
 * property and no ScaleHRV helper, so ActivityId is only a plain string column. It does not
 * override Delete, so calling Delete on it runs the empty TableBase version and removes nothing.
 */
namespace Shared.Model
{
    using System;

    [Serializable]
    public class BleDataDelete : TableBase
    {
        /// <summary>
        /// This overrides the global Id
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
        public  int? HRV { set; get; }
        public  int? MHRV { set; get; }
        public  int? RRI { set; get; }
    }
}
