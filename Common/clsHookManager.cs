using System.Text;
using System.Windows.Input;

namespace Common
{
    /// <summary>
    /// Records the keys typed while a local-language field has focus, so the English letters behind the
    /// local-language text can fill the field's English partner.
    /// </summary>
    public class clsHookManager
    {
        private readonly StringBuilder sbKeys = new StringBuilder();
        private bool blnHooked;

        /// <summary>Starts recording; what was recorded before is dropped.</summary>
        public void hookManagerLoaded(string strText, string strApplicationTitle)
        {
            sbKeys.Clear();
            sbKeys.Append(strText);
            if (!blnHooked)
            {
                InputManager.Current.PreProcessInput += OnPreProcessInput;
                blnHooked = true;
            }
        }

        /// <summary>Stops recording and returns the English text typed since hookManagerLoaded.</summary>
        public string hookManagerUnLoaded()
        {
            if (blnHooked)
            {
                InputManager.Current.PreProcessInput -= OnPreProcessInput;
                blnHooked = false;
            }
            return sbKeys.ToString();
        }

        private void OnPreProcessInput(object sender, PreProcessInputEventArgs e)
        {
            KeyEventArgs keyArgs = e.StagingItem.Input as KeyEventArgs;
            if (keyArgs == null || keyArgs.RoutedEvent != Keyboard.PreviewKeyDownEvent)
            {
                return;
            }

            Key key = keyArgs.Key;
            bool blnShift = (Keyboard.Modifiers & ModifierKeys.Shift) == ModifierKeys.Shift;
            if (key >= Key.A && key <= Key.Z)
            {
                char ch = (char)('a' + (key - Key.A));
                sbKeys.Append(blnShift ? char.ToUpper(ch) : ch);
            }
            else if (key >= Key.D0 && key <= Key.D9)
            {
                sbKeys.Append((char)('0' + (key - Key.D0)));
            }
            else if (key == Key.Space)
            {
                sbKeys.Append(' ');
            }
            else if (key == Key.Back && sbKeys.Length > 0)
            {
                sbKeys.Length--;
            }
        }
    }
}
