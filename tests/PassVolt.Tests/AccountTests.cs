using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace PassVolt.Tests
{
    //needs the SQL Server stand-in running (README)
    public class AccountTests
    {
        [Fact]
        public void CreateAccountLogInAndLogOut()
        {
            string login = "user" + Guid.NewGuid().ToString("N").Substring(0, 8);
            LoginScreen screen = FormProvider.LoginScreen;
            Ui.Type(screen, "txtLogin", login);
            Ui.Type(screen, "txtPassword", "Master#1");
            var boxes = Ui.Answer(DialogResult.OK, () => Ui.Click(screen, "btnCreateAccount_Click"));
            Assert.Equal("Account created! You can now log in.", Ui.Message(boxes.Single()));
            // Creating the same login a second time is refused with its own message.
            boxes = Ui.Answer(DialogResult.OK, () => Ui.Click(screen, "btnCreateAccount_Click"));
            Assert.Equal("An account with that login already exists!", Ui.Message(boxes.Single()));

            //each lookup gives its connection back: more lookups than the pool's 100 still answer
            for (int i = 0; i < 101; i++)
                Assert.True(DBManager.SearchAccount(login));

            // The screen is shown first so the test can check that a successful login hides it.
            screen.Show();
            Ui.Click(screen, "btnLogIn_Click");
            Assert.Equal(login, DBManager.DBName);
            Assert.False(screen.Visible);
            Assert.True(FormProvider.mainApp.Visible);

            FormProvider.mainApp.Close();
            // Closing the main window must leave FormProvider's private _mainApp null and bring
            // the login screen back.
            Assert.Null(typeof(FormProvider).GetField("_mainApp", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null));
            Assert.True(screen.Visible);
        }

        [Theory]
        [InlineData("", "Master#1", "You must enter a login and a master password!")]
        [InlineData("nobody-here", "Master#1", "No account with that login exists!")]
        [InlineData(null, "Master#2", "Incorrect master password!")]
        public void LogInRefusesWithAMessage(string login, string password, string message)
        {
            // A null login means a fresh account made by Ui.LogIn, so only the wrong master
            // password can cause the refusal.
            login = login ?? Ui.LogIn();
            // DBName is cleared first so the last assert shows that a refused login leaves it
            // unset.
            DBManager.DBName = "";
            Assert.Equal(message, new LoginScreen().LogIn(login, password));
            Assert.Equal("", DBManager.DBName);
        }
    }
}
