namespace WindowsFormsApp1
{
    partial class Form1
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.rbDisplay = new System.Windows.Forms.RichTextBox();
            this.btnStart = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.lbVcsInGm = new System.Windows.Forms.Label();
            this.pBarMicM = new System.Windows.Forms.ProgressBar();
            this.tBarVcsInGx = new System.Windows.Forms.TrackBar();
            this.lBMicM = new System.Windows.Forms.Label();
            this.lbMicInGm = new System.Windows.Forms.Label();
            this.lBVcsM = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.tBarMicinGx = new System.Windows.Forms.TrackBar();
            this.pBarVcsM = new System.Windows.Forms.ProgressBar();
            this.tBarMic2inGx = new System.Windows.Forms.TrackBar();
            this.label6 = new System.Windows.Forms.Label();
            this.lbMic2InGm = new System.Windows.Forms.Label();
            this.lBMic2M = new System.Windows.Forms.Label();
            this.pBarMic2M = new System.Windows.Forms.ProgressBar();
            this.tBarUHFMicGx = new System.Windows.Forms.TrackBar();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.lbLineInGm = new System.Windows.Forms.Label();
            this.lBLineM = new System.Windows.Forms.Label();
            this.pBarLineM = new System.Windows.Forms.ProgressBar();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnSave_file = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.Time_connect = new System.Windows.Forms.Timer(this.components);
            this.label2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.tBarVcsInGx)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tBarMicinGx)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tBarMic2inGx)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tBarUHFMicGx)).BeginInit();
            this.SuspendLayout();
            // 
            // rbDisplay
            // 
            this.rbDisplay.Location = new System.Drawing.Point(7, 30);
            this.rbDisplay.Name = "rbDisplay";
            this.rbDisplay.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            this.rbDisplay.Size = new System.Drawing.Size(116, 37);
            this.rbDisplay.TabIndex = 1;
            this.rbDisplay.Text = "";
            // 
            // btnStart
            // 
            this.btnStart.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnStart.ForeColor = System.Drawing.Color.Green;
            this.btnStart.Location = new System.Drawing.Point(14, 91);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(92, 32);
            this.btnStart.TabIndex = 13;
            this.btnStart.Text = "连接设备";
            this.btnStart.UseVisualStyleBackColor = true;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click_1);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(13, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(70, 12);
            this.label1.TabIndex = 22;
            this.label1.Text = "状态显示框";
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 30;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick_1);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(471, 72);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(17, 12);
            this.label12.TabIndex = 58;
            this.label12.Text = "db";
            this.label12.Click += new System.EventHandler(this.label12_Click);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(520, 42);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(17, 12);
            this.label13.TabIndex = 59;
            this.label13.Text = "db";
            this.label13.Click += new System.EventHandler(this.label13_Click);
            // 
            // lbVcsInGm
            // 
            this.lbVcsInGm.AutoSize = true;
            this.lbVcsInGm.Location = new System.Drawing.Point(452, 72);
            this.lbVcsInGm.Name = "lbVcsInGm";
            this.lbVcsInGm.Size = new System.Drawing.Size(11, 12);
            this.lbVcsInGm.TabIndex = 57;
            this.lbVcsInGm.Text = "0";
            // 
            // pBarMicM
            // 
            this.pBarMicM.Location = new System.Drawing.Point(264, 185);
            this.pBarMicM.Name = "pBarMicM";
            this.pBarMicM.Size = new System.Drawing.Size(224, 23);
            this.pBarMicM.TabIndex = 60;
            this.pBarMicM.Click += new System.EventHandler(this.pBarMicM_Click);
            // 
            // tBarVcsInGx
            // 
            this.tBarVcsInGx.CausesValidation = false;
            this.tBarVcsInGx.LargeChange = 1;
            this.tBarVcsInGx.Location = new System.Drawing.Point(264, 65);
            this.tBarVcsInGx.Maximum = 20;
            this.tBarVcsInGx.Minimum = -30;
            this.tBarVcsInGx.Name = "tBarVcsInGx";
            this.tBarVcsInGx.Size = new System.Drawing.Size(182, 45);
            this.tBarVcsInGx.TabIndex = 56;
            this.tBarVcsInGx.Scroll += new System.EventHandler(this.tBarVcsinGx_Scroll);
            // 
            // lBMicM
            // 
            this.lBMicM.AutoSize = true;
            this.lBMicM.Location = new System.Drawing.Point(494, 191);
            this.lBMicM.Name = "lBMicM";
            this.lBMicM.Size = new System.Drawing.Size(11, 12);
            this.lBMicM.TabIndex = 61;
            this.lBMicM.Text = "0";
            // 
            // lbMicInGm
            // 
            this.lbMicInGm.AutoSize = true;
            this.lbMicInGm.Location = new System.Drawing.Point(452, 223);
            this.lbMicInGm.Name = "lbMicInGm";
            this.lbMicInGm.Size = new System.Drawing.Size(11, 12);
            this.lbMicInGm.TabIndex = 62;
            this.lbMicInGm.Text = "0";
            this.lbMicInGm.Click += new System.EventHandler(this.lbMicInGm_Click);
            // 
            // lBVcsM
            // 
            this.lBVcsM.AutoSize = true;
            this.lBVcsM.Location = new System.Drawing.Point(494, 41);
            this.lBVcsM.Name = "lBVcsM";
            this.lBVcsM.Size = new System.Drawing.Size(11, 12);
            this.lBVcsM.TabIndex = 48;
            this.lBVcsM.Text = "0";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(471, 223);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(17, 12);
            this.label15.TabIndex = 64;
            this.label15.Text = "db";
            // 
            // tBarMicinGx
            // 
            this.tBarMicinGx.LargeChange = 1;
            this.tBarMicinGx.Location = new System.Drawing.Point(264, 213);
            this.tBarMicinGx.Maximum = 20;
            this.tBarMicinGx.Minimum = -30;
            this.tBarMicinGx.Name = "tBarMicinGx";
            this.tBarMicinGx.Size = new System.Drawing.Size(182, 45);
            this.tBarMicinGx.TabIndex = 65;
            this.tBarMicinGx.Scroll += new System.EventHandler(this.tBarMicinGx_Scroll);
            // 
            // pBarVcsM
            // 
            this.pBarVcsM.BackColor = System.Drawing.SystemColors.Control;
            this.pBarVcsM.Location = new System.Drawing.Point(264, 30);
            this.pBarVcsM.Name = "pBarVcsM";
            this.pBarVcsM.Size = new System.Drawing.Size(224, 23);
            this.pBarVcsM.TabIndex = 47;
            // 
            // tBarMic2inGx
            // 
            this.tBarMic2inGx.LargeChange = 1;
            this.tBarMic2inGx.Location = new System.Drawing.Point(264, 290);
            this.tBarMic2inGx.Maximum = 20;
            this.tBarMic2inGx.Minimum = -30;
            this.tBarMic2inGx.Name = "tBarMic2inGx";
            this.tBarMic2inGx.Size = new System.Drawing.Size(182, 45);
            this.tBarMic2inGx.TabIndex = 86;
            this.tBarMic2inGx.Scroll += new System.EventHandler(this.tBarMic2inGx_Scroll);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(471, 299);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(17, 12);
            this.label6.TabIndex = 85;
            this.label6.Text = "db";
            // 
            // lbMic2InGm
            // 
            this.lbMic2InGm.AutoSize = true;
            this.lbMic2InGm.Location = new System.Drawing.Point(452, 299);
            this.lbMic2InGm.Name = "lbMic2InGm";
            this.lbMic2InGm.Size = new System.Drawing.Size(11, 12);
            this.lbMic2InGm.TabIndex = 83;
            this.lbMic2InGm.Text = "0";
            // 
            // lBMic2M
            // 
            this.lBMic2M.AutoSize = true;
            this.lBMic2M.Location = new System.Drawing.Point(494, 267);
            this.lBMic2M.Name = "lBMic2M";
            this.lBMic2M.Size = new System.Drawing.Size(11, 12);
            this.lBMic2M.TabIndex = 82;
            this.lBMic2M.Text = "0";
            // 
            // pBarMic2M
            // 
            this.pBarMic2M.Location = new System.Drawing.Point(264, 261);
            this.pBarMic2M.Name = "pBarMic2M";
            this.pBarMic2M.Size = new System.Drawing.Size(224, 23);
            this.pBarMic2M.TabIndex = 81;
            // 
            // tBarUHFMicGx
            // 
            this.tBarUHFMicGx.LargeChange = 1;
            this.tBarUHFMicGx.Location = new System.Drawing.Point(264, 134);
            this.tBarUHFMicGx.Maximum = 20;
            this.tBarUHFMicGx.Minimum = -30;
            this.tBarUHFMicGx.Name = "tBarUHFMicGx";
            this.tBarUHFMicGx.Size = new System.Drawing.Size(182, 45);
            this.tBarUHFMicGx.TabIndex = 93;
            this.tBarUHFMicGx.Scroll += new System.EventHandler(this.tBarLineinGx_Scroll);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(471, 143);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(17, 12);
            this.label8.TabIndex = 92;
            this.label8.Text = "db";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(520, 111);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(17, 12);
            this.label9.TabIndex = 91;
            this.label9.Text = "db";
            this.label9.Click += new System.EventHandler(this.label9_Click);
            // 
            // lbLineInGm
            // 
            this.lbLineInGm.AutoSize = true;
            this.lbLineInGm.Location = new System.Drawing.Point(452, 143);
            this.lbLineInGm.Name = "lbLineInGm";
            this.lbLineInGm.Size = new System.Drawing.Size(11, 12);
            this.lbLineInGm.TabIndex = 90;
            this.lbLineInGm.Text = "0";
            // 
            // lBLineM
            // 
            this.lBLineM.AutoSize = true;
            this.lBLineM.Location = new System.Drawing.Point(494, 111);
            this.lBLineM.Name = "lBLineM";
            this.lBLineM.Size = new System.Drawing.Size(11, 12);
            this.lBLineM.TabIndex = 89;
            this.lBLineM.Text = "0";
            // 
            // pBarLineM
            // 
            this.pBarLineM.Location = new System.Drawing.Point(264, 105);
            this.pBarLineM.Name = "pBarLineM";
            this.pBarLineM.Size = new System.Drawing.Size(224, 23);
            this.pBarLineM.TabIndex = 88;
            this.pBarLineM.Click += new System.EventHandler(this.pBarLineM_Click);
            // 
            // btnSave
            // 
            this.btnSave.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnSave.ForeColor = System.Drawing.Color.Red;
            this.btnSave.Location = new System.Drawing.Point(13, 169);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(95, 32);
            this.btnSave.TabIndex = 107;
            this.btnSave.Text = "保存到设备";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnSave_file
            // 
            this.btnSave_file.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnSave_file.Location = new System.Drawing.Point(13, 129);
            this.btnSave_file.Name = "btnSave_file";
            this.btnSave_file.Size = new System.Drawing.Size(94, 32);
            this.btnSave_file.TabIndex = 108;
            this.btnSave_file.Text = "保存到电脑";
            this.btnSave_file.UseVisualStyleBackColor = true;
            this.btnSave_file.Click += new System.EventHandler(this.btnSave_file_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(520, 192);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(17, 12);
            this.label3.TabIndex = 109;
            this.label3.Text = "db";
            this.label3.Click += new System.EventHandler(this.label3_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(520, 267);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(17, 12);
            this.label4.TabIndex = 110;
            this.label4.Text = "db";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label5.Location = new System.Drawing.Point(205, 36);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(51, 17);
            this.label5.TabIndex = 111;
            this.label5.Text = "VCS-IN";
            this.label5.Click += new System.EventHandler(this.label5_Click);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label10.Location = new System.Drawing.Point(195, 108);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(63, 17);
            this.label10.TabIndex = 112;
            this.label10.Text = "UHF-MIC";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.label11.Location = new System.Drawing.Point(212, 189);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(44, 17);
            this.label11.TabIndex = 113;
            this.label11.Text = "MIC-1";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.label16.Location = new System.Drawing.Point(212, 267);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(44, 17);
            this.label16.TabIndex = 114;
            this.label16.Text = "MIC-2";
            // 
            // Time_connect
            // 
            this.Time_connect.Interval = 1500;
            this.Time_connect.Tick += new System.EventHandler(this.Time_connect_Tick);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.label2.ForeColor = System.Drawing.Color.Red;
            this.label2.Location = new System.Drawing.Point(10, 204);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(140, 17);
            this.label2.TabIndex = 115;
            this.label2.Text = "调试完后务必点击此按钮";
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(599, 343);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btnSave_file);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.tBarUHFMicGx);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.lbLineInGm);
            this.Controls.Add(this.lBLineM);
            this.Controls.Add(this.pBarLineM);
            this.Controls.Add(this.tBarMic2inGx);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.lbMic2InGm);
            this.Controls.Add(this.lBMic2M);
            this.Controls.Add(this.pBarMic2M);
            this.Controls.Add(this.pBarVcsM);
            this.Controls.Add(this.tBarMicinGx);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lBVcsM);
            this.Controls.Add(this.lbMicInGm);
            this.Controls.Add(this.btnStart);
            this.Controls.Add(this.lBMicM);
            this.Controls.Add(this.tBarVcsInGx);
            this.Controls.Add(this.pBarMicM);
            this.Controls.Add(this.lbVcsInGm);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.rbDisplay);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Form1";
            this.Text = "CYLAREL-AEC1.0";
            this.Load += new System.EventHandler(this.Form1_Load);
            ((System.ComponentModel.ISupportInitialize)(this.tBarVcsInGx)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tBarMicinGx)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tBarMic2inGx)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tBarUHFMicGx)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.RichTextBox rbDisplay;
        private System.Windows.Forms.Button btnStart;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label lbVcsInGm;
        private System.Windows.Forms.ProgressBar pBarMicM;
        private System.Windows.Forms.TrackBar tBarVcsInGx;
        private System.Windows.Forms.Label lBMicM;
        private System.Windows.Forms.Label lbMicInGm;
        private System.Windows.Forms.Label lBVcsM;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TrackBar tBarMicinGx;
        private System.Windows.Forms.ProgressBar pBarVcsM;
        private System.Windows.Forms.TrackBar tBarMic2inGx;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label lbMic2InGm;
        private System.Windows.Forms.Label lBMic2M;
        private System.Windows.Forms.ProgressBar pBarMic2M;
        private System.Windows.Forms.TrackBar tBarUHFMicGx;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label lbLineInGm;
        private System.Windows.Forms.Label lBLineM;
        private System.Windows.Forms.ProgressBar pBarLineM;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnSave_file;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Timer Time_connect;
        private System.Windows.Forms.Label label2;
    }
}
