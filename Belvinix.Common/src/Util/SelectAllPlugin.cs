/*
 * Selects the whole content of a TextBox or PasswordBox when it gains focus. AutoSelectText hooks
 * an element's keyboard-focus and mouse-capture events. Each event asks FocusManager which element
 * is focused for the sender and selects that element's text, unless PreventAutoSelectText is set
 * on it. Text boxes for which HasParent<RadAutoCompleteBox> is true are left alone.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Belvinix.Common.Extensions;
using Telerik.Windows.Controls;

namespace Belvinix.Common.Util
{
    public class SelectAllPlugin
    {
        #region Consts

        public static readonly DependencyProperty AutoSelectTextProperty = DependencyProperty.RegisterAttached("AutoSelectText",
        typeof(bool),
        typeof(SelectAllPlugin),
        new PropertyMetadata(OnAutoSelectTextChanged));

        /// <summary>
        /// Registered with no metadata, so it defaults to false and has no change handler. It is
        /// only read in OnGotFocus, on the focused control rather than on the element carrying
        /// AutoSelectText.
        /// </summary>
        public static readonly DependencyProperty PreventAutoSelectTextProperty = DependencyProperty.RegisterAttached("PreventAutoSelectText",
        typeof(bool),
        typeof(SelectAllPlugin),
        null);

        #endregion

        private static void OnAutoSelectTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var el = d as FrameworkElement;
            if (el != null)
            {
                if ((bool)e.NewValue)
                {
                    el.GotKeyboardFocus += OnGotFocus;
                    // Both events use one handler, and running it again re-selects the same full
                    // range, so repeats leave the same selection.
                    el.GotMouseCapture += OnGotFocus; // Fix for RadAutoCompleteBox that does not use OnGotFocus
                }
                else
                {
                    el.GotKeyboardFocus -= OnGotFocus;
                    el.GotMouseCapture -= OnGotFocus;
                }
            }
        }

        private static void OnGotFocus(object sender, RoutedEventArgs e)
        {
            // The text box is found through FocusManager.GetFocusedElement on the sender rather
            // than by casting the sender itself.
            var txt = FocusManager.GetFocusedElement((DependencyObject)sender) as TextBox;
            if (txt != null)
            {
                // Returning here also skips the PasswordBox check below.
                if (txt.HasParent<RadAutoCompleteBox>())
                {
                    return;
                }

                if (!(bool)txt.GetValue(PreventAutoSelectTextProperty))
                {
                    txt.SelectionStart = 0;
                    // The selection runs from index 0 over the full text length, e.g. length 5 for
                    // "12345".
                    txt.SelectionLength = txt.Text.Length;
                }
            }


            // PasswordBox
            var pwd = FocusManager.GetFocusedElement((DependencyObject)sender) as PasswordBox;
            if (pwd != null)
            {
                // This check runs independently of the TextBox one, and at most one of the two
                // casts succeeds for the same element.
                var preventKeyboardSelectAll = (bool)pwd.GetValue(PreventAutoSelectTextProperty);
                if (!preventKeyboardSelectAll)
                {
                    pwd.SelectAll();
                }
            }


        }

        public static bool GetAutoSelectText(DependencyObject target)
        {
            return (bool)target.GetValue(AutoSelectTextProperty);
        }

        public static void SetAutoSelectText(DependencyObject target, bool value)
        {
            target.SetValue(AutoSelectTextProperty, value);
        }


        public static bool GetPreventAutoSelectText(DependencyObject target)
        {
            return (bool)target.GetValue(PreventAutoSelectTextProperty);
        }


        public static void SetPreventAutoSelectText(DependencyObject target, bool value)
        {
            target.SetValue(PreventAutoSelectTextProperty, value);
        }
    }
}
