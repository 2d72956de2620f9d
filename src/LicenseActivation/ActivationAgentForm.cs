/*
 * Small dialog that asks for a sales agent code and returns it trimmed through AgentCode after OK
 * or Enter.
 */
using System.Windows.Forms;

namespace LicenseActivation
{
    /// <summary>
    /// ورود کد نماینده فروش
    /// </summary>
    internal class ActivationAgentForm : ValdaLor.Forms.LocalForm
    {
        private TextBox textAgentCode;

        public ActivationAgentForm()
        {
            Text = "کد نماینده";
            Label label = new Label { Text = "کد نماینده فروش را وارد کنید:", Dock = DockStyle.Top, Height = 30 };
            textAgentCode = new TextBox { Dock = DockStyle.Top, RightToLeft = RightToLeft.No };
            Button btnOK = new Button { Text = "تایید", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            // Top-docked controls stack with the last one added at the top, so adding the text box
            // before the label puts the label above it.
            Controls.Add(textAgentCode);
            Controls.Add(label);
            Controls.Add(btnOK);
            AcceptButton = btnOK;
            ClientSize = new System.Drawing.Size(300, 100);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
        }

        public string AgentCode
        {
            // Only the getter trims; the setter stores the value as given.
            get { return textAgentCode.Text.Trim(); }
            set { textAgentCode.Text = value; }
        }
    }
}
