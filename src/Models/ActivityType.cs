using System;
using System.ComponentModel;

namespace Shared.Models
{
    public class ActivityType
    {
        /// <summary>
        /// Maps an integer activity type to the Description text of the matching ActivityTypes
        /// member. Values outside the enum, such as 7 or -1, return "Other".
        /// </summary>
        public static String GetActivtyNameByType(int activityType)
        {
            Type enumType = typeof(ActivityTypes);

            var name = Enum.GetName(enumType, activityType);
            if (name == null)
                return "Other";

            var memInfo = enumType.GetMember(name);
            // Every ActivityTypes member carries a Description, so attributes[0] exists. A new
            // member added without one would make this cast throw.
            var attributes = memInfo[0].GetCustomAttributes(typeof(DescriptionAttribute), false);
            return ((DescriptionAttribute)attributes[0]).Description;
        }
    }
}
