/*
 * Checks QSRC's per-line lookups against rows written straight into the quote: line validity,
 * accessory and guided-sell flags, contact and service checks, the project languages, and a line's
 * tag and serial-number lists. Every call runs inside MessageBoxes.Closed, so any message box it
 * shows is caught and counted.
 */
using System.Collections.Generic;
using Xunit;
using ZalvaRia;

public class LineTagTests
{
    // a line is invalid when CHAR4 holds a "0", an accessory when its product is above 2, guided sell when LOGI2 is 1
    [Fact]
    public void LinesAreCheckedForValidityAccessoryAndGuidedSell()
    {
        using (QuoteFiles files = QuoteFiles.WithQuote())
        {
            // The third line has NULL CHAR4 and LOGI2, yet it counts as valid and not guided sell,
            // and product 10 makes it an accessory.
            files.Quote("INSERT INTO CO_LINE (LINE_NO, PRODUCT, CHAR4, LOGI2) VALUES (1, 2, '111', 1), (2, 3, '101', 0), (3, 10, NULL, NULL);");
            QSRC qsrc = files.Open();
            bool[] aResults = null;

            List<string> aBoxes = MessageBoxes.Closed(() => aResults = new[]
            {
                qsrc.isLineVaild(1), qsrc.isLineVaild(2), qsrc.isLineVaild(3),
                qsrc.isAccessoryItem(1), qsrc.isAccessoryItem(2), qsrc.isAccessoryItem(3),
                qsrc.isGuidedSell(1), qsrc.isGuidedSell(2), qsrc.isGuidedSell(3)
            });

            Assert.Empty(aBoxes);
            // Product 2 is not an accessory while 3 and 10 are; "101" holds a 0, which makes the
            // second line invalid.
            Assert.Equal(new[] { true, false, true, false, true, true, true, false, false }, aResults);
        }
    }

    [Fact]
    public void CheckContactInfoFailsWhenASelectedLineLacksTheUserOrThePhone()
    {
        using (QuoteFiles files = QuoteFiles.WithQuote())
        {
            files.Line(1, 1, "Parameters.HiddenParms.User", "Ann", "Parameters.HiddenParms.UserPhone", "555-0101");
            // The second line has a phone but no user, so any selection that takes it in fails.
            files.Line(2, 1, "Parameters.HiddenParms.User", "", "Parameters.HiddenParms.UserPhone", "555-0102");
            QSRC qsrc = files.Open();
            bool[] aResults = null;

            Assert.Empty(MessageBoxes.Closed(() => aResults = new[] { qsrc.CheckContactInfo("1"), qsrc.CheckContactInfo("1,2") }));
            Assert.Equal(new[] { true, false }, aResults);
        }
    }

    // only valves (1, 2) and regulators (10) need the service; a missing one is shown to the user
    [Fact]
    public void CheckServiceShowsTheSelectedValvesWithoutAServiceAndFails()
    {
        using (QuoteFiles files = QuoteFiles.WithQuote())
        {
            files.Line(1, 1, "Parameters.ItemData.sService", "Steam");
            files.Line(2, 2, "Parameters.ItemData.sService", "");
            files.Line(3, 3, "Parameters.ItemData.sService", "");
            QSRC qsrc = files.Open();
            bool bAccessory = false, bValve = true;

            Assert.Empty(MessageBoxes.Closed(() => bAccessory = qsrc.CheckService("1,3")));
            // Product 3 needs no service, so the first call passes without a box; the product 2
            // valve with an empty service brings up one VReports box and the check fails.
            Assert.Equal(new[] { "VReports" }, MessageBoxes.Closed(() => bValve = qsrc.CheckService("1,2,3")));
            Assert.True(bAccessory);
            Assert.False(bValve);
        }
    }

    [Fact]
    public void GetProjectLanguageReadsTheCustomerAndTheReportLanguage()
    {
        using (QuoteFiles files = QuoteFiles.WithQuote())
        {
            // Argument 1 reads the row with 60 and argument 2 the row with 62.
            files.Quote("INSERT INTO PROJECTDEFAULTS VALUES (60, 'French'), (62, 'English');");
            QSRC qsrc = files.Open();
            string[] aLanguages = null;

            Assert.Empty(MessageBoxes.Closed(() => aLanguages = new[] { qsrc.getProjectLanguage(1), qsrc.getProjectLanguage(2) }));
            Assert.Equal(new[] { "French", "English" }, aLanguages);
        }
    }

    // the additional lists leave out blanks and go by the number of the tag; the secondary lists keep every tag,
    // serial number i belonging to tag i
    [Fact]
    public void TagsAndSerialNumbersOfALine()
    {
        using (QuoteFiles files = QuoteFiles.WithQuote())
        {
            // SERIAL_NUM holds the tag text and CHAR1 the serial number; the third tag has no
            // serial, and the second line's tag must not show up.
            files.Quote("INSERT INTO TAG (LINE_NO, SERIAL_NUM, CHAR1, TAG_NUM) VALUES (1, 'T-10', 'SN-10', '10'), (1, 'T-9', 'SN-9', '9'), (1, 'T-2', '', '2'), (2, 'T-X', 'SN-X', '1');");
            QSRC qsrc = files.Open();
            string[] aLists = null;

            Assert.Empty(MessageBoxes.Closed(() =>
            {
                aLists = new[] { qsrc.getAdditionalTags("1"), qsrc.getAdditionalSerialNo("1") };
                qsrc.getSecondryTagList("1");
                qsrc.getSecondrySerialNoList("1");
            }));
            // The additional lists sort by TAG_NUM as numbers, 2, 9, 10, rather than as text, and
            // drop the blank serial.
            Assert.Equal(new[] { "T-2,T-9,T-10", "SN-9,SN-10" }, aLists);
            Assert.Equal(new object[] { "T-10", "T-9", "T-2" }, qsrc.m_ItemTags.ToArray());
            // The secondary lists come as T-10, T-9, T-2 and keep the blank serial, so a serial
            // number's position still matches its tag's.
            Assert.Equal(new object[] { "SN-10", "SN-9", "" }, qsrc.m_ItemSerialNo.ToArray());
        }
    }
}
