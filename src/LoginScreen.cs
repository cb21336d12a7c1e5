using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace PassVolt
{
    public partial class LoginScreen : Form
    {
        private IContainer components = null;
        private Label lblLogin;
        private TextBox txtLogin;
        private Label lblPassword;
        private TextBox txtPassword;
        private Button btnLogIn;
        private Button btnCreateAccount;
        private Button btnClose;

        public LoginScreen()
        {
            InitializeComponent();
        }

        private void btnLogIn_Click(object sender, EventArgs e)
        {
            string errorMessage = LogIn(txtLogin.Text.Trim(), txtPassword.Text);
            if (!string.IsNullOrEmpty(errorMessage))
            {
                MessageBox.Show(errorMessage);
                return;
            }
            txtPassword.Clear();
            this.Hide();
            FormProvider.mainApp.Show();
        }

        private void btnCreateAccount_Click(object sender, EventArgs e)
        {
            string errorMessage = CreateAccount(txtLogin.Text.Trim(), txtPassword.Text);
            if (!string.IsNullOrEmpty(errorMessage))
            {
                MessageBox.Show(errorMessage);
                return;
            }
            MessageBox.Show("Account created! You can now log in.");
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Checks the login and master password and selects the account's database. Returns an
        /// empty string on success, else the message to show.
        /// </summary>
        internal string LogIn(string login, string password)
        {
            if (login == "" || password == "")
                return "You must enter a login and a master password!";
            if (!DBManager.SearchAccount(login))
                return "No account with that login exists!";
            if (!DBManager.HexStringToByteArray(DBManager.getPassHash(login)).SequenceEqual(HashPassword(password)))
                return "Incorrect master password!";
            DBManager.DBName = login;
            return "";
        }

        /// <summary>
        /// Stores a new account with the hash of its master password and creates its database.
        /// Returns an empty string on success, else the message to show.
        /// </summary>
        internal string CreateAccount(string login, string password)
        {
            if (login == "" || password == "")
                return "You must enter a login and a master password!";
            if (DBManager.SearchAccount(login))
                return "An account with that login already exists!";
            DBManager.AddAccount(login, BitConverter.ToString(HashPassword(password)).Replace("-", ""));
            DBManager.CreateDB(login);
            return "";
        }

        private static byte[] HashPassword(string password)
        {
            using (SHA256 sha256 = SHA256.Create())
            {
                return sha256.ComputeHash(Encoding.UTF8.GetBytes(password));
            }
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
            this.lblLogin = new Label();
            this.txtLogin = new TextBox();
            this.lblPassword = new Label();
            this.txtPassword = new TextBox();
            this.btnLogIn = new Button();
            this.btnCreateAccount = new Button();
            this.btnClose = new Button();
            this.SuspendLayout();
            // 
            // lblLogin
            // 
            this.lblLogin.AutoSize = true;
            this.lblLogin.Font = new Font("Microsoft Sans Serif", 10.8F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblLogin.ForeColor = Color.FromArgb(30, 156, 183);
            this.lblLogin.Location = new Point(36, 32);
            this.lblLogin.Margin = new Padding(2, 0, 2, 0);
            this.lblLogin.Name = "lblLogin";
            this.lblLogin.Size = new Size(49, 18);
            this.lblLogin.TabIndex = 4;
            this.lblLogin.Text = "Login";
            // 
            // txtLogin
            // 
            this.txtLogin.Location = new Point(36, 50);
            this.txtLogin.Margin = new Padding(2, 2, 2, 2);
            this.txtLogin.Name = "txtLogin";
            this.txtLogin.Size = new Size(288, 20);
            this.txtLogin.TabIndex = 0;
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Font = new Font("Microsoft Sans Serif", 10.8F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblPassword.ForeColor = Color.FromArgb(30, 156, 183);
            this.lblPassword.Location = new Point(36, 92);
            this.lblPassword.Margin = new Padding(2, 0, 2, 0);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new Size(136, 18);
            this.lblPassword.TabIndex = 5;
            this.lblPassword.Text = "Master Password";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new Point(36, 110);
            this.txtPassword.Margin = new Padding(2, 2, 2, 2);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new Size(288, 20);
            this.txtPassword.TabIndex = 1;
            this.txtPassword.UseSystemPasswordChar = true;
            // 
            // btnLogIn
            // 
            this.btnLogIn.BackColor = Color.FromArgb(30, 156, 183);
            this.btnLogIn.Font = new Font("Microsoft Sans Serif", 7.8F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnLogIn.ForeColor = Color.White;
            this.btnLogIn.Location = new Point(36, 156);
            this.btnLogIn.Margin = new Padding(2, 2, 2, 2);
            this.btnLogIn.Name = "btnLogIn";
            this.btnLogIn.Size = new Size(70, 24);
            this.btnLogIn.TabIndex = 2;
            this.btnLogIn.Text = "Log In";
            this.btnLogIn.UseVisualStyleBackColor = false;
            this.btnLogIn.Click += new EventHandler(this.btnLogIn_Click);
            // 
            // btnCreateAccount
            // 
            this.btnCreateAccount.BackColor = Color.FromArgb(30, 156, 183);
            this.btnCreateAccount.Font = new Font("Microsoft Sans Serif", 7.8F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnCreateAccount.ForeColor = Color.White;
            this.btnCreateAccount.Location = new Point(126, 156);
            this.btnCreateAccount.Margin = new Padding(2, 2, 2, 2);
            this.btnCreateAccount.Name = "btnCreateAccount";
            this.btnCreateAccount.Size = new Size(110, 24);
            this.btnCreateAccount.TabIndex = 3;
            this.btnCreateAccount.Text = "Create Account";
            this.btnCreateAccount.UseVisualStyleBackColor = false;
            this.btnCreateAccount.Click += new EventHandler(this.btnCreateAccount_Click);
            // 
            // btnClose
            // 
            this.btnClose.BackColor = Color.FromArgb(30, 156, 183);
            this.btnClose.Font = new Font("Microsoft Sans Serif", 7.8F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnClose.ForeColor = Color.White;
            this.btnClose.Location = new Point(254, 156);
            this.btnClose.Margin = new Padding(2, 2, 2, 2);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(70, 24);
            this.btnClose.TabIndex = 6;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // LoginScreen
            // 
            this.AcceptButton = this.btnLogIn;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(360, 210);
            this.Controls.Add(this.lblLogin);
            this.Controls.Add(this.txtLogin);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.btnLogIn);
            this.Controls.Add(this.btnCreateAccount);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Margin = new Padding(2, 2, 2, 2);
            this.Name = "LoginScreen";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "PassVolt";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
