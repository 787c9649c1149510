using System;
using System.Windows.Forms;

namespace AlviLio
{
    /// <summary>
    /// The button that closed an InputBox and the text that was entered.
    /// </summary>
    public class InputBoxResult
    {
        public DialogResult ReturnCode;
        public string Text;
    }

    /// <summary>
    /// A modal dialog that asks the user for one line of text.
    /// </summary>
    public partial class InputBox : Form
    {
        private InputBox()
        {
            InitializeComponent();
        }

        /// <summary>Asks for a text under the prompt, in a dialog captioned with the title.</summary>
        public static InputBoxResult Show(string sPrompt, string sTitle)
        {
            return Show(sPrompt, sTitle, '\0', "");
        }

        /// <summary>Asks for a text, hiding it behind cPasswordChar unless that is '\0', starting with sDefaultText.</summary>
        public static InputBoxResult Show(string sPrompt, string sTitle, char cPasswordChar, string sDefaultText)
        {
            InputBoxResult oResult = new InputBoxResult();
            try
            {
                using (InputBox oInputBox = new InputBox())
                {
                    oInputBox.Text = sTitle;
                    oInputBox.lblPrompt.Text = sPrompt;
                    oInputBox.txtInput.PasswordChar = cPasswordChar;
                    oInputBox.txtInput.Text = sDefaultText;
                    oResult.ReturnCode = oInputBox.ShowDialog();
                    oResult.Text = oInputBox.txtInput.Text;
                }
            }
            catch (Exception ex)
            {
                new frmErrorHandler().ShowException("2554: Showing the input dialog failed.", ex);
            }
            return oResult;
        }
    }
}
