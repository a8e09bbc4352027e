namespace Lornenix.UC
{
    partial class UC_Debug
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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnSetID = new System.Windows.Forms.Button();
            this.txtID = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.btnSend = new System.Windows.Forms.Button();
            this.textBoxMsg = new System.Windows.Forms.TextBox();
            this.cbReadFlow = new System.Windows.Forms.CheckBox();
            this.numPressB = new System.Windows.Forms.NumericUpDown();
            this.numPressA = new System.Windows.Forms.NumericUpDown();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.btnSetPress = new System.Windows.Forms.Button();
            this.num1045C = new System.Windows.Forms.NumericUpDown();
            this.num1045B = new System.Windows.Forms.NumericUpDown();
            this.num1045A = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.num010C = new System.Windows.Forms.NumericUpDown();
            this.num010B = new System.Windows.Forms.NumericUpDown();
            this.num010A = new System.Windows.Forms.NumericUpDown();
            this.numFlow = new System.Windows.Forms.NumericUpDown();
            this.numLeakThreshold = new System.Windows.Forms.NumericUpDown();
            this.btnClean = new System.Windows.Forms.Button();
            this.btnReverse = new System.Windows.Forms.Button();
            this.btnReadPara = new System.Windows.Forms.Button();
            this.btnReadFlow = new System.Windows.Forms.Button();
            this.btnCurve1045 = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.btnCurve010 = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.btnSetFlow = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.btnLeakThreshold = new System.Windows.Forms.Button();
            this.btnCalibration = new System.Windows.Forms.Button();
            this.btnParaClean = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.richTxtMsg = new System.Windows.Forms.RichTextBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.lblResult = new System.Windows.Forms.Label();
            this.btnExportCali = new System.Windows.Forms.Button();
            this.btnCleanCali = new System.Windows.Forms.Button();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.cbAdjust = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPressB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPressA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num1045C)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num1045B)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num1045A)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num010C)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num010B)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num010A)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFlow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLeakThreshold)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cbAdjust);
            this.groupBox1.Controls.Add(this.btnSetID);
            this.groupBox1.Controls.Add(this.txtID);
            this.groupBox1.Controls.Add(this.label12);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.btnSend);
            this.groupBox1.Controls.Add(this.textBoxMsg);
            this.groupBox1.Controls.Add(this.cbReadFlow);
            this.groupBox1.Controls.Add(this.numPressB);
            this.groupBox1.Controls.Add(this.numPressA);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.btnSetPress);
            this.groupBox1.Controls.Add(this.num1045C);
            this.groupBox1.Controls.Add(this.num1045B);
            this.groupBox1.Controls.Add(this.num1045A);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.num010C);
            this.groupBox1.Controls.Add(this.num010B);
            this.groupBox1.Controls.Add(this.num010A);
            this.groupBox1.Controls.Add(this.numFlow);
            this.groupBox1.Controls.Add(this.numLeakThreshold);
            this.groupBox1.Controls.Add(this.btnClean);
            this.groupBox1.Controls.Add(this.btnReverse);
            this.groupBox1.Controls.Add(this.btnReadPara);
            this.groupBox1.Controls.Add(this.btnReadFlow);
            this.groupBox1.Controls.Add(this.btnCurve1045);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.btnCurve010);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.btnSetFlow);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.btnLeakThreshold);
            this.groupBox1.Controls.Add(this.btnCalibration);
            this.groupBox1.Controls.Add(this.btnParaClean);
            this.groupBox1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(480, 435);
            this.groupBox1.TabIndex = 28;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Operate";
            // 
            // btnSetID
            // 
            this.btnSetID.BackColor = System.Drawing.Color.White;
            this.btnSetID.Font = new System.Drawing.Font("Arial", 9F);
            this.btnSetID.Location = new System.Drawing.Point(317, 401);
            this.btnSetID.Name = "btnSetID";
            this.btnSetID.Size = new System.Drawing.Size(100, 25);
            this.btnSetID.TabIndex = 78;
            this.btnSetID.Text = "Set ID";
            this.btnSetID.UseVisualStyleBackColor = false;
            // 
            // txtID
            // 
            this.txtID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtID.Font = new System.Drawing.Font("Arial", 9F);
            this.txtID.Location = new System.Drawing.Point(209, 403);
            this.txtID.MaxLength = 4;
            this.txtID.Name = "txtID";
            this.txtID.Size = new System.Drawing.Size(102, 21);
            this.txtID.TabIndex = 77;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this.label12.Location = new System.Drawing.Point(185, 409);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(19, 15);
            this.label12.TabIndex = 76;
            this.label12.Text = "ID";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this.label11.Location = new System.Drawing.Point(363, 312);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(58, 15);
            this.label11.TabIndex = 75;
            this.label11.Text = "Message";
            // 
            // btnSend
            // 
            this.btnSend.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this.btnSend.Location = new System.Drawing.Point(366, 362);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(100, 35);
            this.btnSend.TabIndex = 74;
            this.btnSend.Text = "Send Msg";
            this.btnSend.UseVisualStyleBackColor = true;
            // 
            // textBoxMsg
            // 
            this.textBoxMsg.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxMsg.Location = new System.Drawing.Point(366, 330);
            this.textBoxMsg.Name = "textBoxMsg";
            this.textBoxMsg.Size = new System.Drawing.Size(100, 21);
            this.textBoxMsg.TabIndex = 73;
            // 
            // cbReadFlow
            // 
            this.cbReadFlow.AutoSize = true;
            this.cbReadFlow.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this.cbReadFlow.Location = new System.Drawing.Point(7, 410);
            this.cbReadFlow.Name = "cbReadFlow";
            this.cbReadFlow.Size = new System.Drawing.Size(154, 19);
            this.cbReadFlow.TabIndex = 72;
            this.cbReadFlow.Text = "Loop Read Actual Flow ";
            this.cbReadFlow.UseVisualStyleBackColor = true;
            // 
            // numPressB
            // 
            this.numPressB.DecimalPlaces = 4;
            this.numPressB.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this.numPressB.Location = new System.Drawing.Point(287, 270);
            this.numPressB.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.numPressB.Name = "numPressB";
            this.numPressB.Size = new System.Drawing.Size(74, 21);
            this.numPressB.TabIndex = 71;
            // 
            // numPressA
            // 
            this.numPressA.DecimalPlaces = 4;
            this.numPressA.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this.numPressA.Location = new System.Drawing.Point(188, 270);
            this.numPressA.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.numPressA.Name = "numPressA";
            this.numPressA.Size = new System.Drawing.Size(74, 21);
            this.numPressA.TabIndex = 70;
            // 
            // label9
            // 
            this.label9.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this.label9.Location = new System.Drawing.Point(268, 272);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(13, 15);
            this.label9.TabIndex = 69;
            this.label9.Text = "B";
            // 
            // label10
            // 
            this.label10.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this.label10.Location = new System.Drawing.Point(171, 272);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(13, 15);
            this.label10.TabIndex = 68;
            this.label10.Text = "A";
            // 
            // btnSetPress
            // 
            this.btnSetPress.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this.btnSetPress.Location = new System.Drawing.Point(6, 262);
            this.btnSetPress.Name = "btnSetPress";
            this.btnSetPress.Size = new System.Drawing.Size(150, 35);
            this.btnSetPress.TabIndex = 67;
            this.btnSetPress.Text = "Set Pressure Coeffi";
            this.btnSetPress.UseVisualStyleBackColor = true;
            // 
            // num1045C
            // 
            this.num1045C.DecimalPlaces = 4;
            this.num1045C.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this.num1045C.Location = new System.Drawing.Point(386, 220);
            this.num1045C.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.num1045C.Name = "num1045C";
            this.num1045C.Size = new System.Drawing.Size(74, 21);
            this.num1045C.TabIndex = 66;
            // 
            // num1045B
            // 
            this.num1045B.DecimalPlaces = 4;
            this.num1045B.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this.num1045B.Location = new System.Drawing.Point(287, 220);
            this.num1045B.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.num1045B.Name = "num1045B";
            this.num1045B.Size = new System.Drawing.Size(74, 21);
            this.num1045B.TabIndex = 65;
            // 
            // num1045A
            // 
            this.num1045A.DecimalPlaces = 4;
            this.num1045A.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this.num1045A.Location = new System.Drawing.Point(188, 220);
            this.num1045A.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.num1045A.Name = "num1045A";
            this.num1045A.Size = new System.Drawing.Size(74, 21);
            this.num1045A.TabIndex = 64;
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this.label6.Location = new System.Drawing.Point(367, 222);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(13, 15);
            this.label6.TabIndex = 63;
            this.label6.Text = "C";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label7
            // 
            this.label7.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this.label7.Location = new System.Drawing.Point(268, 222);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(13, 15);
            this.label7.TabIndex = 62;
            this.label7.Text = "B";
            // 
            // label8
            // 
            this.label8.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this.label8.Location = new System.Drawing.Point(171, 222);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(13, 15);
            this.label8.TabIndex = 61;
            this.label8.Text = "A";
            // 
            // num010C
            // 
            this.num010C.DecimalPlaces = 4;
            this.num010C.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this.num010C.Location = new System.Drawing.Point(386, 170);
            this.num010C.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.num010C.Name = "num010C";
            this.num010C.Size = new System.Drawing.Size(74, 21);
            this.num010C.TabIndex = 60;
            // 
            // num010B
            // 
            this.num010B.DecimalPlaces = 4;
            this.num010B.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this.num010B.Location = new System.Drawing.Point(287, 170);
            this.num010B.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.num010B.Name = "num010B";
            this.num010B.Size = new System.Drawing.Size(74, 21);
            this.num010B.TabIndex = 59;
            // 
            // num010A
            // 
            this.num010A.DecimalPlaces = 4;
            this.num010A.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this.num010A.Location = new System.Drawing.Point(188, 170);
            this.num010A.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.num010A.Name = "num010A";
            this.num010A.Size = new System.Drawing.Size(74, 21);
            this.num010A.TabIndex = 58;
            // 
            // numFlow
            // 
            this.numFlow.DecimalPlaces = 1;
            this.numFlow.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this.numFlow.Location = new System.Drawing.Point(188, 120);
            this.numFlow.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.numFlow.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            -2147483648});
            this.numFlow.Name = "numFlow";
            this.numFlow.Size = new System.Drawing.Size(74, 21);
            this.numFlow.TabIndex = 57;
            this.numFlow.Value = new decimal(new int[] {
            18,
            0,
            0,
            65536});
            // 
            // numLeakThreshold
            // 
            this.numLeakThreshold.DecimalPlaces = 3;
            this.numLeakThreshold.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this.numLeakThreshold.Location = new System.Drawing.Point(188, 70);
            this.numLeakThreshold.Maximum = new decimal(new int[] {
            2,
            0,
            0,
            131072});
            this.numLeakThreshold.Minimum = new decimal(new int[] {
            4,
            0,
            0,
            196608});
            this.numLeakThreshold.Name = "numLeakThreshold";
            this.numLeakThreshold.Size = new System.Drawing.Size(74, 21);
            this.numLeakThreshold.TabIndex = 56;
            this.numLeakThreshold.Value = new decimal(new int[] {
            2,
            0,
            0,
            131072});
            // 
            // btnClean
            // 
            this.btnClean.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this.btnClean.Location = new System.Drawing.Point(187, 362);
            this.btnClean.Name = "btnClean";
            this.btnClean.Size = new System.Drawing.Size(148, 35);
            this.btnClean.TabIndex = 55;
            this.btnClean.Text = "Clean All Msg";
            this.btnClean.UseVisualStyleBackColor = true;
            // 
            // btnReverse
            // 
            this.btnReverse.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this.btnReverse.Location = new System.Drawing.Point(187, 312);
            this.btnReverse.Name = "btnReverse";
            this.btnReverse.Size = new System.Drawing.Size(148, 35);
            this.btnReverse.TabIndex = 53;
            this.btnReverse.Text = "Reverse Calibration (F)";
            this.btnReverse.UseVisualStyleBackColor = true;
            // 
            // btnReadPara
            // 
            this.btnReadPara.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this.btnReadPara.Location = new System.Drawing.Point(6, 362);
            this.btnReadPara.Name = "btnReadPara";
            this.btnReadPara.Size = new System.Drawing.Size(150, 35);
            this.btnReadPara.TabIndex = 52;
            this.btnReadPara.Text = "Read Parameter CR";
            this.btnReadPara.UseVisualStyleBackColor = true;
            // 
            // btnReadFlow
            // 
            this.btnReadFlow.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this.btnReadFlow.Location = new System.Drawing.Point(6, 312);
            this.btnReadFlow.Name = "btnReadFlow";
            this.btnReadFlow.Size = new System.Drawing.Size(150, 35);
            this.btnReadFlow.TabIndex = 50;
            this.btnReadFlow.Text = "Read Actual Flow L";
            this.btnReadFlow.UseVisualStyleBackColor = true;
            // 
            // btnCurve1045
            // 
            this.btnCurve1045.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this.btnCurve1045.Location = new System.Drawing.Point(6, 212);
            this.btnCurve1045.Name = "btnCurve1045";
            this.btnCurve1045.Size = new System.Drawing.Size(150, 35);
            this.btnCurve1045.TabIndex = 43;
            this.btnCurve1045.Text = "Set Curve Coeffi (10-45)";
            this.btnCurve1045.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this.label5.Location = new System.Drawing.Point(367, 172);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(13, 15);
            this.label5.TabIndex = 42;
            this.label5.Text = "C";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this.label4.Location = new System.Drawing.Point(268, 172);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(13, 15);
            this.label4.TabIndex = 40;
            this.label4.Text = "B";
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this.label3.Location = new System.Drawing.Point(171, 172);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(13, 15);
            this.label3.TabIndex = 38;
            this.label3.Text = "A";
            // 
            // btnCurve010
            // 
            this.btnCurve010.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this.btnCurve010.Location = new System.Drawing.Point(6, 162);
            this.btnCurve010.Name = "btnCurve010";
            this.btnCurve010.Size = new System.Drawing.Size(150, 35);
            this.btnCurve010.TabIndex = 36;
            this.btnCurve010.Text = "Set Curve Coeffi (0-10)";
            this.btnCurve010.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this.label2.Location = new System.Drawing.Point(268, 120);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(49, 19);
            this.label2.TabIndex = 35;
            this.label2.Text = "mL/min";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnSetFlow
            // 
            this.btnSetFlow.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this.btnSetFlow.Location = new System.Drawing.Point(6, 112);
            this.btnSetFlow.Name = "btnSetFlow";
            this.btnSetFlow.Size = new System.Drawing.Size(150, 35);
            this.btnSetFlow.TabIndex = 33;
            this.btnSetFlow.Text = "Set Flow W";
            this.btnSetFlow.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this.label1.Location = new System.Drawing.Point(268, 70);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(43, 19);
            this.label1.TabIndex = 32;
            this.label1.Text = "psig";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnLeakThreshold
            // 
            this.btnLeakThreshold.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this.btnLeakThreshold.Location = new System.Drawing.Point(6, 62);
            this.btnLeakThreshold.Name = "btnLeakThreshold";
            this.btnLeakThreshold.Size = new System.Drawing.Size(150, 35);
            this.btnLeakThreshold.TabIndex = 30;
            this.btnLeakThreshold.Text = "Set Leak Threshold CD";
            this.btnLeakThreshold.UseVisualStyleBackColor = true;
            // 
            // btnCalibration
            // 
            this.btnCalibration.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this.btnCalibration.Location = new System.Drawing.Point(187, 15);
            this.btnCalibration.Name = "btnCalibration";
            this.btnCalibration.Size = new System.Drawing.Size(147, 35);
            this.btnCalibration.TabIndex = 29;
            this.btnCalibration.Text = "Calibration (B)";
            this.btnCalibration.UseVisualStyleBackColor = true;
            // 
            // btnParaClean
            // 
            this.btnParaClean.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this.btnParaClean.Location = new System.Drawing.Point(6, 15);
            this.btnParaClean.Name = "btnParaClean";
            this.btnParaClean.Size = new System.Drawing.Size(150, 35);
            this.btnParaClean.TabIndex = 28;
            this.btnParaClean.Text = "Parameter Clean C0";
            this.btnParaClean.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.richTxtMsg);
            this.groupBox2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.groupBox2.Location = new System.Drawing.Point(498, 12);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(265, 435);
            this.groupBox2.TabIndex = 29;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Message";
            // 
            // richTxtMsg
            // 
            this.richTxtMsg.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTxtMsg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTxtMsg.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this.richTxtMsg.Location = new System.Drawing.Point(3, 17);
            this.richTxtMsg.Name = "richTxtMsg";
            this.richTxtMsg.Size = new System.Drawing.Size(259, 415);
            this.richTxtMsg.TabIndex = 0;
            this.richTxtMsg.Text = "";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.splitContainer1);
            this.groupBox3.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.groupBox3.Location = new System.Drawing.Point(769, 12);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(303, 435);
            this.groupBox3.TabIndex = 30;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "CaliData";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this.splitContainer1.Location = new System.Drawing.Point(3, 17);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.dataGridView1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.lblResult);
            this.splitContainer1.Panel2.Controls.Add(this.btnExportCali);
            this.splitContainer1.Panel2.Controls.Add(this.btnCleanCali);
            this.splitContainer1.Size = new System.Drawing.Size(297, 415);
            this.splitContainer1.SplitterDistance = 359;
            this.splitContainer1.TabIndex = 0;
            // 
            // dataGridView1
            // 
            this.dataGridView1.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Location = new System.Drawing.Point(0, 0);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.Size = new System.Drawing.Size(297, 359);
            this.dataGridView1.TabIndex = 0;
            // 
            // lblResult
            // 
            this.lblResult.AutoSize = true;
            this.lblResult.Location = new System.Drawing.Point(3, 20);
            this.lblResult.Name = "lblResult";
            this.lblResult.Size = new System.Drawing.Size(55, 15);
            this.lblResult.TabIndex = 77;
            this.lblResult.Text = "标定结果";
            this.lblResult.Visible = false;
            // 
            // btnExportCali
            // 
            this.btnExportCali.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this.btnExportCali.Location = new System.Drawing.Point(204, 10);
            this.btnExportCali.Name = "btnExportCali";
            this.btnExportCali.Size = new System.Drawing.Size(85, 35);
            this.btnExportCali.TabIndex = 76;
            this.btnExportCali.Text = "Export";
            this.btnExportCali.UseVisualStyleBackColor = true;
            // 
            // btnCleanCali
            // 
            this.btnCleanCali.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this.btnCleanCali.Location = new System.Drawing.Point(104, 11);
            this.btnCleanCali.Name = "btnCleanCali";
            this.btnCleanCali.Size = new System.Drawing.Size(85, 35);
            this.btnCleanCali.TabIndex = 75;
            this.btnCleanCali.Text = "Clean";
            this.btnCleanCali.UseVisualStyleBackColor = true;
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "csv";
            // 
            // cbAdjust
            // 
            this.cbAdjust.AutoSize = true;
            this.cbAdjust.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this.cbAdjust.Location = new System.Drawing.Point(366, 120);
            this.cbAdjust.Name = "cbAdjust";
            this.cbAdjust.Size = new System.Drawing.Size(85, 19);
            this.cbAdjust.TabIndex = 79;
            this.cbAdjust.Text = "checkBox1";
            this.cbAdjust.UseVisualStyleBackColor = true;
            // 
            // UC_Debug
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1095, 457);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "UC_Debug";
            this.TabText = "Debug";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPressB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPressA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num1045C)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num1045B)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num1045A)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num010C)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num010B)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num010A)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numFlow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLeakThreshold)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnReverse;
        private System.Windows.Forms.Button btnReadPara;
        private System.Windows.Forms.Button btnReadFlow;
        private System.Windows.Forms.Button btnCurve1045;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnCurve010;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnSetFlow;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnLeakThreshold;
        private System.Windows.Forms.Button btnCalibration;
        private System.Windows.Forms.Button btnParaClean;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RichTextBox richTxtMsg;
        private System.Windows.Forms.Button btnClean;
        private System.Windows.Forms.NumericUpDown numFlow;
        private System.Windows.Forms.NumericUpDown numLeakThreshold;
        private System.Windows.Forms.NumericUpDown num1045C;
        private System.Windows.Forms.NumericUpDown num1045B;
        private System.Windows.Forms.NumericUpDown num1045A;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.NumericUpDown num010C;
        private System.Windows.Forms.NumericUpDown num010B;
        private System.Windows.Forms.NumericUpDown num010A;
        private System.Windows.Forms.NumericUpDown numPressB;
        private System.Windows.Forms.NumericUpDown numPressA;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Button btnSetPress;
        private System.Windows.Forms.CheckBox cbReadFlow;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Button btnSend;
        private System.Windows.Forms.TextBox textBoxMsg;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Button btnExportCali;
        private System.Windows.Forms.Button btnCleanCali;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtID;
        private System.Windows.Forms.Button btnSetID;
        private System.Windows.Forms.Label lblResult;
        private System.Windows.Forms.CheckBox cbAdjust;
    }
}
