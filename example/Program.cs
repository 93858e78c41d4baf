/*
 * Copies tab-separated text from standard input into a report file through the library's writer.
 * The first input line is written as a single line, the second becomes the header row and each
 * remaining line becomes a data row. The file is then closed and the row count is printed. Any
 * exception, including one from a missing first argument, ends in a one-line error message and
 * exit code 1.
 */
using System;
using System.Collections.Generic;

namespace Welbetor.IA.iPCS.CENTUMVP.HIS.TP.DifferenceWindow.Infrastructure.Reporting
{
    /// <summary>
    /// Reads a title, a line of tab-separated column names and tab-separated rows from standard
    /// input and writes them to the file given as the first argument.
    /// Usage: Example.exe FILE [DELIMITER]
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            try
            {
                string filePath = args[0];
                // Without a second argument an empty delimiter is passed on, and the settings
                // class decides what that means.
                string delimiter = args.Length > 1 ? args[1] : string.Empty;
                IReportWriter reportWriter = ReportWriterFactory.GetReportWriter(new CSVReportWriterSettings(filePath, delimiter));

                reportWriter.Write(Console.ReadLine());

                IList<string> header = new List<string>();
                foreach (string name in Console.ReadLine().Split('\t'))
                {
                    // Each name is used as both key and display name, so only DisplayName reaches
                    // the writer; a blank column name, such as the middle field of "a\t\tb",
                    // throws here and ends the run with an error.
                    HeaderInfo headerInfo = new HeaderInfo(name, name, typeof(string));
                    header.Add(headerInfo.DisplayName);
                }

                reportWriter.Write(header);

                int rowCount = 0;
                string line;
                // Reading stops at end of input, where ReadLine returns null; a blank line splits
                // into one empty field and is still written and counted as a row.
                while ((line = Console.ReadLine()) != null)
                {
                    IList<string> row = line.Split('\t');
                    reportWriter.Write(row);
                    rowCount++;
                }

                reportWriter.CloseFile();
                Console.WriteLine("Wrote {0} rows to {1}", rowCount, filePath);
                return 0;
            }
            catch (Exception exception)
            {
                // Newlines in the message are replaced so that the error stays on one output line.
                Console.WriteLine("error: " + exception.Message.Replace(Environment.NewLine, " "));
                return 1;
            }
        }
    }
}
