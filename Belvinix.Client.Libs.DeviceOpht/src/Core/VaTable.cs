using System.Collections.Generic;
using System.Linq;

namespace Belvinix.Client.Libs.DeviceOpht.Core
{
    /// <summary>
    ///     Table of values for VA.
    /// </summary>
    public static class VaTable
    {
        /// <summary>
        ///     Get List of VA table values.
        /// </summary>
        public static List<decimal> Values { get; set; }
        
        /// <summary>
        /// Static constructor.
        /// </summary>
        static VaTable()
        {
            // Create list.
            Values = new List<decimal>
            {
                2.0m, 1.6m, 1.25m, 1m, 0.8m, 0.625m, 0.5m, 0.4m, 0.32m, 0.25m, 0.2m, 0.16m, 0.125m, 0.1m,
                0.08m, 0.0625m, 0.05m, 0.04m, 0.032m, 0.025m, 0.02m, 0.016m, 0.0125m, 0.01m, 0.008m, 0.00625m, 0.005m
            };

            // Reverse list.
            Values.Reverse();
        }

        /// <summary>
        ///     Gets the table step at or below the value, so a value that is a step gives itself.
        /// </summary>
        /// <param name="value">Current value</param>
        /// <returns> The step at or below the value</returns>
        public static decimal GetLower(this decimal value)
        {
            // Values below the smallest entry have no lower step, so 0 is returned.
            if (value < Values.Min())
            {
                return 0;
            }

            // Because List is reversed, we need to order it ascending.
            List<decimal> valuesOrdered = Values.OrderBy(x => x).ToList();

            // Loop all items.
            for (int i = 1; i < valuesOrdered.Count; i++)
            {
                // Check if value is lower
                if (value < Values[i])
                    return Values[i - 1];
            }

            // Reached when no entry is greater than the value, so the largest entry is returned.
            return Values.Max();
        }
    }
}
