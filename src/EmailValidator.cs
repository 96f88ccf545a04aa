using System.Text.RegularExpressions;

namespace Assets.Scripts
{
    /// <summary>
    /// Checks the address typed into the save and restore purchases forms.
    /// </summary>
    public static class EmailValidator
    {
        /// <summary>
        /// One @ with a name before it and a dotted domain after it, and no spaces anywhere.
        /// </summary>
        public static bool ValidateEmailAddress(string email)
        {
            if (string.IsNullOrEmpty(email))
            {
                return false;
            }

            return Regex.IsMatch(email, @"^[^@\s]+@[^@\s.]+(\.[^@\s.]+)+$");
        }
    }
}
