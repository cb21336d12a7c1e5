/*
 * Drives one add-or-edit dialog for a vault entry that can be a password, a note or an identity.
 * Each constructor fills a fixed type list and selects one item; that selection shows the matching
 * panel. In Edit mode, the constructor also copies the entry into the fields and records its
 * index. Submit validates the visible panel, sends its trimmed fields to DBManager as an add or an
 * edit chosen by the operation string, and closes. Password edits also start a timer whose ticks
 * walk a two-stage expiry reminder, using almostExpiredNotified to carry state between ticks.
 */
using System;
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace PassVolt
{
    public partial class SingleEntry : Form
    {
        /// <summary>
        /// Shared by the Submit check in CheckPasswordComplexity and by the live label in
        /// txtPassword_TextChanged, so both judge a password by the same rule.
        /// </summary>
        private PasswordStrength passwordStrength = new PasswordStrength();
        private bool passwordChanged = false;
        /// <summary>
        /// Timer_Tick measures elapsed time from this value on every tick.
        /// </summary>
        private DateTime lastPasswordChange;
        /// <summary>
        /// Expected to be "Add" or "Edit"; Submit branches on it again, so an unknown value is
        /// caught both here and there.
        /// </summary>
        private string operation;
        /// <summary>
        /// Key of the entry being edited, passed to the DBManager edit calls and copied into any
        /// reminder form opened by Timer_Tick.
        /// </summary>
        private int index;
        private Password editedPassword;
        /// <summary>
        /// Stage flag for the reminder. False means the next qualifying tick asks "about to
        /// expire"; true means the user said No and the next qualifying tick announces "expired".
        /// </summary>
        private bool almostExpiredNotified = false;

        /// <summary>
        /// Disposed in Dispose only when non-null.
        /// </summary>
        private IContainer components = null;
        private TextBox txtNotesName;
        private RichTextBox txtNotes;
        private Label label20;
        private Label label21;
        private Label label5;
        private ComboBox cboType;
        private Panel pnlNotes;
        private Button btnSubmit;
        private Button btnCancel;
        private Panel pnlNewEntry;
        private Button btnGetID;
        private Panel pnlPassword;
        private Label passStrLbl;
        private NumericUpDown nudCharacters;
        private CheckBox chkSpecial;
        private CheckBox chkNumbers;
        private CheckBox chkUppercase;
        private CheckBox chkLowercase;
        private Button btnRandom;
        private Label lblURL;
        private TextBox txtUrl;
        private Label label3;
        private TextBox txtPassword;
        private Label label2;
        private Label label1;
        private TextBox txtLogin;
        private TextBox txtName;
        private Panel pnlIdentity;
        private Label lblIDSport;
        private TextBox txtIDSport;
        private Label lblIDCreditCard;
        private TextBox txtIDPlasticCard;
        private Label lblIDEmployer;
        private TextBox txtIDCompany;
        private Label lblIDStreetAddress;
        private TextBox txtIDStreetAddress;
        private Label lblIDPhone;
        private TextBox txtIDPhone;
        private Label lblIDMaiden;
        private TextBox txtIDMaiden;
        private Label lblIDEmail;
        private TextBox txtIDEmail;
        private Label lblIDName;
        private TextBox txtIDName;
        private Button btnHistory;

        /// <summary>
        /// Opens the form for a Password, Note or Identity. pass is only read in Edit mode, where
        /// it must be non-null. editedPassword keeps it for the History button.
        /// </summary>
        public SingleEntry(Password pass = null, string operation = "Add", string entryType = "Password")
        {
            InitializeComponent();
            // The handler is attached before any index is set, so the SelectedIndex assignments
            // below already switch panels. Without it, every panel would keep its designer
            // visibility.
            cboType.SelectedIndexChanged += cboType_SelectedIndexChanged;
            editedPassword = pass;
            cboType.Items.Add("Password");
            cboType.Items.Add("Note");
            cboType.Items.Add("Identity");

            this.operation = operation;

            if (entryType == "Password")
            {
                cboType.SelectedIndex = 0;

            }
            else if (entryType == "Note")
            {
                cboType.SelectedIndex = 1;

            }
            else if (entryType == "Identity")
            {
                cboType.SelectedIndex = 2;
            }
            else
            {
                // Returning here leaves SelectedIndex at -1; btnSubmit_Click rejects that state.
                MessageBox.Show("Invalid Entry Type");
                return;
            }

            // Add keeps every field blank; only Edit copies values in.
            if (operation == "Add")
            {

            }
            else if (operation == "Edit")
            {
                if (pass == null)
                {
                    MessageBox.Show("Error loading entry!");
                    return;
                }
                // Locking the type keeps the visible panel matched to the loaded entry, so
                // Submit's Edit branch picks the right DBManager call.
                cboType.Enabled = false;
                txtLogin.Text = pass.Login;
                txtName.Text = pass.Name;
                txtPassword.Text = pass.Pw;
                txtUrl.Text = pass.Url;
                // The timer is started only on this Password path; the Identity constructor never
                // starts one.
                this.index = pass.Index;
                // The expiry reminder runs while a saved password is open for editing.
                StartPasswordChangeTimer();
            }
            else
            {
                MessageBox.Show("Invalid Operation");
                return;
            }
        }

        /// <summary>
        /// Identity variant of the constructor. editedPassword stays null here, so History
        /// receives null.
        /// </summary>
        public SingleEntry(Identity id, string operation= "Add", string entryType= "Identity"){
            InitializeComponent();
            cboType.SelectedIndexChanged += cboType_SelectedIndexChanged;
            cboType.Items.Add("Password");
            cboType.Items.Add("Note");
            cboType.Items.Add("Identity");

            this.operation = operation;

            if (entryType == "Password")
            {
                cboType.SelectedIndex = 0;

            }
            else if (entryType == "Note")
            {
                cboType.SelectedIndex = 1;

            }
            else if (entryType == "Identity")
            {
                cboType.SelectedIndex = 2;
            }
            else
            {
                MessageBox.Show("Invalid Entry Type");
                return;
            }

            if (operation == "Add")
            {

            }
            else if (operation == "Edit")
            {
                if (id == null)
                {
                    MessageBox.Show("Error loading entry!");
                    return;
                }
                cboType.Enabled = false;
                txtIDName.Text = id.name;
                txtIDEmail.Text=id.email_u + "@" +id.email_d;
                txtIDMaiden.Text=id.maiden_name;
                txtIDPhone.Text=id.phone_h;
                txtIDStreetAddress.Text=id.address;
                txtIDCompany.Text=id.company;
                txtIDPlasticCard.Text=id.plasticcard;
                txtIDSport.Text=id.sport;
                this.index = id.index;
            }
            else
            {
                MessageBox.Show("Invalid Operation");
                return;
            }

        }

        /// <summary>
        /// Resets to the password panel first, then shows exactly one panel for a known item. The
        /// three panels share one location, so visibility alone decides which one is seen.
        /// </summary>
        private void cboType_SelectedIndexChanged(object sender, EventArgs e)
        {
            pnlPassword.Visible = true;
            pnlNotes.Visible = false;
            pnlIdentity.Visible = false;
            if (cboType.SelectedItem.ToString() == "Password")
            {
                pnlNotes.Visible = false;
                pnlPassword.Visible = true;
                pnlIdentity.Visible = false;
            }
            else if (cboType.SelectedItem.ToString() == "Note")
            {
                pnlPassword.Visible = false;
                pnlNotes.Visible = true;
                pnlIdentity.Visible = false;
            }
            else if (cboType.SelectedItem.ToString() == "Identity")
            {
                pnlIdentity.Visible = true;
                pnlPassword.Visible = false;
                pnlNotes.Visible = false;
            }
        }

        private void SingleEntry_Load(object sender, EventArgs e)
        {

        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnSubmit_Click(object sender, EventArgs e)
        {
            // Happens only when the constructor rejected entryType before selecting anything,
            // because the DropDownList style lets the user pick only listed items.
            if (cboType.SelectedIndex == -1)
            {
                MessageBox.Show("You must select a type of entry to add!");
                return;
            }

            if (cboType.SelectedItem.ToString() == "Password")
            {
                string password = txtPassword.Text.Trim();
                // Runs for both Add and Edit; notes have no checks at all.
                string errorMessage = CheckPasswordComplexity(password);

                if (!string.IsNullOrEmpty(errorMessage))
                {
                    MessageBox.Show(errorMessage);
                    return;
                }
            }

            // Identities store the email as the parts before and after its '@', both when added
            // and when edited.
            if (cboType.SelectedItem.ToString() == "Identity" && !txtIDEmail.Text.Contains("@"))
            {
                MessageBox.Show("You must enter an email address with an '@'!");
                return;
            }

            if (operation == "Add")
            {
                if (cboType.SelectedItem.ToString() == "Password")
                {
                    // Fields are trimmed before saving, so the stored password is the trimmed text
                    // that was checked above.
                    DBManager.AddPassword(txtName.Text.Trim(), txtLogin.Text.Trim(), txtPassword.Text.Trim(), txtUrl.Text.Trim());
                }
                else if (cboType.SelectedItem.ToString() == "Note")
                {
                    DBManager.AddNote(txtNotesName.Text.Trim(), txtNotes.Text.Trim(), DBManager.DBName);
                }
                else if (cboType.SelectedItem.ToString() == "Identity")
                {
                    DBManager.AddIdentity(new Identity
                    {
                        name = txtIDName.Text.Trim(),
                        email_u = txtIDEmail.Text.Trim().Substring(0, txtIDEmail.Text.Trim().IndexOf('@')),
                        email_d = txtIDEmail.Text.Trim().Substring(txtIDEmail.Text.Trim().IndexOf('@') + 1),
                        maiden_name = txtIDMaiden.Text.Trim(),
                        phone_h = txtIDPhone.Text.Trim(),
                        address = txtIDStreetAddress.Text.Trim(),
                        company = txtIDCompany.Text.Trim(),
                        plasticcard = txtIDPlasticCard.Text.Trim(),
                        sport = txtIDSport.Text.Trim()
                    });
                }
            }
            else if (operation == "Edit")
            {
                if (cboType.SelectedItem.ToString() == "Password"){
                    DBManager.EditPassword(txtName.Text.Trim(), txtLogin.Text.Trim(), txtPassword.Text.Trim(), txtUrl.Text.Trim(), index);
                    this.Close();
            }else if (cboType.SelectedItem.ToString() == "Identity")
                {
                    DBManager.EditIdentity(
                        txtIDName.Text.Trim(),
                        txtIDEmail.Text.Trim(), 
                        txtIDMaiden.Text.Trim(), 
                        txtIDPhone.Text.Trim(), 
                        txtIDStreetAddress.Text.Trim(), 
                        txtIDCompany.Text.Trim(), 
                        txtIDPlasticCard.Text.Trim(), 
                        txtIDSport.Text.Trim(), 
                        index
                    );
                }
            }
            else
            {
                MessageBox.Show("Invalid Operation");
                return;
            }
            this.Close();
        }
        /// <summary>
        /// Returns an empty string when the password is accepted, else the strength message.
        /// </summary>
        internal string CheckPasswordComplexity(string password)
        {
            string message;
            return passwordStrength.passwordScore(password, out message) ? "" : message;
        }

        private void StartPasswordChangeTimer()
        {
            Timer timer = new Timer();
            // 120000 ms is 2 minutes, so elapsed time is sampled at 2-minute steps, and both
            // thresholds below are reached by the first tick.
            timer.Interval = 120000; // Check every 2 mins
            timer.Tick += new EventHandler(Timer_Tick);
            // The reminder is for the open password: closing the form stops its timer.
            this.FormClosed += (sender, e) => timer.Stop();
            timer.Start();
        }

        /// <summary>
        /// Worked flow: tick 1 asks "about to expire". Yes opens an Edit form and leaves the flag
        /// false, so the question repeats each tick. No sets the flag, so the next tick takes the
        /// second branch, shows "expired", opens an Edit form and clears the flag, and the cycle
        /// restarts.
        /// </summary>
        private void Timer_Tick(object sender, EventArgs e)
        {
            string name = txtName.Text.Trim();
            TimeSpan timeSinceLastChange = DateTime.Now - lastPasswordChange;

            if (timeSinceLastChange.TotalMinutes >= 1 && !almostExpiredNotified)
            {
                DialogResult result = MessageBox.Show("The password for '" + name + "' is about to expire. Do you want to change it now?", "Password Expiration Reminder", MessageBoxButtons.YesNo);
                if (result == DialogResult.Yes)
                {
                    // Built from the current field text, not from the database, so unsaved edits
                    // carry into the new form. Because it opens in Edit mode, it starts its own
                    // timer, and this form stays open beside it.
                    SingleEntry Reminder = new SingleEntry(new Password() { Name = txtName.Text.Trim(), Login = txtLogin.Text.Trim(), Pw = txtPassword.Text.Trim(), Url = txtUrl.Text.Trim(), Index = this.index }, "Edit");
                    Reminder.Show();
                }
                else if (result == DialogResult.No)
                {
                    almostExpiredNotified = true;
                    MessageBox.Show("Please remember to update your password before it expires.");
                }
            }
            else if (timeSinceLastChange.TotalMinutes >= 0.5 && almostExpiredNotified)
            {
                DialogResult result = MessageBox.Show("The password for '" + name + "' has expired. Please change it now.", "Password Expiration", MessageBoxButtons.OK);
                if (result == DialogResult.OK)
                {
                    SingleEntry Expired = new SingleEntry(new Password() { Name = txtName.Text.Trim(), Login = txtLogin.Text.Trim(), Pw = txtPassword.Text.Trim(), Url = txtUrl.Text.Trim(), Index = this.index }, "Edit");
                    Expired.Show();
                }
                almostExpiredNotified = false;
            }
        }

        private void btnRandom_Click(object sender, EventArgs e)
        {
            // PasswordGenerator gets no character set when all four boxes are clear, so that case
            // is refused here.
            if (!chkLowercase.Checked && !chkUppercase.Checked && !chkNumbers.Checked && !chkSpecial.Checked)
            {
                MessageBox.Show("You must have at least one type of character checked!");
                return;
            }
            // The designer limits the spinner to 8–50, so the length cast to int is always in that
            // range.
            txtPassword.Text = PasswordGenerator.generatePassword(chkLowercase.Checked, chkUppercase.Checked, chkNumbers.Checked, chkSpecial.Checked, (int)nudCharacters.Value);
        }

        private void txtPassword_TextChanged(object sender, EventArgs e)
        {
            // Check the strength of the password
            if (txtPassword.Text.Trim() == string.Empty)
            {
                passStrLbl.Text = "No Password Entered";
            }
            else
            {
                string passScore = String.Empty;
                // A passing score can still return text; that text replaces the default "strong
                // enough" label so the user sees it.
                if (passwordStrength.passwordScore(txtPassword.Text.Trim(), out passScore))
                {
                    if (string.IsNullOrEmpty(passScore))
                    {
                        passStrLbl.Text = "Password is strong enough";
                    }
                    else
                    {
                        passStrLbl.Text = passScore;
                    }
                }
                else
                {
                    passStrLbl.Text = passScore;
                }
            }

        }

        /// <summary>
        /// A new HttpClient is created on every call; the address comes from the IdentityServiceUrl
        /// app setting.
        /// </summary>
        public async Task<string> getID()
        {
            HttpClient httpClient = new HttpClient();
            return await httpClient.GetStringAsync(ConfigurationManager.AppSettings["IdentityServiceUrl"]).ConfigureAwait(false);
        }

        private void btnGetID_Click(object sender, EventArgs e)
        {
            // getID awaits with ConfigureAwait(false), so its continuation does not need the UI
            // thread. That lets .Result block the UI thread here without waiting on itself. The
            // form still freezes until the service answers.
            // An error from the service, or an empty answer, is shown and the form stays open.
            try
            {
                // The fetched JSON is saved directly as a new identity; the form's identity text
                // boxes are neither read nor filled.
                Identity data = JsonConvert.DeserializeObject<Identity>(getID().Result);
                data.printContents();
                DBManager.AddIdentity(data);
                this.Close();
            }
            catch (Exception x)
            {
                // .Result wraps failures in an AggregateException; GetBaseException unwraps to the
                // innermost error so its message is shown.
                MessageBox.Show("Could not get an identity: " + x.GetBaseException().Message);
            }
        }

        private void btnHistory_Click(object sender, EventArgs e)
        {
            // ShowDialog blocks until History closes, and only then is this form closed.
            History history = new History(editedPassword);
            history.ShowDialog();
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

        /// <summary>
        /// Builds every control at fixed pixel positions. The password, note and identity panels
        /// share location (8,59), so the cboType handler's visibility choice decides which one
        /// shows. Submit and Cancel sit in their own panel and stay visible for every type. The
        /// form has no border or title bar, so those buttons are its way to close. The length
        /// spinner runs from 8 to 50 and starts at 8, and only Lowercase starts checked.
        /// </summary>
        private void InitializeComponent()
        {
            this.label20 = new Label();
            this.label21 = new Label();
            this.txtNotesName = new TextBox();
            this.txtNotes = new RichTextBox();
            this.label5 = new Label();
            this.cboType = new ComboBox();
            this.pnlNotes = new Panel();
            this.btnSubmit = new Button();
            this.btnCancel = new Button();
            this.pnlNewEntry = new Panel();
            this.btnGetID = new Button();
            this.txtName = new TextBox();
            this.txtLogin = new TextBox();
            this.label1 = new Label();
            this.label2 = new Label();
            this.txtPassword = new TextBox();
            this.label3 = new Label();
            this.txtUrl = new TextBox();
            this.lblURL = new Label();
            this.btnRandom = new Button();
            this.chkLowercase = new CheckBox();
            this.chkUppercase = new CheckBox();
            this.chkNumbers = new CheckBox();
            this.chkSpecial = new CheckBox();
            this.nudCharacters = new NumericUpDown();
            this.passStrLbl = new Label();
            this.pnlPassword = new Panel();
            this.btnHistory = new Button();
            this.pnlIdentity = new Panel();
            this.lblIDSport = new Label();
            this.txtIDSport = new TextBox();
            this.lblIDCreditCard = new Label();
            this.txtIDPlasticCard = new TextBox();
            this.lblIDEmployer = new Label();
            this.txtIDCompany = new TextBox();
            this.lblIDStreetAddress = new Label();
            this.txtIDStreetAddress = new TextBox();
            this.lblIDPhone = new Label();
            this.txtIDPhone = new TextBox();
            this.lblIDMaiden = new Label();
            this.txtIDMaiden = new TextBox();
            this.lblIDEmail = new Label();
            this.txtIDEmail = new TextBox();
            this.lblIDName = new Label();
            this.txtIDName = new TextBox();
            this.pnlNotes.SuspendLayout();
            this.pnlNewEntry.SuspendLayout();
            ((ISupportInitialize)(this.nudCharacters)).BeginInit();
            this.pnlPassword.SuspendLayout();
            this.pnlIdentity.SuspendLayout();
            this.SuspendLayout();
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Font = new Font("Microsoft Sans Serif", 10.8F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label20.ForeColor = Color.FromArgb(30, 156, 183);
            this.label20.Location = new Point(36, 32);
            this.label20.Margin = new Padding(2, 0, 2, 0);
            this.label20.Name = "label20";
            this.label20.Size = new Size(52, 18);
            this.label20.TabIndex = 4;
            this.label20.Text = "Name";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Font = new Font("Microsoft Sans Serif", 10.8F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label21.ForeColor = Color.FromArgb(30, 156, 183);
            this.label21.Location = new Point(38, 92);
            this.label21.Margin = new Padding(2, 0, 2, 0);
            this.label21.Name = "label21";
            this.label21.Size = new Size(53, 18);
            this.label21.TabIndex = 3;
            this.label21.Text = "Notes";
            // 
            // txtNotesName
            // 
            this.txtNotesName.Location = new Point(36, 50);
            this.txtNotesName.Margin = new Padding(2, 2, 2, 2);
            this.txtNotesName.Name = "txtNotesName";
            this.txtNotesName.Size = new Size(195, 20);
            this.txtNotesName.TabIndex = 0;
            // 
            // txtNotes
            // 
            this.txtNotes.Location = new Point(38, 110);
            this.txtNotes.Margin = new Padding(2, 2, 2, 2);
            this.txtNotes.Name = "txtNotes";
            this.txtNotes.Size = new Size(504, 114);
            this.txtNotes.TabIndex = 2;
            this.txtNotes.Text = "";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new Font("Microsoft Sans Serif", 10.8F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = Color.FromArgb(30, 156, 183);
            this.label5.Location = new Point(206, 15);
            this.label5.Margin = new Padding(2, 0, 2, 0);
            this.label5.Name = "label5";
            this.label5.Size = new Size(44, 18);
            this.label5.TabIndex = 10;
            this.label5.Text = "Type";
            // 
            // cboType
            // 
            this.cboType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboType.FormattingEnabled = true;
            this.cboType.Location = new Point(209, 35);
            this.cboType.Margin = new Padding(2, 2, 2, 2);
            this.cboType.Name = "cboType";
            this.cboType.Size = new Size(181, 21);
            this.cboType.TabIndex = 11;
            // 
            // pnlNotes
            // 
            this.pnlNotes.Controls.Add(this.label20);
            this.pnlNotes.Controls.Add(this.txtNotesName);
            this.pnlNotes.Controls.Add(this.label21);
            this.pnlNotes.Controls.Add(this.txtNotes);
            this.pnlNotes.Location = new Point(8, 59);
            this.pnlNotes.Margin = new Padding(2, 2, 2, 2);
            this.pnlNotes.Name = "pnlNotes";
            this.pnlNotes.Size = new Size(584, 225);
            this.pnlNotes.TabIndex = 20;
            this.pnlNotes.Visible = false;
            // 
            // btnSubmit
            // 
            this.btnSubmit.BackColor = Color.FromArgb(30, 156, 183);
            this.btnSubmit.Font = new Font("Microsoft Sans Serif", 7.8F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnSubmit.ForeColor = Color.White;
            this.btnSubmit.Location = new Point(21, 10);
            this.btnSubmit.Margin = new Padding(3, 2, 3, 2);
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.Size = new Size(70, 24);
            this.btnSubmit.TabIndex = 12;
            this.btnSubmit.Text = "Submit";
            this.btnSubmit.UseVisualStyleBackColor = false;
            this.btnSubmit.Click += new EventHandler(this.btnSubmit_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = Color.FromArgb(30, 156, 183);
            this.btnCancel.Font = new Font("Microsoft Sans Serif", 7.8F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = Color.White;
            this.btnCancel.Location = new Point(130, 10);
            this.btnCancel.Margin = new Padding(2, 2, 2, 2);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(70, 24);
            this.btnCancel.TabIndex = 14;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // pnlNewEntry
            // 
            this.pnlNewEntry.Controls.Add(this.btnCancel);
            this.pnlNewEntry.Controls.Add(this.btnSubmit);
            this.pnlNewEntry.Location = new Point(188, 310);
            this.pnlNewEntry.Margin = new Padding(2, 2, 2, 2);
            this.pnlNewEntry.Name = "pnlNewEntry";
            this.pnlNewEntry.Size = new Size(217, 46);
            this.pnlNewEntry.TabIndex = 21;
            // 
            // btnGetID
            // 
            this.btnGetID.BackColor = Color.FromArgb(30, 156, 183);
            this.btnGetID.ForeColor = Color.White;
            this.btnGetID.Location = new Point(256, 205);
            this.btnGetID.Margin = new Padding(2, 2, 2, 2);
            this.btnGetID.Name = "btnGetID";
            this.btnGetID.Size = new Size(56, 24);
            this.btnGetID.TabIndex = 22;
            this.btnGetID.Text = "Get ID";
            this.btnGetID.UseVisualStyleBackColor = false;
            this.btnGetID.Click += new EventHandler(this.btnGetID_Click);
            // 
            // txtName
            // 
            this.txtName.Location = new Point(36, 50);
            this.txtName.Margin = new Padding(2, 2, 2, 2);
            this.txtName.Name = "txtName";
            this.txtName.Size = new Size(195, 20);
            this.txtName.TabIndex = 0;
            // 
            // txtLogin
            // 
            this.txtLogin.Location = new Point(38, 115);
            this.txtLogin.Margin = new Padding(2, 2, 2, 2);
            this.txtLogin.Name = "txtLogin";
            this.txtLogin.Size = new Size(195, 20);
            this.txtLogin.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Microsoft Sans Serif", 10.8F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = Color.FromArgb(30, 156, 183);
            this.label1.Location = new Point(38, 97);
            this.label1.Margin = new Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(49, 18);
            this.label1.TabIndex = 3;
            this.label1.Text = "Login";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new Font("Microsoft Sans Serif", 10.8F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = Color.FromArgb(30, 156, 183);
            this.label2.Location = new Point(36, 32);
            this.label2.Margin = new Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new Size(52, 18);
            this.label2.TabIndex = 4;
            this.label2.Text = "Name";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new Point(293, 77);
            this.txtPassword.Margin = new Padding(2, 2, 2, 2);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new Size(195, 20);
            this.txtPassword.TabIndex = 5;
            this.txtPassword.TextChanged += new EventHandler(this.txtPassword_TextChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new Font("Microsoft Sans Serif", 10.8F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = Color.FromArgb(30, 156, 183);
            this.label3.Location = new Point(293, 58);
            this.label3.Margin = new Padding(2, 0, 2, 0);
            this.label3.Name = "label3";
            this.label3.Size = new Size(83, 18);
            this.label3.TabIndex = 6;
            this.label3.Text = "Password";
            // 
            // txtUrl
            // 
            this.txtUrl.Location = new Point(38, 184);
            this.txtUrl.Margin = new Padding(2, 2, 2, 2);
            this.txtUrl.Name = "txtUrl";
            this.txtUrl.Size = new Size(195, 20);
            this.txtUrl.TabIndex = 7;
            // 
            // lblURL
            // 
            this.lblURL.AutoSize = true;
            this.lblURL.Font = new Font("Microsoft Sans Serif", 10.8F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblURL.ForeColor = Color.FromArgb(30, 156, 183);
            this.lblURL.Location = new Point(38, 166);
            this.lblURL.Margin = new Padding(2, 0, 2, 0);
            this.lblURL.Name = "lblURL";
            this.lblURL.Size = new Size(41, 18);
            this.lblURL.TabIndex = 8;
            this.lblURL.Text = "URL";
            // 
            // btnRandom
            // 
            this.btnRandom.BackColor = Color.FromArgb(30, 156, 183);
            this.btnRandom.Cursor = Cursors.Arrow;
            this.btnRandom.Font = new Font("Microsoft Sans Serif", 7.8F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnRandom.ForeColor = Color.White;
            this.btnRandom.Location = new Point(308, 106);
            this.btnRandom.Margin = new Padding(2, 2, 2, 2);
            this.btnRandom.Name = "btnRandom";
            this.btnRandom.Size = new Size(70, 24);
            this.btnRandom.TabIndex = 13;
            this.btnRandom.Text = "Generate";
            this.btnRandom.UseVisualStyleBackColor = false;
            this.btnRandom.Click += new EventHandler(this.btnRandom_Click);
            // 
            // chkLowercase
            // 
            this.chkLowercase.AutoSize = true;
            this.chkLowercase.Checked = true;
            this.chkLowercase.CheckState = CheckState.Checked;
            this.chkLowercase.Location = new Point(296, 146);
            this.chkLowercase.Margin = new Padding(2, 2, 2, 2);
            this.chkLowercase.Name = "chkLowercase";
            this.chkLowercase.Size = new Size(78, 17);
            this.chkLowercase.TabIndex = 15;
            this.chkLowercase.Text = "Lowercase";
            this.chkLowercase.UseVisualStyleBackColor = true;
            // 
            // chkUppercase
            // 
            this.chkUppercase.AutoSize = true;
            this.chkUppercase.Location = new Point(372, 146);
            this.chkUppercase.Margin = new Padding(2, 2, 2, 2);
            this.chkUppercase.Name = "chkUppercase";
            this.chkUppercase.Size = new Size(78, 17);
            this.chkUppercase.TabIndex = 16;
            this.chkUppercase.Text = "Uppercase";
            this.chkUppercase.UseVisualStyleBackColor = true;
            // 
            // chkNumbers
            // 
            this.chkNumbers.AutoSize = true;
            this.chkNumbers.Location = new Point(449, 146);
            this.chkNumbers.Margin = new Padding(2, 2, 2, 2);
            this.chkNumbers.Name = "chkNumbers";
            this.chkNumbers.Size = new Size(68, 17);
            this.chkNumbers.TabIndex = 17;
            this.chkNumbers.Text = "Numbers";
            this.chkNumbers.UseVisualStyleBackColor = true;
            // 
            // chkSpecial
            // 
            this.chkSpecial.AutoSize = true;
            this.chkSpecial.Location = new Point(296, 184);
            this.chkSpecial.Margin = new Padding(2, 2, 2, 2);
            this.chkSpecial.Name = "chkSpecial";
            this.chkSpecial.Size = new Size(86, 17);
            this.chkSpecial.TabIndex = 18;
            this.chkSpecial.Text = "Special Char";
            this.chkSpecial.UseVisualStyleBackColor = true;
            // 
            // nudCharacters
            // 
            this.nudCharacters.Location = new Point(422, 182);
            this.nudCharacters.Margin = new Padding(2, 2, 2, 2);
            this.nudCharacters.Maximum = new decimal(new int[] { 50, 0, 0, 0 });
            this.nudCharacters.Minimum = new decimal(new int[] { 8, 0, 0, 0 });
            this.nudCharacters.Name = "nudCharacters";
            this.nudCharacters.Size = new Size(44, 20);
            this.nudCharacters.TabIndex = 19;
            this.nudCharacters.Value = new decimal(new int[] { 8, 0, 0, 0 });
            // 
            // passStrLbl
            // 
            this.passStrLbl.AutoSize = true;
            this.passStrLbl.Font = new Font("Microsoft Sans Serif", 6F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.passStrLbl.ForeColor = Color.FromArgb(30, 156, 183);
            this.passStrLbl.Location = new Point(404, 4);
            this.passStrLbl.MaximumSize = new Size(0, 100);
            this.passStrLbl.Name = "passStrLbl";
            this.passStrLbl.Size = new Size(98, 9);
            this.passStrLbl.TabIndex = 20;
            this.passStrLbl.Text = "No Password Entered";
            // 
            // pnlPassword
            // 
            this.pnlPassword.Controls.Add(this.btnHistory);
            this.pnlPassword.Controls.Add(this.passStrLbl);
            this.pnlPassword.Controls.Add(this.nudCharacters);
            this.pnlPassword.Controls.Add(this.chkSpecial);
            this.pnlPassword.Controls.Add(this.chkNumbers);
            this.pnlPassword.Controls.Add(this.chkUppercase);
            this.pnlPassword.Controls.Add(this.chkLowercase);
            this.pnlPassword.Controls.Add(this.btnRandom);
            this.pnlPassword.Controls.Add(this.lblURL);
            this.pnlPassword.Controls.Add(this.txtUrl);
            this.pnlPassword.Controls.Add(this.label3);
            this.pnlPassword.Controls.Add(this.txtPassword);
            this.pnlPassword.Controls.Add(this.label2);
            this.pnlPassword.Controls.Add(this.label1);
            this.pnlPassword.Controls.Add(this.txtLogin);
            this.pnlPassword.Controls.Add(this.txtName);
            this.pnlPassword.Location = new Point(8, 59);
            this.pnlPassword.Margin = new Padding(2, 2, 2, 2);
            this.pnlPassword.Name = "pnlPassword";
            this.pnlPassword.Size = new Size(584, 225);
            this.pnlPassword.TabIndex = 20;
            // 
            // btnHistory
            // 
            this.btnHistory.BackColor = Color.FromArgb(30, 156, 183);
            this.btnHistory.Cursor = Cursors.Arrow;
            this.btnHistory.Font = new Font("Microsoft Sans Serif", 7.8F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnHistory.ForeColor = Color.White;
            this.btnHistory.Location = new Point(406, 106);
            this.btnHistory.Margin = new Padding(2, 2, 2, 2);
            this.btnHistory.Name = "btnHistory";
            this.btnHistory.Size = new Size(70, 24);
            this.btnHistory.TabIndex = 21;
            this.btnHistory.Text = "History";
            this.btnHistory.UseVisualStyleBackColor = false;
            this.btnHistory.Click += new EventHandler(this.btnHistory_Click);
            // 
            // pnlIdentity
            // 
            this.pnlIdentity.Controls.Add(this.btnGetID);
            this.pnlIdentity.Controls.Add(this.lblIDSport);
            this.pnlIdentity.Controls.Add(this.txtIDSport);
            this.pnlIdentity.Controls.Add(this.lblIDCreditCard);
            this.pnlIdentity.Controls.Add(this.txtIDPlasticCard);
            this.pnlIdentity.Controls.Add(this.lblIDEmployer);
            this.pnlIdentity.Controls.Add(this.txtIDCompany);
            this.pnlIdentity.Controls.Add(this.lblIDStreetAddress);
            this.pnlIdentity.Controls.Add(this.txtIDStreetAddress);
            this.pnlIdentity.Controls.Add(this.lblIDPhone);
            this.pnlIdentity.Controls.Add(this.txtIDPhone);
            this.pnlIdentity.Controls.Add(this.lblIDMaiden);
            this.pnlIdentity.Controls.Add(this.txtIDMaiden);
            this.pnlIdentity.Controls.Add(this.lblIDEmail);
            this.pnlIdentity.Controls.Add(this.txtIDEmail);
            this.pnlIdentity.Controls.Add(this.lblIDName);
            this.pnlIdentity.Controls.Add(this.txtIDName);
            this.pnlIdentity.Location = new Point(8, 59);
            this.pnlIdentity.Margin = new Padding(2, 2, 2, 2);
            this.pnlIdentity.Name = "pnlIdentity";
            this.pnlIdentity.Size = new Size(584, 238);
            this.pnlIdentity.TabIndex = 21;
            // 
            // lblIDSport
            // 
            this.lblIDSport.AutoSize = true;
            this.lblIDSport.Font = new Font("Microsoft Sans Serif", 10.8F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblIDSport.ForeColor = Color.FromArgb(30, 156, 183);
            this.lblIDSport.Location = new Point(293, 165);
            this.lblIDSport.Margin = new Padding(2, 0, 2, 0);
            this.lblIDSport.Name = "lblIDSport";
            this.lblIDSport.Size = new Size(115, 18);
            this.lblIDSport.TabIndex = 18;
            this.lblIDSport.Text = "Favorite Sport";
            // 
            // txtIDSport
            // 
            this.txtIDSport.Location = new Point(293, 184);
            this.txtIDSport.Margin = new Padding(2, 2, 2, 2);
            this.txtIDSport.Name = "txtIDSport";
            this.txtIDSport.Size = new Size(260, 20);
            this.txtIDSport.TabIndex = 17;
            this.txtIDSport.WordWrap = false;
            // 
            // lblIDCreditCard
            // 
            this.lblIDCreditCard.AutoSize = true;
            this.lblIDCreditCard.Font = new Font("Microsoft Sans Serif", 10.8F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblIDCreditCard.ForeColor = Color.FromArgb(30, 156, 183);
            this.lblIDCreditCard.Location = new Point(293, 110);
            this.lblIDCreditCard.Margin = new Padding(2, 0, 2, 0);
            this.lblIDCreditCard.Name = "lblIDCreditCard";
            this.lblIDCreditCard.Size = new Size(158, 18);
            this.lblIDCreditCard.TabIndex = 16;
            this.lblIDCreditCard.Text = "Credit Card Number";
            // 
            // txtIDPlasticCard
            // 
            this.txtIDPlasticCard.Location = new Point(293, 129);
            this.txtIDPlasticCard.Margin = new Padding(2, 2, 2, 2);
            this.txtIDPlasticCard.Name = "txtIDPlasticCard";
            this.txtIDPlasticCard.Size = new Size(260, 20);
            this.txtIDPlasticCard.TabIndex = 15;
            // 
            // lblIDEmployer
            // 
            this.lblIDEmployer.AutoSize = true;
            this.lblIDEmployer.Font = new Font("Microsoft Sans Serif", 10.8F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblIDEmployer.ForeColor = Color.FromArgb(30, 156, 183);
            this.lblIDEmployer.Location = new Point(293, 58);
            this.lblIDEmployer.Margin = new Padding(2, 0, 2, 0);
            this.lblIDEmployer.Name = "lblIDEmployer";
            this.lblIDEmployer.Size = new Size(79, 18);
            this.lblIDEmployer.TabIndex = 14;
            this.lblIDEmployer.Text = "Employer";
            // 
            // txtIDCompany
            // 
            this.txtIDCompany.Location = new Point(293, 77);
            this.txtIDCompany.Margin = new Padding(2, 2, 2, 2);
            this.txtIDCompany.Name = "txtIDCompany";
            this.txtIDCompany.Size = new Size(260, 20);
            this.txtIDCompany.TabIndex = 13;
            // 
            // lblIDStreetAddress
            // 
            this.lblIDStreetAddress.AutoSize = true;
            this.lblIDStreetAddress.Font = new Font("Microsoft Sans Serif", 10.8F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblIDStreetAddress.ForeColor = Color.FromArgb(30, 156, 183);
            this.lblIDStreetAddress.Location = new Point(293, 4);
            this.lblIDStreetAddress.Margin = new Padding(2, 0, 2, 0);
            this.lblIDStreetAddress.Name = "lblIDStreetAddress";
            this.lblIDStreetAddress.Size = new Size(119, 18);
            this.lblIDStreetAddress.TabIndex = 12;
            this.lblIDStreetAddress.Text = "Street Address";
            // 
            // txtIDStreetAddress
            // 
            this.txtIDStreetAddress.Location = new Point(293, 23);
            this.txtIDStreetAddress.Margin = new Padding(2, 2, 2, 2);
            this.txtIDStreetAddress.Name = "txtIDStreetAddress";
            this.txtIDStreetAddress.Size = new Size(260, 20);
            this.txtIDStreetAddress.TabIndex = 11;
            // 
            // lblIDPhone
            // 
            this.lblIDPhone.AutoSize = true;
            this.lblIDPhone.Font = new Font("Microsoft Sans Serif", 10.8F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblIDPhone.ForeColor = Color.FromArgb(30, 156, 183);
            this.lblIDPhone.Location = new Point(16, 165);
            this.lblIDPhone.Margin = new Padding(2, 0, 2, 0);
            this.lblIDPhone.Name = "lblIDPhone";
            this.lblIDPhone.Size = new Size(120, 18);
            this.lblIDPhone.TabIndex = 10;
            this.lblIDPhone.Text = "Phone Number";
            // 
            // txtIDPhone
            // 
            this.txtIDPhone.Location = new Point(16, 184);
            this.txtIDPhone.Margin = new Padding(2, 2, 2, 2);
            this.txtIDPhone.Name = "txtIDPhone";
            this.txtIDPhone.Size = new Size(256, 20);
            this.txtIDPhone.TabIndex = 9;
            // 
            // lblIDMaiden
            // 
            this.lblIDMaiden.AutoSize = true;
            this.lblIDMaiden.Font = new Font("Microsoft Sans Serif", 10.8F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblIDMaiden.ForeColor = Color.FromArgb(30, 156, 183);
            this.lblIDMaiden.Location = new Point(16, 110);
            this.lblIDMaiden.Margin = new Padding(2, 0, 2, 0);
            this.lblIDMaiden.Name = "lblIDMaiden";
            this.lblIDMaiden.Size = new Size(178, 18);
            this.lblIDMaiden.TabIndex = 8;
            this.lblIDMaiden.Text = "Mothers Maiden Name";
            // 
            // txtIDMaiden
            // 
            this.txtIDMaiden.Location = new Point(16, 129);
            this.txtIDMaiden.Margin = new Padding(2, 2, 2, 2);
            this.txtIDMaiden.Name = "txtIDMaiden";
            this.txtIDMaiden.Size = new Size(256, 20);
            this.txtIDMaiden.TabIndex = 7;
            // 
            // lblIDEmail
            // 
            this.lblIDEmail.AutoSize = true;
            this.lblIDEmail.Font = new Font("Microsoft Sans Serif", 10.8F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblIDEmail.ForeColor = Color.FromArgb(30, 156, 183);
            this.lblIDEmail.Location = new Point(16, 58);
            this.lblIDEmail.Margin = new Padding(2, 0, 2, 0);
            this.lblIDEmail.Name = "lblIDEmail";
            this.lblIDEmail.Size = new Size(116, 18);
            this.lblIDEmail.TabIndex = 6;
            this.lblIDEmail.Text = "Email Address";
            // 
            // txtIDEmail
            // 
            this.txtIDEmail.Location = new Point(16, 77);
            this.txtIDEmail.Margin = new Padding(2, 2, 2, 2);
            this.txtIDEmail.Name = "txtIDEmail";
            this.txtIDEmail.Size = new Size(256, 20);
            this.txtIDEmail.TabIndex = 5;
            // 
            // lblIDName
            // 
            this.lblIDName.AutoSize = true;
            this.lblIDName.Font = new Font("Microsoft Sans Serif", 10.8F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblIDName.ForeColor = Color.FromArgb(30, 156, 183);
            this.lblIDName.Location = new Point(16, 4);
            this.lblIDName.Margin = new Padding(2, 0, 2, 0);
            this.lblIDName.Name = "lblIDName";
            this.lblIDName.Size = new Size(52, 18);
            this.lblIDName.TabIndex = 4;
            this.lblIDName.Text = "Name";
            // 
            // txtIDName
            // 
            this.txtIDName.Location = new Point(16, 23);
            this.txtIDName.Margin = new Padding(2, 2, 2, 2);
            this.txtIDName.Name = "txtIDName";
            this.txtIDName.Size = new Size(256, 20);
            this.txtIDName.TabIndex = 0;
            // 
            // SingleEntry
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(600, 366);
            this.Controls.Add(this.pnlPassword);
            this.Controls.Add(this.pnlNewEntry);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.cboType);
            this.Controls.Add(this.pnlNotes);
            this.Controls.Add(this.pnlIdentity);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Margin = new Padding(2, 2, 2, 2);
            this.Name = "SingleEntry";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "New Entries";
            this.Load += new EventHandler(this.SingleEntry_Load);
            this.pnlNotes.ResumeLayout(false);
            this.pnlNotes.PerformLayout();
            this.pnlNewEntry.ResumeLayout(false);
            ((ISupportInitialize)(this.nudCharacters)).EndInit();
            this.pnlPassword.ResumeLayout(false);
            this.pnlPassword.PerformLayout();
            this.pnlIdentity.ResumeLayout(false);
            this.pnlIdentity.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
