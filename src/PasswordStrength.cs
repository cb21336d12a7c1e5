/*
 * Rates a password by recording which of six conditions it meets, summing the integer values of
 * the met conditions' passStrScore members, and mapping the sum to a verdict and message.
 * passwordScore is the entry point: it rebuilds Conditions for the given password, then
 * checkPasswordScore scores them and appends a suggestion line for each unmet condition.
 * Conditions is per-instance state reset on each call, while Suggestions is fixed at construction.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace PassVolt
{
    class PasswordStrength
    {

        /// <summary>
        /// Rebuilt for each password, so one instance can rate many passwords in turn.
        /// </summary>
        private Dictionary<passStrScore, bool> Conditions;
        private Dictionary<passStrScore, string> Suggestions;

        public PasswordStrength()
        {
            Conditions = new Dictionary<passStrScore, bool>();

            Suggestions = new Dictionary<passStrScore, string>();
            Suggestions.Add(passStrScore.UpperCase, "Add Uppercase Character");
            Suggestions.Add(passStrScore.LowerCase, "Add Lowercase CHaracter");
            Suggestions.Add(passStrScore.Symbol, "Add Special Character");
            Suggestions.Add(passStrScore.Digit, "Add Number");
            Suggestions.Add(passStrScore.Length, "Password is shorter then 8 characters");
            Suggestions.Add(passStrScore.NotCommon, "Password is commonly used");

        }

        /// <summary>
        /// Scores above 92 return true and leave message empty.
        /// </summary>
        public bool passwordScore(string pwd, out string message)
        {
            message = string.Empty;
            setPassStr(pwd);

            return (checkPasswordScore(ref message));
        }

        private bool checkPasswordScore(ref string message)
        {
            int score = 0;
            foreach (var condition in Conditions)
            {
                if (condition.Value == true)
                {
                    // Weights come from the enum's underlying values, which set how much each
                    // condition counts toward the total.
                    score = score + Convert.ToInt32(condition.Key);
                }
            }
            // Every band below 80 returns false; 80 to 92 counts as strong and returns true.
            if (score < 50)
            {
                message = "Password may be compromised " + "\n" + additionalSuggestions();
                return (false);
            }
            else if (score > 50 && score < 60)
            {
                message = "Password is very weak. " + "\n" + additionalSuggestions();
                return (false);
            }
            else if (score >= 60 && score < 70)
            {
                message = "Password is weak. " + "\n" + additionalSuggestions();
                return (false);
            }
            else if (score >= 70 && score < 80)
            {
                message = "Password is medium. " + "\n" + additionalSuggestions();
                return (false);
            }
            else if (score >= 80 && score <= 92)
            {
                message = "Password is strong. " + "\n" + additionalSuggestions();
                return (true);
            }
            else return (true);
        }

        private void setPassStr(string pwd)
        {
            Conditions.Clear();
            // pwd.Length > 7 means at least 8 characters.
            setPassStr(passStrScore.Length, (pwd.Length > 7));
            setPassStr(passStrScore.UpperCase, (pwd.Any(char.IsUpper)));
            setPassStr(passStrScore.LowerCase, (pwd.Any(char.IsLower)));
            // Any character that is neither a letter nor a digit counts as a symbol, including a
            // space.
            setPassStr(passStrScore.Symbol, (pwd.Any(c => !char.IsLetterOrDigit(c))));
            setPassStr(passStrScore.Digit, (pwd.Any(char.IsDigit)));
            setPassStr(passStrScore.NotCommon, (!passwordExists(pwd)));

        }

        private bool passwordExists(string pwd)
        {
            // Reads the list file from the working directory on every call and needs an exact,
            // case-sensitive whole-line match; a missing file throws.
            foreach (string line in File.ReadLines("clarkson-university-82.txt"))
            {
                if (pwd == line)
                    return true;
            }
            return false;
        }

        private void setPassStr(passStrScore strength, bool isSatisfied)
        {
            Conditions[strength] = isSatisfied;
        }

        private string additionalSuggestions()
        {
            string s = string.Empty;
            foreach (var Condition in Conditions)
            {
                if (!Condition.Value)
                {
                    // Each unmet condition adds a newline and its Suggestions text, so a password
                    // lacking both a digit and a symbol gets two lines.
                    s = s + "\n" + Suggestions[Condition.Key];
                }
            }
            return s;
        }
    }

}
