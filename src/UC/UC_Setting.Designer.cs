namespace Lornenix.UC
{
    partial class UC_Setting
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UC_Setting));
            this.groupBoxMsg = new System.Windows.Forms.GroupBox();
            this.richTextBoxMsg = new System.Windows.Forms.RichTextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.panelLoading = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.cbTrigger = new System.Windows.Forms.CheckBox();
            this.groupBoxCustom = new System.Windows.Forms.GroupBox();
            this.numFlow_new = new System.Windows.Forms.NumericUpDown();
            this.cbCustom = new System.Windows.Forms.CheckBox();
            this.numTime_new = new System.Windows.Forms.NumericUpDown();
            this.lblTime_new = new System.Windows.Forms.Label();
            this.lblFlow_new = new System.Windows.Forms.Label();
            this.txtSN = new System.Windows.Forms.TextBox();
            this.groupBoxFlowTime = new System.Windows.Forms.GroupBox();
            this.lblAct_P = new System.Windows.Forms.Label();
            this.lblFluctuate = new System.Windows.Forms.Label();
            this.cbElevation = new System.Windows.Forms.ComboBox();
            this.lblElevation = new System.Windows.Forms.Label();
            this.cbEndPressure = new System.Windows.Forms.ComboBox();
            this.lblEndPress = new System.Windows.Forms.Label();
            this.num_volume = new System.Windows.Forms.NumericUpDown();
            this.lblVolume = new System.Windows.Forms.Label();
            this.numTime = new System.Windows.Forms.NumericUpDown();
            this.lblTime = new System.Windows.Forms.Label();
            this.cmbDefault = new System.Windows.Forms.ComboBox();
            this.radioCustom = new System.Windows.Forms.RadioButton();
            this.radioDefault = new System.Windows.Forms.RadioButton();
            this.lblSN = new System.Windows.Forms.Label();
            this.btnLeakCheck = new System.Windows.Forms.Button();
            this.lblFlowTime = new System.Windows.Forms.Label();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnSyncTime = new System.Windows.Forms.Button();
            this.dateTimePickerStartDate = new System.Windows.Forms.DateTimePicker();
            this.lblStartDate = new System.Windows.Forms.Label();
            this.groupBoxMsg.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panelLoading.SuspendLayout();
            this.groupBoxCustom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numFlow_new)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTime_new)).BeginInit();
            this.groupBoxFlowTime.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_volume)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTime)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBoxMsg
            // 
            this.groupBoxMsg.Controls.Add(this.richTextBoxMsg);
            this.groupBoxMsg.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.groupBoxMsg.Location = new System.Drawing.Point(317, 8);
            this.groupBoxMsg.Name = "groupBoxMsg";
            this.groupBoxMsg.Size = new System.Drawing.Size(466, 477);
            this.groupBoxMsg.TabIndex = 9;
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
            this.richTextBoxMsg.Size = new System.Drawing.Size(460, 457);
            this.richTextBoxMsg.TabIndex = 0;
            this.richTextBoxMsg.Text = "";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.panelLoading);
            this.groupBox1.Controls.Add(this.cbTrigger);
            this.groupBox1.Controls.Add(this.groupBoxCustom);
            this.groupBox1.Controls.Add(this.txtSN);
            this.groupBox1.Controls.Add(this.groupBoxFlowTime);
            this.groupBox1.Controls.Add(this.lblSN);
            this.groupBox1.Controls.Add(this.btnLeakCheck);
            this.groupBox1.Controls.Add(this.lblFlowTime);
            this.groupBox1.Controls.Add(this.btnSave);
            this.groupBox1.Controls.Add(this.btnSyncTime);
            this.groupBox1.Controls.Add(this.dateTimePickerStartDate);
            this.groupBox1.Controls.Add(this.lblStartDate);
            this.groupBox1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.groupBox1.Location = new System.Drawing.Point(3, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(308, 477);
            this.groupBox1.TabIndex = 10;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Parameter";
            // 
            // panelLoading
            // 
            this.panelLoading.Controls.Add(this.label1);
            this.panelLoading.Location = new System.Drawing.Point(3, 10);
            this.panelLoading.Name = "panelLoading";
            this.panelLoading.Size = new System.Drawing.Size(305, 44);
            this.panelLoading.TabIndex = 49;
            this.panelLoading.Visible = false;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.White;
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.label1.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label1.Image = global::Lornenix.Properties.Resources.Loading_icon;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(305, 44);
            this.label1.TabIndex = 2;
            this.label1.Text = "Loading...";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cbTrigger
            // 
            this.cbTrigger.CheckAlign = System.Drawing.ContentAlignment.TopCenter;
            this.cbTrigger.Font = new System.Drawing.Font("Arial", 9F);
            this.cbTrigger.Location = new System.Drawing.Point(230, 94);
            this.cbTrigger.Name = "cbTrigger";
            this.cbTrigger.Size = new System.Drawing.Size(72, 44);
            this.cbTrigger.TabIndex = 48;
            this.cbTrigger.Text = "5V Trigger";
            this.cbTrigger.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cbTrigger.UseVisualStyleBackColor = true;
            this.cbTrigger.Visible = false;
            // 
            // groupBoxCustom
            // 
            this.groupBoxCustom.Controls.Add(this.numFlow_new);
            this.groupBoxCustom.Controls.Add(this.cbCustom);
            this.groupBoxCustom.Controls.Add(this.numTime_new);
            this.groupBoxCustom.Controls.Add(this.lblTime_new);
            this.groupBoxCustom.Controls.Add(this.lblFlow_new);
            this.groupBoxCustom.Font = new System.Drawing.Font("Arial", 9F);
            this.groupBoxCustom.Location = new System.Drawing.Point(9, 298);
            this.groupBoxCustom.Name = "groupBoxCustom";
            this.groupBoxCustom.Size = new System.Drawing.Size(263, 82);
            this.groupBoxCustom.TabIndex = 45;
            this.groupBoxCustom.TabStop = false;
            // 
            // numFlow_new
            // 
            this.numFlow_new.DecimalPlaces = 1;
            this.numFlow_new.Location = new System.Drawing.Point(135, 21);
            this.numFlow_new.Name = "numFlow_new";
            this.numFlow_new.Size = new System.Drawing.Size(80, 21);
            this.numFlow_new.TabIndex = 11;
            // 
            // cbCustom
            // 
            this.cbCustom.AutoSize = true;
            this.cbCustom.Location = new System.Drawing.Point(10, 0);
            this.cbCustom.Name = "cbCustom";
            this.cbCustom.Size = new System.Drawing.Size(67, 19);
            this.cbCustom.TabIndex = 10;
            this.cbCustom.Text = "custom";
            this.cbCustom.UseVisualStyleBackColor = true;
            // 
            // numTime_new
            // 
            this.numTime_new.DecimalPlaces = 1;
            this.numTime_new.Location = new System.Drawing.Point(135, 55);
            this.numTime_new.Name = "numTime_new";
            this.numTime_new.Size = new System.Drawing.Size(80, 21);
            this.numTime_new.TabIndex = 6;
            // 
            // lblTime_new
            // 
            this.lblTime_new.Location = new System.Drawing.Point(37, 54);
            this.lblTime_new.Name = "lblTime_new";
            this.lblTime_new.Size = new System.Drawing.Size(89, 20);
            this.lblTime_new.TabIndex = 4;
            this.lblTime_new.Text = "Time(h)";
            this.lblTime_new.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblFlow_new
            // 
            this.lblFlow_new.Location = new System.Drawing.Point(37, 22);
            this.lblFlow_new.Name = "lblFlow_new";
            this.lblFlow_new.Size = new System.Drawing.Size(89, 20);
            this.lblFlow_new.TabIndex = 3;
            this.lblFlow_new.Text = "Flow(mL/min)";
            this.lblFlow_new.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtSN
            // 
            this.txtSN.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSN.Font = new System.Drawing.Font("Arial", 9F);
            this.txtSN.Location = new System.Drawing.Point(144, 391);
            this.txtSN.MaxLength = 16;
            this.txtSN.Name = "txtSN";
            this.txtSN.Size = new System.Drawing.Size(128, 21);
            this.txtSN.TabIndex = 43;
            this.txtSN.Visible = false;
            // 
            // groupBoxFlowTime
            // 
            this.groupBoxFlowTime.Controls.Add(this.lblAct_P);
            this.groupBoxFlowTime.Controls.Add(this.lblFluctuate);
            this.groupBoxFlowTime.Controls.Add(this.cbElevation);
            this.groupBoxFlowTime.Controls.Add(this.lblElevation);
            this.groupBoxFlowTime.Controls.Add(this.cbEndPressure);
            this.groupBoxFlowTime.Controls.Add(this.lblEndPress);
            this.groupBoxFlowTime.Controls.Add(this.num_volume);
            this.groupBoxFlowTime.Controls.Add(this.lblVolume);
            this.groupBoxFlowTime.Controls.Add(this.numTime);
            this.groupBoxFlowTime.Controls.Add(this.lblTime);
            this.groupBoxFlowTime.Controls.Add(this.cmbDefault);
            this.groupBoxFlowTime.Controls.Add(this.radioCustom);
            this.groupBoxFlowTime.Controls.Add(this.radioDefault);
            this.groupBoxFlowTime.Font = new System.Drawing.Font("Arial", 9F);
            this.groupBoxFlowTime.Location = new System.Drawing.Point(9, 133);
            this.groupBoxFlowTime.Name = "groupBoxFlowTime";
            this.groupBoxFlowTime.Size = new System.Drawing.Size(263, 159);
            this.groupBoxFlowTime.TabIndex = 11;
            this.groupBoxFlowTime.TabStop = false;
            this.groupBoxFlowTime.Text = "Flow And Time";
            // 
            // lblAct_P
            // 
            this.lblAct_P.Location = new System.Drawing.Point(10, 21);
            this.lblAct_P.Name = "lblAct_P";
            this.lblAct_P.Size = new System.Drawing.Size(40, 37);
            this.lblAct_P.TabIndex = 50;
            this.lblAct_P.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblFluctuate
            // 
            this.lblFluctuate.AutoSize = true;
            this.lblFluctuate.Font = new System.Drawing.Font("Arial", 9F);
            this.lblFluctuate.Location = new System.Drawing.Point(218, 67);
            this.lblFluctuate.Name = "lblFluctuate";
            this.lblFluctuate.Size = new System.Drawing.Size(38, 15);
            this.lblFluctuate.TabIndex = 49;
            this.lblFluctuate.Text = "±0.75";
            this.lblFluctuate.Visible = false;
            // 
            // cbElevation
            // 
            this.cbElevation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbElevation.Font = new System.Drawing.Font("Arial", 9F);
            this.cbElevation.FormattingEnabled = true;
            this.cbElevation.Items.AddRange(new object[] {
            "0",
            "100",
            "200",
            "300",
            "400",
            "500",
            "1000",
            "1500",
            "2000",
            "2500",
            "3000",
            "3500",
            "4000",
            "4500",
            "5000"});
            this.cbElevation.Location = new System.Drawing.Point(135, 23);
            this.cbElevation.Name = "cbElevation";
            this.cbElevation.Size = new System.Drawing.Size(80, 23);
            this.cbElevation.TabIndex = 48;
            // 
            // lblElevation
            // 
            this.lblElevation.Font = new System.Drawing.Font("Arial", 9F);
            this.lblElevation.Location = new System.Drawing.Point(46, 23);
            this.lblElevation.Name = "lblElevation";
            this.lblElevation.Size = new System.Drawing.Size(83, 20);
            this.lblElevation.TabIndex = 47;
            this.lblElevation.Text = "Elevation(m)";
            this.lblElevation.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cbEndPressure
            // 
            this.cbEndPressure.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbEndPressure.Font = new System.Drawing.Font("Arial", 9F);
            this.cbEndPressure.FormattingEnabled = true;
            this.cbEndPressure.Items.AddRange(new object[] {
            "-1.5",
            "-2",
            "-2.5",
            "-3",
            "-3.5"});
            this.cbEndPressure.Location = new System.Drawing.Point(135, 63);
            this.cbEndPressure.Name = "cbEndPressure";
            this.cbEndPressure.Size = new System.Drawing.Size(80, 23);
            this.cbEndPressure.TabIndex = 46;
            // 
            // lblEndPress
            // 
            this.lblEndPress.Font = new System.Drawing.Font("Arial", 9F);
            this.lblEndPress.Location = new System.Drawing.Point(6, 66);
            this.lblEndPress.Name = "lblEndPress";
            this.lblEndPress.Size = new System.Drawing.Size(126, 20);
            this.lblEndPress.TabIndex = 45;
            this.lblEndPress.Text = "End Pressure";
            this.lblEndPress.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // num_volume
            // 
            this.num_volume.DecimalPlaces = 1;
            this.num_volume.Location = new System.Drawing.Point(135, 98);
            this.num_volume.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.num_volume.Name = "num_volume";
            this.num_volume.Size = new System.Drawing.Size(80, 21);
            this.num_volume.TabIndex = 8;
            this.num_volume.Value = new decimal(new int[] {
            6,
            0,
            0,
            0});
            // 
            // lblVolume
            // 
            this.lblVolume.Location = new System.Drawing.Point(37, 99);
            this.lblVolume.Name = "lblVolume";
            this.lblVolume.Size = new System.Drawing.Size(89, 20);
            this.lblVolume.TabIndex = 7;
            this.lblVolume.Text = "Volume(L)";
            this.lblVolume.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // numTime
            // 
            this.numTime.DecimalPlaces = 1;
            this.numTime.Location = new System.Drawing.Point(135, 131);
            this.numTime.Name = "numTime";
            this.numTime.Size = new System.Drawing.Size(80, 21);
            this.numTime.TabIndex = 6;
            this.numTime.Value = new decimal(new int[] {
            24,
            0,
            0,
            0});
            // 
            // lblTime
            // 
            this.lblTime.Location = new System.Drawing.Point(40, 132);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new System.Drawing.Size(89, 20);
            this.lblTime.TabIndex = 4;
            this.lblTime.Text = "Time(h)";
            this.lblTime.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cmbDefault
            // 
            this.cmbDefault.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDefault.FormattingEnabled = true;
            this.cmbDefault.Location = new System.Drawing.Point(117, 16);
            this.cmbDefault.Name = "cmbDefault";
            this.cmbDefault.Size = new System.Drawing.Size(86, 23);
            this.cmbDefault.TabIndex = 2;
            this.cmbDefault.Visible = false;
            // 
            // radioCustom
            // 
            this.radioCustom.AutoSize = true;
            this.radioCustom.Location = new System.Drawing.Point(12, 20);
            this.radioCustom.Name = "radioCustom";
            this.radioCustom.Size = new System.Drawing.Size(69, 19);
            this.radioCustom.TabIndex = 1;
            this.radioCustom.Text = "Custom";
            this.radioCustom.UseVisualStyleBackColor = true;
            this.radioCustom.Visible = false;
            // 
            // radioDefault
            // 
            this.radioDefault.AutoSize = true;
            this.radioDefault.Checked = true;
            this.radioDefault.Location = new System.Drawing.Point(13, 20);
            this.radioDefault.Name = "radioDefault";
            this.radioDefault.Size = new System.Drawing.Size(64, 19);
            this.radioDefault.TabIndex = 0;
            this.radioDefault.TabStop = true;
            this.radioDefault.Text = "Default";
            this.radioDefault.UseVisualStyleBackColor = true;
            this.radioDefault.Visible = false;
            // 
            // lblSN
            // 
            this.lblSN.Font = new System.Drawing.Font("Arial", 9F);
            this.lblSN.Location = new System.Drawing.Point(46, 390);
            this.lblSN.Name = "lblSN";
            this.lblSN.Size = new System.Drawing.Size(89, 20);
            this.lblSN.TabIndex = 42;
            this.lblSN.Text = "Sample No.";
            this.lblSN.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblSN.Visible = false;
            // 
            // btnLeakCheck
            // 
            this.btnLeakCheck.BackColor = System.Drawing.Color.DeepSkyBlue;
            this.btnLeakCheck.Font = new System.Drawing.Font("Arial", 9F);
            this.btnLeakCheck.Location = new System.Drawing.Point(22, 26);
            this.btnLeakCheck.Name = "btnLeakCheck";
            this.btnLeakCheck.Size = new System.Drawing.Size(228, 28);
            this.btnLeakCheck.TabIndex = 37;
            this.btnLeakCheck.Text = "Leak Check";
            this.btnLeakCheck.UseVisualStyleBackColor = false;
            // 
            // lblFlowTime
            // 
            this.lblFlowTime.AutoSize = true;
            this.lblFlowTime.Location = new System.Drawing.Point(6, 415);
            this.lblFlowTime.Name = "lblFlowTime";
            this.lblFlowTime.Size = new System.Drawing.Size(49, 15);
            this.lblFlowTime.TabIndex = 14;
            this.lblFlowTime.Text = "123456";
            this.lblFlowTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.Color.Chartreuse;
            this.btnSave.Font = new System.Drawing.Font("Arial", 9F);
            this.btnSave.Location = new System.Drawing.Point(22, 439);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(228, 28);
            this.btnSave.TabIndex = 13;
            this.btnSave.Text = "Send Parameter";
            this.btnSave.UseVisualStyleBackColor = false;
            // 
            // btnSyncTime
            // 
            this.btnSyncTime.BackColor = System.Drawing.Color.DeepSkyBlue;
            this.btnSyncTime.Font = new System.Drawing.Font("Arial", 9F);
            this.btnSyncTime.Location = new System.Drawing.Point(22, 60);
            this.btnSyncTime.Name = "btnSyncTime";
            this.btnSyncTime.Size = new System.Drawing.Size(228, 28);
            this.btnSyncTime.TabIndex = 12;
            this.btnSyncTime.Text = "Sync Time";
            this.btnSyncTime.UseVisualStyleBackColor = false;
            // 
            // dateTimePickerStartDate
            // 
            this.dateTimePickerStartDate.CalendarFont = new System.Drawing.Font("微软雅黑", 9F);
            this.dateTimePickerStartDate.CustomFormat = "yyyy-MM-dd HH:mm";
            this.dateTimePickerStartDate.Font = new System.Drawing.Font("Arial", 9F);
            this.dateTimePickerStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerStartDate.Location = new System.Drawing.Point(80, 104);
            this.dateTimePickerStartDate.Name = "dateTimePickerStartDate";
            this.dateTimePickerStartDate.Size = new System.Drawing.Size(144, 21);
            this.dateTimePickerStartDate.TabIndex = 10;
            // 
            // lblStartDate
            // 
            this.lblStartDate.Font = new System.Drawing.Font("Arial", 9F);
            this.lblStartDate.Location = new System.Drawing.Point(0, 104);
            this.lblStartDate.Name = "lblStartDate";
            this.lblStartDate.Size = new System.Drawing.Size(74, 20);
            this.lblStartDate.TabIndex = 9;
            this.lblStartDate.Text = "StartDate";
            this.lblStartDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // UC_Setting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(789, 497);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBoxMsg);
            this.Font = new System.Drawing.Font("Arial", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "UC_Setting";
            this.TabText = "Setting";
            this.groupBoxMsg.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panelLoading.ResumeLayout(false);
            this.groupBoxCustom.ResumeLayout(false);
            this.groupBoxCustom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numFlow_new)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTime_new)).EndInit();
            this.groupBoxFlowTime.ResumeLayout(false);
            this.groupBoxFlowTime.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_volume)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTime)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxMsg;
        private System.Windows.Forms.RichTextBox richTextBoxMsg;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnSyncTime;
        private System.Windows.Forms.GroupBox groupBoxFlowTime;
        private System.Windows.Forms.NumericUpDown numTime;
        private System.Windows.Forms.Label lblTime;
        private System.Windows.Forms.ComboBox cmbDefault;
        private System.Windows.Forms.RadioButton radioCustom;
        private System.Windows.Forms.RadioButton radioDefault;
        private System.Windows.Forms.DateTimePicker dateTimePickerStartDate;
        private System.Windows.Forms.Label lblStartDate;
        private System.Windows.Forms.Label lblFlowTime;
        private System.Windows.Forms.Button btnLeakCheck;
        private System.Windows.Forms.TextBox txtSN;
        private System.Windows.Forms.Label lblSN;
        private System.Windows.Forms.NumericUpDown num_volume;
        private System.Windows.Forms.Label lblVolume;
        private System.Windows.Forms.GroupBox groupBoxCustom;
        private System.Windows.Forms.CheckBox cbCustom;
        private System.Windows.Forms.NumericUpDown numTime_new;
        private System.Windows.Forms.Label lblTime_new;
        private System.Windows.Forms.Label lblFlow_new;
        private System.Windows.Forms.Label lblAct_P;
        private System.Windows.Forms.Label lblFluctuate;
        private System.Windows.Forms.ComboBox cbElevation;
        private System.Windows.Forms.Label lblElevation;
        private System.Windows.Forms.ComboBox cbEndPressure;
        private System.Windows.Forms.Label lblEndPress;
        private System.Windows.Forms.NumericUpDown numFlow_new;
        private System.Windows.Forms.CheckBox cbTrigger;
        private System.Windows.Forms.Panel panelLoading;
        private System.Windows.Forms.Label label1;
    }
}
