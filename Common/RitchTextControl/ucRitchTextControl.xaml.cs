/*
 * Wraps a RichTextBox whose content moves through the Text dependency property as an RTF string.
 * An incoming value is parsed into the document, and on losing focus the whole document is
 * serialised back to RTF and written to Text. Text binds two-way by default, so that write on
 * focus loss reaches the bound source without extra binding settings.
 */
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace Common.RitchTextControl
{
    /// <summary>
    /// A rich-text editor whose document is bound through Text, kept as RTF. A Text that is not RTF is shown as
    /// plain text.
    /// </summary>
    public partial class ucRitchTextControl : UserControl
    {
        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register("Text", typeof(string), typeof(ucRitchTextControl),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnTextChanged));

        /// <summary>
        /// Set only while the control writes Text itself, so OnTextChanged does not reload the
        /// document it has just saved.
        /// </summary>
        private bool blnUpdating;

        public ucRitchTextControl()
        {
            InitializeComponent();
        }

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        private static void OnTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ucRitchTextControl control = (ucRitchTextControl)d;
            if (control.blnUpdating)
            {
                return;
            }
            // Null is treated as an empty string, which clears the document.
            string strText = (string)e.NewValue ?? string.Empty;
            TextRange range = new TextRange(control.rtbDocument.Document.ContentStart, control.rtbDocument.Document.ContentEnd);
            // Only a value that starts with the RTF header is parsed as RTF; for example, "abc"
            // becomes one plain paragraph.
            if (strText.StartsWith(@"{\rtf"))
            {
                using (MemoryStream stream = new MemoryStream(Encoding.ASCII.GetBytes(strText)))
                {
                    range.Load(stream, DataFormats.Rtf);
                }
            }
            else
            {
                range.Text = strText;
            }
        }

        private void rtbDocument_LostFocus(object sender, RoutedEventArgs e)
        {
            TextRange range = new TextRange(rtbDocument.Document.ContentStart, rtbDocument.Document.ContentEnd);
            using (MemoryStream stream = new MemoryStream())
            {
                range.Save(stream, DataFormats.Rtf);
                blnUpdating = true;
                // The same ASCII encoding is used here as when loading, so a saved value reads
                // back through the RTF branch.
                Text = Encoding.ASCII.GetString(stream.ToArray());
                blnUpdating = false;
            }
        }
    }
}
