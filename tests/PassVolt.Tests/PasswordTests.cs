/*
 * Checks SingleEntry's strength label, its complexity gate and its random generator, and
 * DBManager's Encrypt and Decrypt. The assembly attribute below turns off xUnit's parallel runs
 * for every test class in the assembly, so tests that share open forms and DBManager's static
 * DBName run one at a time.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PassVolt.Tests
{
    public class PasswordTests
    {
        [Fact]
        public void StrengthLabelFollowsTyping()
        {
            var entry = new SingleEntry();
            Ui.Type(entry, "txtPassword", "P@ssw0rd");
            string label = Ui.Get<Label>(entry, "passStrLbl").Text;
            Assert.StartsWith("Password may be compromised", label);
            Assert.Contains("Password is commonly used", label);
            Ui.Type(entry, "txtPassword", "Zebrafish7!");
            Assert.Equal("Password is strong enough", Ui.Get<Label>(entry, "passStrLbl").Text);
            // A single space counts as no password at all.
            Ui.Type(entry, "txtPassword", " ");
            Assert.Equal("No Password Entered", Ui.Get<Label>(entry, "passStrLbl").Text);
        }

        [Theory]
        [InlineData("zebra", "Password is very weak.")]
        [InlineData("zebra7", "Password is weak.")]
        [InlineData("zebra7!", "Password is medium.")]
        [InlineData("zebrafish7", "")]
        public void ComplexityGateRefusesWhatScoresUnder80(string password, string message)
        {
            string refusal = new SingleEntry().CheckPasswordComplexity(password);
            // Only the first line of the refusal, trimmed, carries the rating; it is empty for a
            // password the gate lets through, as with zebrafish7.
            Assert.Equal(message, refusal.Split('\n')[0].Trim());
            // Passwords under 8 characters also get a line about their length further down the
            // text.
            if (password.Length < 8)
                Assert.Contains("Password is shorter then 8 characters", refusal);
        }

        [Fact]
        public void GeneratorDrawsOnlyTickedClasses()
        {
            var entry = new SingleEntry();
            // With lowercase off and only numbers ticked, all 12 characters must be digits;
            // unticking numbers as well leaves no class, which the generator refuses with a
            // message.
            Ui.Get<CheckBox>(entry, "chkLowercase").Checked = false;
            Ui.Get<CheckBox>(entry, "chkNumbers").Checked = true;
            Ui.Get<NumericUpDown>(entry, "nudCharacters").Value = 12;
            Ui.Click(entry, "btnRandom_Click");
            string password = Ui.Get<TextBox>(entry, "txtPassword").Text;
            Assert.Equal(12, password.Length);
            Assert.True(password.All(char.IsDigit));

            Ui.Get<CheckBox>(entry, "chkNumbers").Checked = false;
            var boxes = Ui.Answer(DialogResult.OK, () => Ui.Click(entry, "btnRandom_Click"));
            Assert.Equal("You must have at least one type of character checked!", Ui.Message(boxes.Single()));
        }

        [Fact]
        public void DecryptNeedsTheKeyThatEncrypted()
        {
            var (ciphertext, iv) = DBManager.Encrypt("Zebrafish7!", "A1B2");
            Assert.Equal(("Zebrafish7!", true), DBManager.Decrypt(ciphertext, iv, "A1B2"));
            // "Zebrafish7!" under the key of "A1B2" with the IV 00 01 .. 0F
            Assert.Equal(("Zebrafish7!", true), DBManager.Decrypt("Th33C8I/UN/IIKwV8ZMsQg==", "AAECAwQFBgcICQoLDA0ODw==", "A1B2"));
            // A wrong key gives (null, false) instead of throwing.
            Assert.Equal((null, false), DBManager.Decrypt("Th33C8I/UN/IIKwV8ZMsQg==", "AAECAwQFBgcICQoLDA0ODw==", "C3D4"));
        }
    }
}
