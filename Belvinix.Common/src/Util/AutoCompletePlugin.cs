/*
 * Adds opt-in text expansion to TextBoxes. Once ActivateAutoComplete is set, typing a whitespace
 * character after a word looks that word up among AutocompleteHelper.Entries by exact Shortcut and
 * replaces it with the entry's Text. Setting the property to true hooks TextChanged, setting it to
 * false unhooks it, and any error during expansion is only logged to the debugger.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Belvinix.Common.Classes;

namespace Belvinix.Common.Util
{
    public class AutoCompletePlugin
    {
        #region Consts

        /// <summary>
        /// The default value is false, so a TextBox is hooked only once the property is set to
        /// true.
        /// </summary>
        public static readonly DependencyProperty ActivateAutoCompleteProperty = DependencyProperty.RegisterAttached("ActivateAutoComplete",
        typeof(bool),
        typeof(AutoCompletePlugin),
        new PropertyMetadata(OnActivateAutoCompleteChanged));

        #endregion

        private static void OnActivateAutoCompleteChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Only TextBox targets are hooked; on any other element the value is stored but has no
            // effect.
            var txt = d as TextBox;
            if (txt != null)
            {
                if ((bool)e.NewValue)
                {
                    txt.TextChanged += OnTextChanged;
                }
                else
                {
                    txt.TextChanged -= OnTextChanged;
                }
            }
        }

        /// <summary>
        /// Example: for text "ok hi " with the caret after the last space, SelectionStart is 6 and
        /// textPoint is 5. The shortcut becomes "hi", with insertStart 3 and insertEnd 4, and a
        /// match yields "ok " + Text + " ".
        /// </summary>
        private static void OnTextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                // Cast to textBox
                var txt = sender as TextBox;
                if (txt == null)
                    return;

                // Position of the last typed char
                var textPoint = txt.SelectionStart - 1;

                // Fetch the current string
                var text = txt.Text;

                if (string.IsNullOrWhiteSpace(text))
                    return;


                // Blank text, or a caret at the very start where textPoint is below zero, ends
                // processing before any indexing.
                if (textPoint < 0)
                    return;

                // Create space chars

                var spaceChars = new[] { ' ', '\n', '\r', '\t', '\xA0' };


                // Expansion triggers only when the character just before the caret is one of
                // these, including the no-break space.
                if (!spaceChars.Contains(text[textPoint]))
                    return;

                var cmd = text.Substring(0, textPoint);

                // Calc shortcut to find
                var cmdStart = cmd.LastIndexOfAny(spaceChars);
                int insertStart, insertEnd;
                if (cmdStart == -1)
                {
                    // With no earlier whitespace, the whole text before the caret is the shortcut,
                    // replaced from index 0.
                    cmd = text.Substring(0, textPoint);
                    insertStart = 0;
                    insertEnd = (textPoint) - 1;
                }
                else
                {
                    var length = textPoint - cmdStart - 1;
                    // Two whitespace characters in a row give a zero-length word, so nothing is
                    // expanded.
                    if (length < 1)
                        return;
                    cmd = text.Substring(cmdStart + 1, length);
                    insertStart = cmdStart + 1;
                    insertEnd = textPoint - 1;
                }

                // The match is exact and case-sensitive on Shortcut; when shortcuts repeat, the
                // first entry wins.
                var entry = AutocompleteHelper.Entries.FirstOrDefault(x => x.Shortcut == cmd);
                if (entry != null)
                {
                    var firstText = text.Substring(0, insertStart);
                    var rest = text.Substring(insertEnd + 1);
                    var newText = firstText + entry.Text + rest;
                    txt.Text = newText;
                    // The caret lands just past the typed whitespace, because rest still begins
                    // with it.
                    txt.SelectionStart = insertStart + entry.Text.Length + 1;
                }
            }
            catch (Exception ex)
            {
                // Exceptions are swallowed here, and Debugger.Log writes only when a debugger is
                // attached.
                Debugger.Log(0, "WARNING", ex.Message);
            }

        }

        public static bool GetActivateAutoComplete(DependencyObject target)
        {
            return (bool)target.GetValue(ActivateAutoCompleteProperty);
        }

        public static void SetActivateAutoComplete(DependencyObject target, bool value)
        {
            target.SetValue(ActivateAutoCompleteProperty, value);
        }
    }
}
