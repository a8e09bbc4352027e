/*
 * The about box: the program's version, the firmware version the device last reported (kept up
 * to date through Action_RefreshVersion while the box is open), copyright and company.
 */
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Lornenix.Helper;
using Lornenix.Model;

namespace Lornenix
{
    public class FormAbout : FrmDialog
    {
        /// <summary>
        /// Kept as a field, unlike the other labels, because RefreshVersion rewrites its text after
        /// construction and again on every call from N2703Helper.
        /// </summary>
        private readonly Label lblHardware;

        public FormAbout() : base(N2703Helper.GetLangsText(LangsEnum.About), 400, 200)
        {
            Label lblTitle = new Label { Text = Application.ProductName, Font = new Font("Arial", 14F, FontStyle.Bold), Location = new Point(20, 15), Size = new Size(360, 30) };
            Label lblSoft = new Label { Name = "lblSoft", Text = N2703Helper.GetLangsText(LangsEnum.SoftVersion) + " : " + Assembly.GetExecutingAssembly().GetName().Version, Location = new Point(20, 55), Size = new Size(360, 25) };
            lblHardware = new Label { Name = "lblHardware", Location = new Point(20, 85), Size = new Size(360, 25) };
            Label lblCopyright = new Label { Text = N2703Helper.GetLangsText(LangsEnum.Copyright), Location = new Point(20, 115), Size = new Size(360, 25) };
            Label lblCompany = new Label { Text = N2703Helper.GetLangsText(LangsEnum.Company), Location = new Point(20, 145), Size = new Size(360, 25) };
            Controls.AddRange(new Control[] { lblTitle, lblSoft, lblHardware, lblCopyright, lblCompany });
            // Fills the hardware label before any reply arrives. RefreshVersion ignores its
            // argument and reads N2703Helper.FirmwareVersionNumber, so null is enough here.
            RefreshVersion(null);
            // Registering overwrites whatever handler the helper held. The FormClosed handler on
            // the next line clears it again, so later version replies no longer reach this closed
            // form's label.
            N2703Helper.Action_RefreshVersion = RefreshVersion;
            FormClosed += (s, e) => N2703Helper.Action_RefreshVersion = null;
        }

        private void RefreshVersion(string reply)
        {
            // A positive number is shown with two decimals, for example 1.5 gives "1.50" and 1.456
            // gives "1.46". Zero or a negative value gives "-".
            string version = N2703Helper.FirmwareVersionNumber > 0 ? N2703Helper.FirmwareVersionNumber.ToString("0.00") : "-";
            lblHardware.Text = N2703Helper.GetLangsText(LangsEnum.HardwareVersion) + " : " + version;
        }
    }
}
