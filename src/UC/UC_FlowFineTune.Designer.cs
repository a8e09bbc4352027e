namespace Lornenix.UC
{
    partial class UC_FlowFineTune
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panelToolbar;
        private System.Windows.Forms.Label lblTotalMinutes;
        private System.Windows.Forms.NumericUpDown numTotalMinutes;
        private System.Windows.Forms.Label lblTargetFlow;
        private System.Windows.Forms.TextBox txtTargetFlow;
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.Button btnStop;
        private System.Windows.Forms.Label lblRemaining;
        private System.Windows.Forms.Label lblRemainingVal;
        private System.Windows.Forms.Label lblCountdown;
        private System.Windows.Forms.Label lblCountdownVal;
        private ZedGraph.ZedGraphControl zedGraphControl1;
        private System.Windows.Forms.Timer timerCountdown;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelToolbar = new System.Windows.Forms.Panel();
            this.lblCountdownVal = new System.Windows.Forms.Label();
            this.lblCountdown = new System.Windows.Forms.Label();
            this.lblRemainingVal = new System.Windows.Forms.Label();
            this.lblRemaining = new System.Windows.Forms.Label();
            this.btnStop = new System.Windows.Forms.Button();
            this.btnApply = new System.Windows.Forms.Button();
            this.txtTargetFlow = new System.Windows.Forms.TextBox();
            this.lblTargetFlow = new System.Windows.Forms.Label();
            this.numTotalMinutes = new System.Windows.Forms.NumericUpDown();
            this.lblTotalMinutes = new System.Windows.Forms.Label();
            this.zedGraphControl1 = new ZedGraph.ZedGraphControl();
            this.timerCountdown = new System.Windows.Forms.Timer(this.components);
            this.panelToolbar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numTotalMinutes)).BeginInit();
            this.SuspendLayout();

            this.panelToolbar.BackColor = System.Drawing.Color.White;
            this.panelToolbar.Controls.Add(this.lblCountdownVal);
            this.panelToolbar.Controls.Add(this.lblCountdown);
            this.panelToolbar.Controls.Add(this.lblRemainingVal);
            this.panelToolbar.Controls.Add(this.lblRemaining);
            this.panelToolbar.Controls.Add(this.btnStop);
            this.panelToolbar.Controls.Add(this.btnApply);
            this.panelToolbar.Controls.Add(this.txtTargetFlow);
            this.panelToolbar.Controls.Add(this.lblTargetFlow);
            this.panelToolbar.Controls.Add(this.numTotalMinutes);
            this.panelToolbar.Controls.Add(this.lblTotalMinutes);
            this.panelToolbar.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelToolbar.Location = new System.Drawing.Point(0, 0);
            this.panelToolbar.Name = "panelToolbar";
            this.panelToolbar.Padding = new System.Windows.Forms.Padding(8, 8, 8, 4);
            this.panelToolbar.Size = new System.Drawing.Size(900, 100);
            this.panelToolbar.TabIndex = 0;

            this.lblTotalMinutes.AutoSize = true;
            this.lblTotalMinutes.Font = new System.Drawing.Font("Arial", 9F);
            this.lblTotalMinutes.Location = new System.Drawing.Point(12, 14);
            this.lblTotalMinutes.Name = "lblTotalMinutes";
            this.lblTotalMinutes.TabIndex = 0;
            this.lblTotalMinutes.Text = "Total (min):";

            this.numTotalMinutes.DecimalPlaces = 0;
            this.numTotalMinutes.Font = new System.Drawing.Font("Arial", 9F);
            this.numTotalMinutes.Increment = new decimal(new int[] { 1, 0, 0, 0 });
            this.numTotalMinutes.Location = new System.Drawing.Point(178, 12);
            this.numTotalMinutes.Maximum = new decimal(new int[] { 999999, 0, 0, 0 });
            this.numTotalMinutes.Name = "numTotalMinutes";
            this.numTotalMinutes.Size = new System.Drawing.Size(100, 21);
            this.numTotalMinutes.TabIndex = 1;

            this.lblTargetFlow.AutoSize = true;
            this.lblTargetFlow.Font = new System.Drawing.Font("Arial", 9F);
            this.lblTargetFlow.Location = new System.Drawing.Point(292, 14);
            this.lblTargetFlow.Name = "lblTargetFlow";
            this.lblTargetFlow.TabIndex = 2;
            this.lblTargetFlow.Text = "Flow (mL/min):";

            this.txtTargetFlow.Font = new System.Drawing.Font("Arial", 9F);
            this.txtTargetFlow.Location = new System.Drawing.Point(418, 12);
            this.txtTargetFlow.Name = "txtTargetFlow";
            this.txtTargetFlow.Size = new System.Drawing.Size(90, 21);
            this.txtTargetFlow.TabIndex = 3;
            this.txtTargetFlow.Text = "50.0";

            this.btnApply.BackColor = System.Drawing.Color.White;
            this.btnApply.Font = new System.Drawing.Font("Arial", 9F);
            this.btnApply.Location = new System.Drawing.Point(528, 8);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(96, 28);
            this.btnApply.TabIndex = 4;
            this.btnApply.Text = "Apply";
            this.btnApply.UseVisualStyleBackColor = false;

            this.btnStop.BackColor = System.Drawing.Color.White;
            this.btnStop.Font = new System.Drawing.Font("Arial", 9F);
            this.btnStop.Location = new System.Drawing.Point(636, 8);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(96, 28);
            this.btnStop.TabIndex = 5;
            this.btnStop.Text = "Stop";
            this.btnStop.UseVisualStyleBackColor = false;

            this.lblRemaining.AutoSize = true;
            this.lblRemaining.Font = new System.Drawing.Font("Arial", 9F);
            this.lblRemaining.Location = new System.Drawing.Point(12, 56);
            this.lblRemaining.Name = "lblRemaining";
            this.lblRemaining.TabIndex = 6;
            this.lblRemaining.Text = "Remaining:";

            this.lblRemainingVal.AutoSize = true;
            this.lblRemainingVal.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.lblRemainingVal.Location = new System.Drawing.Point(178, 56);
            this.lblRemainingVal.Name = "lblRemainingVal";
            this.lblRemainingVal.Size = new System.Drawing.Size(12, 15);
            this.lblRemainingVal.TabIndex = 7;
            this.lblRemainingVal.Text = "-";

            this.lblCountdown.AutoSize = true;
            this.lblCountdown.Font = new System.Drawing.Font("Arial", 9F);
            this.lblCountdown.Location = new System.Drawing.Point(292, 56);
            this.lblCountdown.Name = "lblCountdown";
            this.lblCountdown.TabIndex = 8;
            this.lblCountdown.Text = "Countdown:";

            this.lblCountdownVal.AutoSize = true;
            this.lblCountdownVal.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.lblCountdownVal.Location = new System.Drawing.Point(418, 56);
            this.lblCountdownVal.Name = "lblCountdownVal";
            this.lblCountdownVal.Size = new System.Drawing.Size(12, 15);
            this.lblCountdownVal.TabIndex = 9;
            this.lblCountdownVal.Text = "-";

            this.zedGraphControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zedGraphControl1.Font = new System.Drawing.Font("Arial", 9F);
            this.zedGraphControl1.Location = new System.Drawing.Point(0, 100);
            this.zedGraphControl1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.zedGraphControl1.Name = "zedGraphControl1";
            this.zedGraphControl1.ScrollGrace = 0D;
            this.zedGraphControl1.ScrollMaxX = 0D;
            this.zedGraphControl1.ScrollMaxY = 0D;
            this.zedGraphControl1.ScrollMaxY2 = 0D;
            this.zedGraphControl1.ScrollMinX = 0D;
            this.zedGraphControl1.ScrollMinY = 0D;
            this.zedGraphControl1.ScrollMinY2 = 0D;
            this.zedGraphControl1.Size = new System.Drawing.Size(900, 460);
            this.zedGraphControl1.TabIndex = 1;
            this.zedGraphControl1.UseExtendedPrintDialog = true;

            this.timerCountdown.Interval = 1000;

            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(900, 560);
            this.Controls.Add(this.zedGraphControl1);
            this.Controls.Add(this.panelToolbar);
            this.Font = new System.Drawing.Font("Arial", 9F);
            this.Name = "UC_FlowFineTune";
            this.Text = "FlowFineTune";
            this.panelToolbar.ResumeLayout(false);
            this.panelToolbar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numTotalMinutes)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
