/*
 * Checks a permission by exact equality against a list: COACH with USER and COACH matches, ADMIN
 * with COACH does not, and an empty list gives false.
 */
namespace Shared.Models
{
    public static class Extensions
    {
        public static bool MatchesPermission(this UserPermissions permission, params UserPermissions[] permitted)
        {
            foreach (var item in permitted)
            {
                if (permission == item) return true;
            }
            return false;
        }
    }
}
