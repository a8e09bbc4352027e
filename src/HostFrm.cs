/*
 * QC mode's host setting (UC_MoreSetting): the web service's IP and port, saved into the settings
 * with N2703DB.AddorUpdateN2703Cfg. An empty or unreadable field shows CheckInput.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Lornenix.Helper;
using Lornenix.Model;
using Lornenix.SQL;

namespace Lornenix
{
    public class HostFrm : FrmDialog
    {
        private readonly TextBox txtIP;
        private readonly TextBox txtPort;

        public HostFrm() : base(N2703Helper.GetLangsText(LangsEnum.Host), 340, 160)
        {
            Label lblIP = new Label { Text = N2703Helper.GetLangsText(LangsEnum.IP), Location = new Point(15, 25), Size = new Size(80, 25) };
            // Both fields open with the values currently held in N2703Helper.n2703Setting.
            txtIP = new TextBox { Name = "txtIP", Text = N2703Helper.n2703Setting.HostIP, Location = new Point(100, 22), Size = new Size(220, 25) };
            Label lblPort = new Label { Text = N2703Helper.GetLangsText(LangsEnum.Port), Location = new Point(15, 65), Size = new Size(80, 25) };
            txtPort = new TextBox { Name = "txtPort", Text = N2703Helper.n2703Setting.HostPort.ToString(), Location = new Point(100, 62), Size = new Size(220, 25) };
            Controls.AddRange(new Control[] { lblIP, txtIP, lblPort, txtPort });
            AddButtons(BtnOK_Click);
        }

        private void BtnOK_Click(object sender, EventArgs e)
        {
            string ip = txtIP.Text.Trim();
            // The IP is only required to be non-empty after trimming. The trimmed port text must
            // parse as an int: " 8080 " is accepted as 8080, while "80a" or an empty field shows
            // CheckInput and keeps the dialog open.
            if (string.IsNullOrEmpty(ip) || !int.TryParse(txtPort.Text.Trim(), out int port))
            {
                FormMsg.ShowMsg(N2703Helper.GetLangsText(LangsEnum.CheckInput), false);
                return;
            }
            // The shared setting object is changed before the save is attempted. After SetFail,
            // the in-memory values therefore keep the new IP and port, and the dialog stays open
            // for another try.
            N2703Helper.n2703Setting.HostIP = ip;
            N2703Helper.n2703Setting.HostPort = port;
            if (N2703DB.AddorUpdateN2703Cfg(N2703Helper.n2703Setting))
            {
                FormMsg.ShowMsg(N2703Helper.GetLangsText(LangsEnum.SetSuccess));
                // DialogResult is set only when the save succeeds, which closes the dialog with
                // OK.
                DialogResult = DialogResult.OK;
            }
            else
            {
                FormMsg.ShowMsg(N2703Helper.GetLangsText(LangsEnum.SetFail), false);
            }
        }
    }
}
