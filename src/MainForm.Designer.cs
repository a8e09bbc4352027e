namespace Lornenix
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.systemToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.settingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.purgeSystemToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.leakCheckToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.systemSettingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.switchLanguageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.switchUserToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnStart = new Lornenix.UC.mjToolStripButton();
            this.btnSetting = new Lornenix.UC.mjToolStripButton();
            this.btnMore = new Lornenix.UC.mjToolStripButton();
            this.btnData = new Lornenix.UC.mjToolStripButton();
            this.btnPurgeSystem = new Lornenix.UC.mjToolStripButton();
            this.btnLeakCheck = new Lornenix.UC.mjToolStripButton();
            this.btnAbout = new Lornenix.UC.mjToolStripButton();
            this.btnDebug = new Lornenix.UC.mjToolStripButton();
            this.btnLanguage = new Lornenix.UC.mjToolStripButton();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.lblStatus = new System.Windows.Forms.ToolStripLabel();
            this.toolFree = new System.Windows.Forms.ToolStripLabel();
            this.toolWait = new System.Windows.Forms.ToolStripLabel();
            this.toolInjection = new System.Windows.Forms.ToolStripLabel();
            this.lblWarning = new System.Windows.Forms.ToolStripLabel();
            this.lblUser = new System.Windows.Forms.ToolStripLabel();
            this.lblTemp = new System.Windows.Forms.ToolStripLabel();
            this.lblFlow = new System.Windows.Forms.ToolStripLabel();
            this.lblPress = new System.Windows.Forms.ToolStripLabel();
            this.toolPurge = new System.Windows.Forms.ToolStripLabel();
            this.toolLeakCheck = new System.Windows.Forms.ToolStripLabel();
            this.lblID = new System.Windows.Forms.ToolStripLabel();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripSplitButton1 = new System.Windows.Forms.ToolStripSplitButton();
            this.ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripStatusLabelConnection = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblMsg = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusMsg = new System.Windows.Forms.ToolStripStatusLabel();
            this.dockPanel2 = new WeifenLuo.WinFormsUI.Docking.DockPanel();
            this.vS2005Theme1 = new WeifenLuo.WinFormsUI.Docking.VS2005Theme();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.menuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Font = new System.Drawing.Font("Arial", 9F);
            this.menuStrip1.GripMargin = new System.Windows.Forms.Padding(2, 2, 0, 2);
            this.menuStrip1.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.systemToolStripMenuItem,
            this.systemSettingToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(1, 33);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1123, 25);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            this.menuStrip1.Visible = false;
            // 
            // systemToolStripMenuItem
            // 
            this.systemToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.settingToolStripMenuItem,
            this.dataToolStripMenuItem,
            this.purgeSystemToolStripMenuItem,
            this.leakCheckToolStripMenuItem});
            this.systemToolStripMenuItem.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.systemToolStripMenuItem.Name = "systemToolStripMenuItem";
            this.systemToolStripMenuItem.Size = new System.Drawing.Size(191, 21);
            this.systemToolStripMenuItem.Text = "System Menu";
            // 
            // settingToolStripMenuItem
            // 
            this.settingToolStripMenuItem.Name = "settingToolStripMenuItem";
            this.settingToolStripMenuItem.Size = new System.Drawing.Size(305, 44);
            this.settingToolStripMenuItem.Text = "Setting";
            // 
            // dataToolStripMenuItem
            // 
            this.dataToolStripMenuItem.Name = "dataToolStripMenuItem";
            this.dataToolStripMenuItem.Size = new System.Drawing.Size(305, 44);
            this.dataToolStripMenuItem.Text = "Data";
            // 
            // purgeSystemToolStripMenuItem
            // 
            this.purgeSystemToolStripMenuItem.Name = "purgeSystemToolStripMenuItem";
            this.purgeSystemToolStripMenuItem.Size = new System.Drawing.Size(305, 44);
            this.purgeSystemToolStripMenuItem.Text = "Purge System";
            // 
            // leakCheckToolStripMenuItem
            // 
            this.leakCheckToolStripMenuItem.Name = "leakCheckToolStripMenuItem";
            this.leakCheckToolStripMenuItem.Size = new System.Drawing.Size(305, 44);
            this.leakCheckToolStripMenuItem.Text = "Leak Check";
            // 
            // systemSettingToolStripMenuItem
            // 
            this.systemSettingToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.switchLanguageToolStripMenuItem,
            this.aboutToolStripMenuItem,
            this.switchUserToolStripMenuItem});
            this.systemSettingToolStripMenuItem.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.systemSettingToolStripMenuItem.Name = "systemSettingToolStripMenuItem";
            this.systemSettingToolStripMenuItem.Size = new System.Drawing.Size(206, 21);
            this.systemSettingToolStripMenuItem.Text = "System Setting";
            // 
            // switchLanguageToolStripMenuItem
            // 
            this.switchLanguageToolStripMenuItem.Name = "switchLanguageToolStripMenuItem";
            this.switchLanguageToolStripMenuItem.Size = new System.Drawing.Size(341, 44);
            this.switchLanguageToolStripMenuItem.Text = "Switch Language";
            this.switchLanguageToolStripMenuItem.Visible = false;
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(341, 44);
            this.aboutToolStripMenuItem.Text = "About";
            // 
            // switchUserToolStripMenuItem
            // 
            this.switchUserToolStripMenuItem.Name = "switchUserToolStripMenuItem";
            this.switchUserToolStripMenuItem.Size = new System.Drawing.Size(341, 44);
            this.switchUserToolStripMenuItem.Text = "Switch User";
            // 
            // toolStrip1
            // 
            this.toolStrip1.AutoSize = false;
            this.toolStrip1.Font = new System.Drawing.Font("Arial", 12F);
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnStart,
            this.btnSetting,
            this.btnMore,
            this.btnData,
            this.btnPurgeSystem,
            this.btnLeakCheck,
            this.btnAbout,
            this.btnDebug,
            this.btnLanguage});
            this.toolStrip1.Location = new System.Drawing.Point(1, 33);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(1123, 64);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btnStart
            // 
            this.btnStart.AutoSize = false;
            this.btnStart.BackColor = System.Drawing.Color.White;
            this.btnStart.CheckOnClick = true;
            this.btnStart.Image = global::Lornenix.Properties.Resources.开始;
            this.btnStart.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(120, 64);
            this.btnStart.Text = "Start";
            this.btnStart.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnStart.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnStart.TextImageSpacing = 0;
            this.btnStart.Visible = false;
            // 
            // btnSetting
            // 
            this.btnSetting.AutoSize = false;
            this.btnSetting.CheckOnClick = true;
            this.btnSetting.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSetting.Image = global::Lornenix.Properties.Resources.others;
            this.btnSetting.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSetting.Margin = new System.Windows.Forms.Padding(3, 1, 0, 2);
            this.btnSetting.Name = "btnSetting";
            this.btnSetting.Size = new System.Drawing.Size(120, 64);
            this.btnSetting.Text = "Sample";
            this.btnSetting.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnSetting.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnSetting.TextImageSpacing = 0;
            // 
            // btnMore
            // 
            this.btnMore.AutoSize = false;
            this.btnMore.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnMore.Image = global::Lornenix.Properties.Resources.控制台;
            this.btnMore.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnMore.Margin = new System.Windows.Forms.Padding(3, 1, 0, 2);
            this.btnMore.Name = "btnMore";
            this.btnMore.Size = new System.Drawing.Size(120, 64);
            this.btnMore.Text = "Setting";
            this.btnMore.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnMore.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnMore.TextImageSpacing = 0;
            // 
            // btnData
            // 
            this.btnData.AutoSize = false;
            this.btnData.CheckOnClick = true;
            this.btnData.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnData.Image = global::Lornenix.Properties.Resources.报表;
            this.btnData.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnData.Margin = new System.Windows.Forms.Padding(3, 1, 0, 2);
            this.btnData.Name = "btnData";
            this.btnData.Size = new System.Drawing.Size(120, 64);
            this.btnData.Text = "Data";
            this.btnData.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnData.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnData.TextImageSpacing = 0;
            // 
            // btnPurgeSystem
            // 
            this.btnPurgeSystem.AutoSize = false;
            this.btnPurgeSystem.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPurgeSystem.Image = global::Lornenix.Properties.Resources.sweep;
            this.btnPurgeSystem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPurgeSystem.Margin = new System.Windows.Forms.Padding(3, 1, 0, 2);
            this.btnPurgeSystem.Name = "btnPurgeSystem";
            this.btnPurgeSystem.Size = new System.Drawing.Size(120, 64);
            this.btnPurgeSystem.Text = "Purge System";
            this.btnPurgeSystem.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnPurgeSystem.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnPurgeSystem.TextImageSpacing = 0;
            this.btnPurgeSystem.Visible = false;
            // 
            // btnLeakCheck
            // 
            this.btnLeakCheck.AutoSize = false;
            this.btnLeakCheck.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLeakCheck.Image = global::Lornenix.Properties.Resources.检查__1_;
            this.btnLeakCheck.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnLeakCheck.Margin = new System.Windows.Forms.Padding(3, 1, 0, 2);
            this.btnLeakCheck.Name = "btnLeakCheck";
            this.btnLeakCheck.Size = new System.Drawing.Size(120, 64);
            this.btnLeakCheck.Text = "Leak Check";
            this.btnLeakCheck.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnLeakCheck.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnLeakCheck.TextImageSpacing = 0;
            this.btnLeakCheck.Visible = false;
            // 
            // btnAbout
            // 
            this.btnAbout.AutoSize = false;
            this.btnAbout.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAbout.Image = global::Lornenix.Properties.Resources.关于;
            this.btnAbout.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAbout.Margin = new System.Windows.Forms.Padding(3, 1, 0, 2);
            this.btnAbout.Name = "btnAbout";
            this.btnAbout.Size = new System.Drawing.Size(120, 64);
            this.btnAbout.Text = "About";
            this.btnAbout.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnAbout.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnAbout.TextImageSpacing = 0;
            // 
            // btnDebug
            // 
            this.btnDebug.AutoSize = false;
            this.btnDebug.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDebug.Image = global::Lornenix.Properties.Resources.调整;
            this.btnDebug.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDebug.Margin = new System.Windows.Forms.Padding(3, 1, 0, 2);
            this.btnDebug.Name = "btnDebug";
            this.btnDebug.Size = new System.Drawing.Size(120, 64);
            this.btnDebug.Text = "Debug";
            this.btnDebug.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnDebug.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnDebug.TextImageSpacing = 0;
            this.btnDebug.Visible = false;
            // 
            // btnLanguage
            // 
            this.btnLanguage.AutoSize = false;
            this.btnLanguage.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLanguage.Image = global::Lornenix.Properties.Resources.language;
            this.btnLanguage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnLanguage.Margin = new System.Windows.Forms.Padding(3, 1, 0, 2);
            this.btnLanguage.Name = "btnLanguage";
            this.btnLanguage.Size = new System.Drawing.Size(120, 64);
            this.btnLanguage.Text = "Language";
            this.btnLanguage.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnLanguage.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnLanguage.TextImageSpacing = 0;
            this.btnLanguage.Visible = false;
            // 
            // toolStrip2
            // 
            this.toolStrip2.Font = new System.Drawing.Font("Arial", 9F);
            this.toolStrip2.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip2.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblStatus,
            this.toolFree,
            this.toolWait,
            this.toolInjection,
            this.lblWarning,
            this.lblUser,
            this.lblTemp,
            this.lblFlow,
            this.lblPress,
            this.toolPurge,
            this.toolLeakCheck,
            this.lblID});
            this.toolStrip2.Location = new System.Drawing.Point(1, 97);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStrip2.Size = new System.Drawing.Size(1123, 50);
            this.toolStrip2.TabIndex = 2;
            this.toolStrip2.Text = "toolStrip2";
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = false;
            this.lblStatus.BackColor = System.Drawing.Color.White;
            this.lblStatus.Margin = new System.Windows.Forms.Padding(5, 1, 5, 2);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(114, 26);
            this.lblStatus.Text = "Status";
            this.lblStatus.Visible = false;
            // 
            // toolFree
            // 
            this.toolFree.AutoSize = false;
            this.toolFree.BackColor = System.Drawing.Color.LightGray;
            this.toolFree.Margin = new System.Windows.Forms.Padding(3);
            this.toolFree.Name = "toolFree";
            this.toolFree.Size = new System.Drawing.Size(114, 26);
            this.toolFree.Text = "Free";
            this.toolFree.Visible = false;
            // 
            // toolWait
            // 
            this.toolWait.AutoSize = false;
            this.toolWait.BackColor = System.Drawing.Color.LightGray;
            this.toolWait.Margin = new System.Windows.Forms.Padding(3);
            this.toolWait.Name = "toolWait";
            this.toolWait.Size = new System.Drawing.Size(114, 26);
            this.toolWait.Text = "Wait";
            this.toolWait.Visible = false;
            // 
            // toolInjection
            // 
            this.toolInjection.AutoSize = false;
            this.toolInjection.BackColor = System.Drawing.Color.LightGray;
            this.toolInjection.Margin = new System.Windows.Forms.Padding(3);
            this.toolInjection.Name = "toolInjection";
            this.toolInjection.Size = new System.Drawing.Size(114, 26);
            this.toolInjection.Text = "Injection";
            this.toolInjection.Visible = false;
            // 
            // lblWarning
            // 
            this.lblWarning.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.lblWarning.AutoSize = false;
            this.lblWarning.BackColor = System.Drawing.Color.Transparent;
            this.lblWarning.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.lblWarning.Image = global::Lornenix.Properties.Resources.warning;
            this.lblWarning.Margin = new System.Windows.Forms.Padding(5, 1, 0, 2);
            this.lblWarning.Name = "lblWarning";
            this.lblWarning.Size = new System.Drawing.Size(40, 29);
            this.lblWarning.Text = "Check";
            this.lblWarning.Visible = false;
            // 
            // lblUser
            // 
            this.lblUser.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.lblUser.AutoSize = false;
            this.lblUser.BackColor = System.Drawing.Color.White;
            this.lblUser.Name = "lblUser";
            this.lblUser.Size = new System.Drawing.Size(110, 29);
            this.lblUser.Text = "User : General";
            this.lblUser.Visible = false;
            // 
            // lblTemp
            // 
            this.lblTemp.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.lblTemp.AutoSize = false;
            this.lblTemp.Margin = new System.Windows.Forms.Padding(0, 1, 5, 2);
            this.lblTemp.Name = "lblTemp";
            this.lblTemp.Size = new System.Drawing.Size(110, 29);
            this.lblTemp.Text = "T : Null";
            this.lblTemp.Visible = false;
            // 
            // lblFlow
            // 
            this.lblFlow.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.lblFlow.AutoSize = false;
            this.lblFlow.Margin = new System.Windows.Forms.Padding(0, 1, 5, 2);
            this.lblFlow.Name = "lblFlow";
            this.lblFlow.Size = new System.Drawing.Size(110, 29);
            this.lblFlow.Text = "F : Null";
            // 
            // lblPress
            // 
            this.lblPress.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.lblPress.AutoSize = false;
            this.lblPress.Margin = new System.Windows.Forms.Padding(5, 1, 5, 2);
            this.lblPress.Name = "lblPress";
            this.lblPress.Size = new System.Drawing.Size(110, 29);
            this.lblPress.Text = "P : Null";
            // 
            // toolPurge
            // 
            this.toolPurge.AutoSize = false;
            this.toolPurge.BackColor = System.Drawing.Color.LightGray;
            this.toolPurge.Margin = new System.Windows.Forms.Padding(3);
            this.toolPurge.Name = "toolPurge";
            this.toolPurge.Size = new System.Drawing.Size(114, 26);
            this.toolPurge.Text = "Purge";
            this.toolPurge.Visible = false;
            // 
            // toolLeakCheck
            // 
            this.toolLeakCheck.AutoSize = false;
            this.toolLeakCheck.BackColor = System.Drawing.Color.LightGray;
            this.toolLeakCheck.Margin = new System.Windows.Forms.Padding(3);
            this.toolLeakCheck.Name = "toolLeakCheck";
            this.toolLeakCheck.Size = new System.Drawing.Size(114, 26);
            this.toolLeakCheck.Text = "Leak Check";
            this.toolLeakCheck.Visible = false;
            // 
            // lblID
            // 
            this.lblID.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.lblID.AutoSize = false;
            this.lblID.Name = "lblID";
            this.lblID.Size = new System.Drawing.Size(110, 29);
            this.lblID.Text = "ID : Null";
            // 
            // statusStrip1
            // 
            this.statusStrip1.AutoSize = false;
            this.statusStrip1.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.statusStrip1.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSplitButton1,
            this.toolStripStatusLabelConnection,
            this.lblMsg,
            this.toolStripStatusMsg});
            this.statusStrip1.Location = new System.Drawing.Point(1, 638);
            this.statusStrip1.MaximumSize = new System.Drawing.Size(0, 23);
            this.statusStrip1.MinimumSize = new System.Drawing.Size(0, 23);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1123, 23);
            this.statusStrip1.TabIndex = 3;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripSplitButton1
            // 
            this.toolStripSplitButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripSplitButton1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItem});
            this.toolStripSplitButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripSplitButton1.Image")));
            this.toolStripSplitButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripSplitButton1.Name = "toolStripSplitButton1";
            this.toolStripSplitButton1.Size = new System.Drawing.Size(108, 19);
            this.toolStripSplitButton1.Text = "Listen";
            // 
            // ToolStripMenuItem
            // 
            this.ToolStripMenuItem.Name = "ToolStripMenuItem";
            this.ToolStripMenuItem.Size = new System.Drawing.Size(514, 44);
            this.ToolStripMenuItem.Text = "Lornenix:10.10.100.254:8899";
            // 
            // toolStripStatusLabelConnection
            // 
            this.toolStripStatusLabelConnection.AutoToolTip = true;
            this.toolStripStatusLabelConnection.BackColor = System.Drawing.Color.DarkOrange;
            this.toolStripStatusLabelConnection.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.toolStripStatusLabelConnection.Margin = new System.Windows.Forms.Padding(1, 3, 1, 2);
            this.toolStripStatusLabelConnection.Name = "toolStripStatusLabelConnection";
            this.toolStripStatusLabelConnection.Size = new System.Drawing.Size(155, 18);
            this.toolStripStatusLabelConnection.Text = "Lornenix";
            this.toolStripStatusLabelConnection.ToolTipText = "Offline";
            // 
            // lblMsg
            // 
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(0, 13);
            // 
            // toolStripStatusMsg
            // 
            this.toolStripStatusMsg.BackColor = System.Drawing.Color.Transparent;
            this.toolStripStatusMsg.ForeColor = System.Drawing.Color.Blue;
            this.toolStripStatusMsg.Margin = new System.Windows.Forms.Padding(5, 3, 0, 2);
            this.toolStripStatusMsg.Name = "toolStripStatusMsg";
            this.toolStripStatusMsg.Size = new System.Drawing.Size(121, 18);
            this.toolStripStatusMsg.Text = "Message:";
            this.toolStripStatusMsg.Visible = false;
            // 
            // dockPanel2
            // 
            this.dockPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dockPanel2.DocumentStyle = WeifenLuo.WinFormsUI.Docking.DocumentStyle.DockingWindow;
            this.dockPanel2.Location = new System.Drawing.Point(1, 147);
            this.dockPanel2.Name = "dockPanel2";
            this.dockPanel2.Size = new System.Drawing.Size(1123, 491);
            this.dockPanel2.TabIndex = 4;
            this.dockPanel2.Theme = this.vS2005Theme1;
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(14F, 27F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1125, 662);
            this.Controls.Add(this.dockPanel2);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.toolStrip2);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.menuStrip1);
            this.HelpButton = true;
            this.HelpButtonImage = ((System.Drawing.Image)(resources.GetObject("$this.HelpButtonImage")));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.KeyPreview = true;
            this.Name = "MainForm";
            this.Text = "Brilerel 2703";
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem systemToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem systemSettingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem switchLanguageToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private Lornenix.UC.mjToolStripButton btnSetting;
        private System.Windows.Forms.ToolStrip toolStrip2;
        private System.Windows.Forms.ToolStripLabel lblStatus;
        private System.Windows.Forms.ToolStripLabel toolFree;
        private System.Windows.Forms.ToolStripLabel toolWait;
        private System.Windows.Forms.ToolStripLabel toolInjection;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripSplitButton toolStripSplitButton1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelConnection;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem;
        private Lornenix.UC.mjToolStripButton btnLeakCheck;
        private System.Windows.Forms.ToolStripLabel lblPress;
        private WeifenLuo.WinFormsUI.Docking.DockPanel dockPanel2;
        private Lornenix.UC.mjToolStripButton btnData;
        private System.Windows.Forms.ToolStripLabel toolPurge;
        private Lornenix.UC.mjToolStripButton btnPurgeSystem;
        private WeifenLuo.WinFormsUI.Docking.VS2005Theme vS2005Theme1;
        private System.Windows.Forms.ToolStripLabel lblID;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ToolStripLabel lblFlow;
        private System.Windows.Forms.ToolStripStatusLabel lblMsg;
        private System.Windows.Forms.ToolStripLabel toolLeakCheck;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusMsg;
        private Lornenix.UC.mjToolStripButton btnStart;
        private System.Windows.Forms.ToolStripMenuItem settingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dataToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem purgeSystemToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem leakCheckToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem switchUserToolStripMenuItem;
        private System.Windows.Forms.ToolStripLabel lblUser;
        private Lornenix.UC.mjToolStripButton btnDebug;
        private Lornenix.UC.mjToolStripButton btnAbout;
        private Lornenix.UC.mjToolStripButton btnLanguage;
        private Lornenix.UC.mjToolStripButton btnMore;
        private System.Windows.Forms.ToolStripLabel lblTemp;
        private System.Windows.Forms.ToolStripLabel lblWarning;
    }
}
