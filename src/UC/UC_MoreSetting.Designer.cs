namespace Lornenix.UC
{
    partial class UC_MoreSetting
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBoxLanguage = new System.Windows.Forms.GroupBox();
            this.radioEN = new System.Windows.Forms.RadioButton();
            this.radioCN = new System.Windows.Forms.RadioButton();
            this.groupBoxLeakCheck = new System.Windows.Forms.GroupBox();
            this.radioLeakYes = new System.Windows.Forms.RadioButton();
            this.radioLeakNo = new System.Windows.Forms.RadioButton();
            this.lblID = new System.Windows.Forms.Label();
            this.txtID = new System.Windows.Forms.TextBox();
            this.btnSetID = new System.Windows.Forms.Button();
            this.btnPurgeSystem = new System.Windows.Forms.Button();
            this.btnFlowFineTune = new System.Windows.Forms.Button();
            this.groupBoxMsg = new System.Windows.Forms.GroupBox();
            this.richTextBoxMsg = new System.Windows.Forms.RichTextBox();
            this.groupBoxUnit = new System.Windows.Forms.GroupBox();
            this.radioPSIA = new System.Windows.Forms.RadioButton();
            this.radioINHG = new System.Windows.Forms.RadioButton();
            this.radioPSI = new System.Windows.Forms.RadioButton();
            this.btnUpload = new System.Windows.Forms.Button();
            this.btnHostSetting = new System.Windows.Forms.Button();
            this.groupBoxLanguage.SuspendLayout();
            this.groupBoxLeakCheck.SuspendLayout();
            this.groupBoxMsg.SuspendLayout();
            this.groupBoxUnit.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxLanguage
            // 
            this.groupBoxLanguage.Controls.Add(this.radioEN);
            this.groupBoxLanguage.Controls.Add(this.radioCN);
            this.groupBoxLanguage.Font = new System.Drawing.Font("Arial", 9F);
            this.groupBoxLanguage.Location = new System.Drawing.Point(58, 25);
            this.groupBoxLanguage.Name = "groupBoxLanguage";
            this.groupBoxLanguage.Size = new System.Drawing.Size(177, 50);
            this.groupBoxLanguage.TabIndex = 19;
            this.groupBoxLanguage.TabStop = false;
            this.groupBoxLanguage.Text = "Language";
            // 
            // radioEN
            // 
            this.radioEN.AutoSize = true;
            this.radioEN.Location = new System.Drawing.Point(102, 22);
            this.radioEN.Name = "radioEN";
            this.radioEN.Size = new System.Drawing.Size(42, 19);
            this.radioEN.TabIndex = 2;
            this.radioEN.Text = "EN";
            this.radioEN.UseVisualStyleBackColor = true;
            // 
            // radioCN
            // 
            this.radioCN.AutoSize = true;
            this.radioCN.Checked = true;
            this.radioCN.Location = new System.Drawing.Point(10, 22);
            this.radioCN.Name = "radioCN";
            this.radioCN.Size = new System.Drawing.Size(43, 19);
            this.radioCN.TabIndex = 1;
            this.radioCN.TabStop = true;
            this.radioCN.Text = "CN";
            this.radioCN.UseVisualStyleBackColor = true;
            // 
            // groupBoxLeakCheck
            // 
            this.groupBoxLeakCheck.Controls.Add(this.radioLeakYes);
            this.groupBoxLeakCheck.Controls.Add(this.radioLeakNo);
            this.groupBoxLeakCheck.Font = new System.Drawing.Font("Arial", 9F);
            this.groupBoxLeakCheck.Location = new System.Drawing.Point(58, 99);
            this.groupBoxLeakCheck.Name = "groupBoxLeakCheck";
            this.groupBoxLeakCheck.Size = new System.Drawing.Size(177, 50);
            this.groupBoxLeakCheck.TabIndex = 34;
            this.groupBoxLeakCheck.TabStop = false;
            this.groupBoxLeakCheck.Text = "Leak Check";
            // 
            // radioLeakYes
            // 
            this.radioLeakYes.AutoSize = true;
            this.radioLeakYes.Location = new System.Drawing.Point(102, 22);
            this.radioLeakYes.Name = "radioLeakYes";
            this.radioLeakYes.Size = new System.Drawing.Size(46, 19);
            this.radioLeakYes.TabIndex = 2;
            this.radioLeakYes.Text = "Yes";
            this.radioLeakYes.UseVisualStyleBackColor = true;
            // 
            // radioLeakNo
            // 
            this.radioLeakNo.AutoSize = true;
            this.radioLeakNo.Checked = true;
            this.radioLeakNo.Location = new System.Drawing.Point(10, 22);
            this.radioLeakNo.Name = "radioLeakNo";
            this.radioLeakNo.Size = new System.Drawing.Size(42, 19);
            this.radioLeakNo.TabIndex = 1;
            this.radioLeakNo.TabStop = true;
            this.radioLeakNo.Text = "No";
            this.radioLeakNo.UseVisualStyleBackColor = true;
            // 
            // lblID
            // 
            this.lblID.Font = new System.Drawing.Font("Arial", 9F);
            this.lblID.Location = new System.Drawing.Point(65, 307);
            this.lblID.Name = "lblID";
            this.lblID.Size = new System.Drawing.Size(62, 20);
            this.lblID.TabIndex = 22;
            this.lblID.Text = "ID";
            this.lblID.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblID.Visible = false;
            // 
            // txtID
            // 
            this.txtID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtID.Font = new System.Drawing.Font("Arial", 9F);
            this.txtID.Location = new System.Drawing.Point(133, 308);
            this.txtID.MaxLength = 4;
            this.txtID.Name = "txtID";
            this.txtID.Size = new System.Drawing.Size(102, 21);
            this.txtID.TabIndex = 21;
            this.txtID.Visible = false;
            // 
            // btnSetID
            // 
            this.btnSetID.BackColor = System.Drawing.Color.White;
            this.btnSetID.Font = new System.Drawing.Font("Arial", 9F);
            this.btnSetID.Location = new System.Drawing.Point(60, 345);
            this.btnSetID.Name = "btnSetID";
            this.btnSetID.Size = new System.Drawing.Size(177, 30);
            this.btnSetID.TabIndex = 20;
            this.btnSetID.Text = "Set ID";
            this.btnSetID.UseVisualStyleBackColor = false;
            this.btnSetID.Visible = false;
            // 
            // btnPurgeSystem
            // 
            this.btnPurgeSystem.BackColor = System.Drawing.Color.White;
            this.btnPurgeSystem.Font = new System.Drawing.Font("Arial", 9F);
            this.btnPurgeSystem.Location = new System.Drawing.Point(56, 247);
            this.btnPurgeSystem.Name = "btnPurgeSystem";
            this.btnPurgeSystem.Size = new System.Drawing.Size(177, 30);
            this.btnPurgeSystem.TabIndex = 23;
            this.btnPurgeSystem.Text = "Purge System";
            this.btnPurgeSystem.UseVisualStyleBackColor = false;
            // 
            // btnFlowFineTune
            // 
            this.btnFlowFineTune.BackColor = System.Drawing.Color.White;
            this.btnFlowFineTune.Font = new System.Drawing.Font("Arial", 9F);
            this.btnFlowFineTune.Location = new System.Drawing.Point(56, 285);
            this.btnFlowFineTune.Name = "btnFlowFineTune";
            this.btnFlowFineTune.Size = new System.Drawing.Size(177, 30);
            this.btnFlowFineTune.TabIndex = 35;
            this.btnFlowFineTune.Text = "Flow Fine-Tune";
            this.btnFlowFineTune.UseVisualStyleBackColor = false;
            // 
            // groupBoxMsg
            // 
            this.groupBoxMsg.Controls.Add(this.richTextBoxMsg);
            this.groupBoxMsg.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.groupBoxMsg.Location = new System.Drawing.Point(287, 8);
            this.groupBoxMsg.Name = "groupBoxMsg";
            this.groupBoxMsg.Size = new System.Drawing.Size(472, 458);
            this.groupBoxMsg.TabIndex = 25;
            this.groupBoxMsg.TabStop = false;
            this.groupBoxMsg.Text = "Message";
            // 
            // richTextBoxMsg
            // 
            this.richTextBoxMsg.BackColor = System.Drawing.Color.White;
            this.richTextBoxMsg.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBoxMsg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBoxMsg.Font = new System.Drawing.Font("Arial", 9F);
            this.richTextBoxMsg.Location = new System.Drawing.Point(3, 17);
            this.richTextBoxMsg.Name = "richTextBoxMsg";
            this.richTextBoxMsg.ReadOnly = true;
            this.richTextBoxMsg.Size = new System.Drawing.Size(466, 438);
            this.richTextBoxMsg.TabIndex = 0;
            this.richTextBoxMsg.Text = "";
            // 
            // groupBoxUnit
            // 
            this.groupBoxUnit.Controls.Add(this.radioPSIA);
            this.groupBoxUnit.Controls.Add(this.radioINHG);
            this.groupBoxUnit.Controls.Add(this.radioPSI);
            this.groupBoxUnit.Font = new System.Drawing.Font("Arial", 9F);
            this.groupBoxUnit.Location = new System.Drawing.Point(40, 173);
            this.groupBoxUnit.Name = "groupBoxUnit";
            this.groupBoxUnit.Size = new System.Drawing.Size(220, 58);
            this.groupBoxUnit.TabIndex = 28;
            this.groupBoxUnit.TabStop = false;
            this.groupBoxUnit.Text = "Pressure Unit";
            // 
            // radioPSIA
            // 
            this.radioPSIA.AutoSize = true;
            this.radioPSIA.Location = new System.Drawing.Point(150, 24);
            this.radioPSIA.Name = "radioPSIA";
            this.radioPSIA.Size = new System.Drawing.Size(51, 19);
            this.radioPSIA.TabIndex = 3;
            this.radioPSIA.Text = "psia";
            this.radioPSIA.UseVisualStyleBackColor = true;
            // 
            // radioINHG
            // 
            this.radioINHG.AutoSize = true;
            this.radioINHG.Location = new System.Drawing.Point(80, 24);
            this.radioINHG.Name = "radioINHG";
            this.radioINHG.Size = new System.Drawing.Size(51, 19);
            this.radioINHG.TabIndex = 2;
            this.radioINHG.Text = "inHg";
            this.radioINHG.UseVisualStyleBackColor = true;
            // 
            // radioPSI
            // 
            this.radioPSI.AutoSize = true;
            this.radioPSI.Checked = true;
            this.radioPSI.Location = new System.Drawing.Point(12, 24);
            this.radioPSI.Name = "radioPSI";
            this.radioPSI.Size = new System.Drawing.Size(49, 19);
            this.radioPSI.TabIndex = 1;
            this.radioPSI.TabStop = true;
            this.radioPSI.Text = "psig";
            this.radioPSI.UseVisualStyleBackColor = true;
            // 
            // btnUpload
            // 
            this.btnUpload.BackColor = System.Drawing.Color.White;
            this.btnUpload.Font = new System.Drawing.Font("Arial", 9F);
            this.btnUpload.Location = new System.Drawing.Point(60, 435);
            this.btnUpload.Name = "btnUpload";
            this.btnUpload.Size = new System.Drawing.Size(177, 30);
            this.btnUpload.TabIndex = 33;
            this.btnUpload.Text = "Upload Data";
            this.btnUpload.UseVisualStyleBackColor = false;
            // 
            // btnHostSetting
            // 
            this.btnHostSetting.BackColor = System.Drawing.Color.White;
            this.btnHostSetting.Font = new System.Drawing.Font("Arial", 9F);
            this.btnHostSetting.Location = new System.Drawing.Point(58, 393);
            this.btnHostSetting.Name = "btnHostSetting";
            this.btnHostSetting.Size = new System.Drawing.Size(177, 30);
            this.btnHostSetting.TabIndex = 32;
            this.btnHostSetting.Text = "Host Setting";
            this.btnHostSetting.UseVisualStyleBackColor = false;
            // 
            // UC_MoreSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(764, 476);
            this.Controls.Add(this.btnUpload);
            this.Controls.Add(this.btnHostSetting);
            this.Controls.Add(this.groupBoxUnit);
            this.Controls.Add(this.groupBoxMsg);
            this.Controls.Add(this.btnFlowFineTune);
            this.Controls.Add(this.btnPurgeSystem);
            this.Controls.Add(this.lblID);
            this.Controls.Add(this.txtID);
            this.Controls.Add(this.btnSetID);
            this.Controls.Add(this.groupBoxLeakCheck);
            this.Controls.Add(this.groupBoxLanguage);
            this.Font = new System.Drawing.Font("Arial", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "UC_MoreSetting";
            this.Text = "More";
            this.groupBoxLanguage.ResumeLayout(false);
            this.groupBoxLanguage.PerformLayout();
            this.groupBoxLeakCheck.ResumeLayout(false);
            this.groupBoxLeakCheck.PerformLayout();
            this.groupBoxMsg.ResumeLayout(false);
            this.groupBoxUnit.ResumeLayout(false);
            this.groupBoxUnit.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxLanguage;
        private System.Windows.Forms.RadioButton radioEN;
        private System.Windows.Forms.RadioButton radioCN;

        private System.Windows.Forms.GroupBox groupBoxLeakCheck;
        private System.Windows.Forms.RadioButton radioLeakYes;
        private System.Windows.Forms.RadioButton radioLeakNo;


        private System.Windows.Forms.Label lblID;
        private System.Windows.Forms.TextBox txtID;
        private System.Windows.Forms.Button btnSetID;
        private System.Windows.Forms.Button btnPurgeSystem;
        private System.Windows.Forms.Button btnFlowFineTune;
        private System.Windows.Forms.GroupBox groupBoxMsg;
        private System.Windows.Forms.RichTextBox richTextBoxMsg;

        private System.Windows.Forms.GroupBox groupBoxUnit;
        private System.Windows.Forms.RadioButton radioPSIA;
        private System.Windows.Forms.RadioButton radioINHG;
        private System.Windows.Forms.RadioButton radioPSI;
        private System.Windows.Forms.Button btnUpload;

        private System.Windows.Forms.Button btnHostSetting;
    }
}
