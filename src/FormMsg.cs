/*
 * The program's message box: a modal window with the text, captioned Tips (isTips true) or Warning
 * (isTips false), with OK only (ShowMsg) or OK and Cancel (ShowMsgDialog).
 */
using System.Drawing;
using System.Windows.Forms;
using Lornenix.Helper;
using Lornenix.Model;

namespace Lornenix
{
    public class FormMsg : FrmDialog
    {
        private FormMsg(string text, bool isTips, bool withCancel)
            : base(N2703Helper.GetLangsText(isTips ? LangsEnum.Tips : LangsEnum.Warning), 420, 190)
        {
            StartPosition = FormStartPosition.CenterScreen;
            Label lblMsg = new Label
            {
                Name = "lblMsg",
                Text = text,
                Location = new Point(15, 15),
                Size = new Size(390, 120),
                TextAlign = ContentAlignment.MiddleCenter,
            };
            Controls.Add(lblMsg);
            AddButtons(null, withCancel);
        }

        public static void ShowMsg(string text, bool isTips = true)
        {
            using (FormMsg frm = new FormMsg(text, isTips, false))
            {
                frm.ShowDialog();
            }
        }

        public static DialogResult ShowMsgDialog(string text, bool isTips = true)
        {
            using (FormMsg frm = new FormMsg(text, isTips, true))
            {
                return frm.ShowDialog();
            }
        }
    }
}
