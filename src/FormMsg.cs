/*
 * The program's message box: a modal window with the text, captioned Tips (flag true) or Warning
 * (flag false), with OK only (ShowMsg) or OK and Cancel (ShowMsgDialog).
 */
using System.Drawing;
using System.Windows.Forms;
using Lornenix.Helper;
using Lornenix.Model;

namespace Lornenix
{
    public class FormMsg : Form
    {
        private FormMsg(string text, bool flag, bool withCancel)
        {
            Text = N2703Helper.GetLangsText(flag ? LangsEnum.Tips : LangsEnum.Warning);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(420, 190);
            Font = new Font("Arial", 10.5F);
            Label lblMsg = new Label
            {
                Name = "lblMsg",
                Text = text,
                Location = new Point(15, 15),
                Size = new Size(390, 120),
                TextAlign = ContentAlignment.MiddleCenter,
            };
            Button btnOK = new Button
            {
                Name = "btnOK",
                Text = N2703Helper.GetLangsText(LangsEnum.OK),
                DialogResult = DialogResult.OK,
                Size = new Size(100, 32),
                Location = new Point(withCancel ? 95 : 160, 145),
            };
            Controls.Add(lblMsg);
            Controls.Add(btnOK);
            AcceptButton = btnOK;
            if (withCancel)
            {
                Button btnCancel = new Button
                {
                    Name = "btnCancel",
                    Text = N2703Helper.GetLangsText(LangsEnum.Cancel),
                    DialogResult = DialogResult.Cancel,
                    Size = new Size(100, 32),
                    Location = new Point(225, 145),
                };
                Controls.Add(btnCancel);
                CancelButton = btnCancel;
            }
        }

        public static void ShowMsg(string text, bool flag = true)
        {
            using (FormMsg frm = new FormMsg(text, flag, false))
            {
                frm.ShowDialog();
            }
        }

        public static DialogResult ShowMsgDialog(string text, bool flag = true)
        {
            using (FormMsg frm = new FormMsg(text, flag, true))
            {
                return frm.ShowDialog();
            }
        }
    }
}
