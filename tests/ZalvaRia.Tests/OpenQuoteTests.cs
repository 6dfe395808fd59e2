/*
 * Checks QSRC's loading of a quote file: the quote master record, the customer and the lines, and
 * the two failure paths. In one the quote has no master record, and in the other the master
 * database file is gone; in both, the messages are caught by MessageBoxes.Closed.
 */
using System.Collections.Generic;
using System.IO;
using Xunit;
using ZalvaRia;

public class OpenQuoteTests
{
    [Fact]
    public void LoadFileFillsTheQuoteTheCustomerAndTheLinesInInte1Order()
    {
        using (QuoteFiles files = QuoteFiles.WithQuote())
        {
            files.Quote("INSERT INTO CO_LINE (LINE_NO, PRODUCT, DESCRIPTION, INTE1) VALUES (1, 1, 'Globe valve', 2);" +
                        "INSERT INTO CO_LINE (LINE_NO, PRODUCT, DESCRIPTION, INTE1) VALUES (2, 2, 'Level controller', 1);");

            QSRC qsrc = files.Open();

            Assert.Equal("Q-1001", qsrc.m_CO.quoteno);
            Assert.Equal("2", qsrc.m_CO.quoterev);
            Assert.Equal("True", qsrc.m_CO.LOGI1);
            Assert.Equal("Acme Oil", qsrc.m_CUSTOMER.name);
            Assert.Equal(2, qsrc.m_CO_LINES.Count);
            Assert.Equal("2", ((QSRC.typeCO_LINE)qsrc.m_CO_LINES[0]).lineno);
            Assert.Equal("Globe valve", ((QSRC.typeCO_LINE)qsrc.m_CO_LINES[1]).description);
        }
    }

    [Fact]
    public void AQuoteWithoutAMasterRecordShowsTheMessageAndReturnsFalse()
    {
        // A plain QuoteFiles, without WithQuote, leaves the quote without a master record.
        using (QuoteFiles files = new QuoteFiles())
        {
            QSRC qsrc = new QSRC(1);
            bool bLoaded = true;

            List<string> aBoxes = MessageBoxes.Closed(() => bLoaded = qsrc.LoadFile(files.QuotePath));

            Assert.False(bLoaded);
            Assert.Equal(new[] { "VReports" }, aBoxes);
        }
    }

    [Fact]
    public void AMissingMasterDatabaseIsReportedByTheErrorMessage()
    {
        using (QuoteFiles files = new QuoteFiles())
        {
            File.Delete(files.MnssPath);

            // With the master database deleted, the constructor alone must already raise a box,
            // and the first one is VReports.
            List<string> aBoxes = MessageBoxes.Closed(() => new QSRC(1));

            Assert.Equal("VReports", aBoxes[0]);
        }
    }
}
