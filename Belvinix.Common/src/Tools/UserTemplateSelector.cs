/*
 * Picks a WPF data template for an item by the user interface it implements, falling back to the
 * base selector for anything else.
 */
using System.Windows;
using System.Windows.Controls;
using Belvinix.Common.Interfaces.Entities;
using Belvinix.Common.Interfaces;

namespace Belvinix.Common.Tools
{
    public class UserTemplateSelector : DataTemplateSelector
    {
        #region Properties

        public DataTemplate User { get; set; }
        public DataTemplate Assistant { get; set; }
        public DataTemplate Doctor { get; set; }

        #endregion

        #region Public Methods

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // Tests run Doctor, then Assistant, then User, and the first match returns. An item
            // implementing both IDoctor and IUser therefore gets the Doctor template, and a
            // template property left unset yields null.
            if (item is IDoctor)
            {
                return Doctor;
            }

            if (item is IAssistant)
            {
                return Assistant;
            }

            if (item is IUser)
            {
                return User;
            }
            // Reached for null items and for items matching none of the three interfaces.
            return base.SelectTemplate(item, container);
        }

        #endregion
    }
}
