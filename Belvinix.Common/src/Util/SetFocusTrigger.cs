/*
 * Trigger action that focuses its target control when invoked, and throws
 * InvalidOperationException when no target is resolved.
 */
using System;
using System.Windows.Controls;
using System.Windows.Interactivity;

namespace Belvinix.Common.Util
{
    public class SetFocusTrigger :
        TargetedTriggerAction<Control>
    {
        #region Protected Methods

        protected override void Invoke(object parameter)
        {
            if (Target == null)
                throw new InvalidOperationException();

            Target.Focus();
        }

        #endregion
    }
}
