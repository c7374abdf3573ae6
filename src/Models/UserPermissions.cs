/*
 * Explicit values 0, 100 and 200. MatchesPermission compares them only for exact equality, never
 * by size.
 */
namespace Shared.Models
{
    public enum UserPermissions
    {
        USER = 0,
        COACH = 100,
        ADMIN = 200
    }
}
