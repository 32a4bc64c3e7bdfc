namespace STL_Deployer
{
    partial class STL_Deployer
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(STL_Deployer));
            this.button1 = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.Input_txt = new System.Windows.Forms.TextBox();
            this.Output_txt = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.X_axis = new System.Windows.Forms.RadioButton();
            this.Y_axis = new System.Windows.Forms.RadioButton();
            this.Z_axis = new System.Windows.Forms.RadioButton();
            this.Input_Ascii = new System.Windows.Forms.RadioButton();
            this.Input_binaly = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.R_theta_Z_trans = new System.Windows.Forms.RadioButton();
            this.Deply = new System.Windows.Forms.RadioButton();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(340, 273);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 5;
            this.button1.Text = "変換";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(38, 55);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(63, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "入力ファイル";
            // 
            // Input_txt
            // 
            this.Input_txt.AllowDrop = true;
            this.Input_txt.Location = new System.Drawing.Point(107, 55);
            this.Input_txt.Name = "Input_txt";
            this.Input_txt.Size = new System.Drawing.Size(608, 19);
            this.Input_txt.TabIndex = 0;
            this.Input_txt.TextChanged += new System.EventHandler(this.Input_txt_TextChanged);
            this.Input_txt.DragDrop += new System.Windows.Forms.DragEventHandler(this.Input_txt_DragDrop);
            this.Input_txt.DragEnter += new System.Windows.Forms.DragEventHandler(this.Input_txt_DragEnter);
            // 
            // Output_txt
            // 
            this.Output_txt.Location = new System.Drawing.Point(107, 123);
            this.Output_txt.Name = "Output_txt";
            this.Output_txt.Size = new System.Drawing.Size(608, 19);
            this.Output_txt.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(38, 123);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(63, 12);
            this.label2.TabIndex = 4;
            this.label2.Text = "出力ファイル";
            // 
            // X_axis
            // 
            this.X_axis.AutoSize = true;
            this.X_axis.Checked = true;
            this.X_axis.Location = new System.Drawing.Point(6, 25);
            this.X_axis.Name = "X_axis";
            this.X_axis.Size = new System.Drawing.Size(42, 16);
            this.X_axis.TabIndex = 2;
            this.X_axis.TabStop = true;
            this.X_axis.Text = "X軸";
            this.X_axis.UseVisualStyleBackColor = true;
            // 
            // Y_axis
            // 
            this.Y_axis.AutoSize = true;
            this.Y_axis.Location = new System.Drawing.Point(6, 47);
            this.Y_axis.Name = "Y_axis";
            this.Y_axis.Size = new System.Drawing.Size(42, 16);
            this.Y_axis.TabIndex = 3;
            this.Y_axis.Text = "Y軸";
            this.Y_axis.UseVisualStyleBackColor = true;
            // 
            // Z_axis
            // 
            this.Z_axis.AutoSize = true;
            this.Z_axis.Location = new System.Drawing.Point(6, 69);
            this.Z_axis.Name = "Z_axis";
            this.Z_axis.Size = new System.Drawing.Size(42, 16);
            this.Z_axis.TabIndex = 4;
            this.Z_axis.Text = "Z軸";
            this.Z_axis.UseVisualStyleBackColor = true;
            // 
            // Input_Ascii
            // 
            this.Input_Ascii.AutoSize = true;
            this.Input_Ascii.Checked = true;
            this.Input_Ascii.Location = new System.Drawing.Point(6, 47);
            this.Input_Ascii.Name = "Input_Ascii";
            this.Input_Ascii.Size = new System.Drawing.Size(61, 16);
            this.Input_Ascii.TabIndex = 9;
            this.Input_Ascii.TabStop = true;
            this.Input_Ascii.Text = "アスキー";
            this.Input_Ascii.UseVisualStyleBackColor = true;
            // 
            // Input_binaly
            // 
            this.Input_binaly.AutoSize = true;
            this.Input_binaly.Location = new System.Drawing.Point(6, 25);
            this.Input_binaly.Name = "Input_binaly";
            this.Input_binaly.Size = new System.Drawing.Size(59, 16);
            this.Input_binaly.TabIndex = 8;
            this.Input_binaly.Text = "バイナリ";
            this.Input_binaly.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.X_axis);
            this.groupBox1.Controls.Add(this.Y_axis);
            this.groupBox1.Controls.Add(this.Z_axis);
            this.groupBox1.Location = new System.Drawing.Point(187, 166);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(102, 100);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "展開中心軸";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.Input_binaly);
            this.groupBox2.Controls.Add(this.Input_Ascii);
            this.groupBox2.Location = new System.Drawing.Point(52, 166);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(102, 85);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "入力データ形式";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.R_theta_Z_trans);
            this.groupBox4.Controls.Add(this.Deply);
            this.groupBox4.Location = new System.Drawing.Point(304, 166);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(126, 85);
            this.groupBox4.TabIndex = 4;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "変換モード";
            // 
            // R_theta_Z_trans
            // 
            this.R_theta_Z_trans.AutoSize = true;
            this.R_theta_Z_trans.Checked = true;
            this.R_theta_Z_trans.Location = new System.Drawing.Point(6, 25);
            this.R_theta_Z_trans.Name = "R_theta_Z_trans";
            this.R_theta_Z_trans.Size = new System.Drawing.Size(110, 16);
            this.R_theta_Z_trans.TabIndex = 8;
            this.R_theta_Z_trans.TabStop = true;
            this.R_theta_Z_trans.Text = "R-θ-Z座標変換";
            this.R_theta_Z_trans.UseVisualStyleBackColor = true;
            // 
            // Deply
            // 
            this.Deply.AutoSize = true;
            this.Deply.Location = new System.Drawing.Point(6, 47);
            this.Deply.Name = "Deply";
            this.Deply.Size = new System.Drawing.Size(47, 16);
            this.Deply.TabIndex = 9;
            this.Deply.Text = "展開";
            this.Deply.UseVisualStyleBackColor = true;
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(460, 191);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(307, 23);
            this.progressBar1.TabIndex = 16;
            // 
            // STL_Deployer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 316);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.Output_txt);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.Input_txt);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.button1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "STL_Deployer";
            this.Text = "STL_Deployer";
            this.Load += new System.EventHandler(this.STL_Deployer_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox Input_txt;
        private System.Windows.Forms.TextBox Output_txt;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.RadioButton X_axis;
        private System.Windows.Forms.RadioButton Y_axis;
        private System.Windows.Forms.RadioButton Z_axis;
        private System.Windows.Forms.RadioButton Input_Ascii;
        private System.Windows.Forms.RadioButton Input_binaly;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.RadioButton R_theta_Z_trans;
        private System.Windows.Forms.RadioButton Deply;
        private System.Windows.Forms.ProgressBar progressBar1;
    }
}
