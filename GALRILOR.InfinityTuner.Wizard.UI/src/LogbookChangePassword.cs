/*
 * Checks the two password boxes of the change-password dialog and passes the new password to
 * ConnectedModel.ChangePassword. The form closes only when that call returns true. Each failed
 * check shows a message in the red error label, marks the boxes with error icons for the later
 * checks, and returns so the dialog stays open for another try.
 */
using System;
using System.Windows.Forms;
using GALRILOR.InfinityTuner.Wizard;

namespace GALRILOR.InfinityTuner.Wizard.UI
{
    public partial class LogbookChangePassword : Form
    {
        public LogbookChangePassword()
        {
            InitializeComponent();

            // Icons sit to the right of each text box, 2 pixels away, and stay still rather than
            // blinking.
            errorProviderNewPW.SetIconAlignment(textBoxNewPassword, ErrorIconAlignment.MiddleRight);
            errorProviderNewPW.SetIconPadding(textBoxNewPassword, 2);
            errorProviderNewPW.BlinkStyle = ErrorBlinkStyle.NeverBlink;
            errorProviderRepeatPW.SetIconAlignment(textBoxRepeatPassword, ErrorIconAlignment.MiddleRight);
            errorProviderRepeatPW.SetIconPadding(textBoxRepeatPassword, 2);
            errorProviderRepeatPW.BlinkStyle = ErrorBlinkStyle.NeverBlink;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {            
            // Checks run in this order: blank, then mismatch, then the model call. The model only
            // sees a value that was typed the same way twice.
            if (String.IsNullOrEmpty(textBoxNewPassword.Text) || String.IsNullOrEmpty(textBoxRepeatPassword.Text))
            {
                labelError.Text = "Password may not be blank";
                labelError.Visible = true;

                return;
            }

            if (!String.Equals(textBoxNewPassword.Text, textBoxRepeatPassword.Text))
            {
                errorProviderRepeatPW.SetError(textBoxRepeatPassword, "Password does not match");
                // An empty message removes any icon left on the first box, so only the repeat box
                // is flagged.
                errorProviderNewPW.SetError(textBoxNewPassword, String.Empty);
                labelError.Text = "Password fields do not match";
                labelError.Visible = true;

                return;
            }

            if (!ConnectedModel.ChangePassword(textBoxNewPassword.Text))
            {
                errorProviderRepeatPW.SetError(textBoxRepeatPassword, "Invalid Characters");
                errorProviderNewPW.SetError(textBoxNewPassword, "Invalid Characters");

                labelError.Text = "Invalid Password";
                labelError.Visible = true;

                return;
            }
            
            // Success clears every error mark before the form closes.
            errorProviderRepeatPW.SetError(textBoxRepeatPassword, String.Empty);
            errorProviderNewPW.SetError(textBoxNewPassword, String.Empty);
            labelError.Visible = false;            
            Close();
        }  
    }
}
