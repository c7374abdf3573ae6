namespace Shared.Model
{
    using System;

    /// <summary>
    /// A message row with a creation time, and no link to any user.
    /// </summary>
    [Serializable]
    public class ServerLog : TableBase
    {
        /// <summary>
        /// This overrides the global Id
        /// </summary>
        public override String Id { get; set; }
        public  string Message { set; get; }
        public  DateTime DateCreated { set; get; }
    }
}
