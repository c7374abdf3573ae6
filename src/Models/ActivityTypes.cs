/*
 * Members take implicit values 0 to 6. ActivityType.GetActivtyNameByType turns such a number into
 * the Description text, giving Other for any number outside that range.
 */
using System.ComponentModel;

namespace Shared.Models
{
    public enum ActivityTypes
    {
        [Description("Run")]
        RUN,
        [Description("Cycling")]
        CYCLING,
        [Description("Walk")]
        WALK,
        [Description("Crossfit")]
        CROSSFIT,
        [Description("Gym")]
        GYM,
        [Description("Running Heart Fitness Test")]
        RUNNING_HEART_FITNESS_TEST,
        [Description("Heart And Mind")]
        HEART_AND_MIND
    }
}
