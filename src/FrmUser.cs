/*
 * Signs a user in (debug and language pages, menu Switch User). The accounts General and Super
 * and their passwords are the appSettings Password.General and Password.Super in App.config. On
 * success the user becomes N2703Helper.UserName, Action_RefreshUser tells the main window, and the
 * dialog returns OK; a wrong password shows ErrorPassword and keeps it open.
 */
using System;
using System.Configuration;
using System.Drawing;
using System.Windows.Forms;
using Lornenix.Helper;
using Lornenix.Model;

namespace Lornenix
{
    public class FrmUser : FrmDialog
    {
        private readonly ComboBox cmbUser;
        private readonly TextBox txtPassword;

        public FrmUser() : base(N2703Helper.GetLangsText(LangsEnum.InputPassword), 340, 160)
        {
            Label lblUser = new Label { Text = N2703Helper.GetLangsText(LangsEnum.User), Location = new Point(15, 25), Size = new Size(90, 25) };
            cmbUser = new ComboBox { Name = "cmbUser", Location = new Point(110, 22), Size = new Size(210, 25) };
            cmbUser.Items.AddRange(new object[] { "General", "Super" });
            cmbUser.Text = N2703Helper.UserName;
            Label lblPassword = new Label { Text = N2703Helper.GetLangsText(LangsEnum.Password), Location = new Point(15, 65), Size = new Size(90, 25) };
            txtPassword = new TextBox { Name = "txtPassword", PasswordChar = '*', Location = new Point(110, 62), Size = new Size(210, 25) };
            Controls.AddRange(new Control[] { lblUser, cmbUser, lblPassword, txtPassword });
            AddButtons(BtnOK_Click);
        }

        private void BtnOK_Click(object sender, EventArgs e)
        {
            string user = cmbUser.Text.Trim();
            string password = txtPassword.Text;
            if (string.IsNullOrEmpty(user) || string.IsNullOrEmpty(password))
            {
                FormMsg.ShowMsg(N2703Helper.GetLangsText(LangsEnum.CheckInput), false);
                return;
            }
            string expected = ConfigurationManager.AppSettings["Password." + user];
            if (string.IsNullOrEmpty(expected) || expected != password)
            {
                FormMsg.ShowMsg(N2703Helper.GetLangsText(LangsEnum.ErrorPassword), false);
                return;
            }
            N2703Helper.UserName = user;
            N2703Helper.Action_RefreshUser?.Invoke(user);
            DialogResult = DialogResult.OK;
        }
    }
}
