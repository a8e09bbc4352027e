/*
 * The help button's tutorial: first Tutorial with Step1..Step11 and the images step1..step11
 * (stepN_cn where one exists and the language is Chinese), then LinkTutorial with
 * StepJoin1..StepJoin6 and their images. Continue goes to the next step, Close closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Lornenix.Helper;
using Lornenix.Model;

namespace Lornenix
{
    public class HelpFrm : Form
    {
        private const int TutorialSteps = 11;
        private const int JoinSteps = 6;
        private readonly Label lblTitle;
        private readonly Label lblStep;
        private readonly PictureBox picStep;
        private readonly Button btnContinue;
        /// <summary>
        /// The tutorial has 17 steps in all. Steps 1 to 11 are the Tutorial pages, and steps 12 to
        /// 17 are join steps 1 to 6.
        /// </summary>
        private int step = 1;

        public HelpFrm()
        {
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(820, 620);
            Font = new Font("Arial", 10.5F);
            lblTitle = new Label { Name = "lblTitle", Font = new Font("Arial", 14F, FontStyle.Bold), Location = new Point(15, 10), Size = new Size(790, 30) };
            lblStep = new Label { Name = "lblStep", Location = new Point(15, 45), Size = new Size(790, 60) };
            picStep = new PictureBox { Name = "picStep", Location = new Point(15, 110), Size = new Size(790, 450), SizeMode = PictureBoxSizeMode.Zoom };
            btnContinue = new Button { Name = "btnContinue", Text = N2703Helper.GetLangsText(LangsEnum.Continue), Location = new Point(590, 572), Size = new Size(100, 34) };
            Button btnClose = new Button { Name = "btnClose", Text = N2703Helper.GetLangsText(LangsEnum.Close), Location = new Point(705, 572), Size = new Size(100, 34) };
            // The step is advanced first and then redrawn. ShowStep disables Continue on step 17,
            // so the count cannot run past the last join step.
            btnContinue.Click += (s, e) => { step++; ShowStep(); };
            btnClose.Click += (s, e) => Close();
            Controls.AddRange(new Control[] { lblTitle, lblStep, picStep, btnContinue, btnClose });
            ShowStep();
        }

        private void ShowStep()
        {
            bool isJoin = step > TutorialSteps;
            // For example, step 13 gives isJoin true, n = 2 and name "StepJoin2". Step 4 gives
            // "Step4".
            int n = isJoin ? step - TutorialSteps : step;
            string name = isJoin ? "StepJoin" + n : "Step" + n;
            Text = lblTitle.Text = N2703Helper.GetLangsText(isJoin ? LangsEnum.LinkTutorial : LangsEnum.Tutorial);
            // Enum.Parse needs a LangsEnum member whose name is exactly the built name. A step
            // without a matching member would throw ArgumentException here.
            lblStep.Text = N2703Helper.GetLangsText((LangsEnum)Enum.Parse(typeof(LangsEnum), name));
            object image = null;
            // With Langs 0, the Chinese image "stepN_cn" is tried first. ResourceManager.GetObject
            // gives null when no such resource exists, and the ?? below then falls back to
            // "stepN". Join steps use their name, such as "StepJoin2", as the resource name and
            // have no _cn variant.
            if (!isJoin && N2703Helper.n2703Setting.Langs == 0)
            {
                image = Properties.Resources.ResourceManager.GetObject("step" + n + "_cn");
            }
            picStep.Image = (Image)(image ?? Properties.Resources.ResourceManager.GetObject(isJoin ? name : "step" + n));
            // Continue stays enabled while step is below 17.
            btnContinue.Enabled = step < TutorialSteps + JoinSteps;
        }
    }
}
