using System;
using System.Windows;
using Telerik.Windows.Controls;

namespace Belvinix.Common.Extensions
{
    public static class ControlExtensions
    {
        /// <summary>
        ///     HasParent
        /// </summary>
        /// <typeparam name="T">Parent Type</typeparam>
        /// <exception cref="System.ArgumentNullException">
        ///     element
        /// </exception>
        public static bool HasParent<T>(this FrameworkElement element)
        {
            if (element == null)
                throw new ArgumentNullException(nameof(element));

            // Telerik works different from other controls -> dont know how to fin out the parent element
            if (element is RadWatermarkTextBox)
                return true;

            // Only the logical tree is followed, so parents reached only through the visual tree
            // are not found.
            var parent = LogicalTreeHelper.GetParent(element);
            while (parent != null)
            {
                if (parent is T) return true;

                parent = LogicalTreeHelper.GetParent(parent);
            }
            return false;
        }
    }
}
