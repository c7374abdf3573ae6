using System;

namespace Shared.Model
{
    /// <summary>
    /// Base class for all tables
    /// </summary>
    [Serializable]
    public abstract class TableBase
    {
        /// <summary>
        /// global Id
        /// </summary>
        public virtual String Id { get; set; }

        /// <summary>
        /// Delete entities that references
        /// </summary>
        /// <param name="DBContext">reference to sql context</param>
        public virtual void Delete(MinoVexEntities DBContext, DateTime CurrentUTC) { }
        /// <summary>
        /// Shorthand that stamps the delete with the current UTC time, passed on to the overridable
        /// overload.
        /// </summary>
        public void Delete(MinoVexEntities DBContext) 
        {
            // The base overload does nothing, so types that do not override it are not removed by
            // Delete.
            Delete(DBContext, DateTime.UtcNow);
        }
    }
}
