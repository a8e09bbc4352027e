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
    public class FormInputName : FrmDialog
    {
        public string name;
        private readonly TextBox txtName;

        public FormInputName() : base(N2703Helper.GetLangsText(LangsEnum.InputName), 380, 130)
        {
            Label lblName = new Label { Text = N2703Helper.GetLangsText(LangsEnum.DataName), Location = new Point(15, 25), Size = new Size(100, 25) };
            txtName = new TextBox { Name = "txtName", Location = new Point(120, 22), Size = new Size(240, 25), MaxLength = 50 };
            Controls.AddRange(new Control[] { lblName, txtName });
            AddButtons(BtnOK_Click);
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
