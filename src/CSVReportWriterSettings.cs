/*
 * Adds a field delimiter to the base file-path settings; ReportCSVWriter falls back to a comma
 * when the delimiter is null or empty.
 */
using System;

namespace Welbetor.IA.iPCS.CENTUMVP.HIS.TP.DifferenceWindow.Infrastructure.Reporting
{
    public class CSVReportWriterSettings : BaseReportWriterSettings
    {
        private string delimiter = string.Empty;

        public CSVReportWriterSettings(string filePath, string delimiter)
            : base(filePath)
        {
            // Only a delimiter exactly equal to Environment.NewLine is refused; null, empty, or
            // strings that merely contain a newline pass.
            if (delimiter == System.Environment.NewLine)
            {
                throw new ArgumentException("delimiter is invalid.", "delimiter");
            }
            this.Delimiter = delimiter;
        }

        public string Delimiter
        {
            get { return this.delimiter; }
            set { this.delimiter = value; }
        }
    }
}
