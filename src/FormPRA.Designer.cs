namespace PartialPeriodic
{
    partial class FormPRA
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.rbMaxSub = new System.Windows.Forms.RadioButton();
            this.cbxInputFN = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtOutFN = new System.Windows.Forms.TextBox();
            this.rbPreifx = new System.Windows.Forms.RadioButton();
            this.rbFP = new System.Windows.Forms.RadioButton();
            this.rbApriori = new System.Windows.Forms.RadioButton();
            this.label5 = new System.Windows.Forms.Label();
            this.rbPRA = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.textPatLen = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.textMinConf = new System.Windows.Forms.TextBox();
            this.treeCond = new System.Windows.Forms.TreeView();
            this.treeFP = new System.Windows.Forms.TreeView();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.lblMsg = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();
            this.btnResult = new System.Windows.Forms.Button();
            this.treeCMax = new System.Windows.Forms.TreeView();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.rbMaxSub);
            this.panel1.Controls.Add(this.cbxInputFN);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.txtOutFN);
            this.panel1.Controls.Add(this.rbPreifx);
            this.panel1.Controls.Add(this.rbFP);
            this.panel1.Controls.Add(this.rbApriori);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.rbPRA);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.textPatLen);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.textMinConf);
            this.panel1.Location = new System.Drawing.Point(25, 9);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(399, 221);
            this.panel1.TabIndex = 61;
            // 
            // rbMaxSub
            // 
            this.rbMaxSub.AutoSize = true;
            this.rbMaxSub.Location = new System.Drawing.Point(123, 152);
            this.rbMaxSub.Name = "rbMaxSub";
            this.rbMaxSub.Size = new System.Drawing.Size(47, 16);
            this.rbMaxSub.TabIndex = 42;
            this.rbMaxSub.Text = "MSA";
            this.rbMaxSub.UseVisualStyleBackColor = true;
            // 
            // cbxInputFN
            // 
            this.cbxInputFN.FormattingEnabled = true;
            this.cbxInputFN.Items.AddRange(new object[] {
            "S3I4N1KD50K_out.txt",
            "S3I4N1KD100K_out.txt",
            "S3I4N1KD150K_out.txt",
            "S3I4N1KD200K_out.txt",
            "S3I4N1KD250K_out.txt",
            "S3I4N1KD500K_out.txt",
            "BrentOil.txt"});
            this.cbxInputFN.Location = new System.Drawing.Point(211, 90);
            this.cbxInputFN.Name = "cbxInputFN";
            this.cbxInputFN.Size = new System.Drawing.Size(149, 20);
            this.cbxInputFN.TabIndex = 41;
            this.cbxInputFN.Text = "exp00.txt";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(37, 123);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(120, 16);
            this.label2.TabIndex = 40;
            this.label2.Text = "Output filename:";
            // 
            // txtOutFN
            // 
            this.txtOutFN.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtOutFN.Location = new System.Drawing.Point(211, 123);
            this.txtOutFN.Name = "txtOutFN";
            this.txtOutFN.Size = new System.Drawing.Size(149, 21);
            this.txtOutFN.TabIndex = 39;
            this.txtOutFN.Text = "out.txt";
            // 
            // rbPreifx
            // 
            this.rbPreifx.AutoSize = true;
            this.rbPreifx.Location = new System.Drawing.Point(245, 152);
            this.rbPreifx.Name = "rbPreifx";
            this.rbPreifx.Size = new System.Drawing.Size(84, 16);
            this.rbPreifx.TabIndex = 37;
            this.rbPreifx.Text = "PPA - Events";
            this.rbPreifx.UseVisualStyleBackColor = true;
            // 
            // rbFP
            // 
            this.rbFP.AutoSize = true;
            this.rbFP.Location = new System.Drawing.Point(123, 174);
            this.rbFP.Name = "rbFP";
            this.rbFP.Size = new System.Drawing.Size(49, 16);
            this.rbFP.TabIndex = 36;
            this.rbFP.Text = "PFPA";
            this.rbFP.UseVisualStyleBackColor = true;
            // 
            // rbApriori
            // 
            this.rbApriori.AutoSize = true;
            this.rbApriori.Location = new System.Drawing.Point(123, 196);
            this.rbApriori.Name = "rbApriori";
            this.rbApriori.Size = new System.Drawing.Size(57, 16);
            this.rbApriori.TabIndex = 35;
            this.rbApriori.Text = "Apriori";
            this.rbApriori.UseVisualStyleBackColor = true;
            this.rbApriori.Visible = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("新細明體", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label5.Location = new System.Drawing.Point(35, 152);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(70, 12);
            this.label5.TabIndex = 33;
            this.label5.Text = "Algorithm: ";
            // 
            // rbPRA
            // 
            this.rbPRA.AutoSize = true;
            this.rbPRA.Checked = true;
            this.rbPRA.Location = new System.Drawing.Point(245, 174);
            this.rbPRA.Name = "rbPRA";
            this.rbPRA.Size = new System.Drawing.Size(103, 16);
            this.rbPRA.TabIndex = 18;
            this.rbPRA.TabStop = true;
            this.rbPRA.Text = "PRA - Event Sets";
            this.rbPRA.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(37, 27);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(106, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "Period Length:";
            // 
            // textPatLen
            // 
            this.textPatLen.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textPatLen.Location = new System.Drawing.Point(211, 22);
            this.textPatLen.Name = "textPatLen";
            this.textPatLen.Size = new System.Drawing.Size(48, 21);
            this.textPatLen.TabIndex = 0;
            this.textPatLen.Text = "4";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(37, 62);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(141, 16);
            this.label3.TabIndex = 4;
            this.label3.Text = "Minimum Support:(%)";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(36, 90);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(113, 16);
            this.label4.TabIndex = 11;
            this.label4.Text = "Input filename:";
            // 
            // textMinConf
            // 
            this.textMinConf.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textMinConf.Location = new System.Drawing.Point(211, 59);
            this.textMinConf.Name = "textMinConf";
            this.textMinConf.Size = new System.Drawing.Size(48, 21);
            this.textMinConf.TabIndex = 5;
            this.textMinConf.Text = "30";
            // 
            // treeCond
            // 
            this.treeCond.Location = new System.Drawing.Point(242, 247);
            this.treeCond.Name = "treeCond";
            this.treeCond.Size = new System.Drawing.Size(113, 68);
            this.treeCond.TabIndex = 66;
            this.treeCond.Visible = false;
            // 
            // treeFP
            // 
            this.treeFP.Location = new System.Drawing.Point(25, 247);
            this.treeFP.Name = "treeFP";
            this.treeFP.Size = new System.Drawing.Size(192, 126);
            this.treeFP.TabIndex = 64;
            this.treeFP.Visible = false;
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(485, 59);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(88, 29);
            this.button2.TabIndex = 60;
            this.button2.Text = "Exit";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(485, 12);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(88, 29);
            this.button1.TabIndex = 59;
            this.button1.Text = "Execute";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // lblMsg
            // 
            this.lblMsg.AutoSize = true;
            this.lblMsg.Location = new System.Drawing.Point(439, 178);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(0, 12);
            this.lblMsg.TabIndex = 65;
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.ForeColor = System.Drawing.Color.Red;
            this.lblStatus.Location = new System.Drawing.Point(439, 116);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(0, 12);
            this.lblStatus.TabIndex = 67;
            // 
            // btnResult
            // 
            this.btnResult.Enabled = false;
            this.btnResult.Location = new System.Drawing.Point(485, 170);
            this.btnResult.Name = "btnResult";
            this.btnResult.Size = new System.Drawing.Size(88, 29);
            this.btnResult.TabIndex = 68;
            this.btnResult.Text = "Check Result";
            this.btnResult.UseVisualStyleBackColor = true;
            this.btnResult.Click += new System.EventHandler(this.btnResult_Click);
            // 
            // treeCMax
            // 
            this.treeCMax.Location = new System.Drawing.Point(371, 247);
            this.treeCMax.Name = "treeCMax";
            this.treeCMax.Size = new System.Drawing.Size(189, 79);
            this.treeCMax.TabIndex = 69;
            this.treeCMax.Visible = false;
            // 
            // FormPRA
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(629, 238);
            this.Controls.Add(this.treeCMax);
            this.Controls.Add(this.btnResult);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.treeFP);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.lblMsg);
            this.Controls.Add(this.treeCond);
            this.Name = "FormPRA";
            this.Text = "Partial Periodic Pattern Mining -- Event Sets";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.RadioButton rbPRA;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textPatLen;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textMinConf;
        private System.Windows.Forms.TreeView treeFP;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label lblMsg;
        private System.Windows.Forms.TreeView treeCond;
        private System.Windows.Forms.RadioButton rbFP;
        private System.Windows.Forms.RadioButton rbApriori;
        private System.Windows.Forms.RadioButton rbPreifx;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtOutFN;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Button btnResult;
        private System.Windows.Forms.ComboBox cbxInputFN;
        private System.Windows.Forms.RadioButton rbMaxSub;
        private System.Windows.Forms.TreeView treeCMax;
    }
}
