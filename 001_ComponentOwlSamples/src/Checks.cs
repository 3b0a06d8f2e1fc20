using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace ComponentOwl.Samples
{
    /// <summary>
    /// Argument and state checks shared by the samples framework.
    /// </summary>
    internal static class Checks
    {
        /// <summary>
        /// A plausible address: one '@', no white space, and a dot inside the domain part.
        /// </summary>
        private static readonly Regex RegexEMail = new Regex(@"^[^@\s]+@[^@\s.]+(\.[^@\s.]+)+$", RegexOptions.CultureInvariant);

        /// <exception cref="ArgumentNullException" />
        public static void CheckNotNull(object value, string name)
        {
            if (value == null)
                throw new ArgumentNullException(name);
        }

        /// <exception cref="ArgumentNullException" />
        /// <exception cref="ArgumentEmptyException" />
        public static void CheckString(string value, string name)
        {
            CheckNotNull(value, name);

            if (value.Length == 0)
                throw new ArgumentEmptyException(name);
        }

        /// <exception cref="ArgumentException" />
        public static void CheckTrue(bool condition, string conditionText)
        {
            if (!condition)
                throw new ArgumentException(String.Format("Condition '{0}' does not hold.", conditionText));
        }

        /// <exception cref="ArgumentException" />
        public static void CheckEqual<T>(T x, T y, string nameX, string nameY)
        {
            if (!EqualityComparer<T>.Default.Equals(x, y))
                throw new ArgumentException(String.Format("'{0}' ({1}) must equal '{2}' ({3}).", nameX, x, nameY, y));
        }

        /// <exception cref="ArgumentNullException" />
        /// <exception cref="ArgumentException" />
        public static void CheckCollection<T>(ICollection<T> collection, string name)
        {
            CheckNotNull(collection, name);

            foreach (T item in collection)
            {
                if (item == null)
                    throw new ArgumentException("The collection contains a null element.", name);
            }
        }

        /// <summary>
        /// Never throws: a null or empty text is simply not an address.
        /// </summary>
        public static bool CheckEMailSafe(string email)
        {
            return !String.IsNullOrEmpty(email) && RegexEMail.IsMatch(email);
        }
    }
}
