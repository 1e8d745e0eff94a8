/*
 * Turns server answers and form input into account decisions: LoginUser maps a user record to a
 * LoginType, IsValidEmail and IsValidUser check a sign-up or edit form, and GetCapcha makes the
 * code the form shows. IsValidUser relies on IsValidEmail and on the captcha prefix, so the shown
 * captcha may carry that prefix while the typed one is compared without it.
 */
using System;
using System.Text.RegularExpressions;
using Albelio.Buddy.Portables.Models.Buddy;

namespace Albelio.Buddy.Portables.Business
{
    /// <summary>
    /// Sign-in and account rules shared by the screens
    /// </summary>
    public static class Common
    {
        /// <summary>
        /// Results of LoginUser; Pending means the password matched but the account is not
        /// confirmed.
        /// </summary>
        public enum LoginType
        {
            Success,
            Failed,
            Pending,
            Suspended,
            ConnectionError
        }

        /// <summary>
        /// Removed from the shown captcha before comparing, so the displayed label may include it.
        /// </summary>
        private const string CAPTCHA_PREFIX = "Captcha: ";
        /// <summary>
        /// 32 characters, so a five-character code has 32^5 = 33,554,432 possibilities.
        /// </summary>
        private const string CAPTCHA_CHARACTERS = "ABCDEFGHJKLMNPQRSTUVWXYZ23456789";
        /// <summary>
        /// Shared by every caller; GetCapcha locks on it because System.Random is not thread-safe.
        /// </summary>
        private static readonly Random random = new Random();

        /// <summary>
        /// The outcome of a login answer from the server; a null user means no answer
        /// </summary>
        public static LoginType LoginUser(User user)
        {
            // Checks run in this order, so a wrong password reports Failed even for a suspended or
            // unconfirmed account, and Suspended wins over Pending.
            if (user == null)
                return LoginType.ConnectionError;
            if (!user.PasswordMatch)
                return LoginType.Failed;
            if (user.Suspended)
                return LoginType.Suspended;
            if (!user.Confirmed)
                return LoginType.Pending;
            return LoginType.Success;
        }

        public static bool IsValidEmail(string email)
        {
            if (string.IsNullOrWhiteSpace(email))
                return false;
            return Regex.IsMatch(email.Trim(), @"^[^@\s]+@[^@\s]+\.[^@\s]+$");
        }

        /// <summary>
        /// A fresh random code for the captcha
        /// </summary>
        public static string GetCapcha()
        {
            char[] code = new char[5];
            lock (random)
            {
                for (int i = 0; i < code.Length; i++)
                    code[i] = CAPTCHA_CHARACTERS[random.Next(CAPTCHA_CHARACTERS.Length)];
            }
            return new string(code);
        }

        /// <summary>
        /// Checks a new or edited account; on failure title and message say which field is wrong
        /// </summary>
        public static bool IsValidUser(User user, string shownCaptcha, string typedCaptcha, ref string confirmEmail,
            string passwordConfirm, ref string title, ref string message)
        {
            // Only the first failing check sets message, and title is set only on failure. The
            // emails compare trimmed and case-insensitive; the captcha compares case-sensitive, so
            // a shown "Captcha: AB3CD" accepts a typed " AB3CD " but not "ab3cd".
            if (!IsValidEmail(user.WebEmail))
                message = "Please enter a valid email address.";
            else if (!string.Equals(user.WebEmail.Trim(), (confirmEmail ?? string.Empty).Trim(), StringComparison.OrdinalIgnoreCase))
                message = "The email and its confirmation do not match.";
            else if (string.IsNullOrEmpty(user.Password))
                message = "Please enter a password.";
            else if (user.Password != passwordConfirm)
                message = "The password and its confirmation do not match.";
            else if (string.IsNullOrWhiteSpace(user.FirstName))
                message = "Please enter your first name.";
            else if (string.IsNullOrWhiteSpace(user.LastName))
                message = "Please enter your last name.";
            else if ((shownCaptcha ?? string.Empty).Replace(CAPTCHA_PREFIX, string.Empty) != (typedCaptcha ?? string.Empty).Trim())
                message = "The captcha does not match.";
            else
            {
                // A null confirmation already failed the email match, so the trimmed value written
                // back here is never null.
                confirmEmail = confirmEmail.Trim();
                return true;
            }
            title = "Invalid Account";
            return false;
        }
    }
}
