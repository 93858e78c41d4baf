/*
 * Abstract base for report-writer settings that holds the output file path; the constructor
 * rejects a null or empty path with ArgumentNullException and a path failing
 * ReportWriterHelper.IsFilePathValid with FormatException.
 */
using System;

namespace Welbetor.IA.iPCS.CENTUMVP.HIS.TP.DifferenceWindow.Infrastructure.Reporting
{
    public abstract class BaseReportWriterSettings
    {
        private string filePath = string.Empty;

        public BaseReportWriterSettings(string filePath)
        {
            if (string.IsNullOrEmpty(filePath))
            {
                throw new ArgumentNullException("filePath", "filePath cannot be null or empty");
            }

            if (!ReportWriterHelper.IsFilePathValid(filePath))
            {
                throw new FormatException(" The format of filePath is invalid.");
            }

            this.filePath = filePath;
        }

        public string FilePath
        {
            get { return this.filePath; }
            // The setter stores the value as given, without the constructor's checks.
            set { this.filePath = value; }
        }
    }
}
