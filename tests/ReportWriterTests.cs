/*
 * Checks the reporting library end to end, in the order a caller uses it. The tests cover path and
 * delimiter checks in the settings, which settings the factory accepts, and how the writer
 * creates, overwrites and formats files. They also cover what the writer does once it is closed.
 * Several tests read the written files back with File.ReadAllLines and compare exact lines.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace Welbetor.IA.iPCS.CENTUMVP.HIS.TP.DifferenceWindow.Infrastructure.Reporting
{
    /// <summary>
    /// Runs the library as a caller does: settings, factory, writes, close. Under MONO_IOMAP=all
    /// a path on drive C: lands in the folder C: below the current directory.
    /// </summary>
    public class ReportWriterTests
    {
        /// <summary>
        /// A settings type the factory does not handle, used to show that the factory returns null
        /// for it.
        /// </summary>
        private class OtherSettings : BaseReportWriterSettings
        {
            public OtherSettings(string filePath)
                : base(filePath)
            {
            }
        }

        private static IReportWriter Open(string filePath, string delimiter)
        {
            return ReportWriterFactory.GetReportWriter(new CSVReportWriterSettings(filePath, delimiter));
        }

        /// <summary>
        /// Each path is expected to throw FormatException; the set covers a relative path, a bare
        /// drive, a forward slash, a colon in the file name, a name that is only an extension and a
        /// name with no extension.
        /// </summary>
        [Theory]
        [InlineData(@"reports\out.csv")]
        [InlineData(@"C:")]
        [InlineData(@"C:\reports/out.csv")]
        [InlineData(@"C:\reports\o:t.csv")]
        [InlineData(@"C:\reports\.csv")]
        [InlineData(@"C:\reports\out")]
        public void SettingsRejectAnInvalidPath(string filePath)
        {
            Assert.Throws<FormatException>(() => new CSVReportWriterSettings(filePath, ","));
        }

        [Fact]
        public void SettingsRejectAnEmptyPathAndANewlineDelimiter()
        {
            // An empty path is expected to throw ArgumentNullException rather than the
            // FormatException that the malformed paths above throw.
            Assert.Throws<ArgumentNullException>(() => new CSVReportWriterSettings(string.Empty, ","));
            // A newline delimiter is rejected with an ArgumentException that names the delimiter
            // parameter.
            var error = Assert.Throws<ArgumentException>(() => new CSVReportWriterSettings(@"C:\reports\out.csv", Environment.NewLine));
            Assert.Equal("delimiter", error.ParamName);
        }

        [Fact]
        public void FactoryGivesAWriterForCSVSettingsOnly()
        {
            Assert.Throws<ArgumentNullException>(() => ReportWriterFactory.GetReportWriter(null));
            // Settings of an unknown type yield null rather than an exception.
            Assert.Null(ReportWriterFactory.GetReportWriter(new OtherSettings(@"C:\factory\out.csv")));
        }

        [Fact]
        public void WriterCreatesTheFolderAndOverwritesTheFile()
        {
            // Removing the folder first shows that opening a writer creates missing directories.
            if (Directory.Exists(@"C:\created"))
            {
                Directory.Delete(@"C:\created", true);
            }

            IReportWriter writer = Open(@"C:\created\out.csv", ",");
            Assert.IsType<ReportCSVWriter>(writer);
            writer.Write("first");
            writer.CloseFile();

            // Opening the same path again replaces the file, so only "second" remains instead of
            // both lines.
            writer = Open(@"C:\created\out.csv", ",");
            writer.Write("second");
            writer.CloseFile();

            Assert.Equal(new[] { "second" }, File.ReadAllLines(@"C:\created\out.csv"));
        }

        [Fact]
        public void WriterWritesLinesAndQuotedRows()
        {
            IReportWriter writer = Open(@"C:\rows\out.csv", ";");
            // A plain line is written exactly as given, with its comma and quote left untouched.
            writer.Write(@"a,""b");
            IList<string> row = new List<string> { "a", @"b""c" };
            writer.Write(row);
            writer.CloseFile();

            // A null delimiter falls back to a comma, and a multi-character delimiter such as "{}"
            // is placed verbatim between fields.
            writer = Open(@"C:\rows\comma.csv", null);
            writer.Write(row);
            writer.CloseFile();

            writer = Open(@"C:\rows\brace.csv", "{}");
            writer.Write(row);
            writer.CloseFile();

            // In these rows each field is quoted and embedded quotes are doubled: b"c becomes
            // "b""c", so with ";" the row reads "a";"b""c".
            Assert.Equal(new[] { @"a,""b", @"""a"";""b""""c""" }, File.ReadAllLines(@"C:\rows\out.csv"));
            Assert.Equal(new[] { @"""a"",""b""""c""" }, File.ReadAllLines(@"C:\rows\comma.csv"));
            Assert.Equal(new[] { @"""a""{}""b""""c""" }, File.ReadAllLines(@"C:\rows\brace.csv"));
        }

        [Fact]
        public void RowRejectsANullEmptyOrNonStringList()
        {
            IReportWriter writer = Open(@"C:\bad\out.csv", ",");
            Assert.Throws<ArgumentNullException>(() => writer.Write((IList<string>)null));
            // A list of int gets past the type check but is expected to throw FormatException; a
            // null list gets ArgumentNullException, and an empty list gets an ArgumentException
            // naming fieldList.
            Assert.Throws<FormatException>(() => writer.Write((IList<int>)new List<int> { 1 }));
            var error = Assert.Throws<ArgumentException>(() => writer.Write((IList<string>)new List<string>()));
            Assert.Equal("fieldList", error.ParamName);
            writer.CloseFile();
        }

        [Fact]
        public void ClosedWriterRefusesWritesAndASecondClose()
        {
            IReportWriter writer = Open(@"C:\closed\out.csv", ",");
            // After one close, writes and a second CloseFile throw InvalidOperationException,
            // while Dispose may still be called twice.
            writer.CloseFile();

            Assert.Throws<InvalidOperationException>(() => writer.Write("line"));
            Assert.Throws<InvalidOperationException>(() => writer.Write((IList<string>)new List<string> { "a" }));
            Assert.Throws<InvalidOperationException>(() => writer.CloseFile());
            writer.Dispose();
            writer.Dispose();
        }

        [Fact]
        public void HelpersQuoteAndDelimit()
        {
            // FixEmbeddedDQ only doubles quotes and QuoteStringData also wraps the text in quotes;
            // DelimitStringData appends the delimiter and quotes only when its flag is true, so
            // "a" with ";" and true gives "a";.
            Assert.Equal(@"a""""b", ReportWriterHelper.FixEmbeddedDQ(@"a""b"));
            Assert.Equal(@"""a""""b""", ReportWriterHelper.QuoteStringData(@"a""b"));
            Assert.Equal(@"""a"";", ReportWriterHelper.DelimitStringData("a", ";", true));
            Assert.Equal(@"a""""b;", ReportWriterHelper.DelimitStringData(@"a""b", ";", false));
            Assert.Throws<ArgumentNullException>(() => ReportWriterHelper.FixEmbeddedDQ(null));
            Assert.Throws<ArgumentNullException>(() => ReportWriterHelper.QuoteStringData(null));
            Assert.Throws<ArgumentNullException>(() => ReportWriterHelper.DelimitStringData(null, ";", true));
        }

        [Fact]
        public void HeaderInfoRejectsAnEmptyNameOrANullType()
        {
            // An empty name or an empty display name throws ArgumentNullException, just as a null
            // type does.
            Assert.Throws<ArgumentNullException>(() => new HeaderInfo(string.Empty, "Name", typeof(string)));
            Assert.Throws<ArgumentNullException>(() => new HeaderInfo("name", string.Empty, typeof(string)));
            Assert.Throws<ArgumentNullException>(() => new HeaderInfo("name", "Name", null));
        }
    }
}
