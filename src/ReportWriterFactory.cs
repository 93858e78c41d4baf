/*
 * Chooses a writer from the runtime type of the settings: CSV settings, including subclasses, give
 * a ReportCSVWriter, which opens its file at once.
 */
using System;

namespace Welbetor.IA.iPCS.CENTUMVP.HIS.TP.DifferenceWindow.Infrastructure.Reporting
{
    public static class ReportWriterFactory
    {
        public static IReportWriter GetReportWriter(BaseReportWriterSettings reportWriterSettings)
        {
            if (reportWriterSettings == null)
            {
                throw new ArgumentNullException("reportWriterSettings", "reportWriterSettings cannot be null or empty.");
            }

            if (reportWriterSettings is CSVReportWriterSettings)
            {
                return new ReportCSVWriter(reportWriterSettings);
            }
            else
            {
                // Any other settings type yields null, so callers must check the result.
                return null;
            }
        }
    }
}
