/*
 * Static helpers that parse decimals with the invariant culture and format strings. On failure
 * they log the problem and return a fallback value instead of throwing.
 */
using System;
using System.Globalization;
using Logging;

namespace PMUvis
{
    class StringUtils
    {
        /// <summary>
        /// The constructor is private, so no instance can be created and all members are used
        /// statically.
        /// </summary>
        private StringUtils()
        {
            //kein Konstruktor
        }
        public static decimal String2Decimal(String numberStr)
        {   //InvariantCulture benutzen, da hier der Dezimalseparator "." erwartet wird
            decimal number;
            const NumberStyles style = NumberStyles.Number;
            // NumberStyles.Number with the invariant culture accepts a sign, surrounding
            // whitespace, commas as group separators and "." as the decimal point, so "1,234.5"
            // yields 1234.5.
            bool ok = Decimal.TryParse(numberStr, style, CultureInfo.InvariantCulture, out number);
            if (ok == false)
            {
                Log.Instance.writeLine(String.Format("Could not convert String '{0}' to Decimal!", numberStr));
                // -1 is the failure result, which a caller cannot tell apart from a successfully
                // parsed "-1".
                return new Decimal(-1);
            }
            else
            {
                return number;
            }
        }

        /// <summary>
        /// Safer Format Method
        /// </summary>
        public static string SafeFormat(string format, params object[] arguments)
        {
            // A null, empty or whitespace-only format returns an empty string without calling
            // String.Format.
            if (String.IsNullOrWhiteSpace(format))
            {
                Log.Instance.writeLine("Could not correctly format the string because the supplied parameter was null or whitespace");
                return String.Empty;
            }
            try
            {
                // A format error, such as "{1}" with only one argument, is caught below, and the
                // unformatted format string is returned as is.
                return String.Format(format, arguments);
            }
            catch (Exception)
            {
                Log.Instance.writeLine("Could not correctly format the string.");
                return format;
            }
        }
    }
}
