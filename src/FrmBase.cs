/*
 * Base of the main window. The top 33 pixels are its bar, where the help button shows while
 * HelpButton is true; a click raises the form's HelpButtonClicked. UpdateUI hands on to
 * N2703Helper.UpdateUI with this form or the given control.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Lornenix.Helper;

namespace Lornenix
{
    public class FrmBase : Form
    {
        private readonly Button btnHelp = new Button();

        public FrmBase()
        {
            Padding = new Padding(1, 33, 1, 1);
            btnHelp.FlatStyle = FlatStyle.Flat;
            btnHelp.FlatAppearance.BorderSize = 0;
            btnHelp.ImageAlign = ContentAlignment.MiddleCenter;
            btnHelp.Text = "?";
            btnHelp.Visible = false;
            btnHelp.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnHelp.Click += (s, e) => OnHelpButtonClicked(new CancelEventArgs());
            Controls.Add(btnHelp);
        }

        [DefaultValue(null)]
        public Image HelpButtonImage
        {
            get { return btnHelp.Image; }
            set { btnHelp.Image = value; }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Placed after the form has scaled itself, so the bar keeps its 33 pixels.
            btnHelp.Bounds = new Rectangle(ClientSize.Width - 32, 2, 30, 30);
            btnHelp.Visible = HelpButton;
        }

        public void UpdateUI(Action action)
        {
            N2703Helper.UpdateUI(this, action);
        }

        public void UpdateUI(Control control, Action action)
        {
            N2703Helper.UpdateUI(control, action);
        }
    }
}
