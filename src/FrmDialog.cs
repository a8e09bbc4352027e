/*
 * Base of the program's small dialogs: a fixed window in the program's font, centred on its owner,
 * with OK and Cancel in its bottom row. OK runs the dialog's own check, which sets DialogResult when
 * it passes; without a check OK simply closes with OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Lornenix.Helper;
using Lornenix.Model;

namespace Lornenix
{
    public class FrmDialog : Form
    {
        protected FrmDialog(string caption, int width, int height)
        {
            Text = caption;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(width, height);
            Font = new Font("Arial", 10.5F);
        }

        protected void AddButtons(EventHandler onOK, bool withCancel = true)
        {
            int top = ClientSize.Height - 45;
            Button btnOK = new Button
            {
                Name = "btnOK",
                Text = N2703Helper.GetLangsText(LangsEnum.OK),
                Size = new Size(100, 32),
                Location = new Point(ClientSize.Width / 2 - (withCancel ? 110 : 50), top),
            };
            if (onOK == null)
            {
                btnOK.DialogResult = DialogResult.OK;
            }
            else
            {
                btnOK.Click += onOK;
            }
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
                    Location = new Point(ClientSize.Width / 2 + 10, top),
                };
                Controls.Add(btnCancel);
                CancelButton = btnCancel;
            }
        }
    }
}
