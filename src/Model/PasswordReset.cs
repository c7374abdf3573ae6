/*
 * Links a user to an ExpiryDate. There is no Delete override, so calling Delete does nothing, and
 * the User navigation is skipped by the serializer.
 */
namespace Shared.Model
{
    using System;

    [Serializable]
    public class PasswordReset : TableBase
    {
        /// <summary>
        /// This overrides the global Id
        /// </summary>
        public override String Id { get; set; }
        public  string UserId { set; get; }
        public  DateTime ExpiryDate { set; get; }

    
        [System.Web.Script.Serialization.ScriptIgnore(ApplyToOverrides = true)]
        public virtual User User { get; set; }
    }
}
