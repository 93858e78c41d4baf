/*
 * Static helpers for CSV escaping and path checking. FixEmbeddedDQ doubles every double quote,
 * QuoteStringData wraps that result in quotes, and DelimitStringData appends the delimiter to
 * either form; ReportCSVWriter builds each line from the last two. The settings constructor calls
 * IsFilePathValid so that only drive-rooted paths with a file name and an extension are accepted.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;

namespace Welbetor.IA.iPCS.CENTUMVP.HIS.TP.DifferenceWindow.Infrastructure.Reporting
{
    /// <summary>
    /// ReportWriterHelper
    /// </summary>
    public static class ReportWriterHelper
    {
        #region Literal Declarations

        private const string QuoteFormat = "\"{0}\"";
        /// <summary>
        /// "{0}" reproduces its argument unchanged, so formatting with it adds nothing to the text.
        /// </summary>
        private const string DelimiterFormat = "{0}";
        private const string DoubleQuote = "\"";
        private const string DoubleDoubleQuote = "\"\"";

        #endregion

        /// <summary>
        /// Fixes the embedded dq.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <returns>The data fixed</returns>
        public static string FixEmbeddedDQ(string data)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data", "data cannot be null or empty.");
            }

            // Example: a"b becomes a""b, the CSV form of a literal quote inside a quoted field.
            string returnString = data.Replace(ReportWriterHelper.DoubleQuote, ReportWriterHelper.DoubleDoubleQuote);

            return returnString;
        }

        /// <summary>
        /// Quotes the string data.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <returns>The data quoted.</returns>
        public static string QuoteStringData(string data)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data", "data cannot be null or empty.");
            }

            // Example: a"b becomes "a""b".
            string returnString = string.Format(CultureInfo.CurrentCulture, ReportWriterHelper.QuoteFormat, FixEmbeddedDQ(data));

            return returnString;
        }

        /// <summary>
        /// Delimits the string data.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <param name="addQuotes">if set to <c>true</c> [add quotes].</param>
        /// <returns>The data delimited.</returns>
        public static string DelimitStringData(string data, string delimiter, bool addQuotes)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data", "data cannot be null or empty.");
            }

            // With addQuotes true, x"y and delimiter "," give "x""y",; with false the quotes are
            // still doubled but not enclosed, giving x""y,. A null delimiter appends nothing.
            string returnString = addQuotes ? string.Format(CultureInfo.CurrentCulture, ReportWriterHelper.DelimiterFormat, QuoteStringData(data)) + delimiter : string.Format(CultureInfo.CurrentCulture, ReportWriterHelper.DelimiterFormat, FixEmbeddedDQ(data)) + delimiter;

            return returnString;
        }

        /// <summary>
        /// Checks the validity of file path.
        /// </summary>
        /// <param name="filePath">A file path to be checked</param>
        /// <returns>True if file path is valid, otherwise false.</returns>
        public static bool IsFilePathValid(string filePath)
        {
            if (string.IsNullOrEmpty(filePath))
            {
                throw new ArgumentNullException("filePath", "filePath cannot be null or empty.");
            }

            try
            {
                // The first three characters must be a drive letter, a colon and a backslash, such
                // as C:\; a path shorter than three characters makes Substring throw, and the
                // catch turns that into false.
                Regex drivePrefixRegex = new Regex("^[a-zA-Z]:\\\\$");
                if (!drivePrefixRegex.IsMatch(filePath.Substring(0, 3)))
                {
                    return false;
                }

                String invalidChars = new String(Path.GetInvalidPathChars());
                // Forward slash, colon, wildcards, angle brackets, pipe and double quote are added
                // to the system list, so a second colon or a forward slash after the drive prefix
                // fails.
                invalidChars += @"/:*?<>|""";
                var invalidCharsRegex = new Regex("[" + Regex.Escape(invalidChars) + "]");
                if (invalidCharsRegex.IsMatch(filePath.Substring(3, filePath.Length - 3)))
                {
                    return false;
                }

                // C:\reports\ has no file name and fails, and C:\reports\diff has no extension and
                // fails too, while C:\reports\diff.csv passes every check.
                string fileName = Path.GetFileNameWithoutExtension(filePath);
                if (string.IsNullOrEmpty(fileName))
                {
                    return false;
                }

                string fileExtension = Path.GetExtension(filePath);
                if (string.IsNullOrEmpty(fileExtension))
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }
    }
}
