/*
 * Asks for the name of a new data record (UC_Data's Add). OK with an empty name shows NotBeNull
 * and keeps the dialog open; otherwise the trimmed text is left in the public field name.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Lornenix.Helper;
using Lornenix.Model;

namespace Lornenix
{
    public class FormInputName : Form
    {
        public string name;
        private readonly TextBox txtName;

        public FormInputName()
        {
            Text = N2703Helper.GetLangsText(LangsEnum.InputName);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(380, 130);
            Font = new Font("Arial", 10.5F);
            Label lblName = new Label { Text = N2703Helper.GetLangsText(LangsEnum.DataName), Location = new Point(15, 25), Size = new Size(100, 25) };
            txtName = new TextBox { Name = "txtName", Location = new Point(120, 22), Size = new Size(240, 25), MaxLength = 50 };
            Button btnOK = new Button { Name = "btnOK", Text = N2703Helper.GetLangsText(LangsEnum.OK), Location = new Point(80, 80), Size = new Size(100, 32) };
            Button btnCancel = new Button { Name = "btnCancel", Text = N2703Helper.GetLangsText(LangsEnum.Cancel), DialogResult = DialogResult.Cancel, Location = new Point(200, 80), Size = new Size(100, 32) };
            btnOK.Click += BtnOK_Click;
            Controls.AddRange(new Control[] { lblName, txtName, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        private void BtnOK_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtName.Text.Trim()))
            {
                FormMsg.ShowMsg(N2703Helper.GetLangsText(LangsEnum.NotBeNull), false);
                return;
            }
            name = txtName.Text.Trim();
            DialogResult = DialogResult.OK;
        }
    }
}
