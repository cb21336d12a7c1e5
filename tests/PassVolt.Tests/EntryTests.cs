using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace PassVolt.Tests
{
    //needs both stand-ins running (README); each test works in a new account
    public class EntryTests
    {
        public EntryTests()
        {
            Ui.LogIn();
        }

        [Fact]
        public void AddPasswordStoresItEncrypted()
        {
            var entry = new SingleEntry();
            Ui.Type(entry, "txtName", "Mail");
            Ui.Type(entry, "txtLogin", "ann");
            Ui.Type(entry, "txtPassword", "zebra");
            var boxes = Ui.Answer(DialogResult.OK, () => Ui.Click(entry, "btnSubmit_Click"));
            // A password rated very weak is refused with a message box, which Answer closes, and
            // nothing reaches the database.
            Assert.StartsWith("Password is very weak.", Ui.Message(boxes.Single()));
            Assert.Empty(DBManager.GetPasswords(DBManager.DBName));

            // The same form is submitted again with a stronger password and a URL; no dialog is
            // expected now, and one would block the test because this Click is not wrapped in
            // Answer.
            Ui.Type(entry, "txtPassword", "Zebrafish7!");
            Ui.Type(entry, "txtUrl", "mail.example");
            Ui.Click(entry, "btnSubmit_Click");
            Password pass = DBManager.GetPasswords(DBManager.DBName).Single();
            Assert.Equal(("Mail", "ann", "Zebrafish7!", "mail.example"), (pass.Name, pass.Login, pass.Pw, pass.Url));
        }

        [Fact]
        public void EditPasswordKeepsThePreviousOnesInItsHistory()
        {
            DBManager.AddPassword("Bank", "ann", "Zebrafish7!", "bank.example");
            // Each pass opens a new editor on the row as it now stands, so the second edit starts
            // from the first one's result.
            foreach (string password in new[] { "Otter#Rock42", "Heron$Lake19" })
            {
                var entry = new SingleEntry(DBManager.GetPasswords(DBManager.DBName).Single(), "Edit");
                Ui.Type(entry, "txtPassword", password);
                Ui.Click(entry, "btnSubmit_Click");
            }
            Password pass = DBManager.GetPasswords(DBManager.DBName).Single();
            // After two edits the history is newest first: the first replacement in slot 1, the
            // original in slot 2, and slot 3 still empty.
            Assert.Equal(("Heron$Lake19", "Otter#Rock42", "Zebrafish7!", ""), (pass.Pw, pass.Pw_history1, pass.Pw_history2, pass.Pw_history3));

            // btnHistory_Click opens the history as a modal dialog, which Answer both closes and
            // returns so its text boxes can be read.
            var history = Ui.Answer(DialogResult.OK, () => Ui.Click(new SingleEntry(pass, "Edit"), "btnHistory_Click")).Single();
            Assert.Equal("Otter#Rock42", Ui.Get<TextBox>(history, "txtHistory1").Text);
            Assert.Equal("Zebrafish7!", Ui.Get<TextBox>(history, "txtHistory2").Text);
        }

        [Fact]
        public void ReminderOffersToEditTheOpenPassword()
        {
            DBManager.AddPassword("Shop", "ann", "Zebrafish7!", "shop.example");
            var entry = new SingleEntry(DBManager.GetPasswords(DBManager.DBName).Single(), "Edit");
            // Timer_Tick is invoked directly instead of waiting for the timer; answering Yes to
            // the expiry question opens a second SingleEntry on the same password.
            var boxes = Ui.Answer(DialogResult.Yes, () => Ui.Click(entry, "Timer_Tick"));
            Assert.Contains("'Shop' is about to expire", Ui.Message(boxes.Single()));
            SingleEntry reminder = Application.OpenForms.OfType<SingleEntry>().Single(f => f != entry);
            Assert.Equal("Zebrafish7!", Ui.Get<TextBox>(reminder, "txtPassword").Text);
            // The reminder was opened by the handler rather than by the test, so it is closed here
            // to leave no extra form open.
            reminder.Close();
        }

        [Fact]
        public void AddNote()
        {
            var entry = new SingleEntry(entryType: "Note");
            Ui.Type(entry, "txtNotesName", "Wifi");
            Ui.Type(entry, "txtNotes", "door code 1234");
            Ui.Click(entry, "btnSubmit_Click");
            Note note = DBManager.GetNotes().Single();
            Assert.Equal(("Wifi", "door code 1234"), (note.name, note.text));
        }

        [Fact]
        public void AddAndEditIdentity()
        {
            var entry = new SingleEntry(entryType: "Identity");
            Ui.Type(entry, "txtIDName", "Ann Lee");
            Ui.Type(entry, "txtIDEmail", "ann.mail.example");
            var boxes = Ui.Answer(DialogResult.OK, () => Ui.Click(entry, "btnSubmit_Click"));
            Assert.Equal("You must enter an email address with an '@'!", Ui.Message(boxes.Single()));
            Assert.Empty(DBManager.GetIdentities());

            Ui.Type(entry, "txtIDEmail", "ann@mail.example");
            Ui.Type(entry, "txtIDCompany", "Acme");
            Ui.Click(entry, "btnSubmit_Click");
            Identity id = DBManager.GetIdentities().Single();
            // The email is stored split at the '@' into email_u and email_d.
            Assert.Equal(("Ann Lee", "ann", "mail.example", "Acme"), (id.name, id.email_u, id.email_d, id.company));

            entry = new SingleEntry(id, "Edit");
            Ui.Type(entry, "txtIDEmail", "lee@work.example");
            Ui.Type(entry, "txtIDCompany", "Globex");
            Ui.Click(entry, "btnSubmit_Click");
            id = DBManager.GetIdentities().Single();
            Assert.Equal(("Ann Lee", "lee", "work.example", "Globex"), (id.name, id.email_u, id.email_d, id.company));
        }

        [Fact]
        public void GetIdStoresAGeneratedIdentity()
        {
            Ui.Click(new SingleEntry(entryType: "Identity"), "btnGetID_Click");
            Ui.Click(new SingleEntry(entryType: "Identity"), "btnGetID_Click");
            var ids = DBManager.GetIdentities();
            Assert.Equal(2, ids.Count);
            Assert.NotEqual(ids[0].uuid, ids[1].uuid);
            Assert.All(ids, id => Assert.NotEmpty(id.name));

            //a service that answers with an error, under a configuration that names a missing
            //page: a message, and nothing saved
            string config = Path.GetTempFileName();
            // A copy of the test configuration with "/en_us" turned into "/missing" is given to a
            // new AppDomain, which reads its settings from that file, so only code run in that
            // domain uses the missing page.
            File.WriteAllText(config, File.ReadAllText(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile).Replace("/en_us", "/missing"));
            AppDomain domain = AppDomain.CreateDomain("missing", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config });
            // Statics such as DBManager.DBName are separate in each AppDomain, so the account is
            // handed over with SetData and set again inside.
            domain.SetData("login", DBManager.DBName);
            domain.DoCallBack(GetIdFromTheMissingPage);
            Assert.Contains("404", (string)domain.GetData("message"));
            // Read back in this domain, the count is still 2, so the failed call saved nothing.
            Assert.Equal(2, DBManager.GetIdentities().Count);
            AppDomain.Unload(domain);
        }

        /// <summary>
        /// Runs inside the second AppDomain; being static, DoCallBack can call it there without
        /// carrying a test instance across, and it returns the message box text through domain
        /// data.
        /// </summary>
        private static void GetIdFromTheMissingPage()
        {
            DBManager.DBName = (string)AppDomain.CurrentDomain.GetData("login");
            var boxes = Ui.Answer(DialogResult.OK, () => Ui.Click(new SingleEntry(entryType: "Identity"), "btnGetID_Click"));
            AppDomain.CurrentDomain.SetData("message", Ui.Message(boxes.Single()));
        }

        [Fact]
        public void MainWindowListsAndDeletesEntries()
        {
            DBManager.AddPassword("Bank", "ann", "Zebrafish7!", "bank.example");
            DBManager.AddNote("Wifi", "door code 1234", DBManager.DBName);
            DBManager.AddIdentity(new Identity { name = "Ann Lee", email_u = "ann", email_d = "mail.example" });
            var main = new PassVoltApplication();
            main.Show();
            // Each pass selects a tab and its only item, then deletes it; the empty view shows the
            // list was refreshed, and the empty getters afterwards show all three deletions
            // reached the database.
            foreach (var (tab, list, first) in new[] { ("tabPasswords", "lvPasswords", "Bank"), ("tabNotes", "lvNotes", "Wifi"), ("tabIdentities", "lvIdentities", "Ann Lee") })
            {
                Ui.Get<TabControl>(main, "tabEntries").SelectedTab = Ui.Get<TabPage>(main, tab);
                ListView view = Ui.Get<ListView>(main, list);
                Assert.Equal(first, view.Items.Cast<ListViewItem>().Single().Text);
                view.Items[0].Selected = true;
                Ui.Click(main, "btnDelete_Click");
                Assert.Empty(view.Items);
            }
            Assert.Empty(DBManager.GetPasswords(DBManager.DBName));
            Assert.Empty(DBManager.GetNotes());
            Assert.Empty(DBManager.GetIdentities());
        }
    }
}
