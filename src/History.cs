using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PassVolt
{
    public partial class History : Form
    {
        private IContainer components = null;
        private Label lblHistory1;
        private TextBox txtHistory1;
        private Label lblHistory2;
        private TextBox txtHistory2;
        private Label lblHistory3;
        private TextBox txtHistory3;
        private Button btnClose;

        /// <summary>
        /// Shows the three previous passwords of pass; a null pass (a new entry) shows none.
        /// </summary>
        public History(Password pass)
        {
            InitializeComponent();
            if (pass != null)
            {
                txtHistory1.Text = pass.Pw_history1;
                txtHistory2.Text = pass.Pw_history2;
                txtHistory3.Text = pass.Pw_history3;
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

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
            this.lblHistory1 = new Label();
            this.txtHistory1 = new TextBox();
            this.lblHistory2 = new Label();
            this.txtHistory2 = new TextBox();
            this.lblHistory3 = new Label();
            this.txtHistory3 = new TextBox();
            this.btnClose = new Button();
            this.SuspendLayout();
            // 
            // lblHistory1
            // 
            this.lblHistory1.AutoSize = true;
            this.lblHistory1.Font = new Font("Microsoft Sans Serif", 10.8F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblHistory1.ForeColor = Color.FromArgb(30, 156, 183);
            this.lblHistory1.Location = new Point(36, 32);
            this.lblHistory1.Margin = new Padding(2, 0, 2, 0);
            this.lblHistory1.Name = "lblHistory1";
            this.lblHistory1.Size = new Size(165, 18);
            this.lblHistory1.TabIndex = 2;
            this.lblHistory1.Text = "Previous Password 1";
            // 
            // txtHistory1
            // 
            this.txtHistory1.Location = new Point(36, 50);
            this.txtHistory1.Margin = new Padding(2, 2, 2, 2);
            this.txtHistory1.Name = "txtHistory1";
            this.txtHistory1.ReadOnly = true;
            this.txtHistory1.Size = new Size(288, 20);
            this.txtHistory1.TabIndex = 3;
            // 
            // lblHistory2
            // 
            this.lblHistory2.AutoSize = true;
            this.lblHistory2.Font = new Font("Microsoft Sans Serif", 10.8F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblHistory2.ForeColor = Color.FromArgb(30, 156, 183);
            this.lblHistory2.Location = new Point(36, 92);
            this.lblHistory2.Margin = new Padding(2, 0, 2, 0);
            this.lblHistory2.Name = "lblHistory2";
            this.lblHistory2.Size = new Size(165, 18);
            this.lblHistory2.TabIndex = 4;
            this.lblHistory2.Text = "Previous Password 2";
            // 
            // txtHistory2
            // 
            this.txtHistory2.Location = new Point(36, 110);
            this.txtHistory2.Margin = new Padding(2, 2, 2, 2);
            this.txtHistory2.Name = "txtHistory2";
            this.txtHistory2.ReadOnly = true;
            this.txtHistory2.Size = new Size(288, 20);
            this.txtHistory2.TabIndex = 5;
            // 
            // lblHistory3
            // 
            this.lblHistory3.AutoSize = true;
            this.lblHistory3.Font = new Font("Microsoft Sans Serif", 10.8F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblHistory3.ForeColor = Color.FromArgb(30, 156, 183);
            this.lblHistory3.Location = new Point(36, 152);
            this.lblHistory3.Margin = new Padding(2, 0, 2, 0);
            this.lblHistory3.Name = "lblHistory3";
            this.lblHistory3.Size = new Size(165, 18);
            this.lblHistory3.TabIndex = 6;
            this.lblHistory3.Text = "Previous Password 3";
            // 
            // txtHistory3
            // 
            this.txtHistory3.Location = new Point(36, 170);
            this.txtHistory3.Margin = new Padding(2, 2, 2, 2);
            this.txtHistory3.Name = "txtHistory3";
            this.txtHistory3.ReadOnly = true;
            this.txtHistory3.Size = new Size(288, 20);
            this.txtHistory3.TabIndex = 7;
            // 
            // btnClose
            // 
            this.btnClose.BackColor = Color.FromArgb(30, 156, 183);
            this.btnClose.Font = new Font("Microsoft Sans Serif", 7.8F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnClose.ForeColor = Color.White;
            this.btnClose.Location = new Point(145, 210);
            this.btnClose.Margin = new Padding(2, 2, 2, 2);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(70, 24);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // History
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(360, 250);
            this.Controls.Add(this.lblHistory1);
            this.Controls.Add(this.txtHistory1);
            this.Controls.Add(this.lblHistory2);
            this.Controls.Add(this.txtHistory2);
            this.Controls.Add(this.lblHistory3);
            this.Controls.Add(this.txtHistory3);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Margin = new Padding(2, 2, 2, 2);
            this.Name = "History";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Password History";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
