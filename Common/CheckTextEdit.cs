using System.Linq;
using DevExpress.Xpf.Editors;

namespace Common
{
    /// <summary>
    /// Character checks on an editor's text. Each check leaves its answer in CHKBool, so read it before the
    /// next check runs.
    /// </summary>
    public class CheckTextEdit
    {
        public bool CHKBool { get; private set; }

        /// <summary>CHKBool: the text holds a digit.</summary>
        public void ChkOnlyNumeric(TextEdit objTextEdit)
        {
            CHKBool = Text(objTextEdit).Any(char.IsDigit);
        }

        /// <summary>CHKBool: the text holds a letter.</summary>
        public void ChkOnlyCharacter(TextEdit objTextEdit)
        {
            CHKBool = Text(objTextEdit).Any(char.IsLetter);
        }

        /// <summary>CHKBool: the text holds a character that is neither letter, digit nor space.</summary>
        public void ChkSpCharacters(TextEdit objTextEdit)
        {
            CHKBool = Text(objTextEdit).Any(IsSpecial);
        }

        /// <summary>8 to 14 characters with at least one letter, one digit and one special character.</summary>
        public bool ValidatePassword(string strPassword)
        {
            return strPassword != null && strPassword.Length >= 8 && strPassword.Length <= 14
                && strPassword.Any(char.IsLetter) && strPassword.Any(char.IsDigit) && strPassword.Any(IsSpecial);
        }

        private static bool IsSpecial(char ch)
        {
            return !char.IsLetterOrDigit(ch) && !char.IsWhiteSpace(ch);
        }

        private static string Text(TextEdit objTextEdit)
        {
            return objTextEdit == null ? string.Empty : objTextEdit.Text ?? string.Empty;
        }
    }
}
