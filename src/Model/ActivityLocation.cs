/*
 * Flat row combining Lat, Long, Type, Title and Seconds with FirstName and LastName. Id is
 * inherited from TableBase, not overridden, and there is no Delete of its own.
 */
namespace Shared.Model
{
    using System;

    [Serializable]
    public class ActivityLocation : TableBase
    {
        public double Lat { set; get; }
        public double Long { set; get; }
        public int Type { set; get; }
        public string UserId { set; get; }
        public string Title { set; get; }
        public int Seconds { set; get; }
        public string FirstName { set; get; }
        public string LastName { set; get; }
    
    }
}
