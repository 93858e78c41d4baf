/*
 * Writes CSV text to one file through a StreamWriter opened in the constructor. Write(IList<T>)
 * turns a list of strings into one quoted, delimited line, while Write(T) writes a value's text as
 * a line with no quoting. CloseFile flushes, closes and disposes, leaving the writer field null,
 * after which every Write or CloseFile call throws InvalidOperationException.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

namespace Welbetor.IA.iPCS.CENTUMVP.HIS.TP.DifferenceWindow.Infrastructure.Reporting
{
    public class ReportCSVWriter : IReportWriter, IDisposable
    {
        #region Variable Declarations

        private StreamWriter reportWriter;
        private string delimiter;
        private const string DefaultCSVDelimiter = ",";

        #endregion

        public ReportCSVWriter(BaseReportWriterSettings reportWriterSettings)
        {
            // The cast makes null settings and non-CSV settings fail alike with
            // ArgumentNullException.
            CSVReportWriterSettings csvReportWriterSettings = reportWriterSettings as CSVReportWriterSettings;

            if (csvReportWriterSettings == null)
            {
                throw new ArgumentNullException("csvReportWriterSettings", "csvReportWriterSettings cannot be null or empty");
            }


            if (!String.IsNullOrEmpty(csvReportWriterSettings.Delimiter))
            {
                this.delimiter = csvReportWriterSettings.Delimiter;
            }
            else
            {
                this.delimiter = ReportCSVWriter.DefaultCSVDelimiter;
            }

            // A missing directory is created so that opening the StreamWriter does not fail on an
            // absent folder.
            var dir = Path.GetDirectoryName(csvReportWriterSettings.FilePath);
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }

            // append is false, so an existing file is overwritten; text is encoded with
            // Encoding.Default.
            this.reportWriter = new StreamWriter(csvReportWriterSettings.FilePath, false, System.Text.Encoding.Default);
        }

        public void CloseFile()
        {
            if (this.reportWriter == null)
            {
                throw new InvalidOperationException("reportWriter has not been created.");
            }

            this.reportWriter.Flush();
            this.reportWriter.Close();

            this.Dispose();
        }

        public void Write<T>(T message)
        {
            if (this.reportWriter == null)
            {
                throw new InvalidOperationException("reportWriter has not been created.");
            }

            // TextWriter.WriteLine(object) writes the value's ToString(), or only a line break for
            // null, without delimiting or quoting.
            this.reportWriter.WriteLine(message);
        }

        public void Write<T>(IList<T> reportData)
        {
            if (reportData == null)
            {
                throw new ArgumentNullException("reportData", "reportData cannot be null or empty.");
            }

            if (this.reportWriter == null)
            {
                throw new InvalidOperationException("reportWriter has not been created.");
            }

            // Only lists whose runtime type implements IList<string> pass; a List<int>, for
            // example, throws FormatException.
            IList<string> fieldList = reportData as IList<string>;

            if (fieldList == null)
            {
                throw new FormatException("The format of fieldList is invalid.");
            }

            if (fieldList.Count <= 0)
            {
                throw new ArgumentException("fieldList cannot be empty", "fieldList");
            }

            StringBuilder lineReport = new StringBuilder();

            // Every field is quoted with embedded quotes doubled, and all but the last get the
            // delimiter appended: fields a and b"c with a semicolon delimiter give "a";"b""c".
            for (int index = 0; index < fieldList.Count; index++)
            {
                if (index < fieldList.Count - 1)
                {
                    lineReport.Append(ReportWriterHelper.DelimitStringData(fieldList[index], this.delimiter, true));
                }
                else
                {
                    lineReport.Append(ReportWriterHelper.QuoteStringData(fieldList[index]));
                }
            }

            // The whole line is built first, so a null field throws from the helper before
            // anything is written.
            this.reportWriter.WriteLine(lineReport);
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Repeated calls do nothing further, because after the first dispose the field is
            // null.
            if (this.reportWriter == null)
            {
            }
            else if (disposing == true)
            {
                this.reportWriter.Dispose();
                this.reportWriter = null;
            }
        }
    }
}
