/*
 * Makes a text field default to a negative value. When DefaultNegative is set on a TextBox, losing
 * focus rewrites any text without a sign by formatting the pattern "-{0}" with that text. Setting
 * the property to true hooks LostFocus, and setting it to false unhooks it.
 */
using System.Windows;
using System.Windows.Controls;
using Common.Extensions;

namespace Belvinix.Common.Util
{
    public class DefaultNegativePlugin
    {
        #region Consts

        public static readonly DependencyProperty DefaultNegativeProperty = DependencyProperty.RegisterAttached("DefaultNegative",
        typeof(bool),
        typeof(DefaultNegativePlugin),
        new PropertyMetadata(OnDefaultNegativeChanged));

        #endregion

        private static void OnDefaultNegativeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Any FrameworkElement gets the handler, but OnLostFocus acts only on TextBox senders.
            var el = d as FrameworkElement;
            if (el != null)
            {
                if ((bool)e.NewValue)
                {
                    el.LostFocus += OnLostFocus;
                }
                else
                {
                    el.LostFocus -= OnLostFocus;
                }
            }
        }

        private static void OnLostFocus(object sender, RoutedEventArgs e)
        {
            var txt = sender as TextBox;
            if (txt != null)
            {
                // The property is read again when focus is lost, so the handler acts on its
                // current value.
                var value = (bool)txt.GetValue(DefaultNegativeProperty);
                if (value)
                {
                    var text = txt.Text;
                    // Plus, hyphen and en dash all count as a sign, so "+2" or "–2" stays as typed
                    // while "2" is rewritten. Empty text contains no sign, so it is rewritten too.
                    if (!text.Contains("+") && !text.Contains("-") && !text.Contains("–"))
                    {
                        txt.Text = "-{0}".F(text);
                    }
                }
            }
        }

        public static bool GetDefaultNegative(DependencyObject target)
        {
            return (bool)target.GetValue(DefaultNegativeProperty);
        }

        public static void SetDefaultNegative(DependencyObject target, bool value)
        {
            target.SetValue(DefaultNegativeProperty, value);
        }
    }
}
