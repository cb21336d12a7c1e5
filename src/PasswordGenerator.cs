using System;
using System.Security.Cryptography;
using System.Text;

namespace PassVolt
{
    static class PasswordGenerator
    {
        private const string Lowercase = "abcdefghijklmnopqrstuvwxyz";
        private const string Uppercase = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
        private const string Numbers = "0123456789";
        private const string Special = "!@#$%^&*()-_=+[]{};:,.<>?/";

        //method to build a random password of the given length from the ticked character classes
        public static string generatePassword(bool lower, bool upper, bool numbers, bool special, int length)
        {
            string characters = (lower ? Lowercase : "") + (upper ? Uppercase : "") + (numbers ? Numbers : "") + (special ? Special : "");
            StringBuilder password = new StringBuilder();
            byte[] random = new byte[4];
            using (RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider())
            {
                while (password.Length < length)
                {
                    rng.GetBytes(random);
                    password.Append(characters[(int)(BitConverter.ToUInt32(random, 0) % characters.Length)]);
                }
            }
            return password.ToString();
        }
    }
}
