/*
 * Reaches the forms' private controls and event handlers by reflection, so tests can type and
 * click without a user, and closes the modal dialogs those handlers open so the tests do not
 * block; LogIn gives each caller a fresh account.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace PassVolt.Tests
{
    //drives the forms as a user would: their controls, their handlers and the dialogs they open
    static class Ui
    {
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        public static T Get<T>(object form, string field) => (T)form.GetType().GetField(field, Private).GetValue(form);

        public static void Type(object form, string field, string text) => Get<Control>(form, field).Text = text;

        public static void Click(object form, string handler) => form.GetType().GetMethod(handler, Private).Invoke(form, new object[] { null, EventArgs.Empty });

        //runs action, closing each dialog it opens with result, and returns those dialogs
        public static List<Form> Answer(DialogResult result, Action action)
        {
            var dialogs = new List<Form>();
            // A Windows Forms Timer ticks through the message loop and a modal dialog runs its own
            // loop, so ticks keep coming while the action waits in ShowDialog; setting
            // DialogResult on a modal form closes it and lets ShowDialog return.
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // The Contains check keeps a dialog that is still closing from being recorded
                // twice.
                foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal && !dialogs.Contains(f)).ToList())
                {
                    dialogs.Add(dialog);
                    dialog.DialogResult = result;
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Dispose();
            }
            return dialogs;
        }

        public static string Message(Form messageBox) => Get<string>(messageBox, "msgbox_text");

        //a new account, logged in
        public static string LogIn()
        {
            // The random suffix gives a login not used before, since accounts persist between
            // runs.
            string login = "user" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var screen = new LoginScreen();
            screen.CreateAccount(login, "Master#1");
            screen.LogIn(login, "Master#1");
            return login;
        }
    }
}
