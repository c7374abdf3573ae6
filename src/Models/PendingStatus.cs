/*
 * Implicit values: Pending 0, Accepted 1, Declined 2. Reordering the members changes those
 * numbers.
 */
namespace Shared.Models
{
    public enum PendingStatus
    {
        Pending,
        Accepted,
        Declined
    }
}
