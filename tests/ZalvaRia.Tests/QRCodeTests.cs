/*
 * Checks QRCodeGen, which reads a quote over an OleDbConnection and returns, for each line, a
 * QRCodeGroup of twenty bitmaps and an errorCode. The connection is built from the OleDbConnection
 * type under the ZalvaRiaLib alias, the type QRCodeGen's constructor accepts. Each expected bitmap
 * is rebuilt from its text with QRCoder and compared pixel by pixel, so the expected texts must
 * match character for character, line breaks included.
 */
extern alias ZalvaRiaLib;

using System.Collections.Generic;
using System.Drawing;
using Xunit;
using ZalvaRia;

public class QRCodeTests
{
    // the notes with the titles of their quality plans; a second call of the generator as the first
    [Fact]
    public void GetQRCodesGivesTheTwentyBitmapsAndTheIdentityAndNotesOfTheQuoteAndLine()
    {
        using (QuoteFiles files = QuoteFiles.WithQuote())
        {
            // These CO columns become the RFQR, POR, EUSR and EUL entries of the identity text.
            files.Quote("UPDATE CO SET CONTRACT_NO_REV = 'B', CUST_PO_REV = '3', CHAR2 = 'Gulf Refining', CHAR3 = 'Baytown';");
            // sItem and sValveTag become ITEM and TAG. iFactory 3 and iCleaning 31 match the
            // FACTORY_QPLANS_L row for factory 3 and plan 31, whose QPLANS_LNG title, text and
            // reference make up the note.
            files.Line(1, 1, "Parameters.ItemData.sItem", "10", "Parameters.ItemData.sValveTag", "FV-101",
                       "Parameters.Pricing.iFactory", "3", "Parameters.FactoryData.QualityPlans.General.Cleaning.iCleaning", "31");
            files.Mnss("INSERT INTO QPLANS_LNG VALUES (31, 1, 'Oxygen cleaning', 'Clean for O2', 'FP-31', '', 'Q31');" +
                       "INSERT INTO FACTORY_QPLANS_L VALUES (3, 31, 1, 1, 0);");
            // Each entry sits on its own CR LF line, indented two spaces, inside the ID braces.
            string sIdentity = "{ID\r\n  [QN:Q-1001]\r\n  [CUST:Acme Oil]\r\n  [RFQN:RFQ-7]\r\n  [RFQR:B]\r\n  [PON:PO-55]\r\n  [POR:3]\r\n" +
                               "  [PRJ:Refinery]\r\n  [EUSR:Gulf Refining]\r\n  [EUL:Baytown]\r\n  [ITEM:10]\r\n  [TAG:FV-101]\r\n" +
                               "  [VER:5.2]\r\n  [GULI:G-1]\r\n}";
            QRCodeGen.QRCodeGroup[] aCodes = null;

            List<string> aBoxes = MessageBoxes.Closed(() => aCodes = GetQRCodes(files, "1", "1"));

            Assert.Empty(aBoxes);
            foreach (QRCodeGen.QRCodeGroup codes in aCodes)
            {
                Assert.Equal(0, codes.errorCode);
                Assert.All(Bitmaps(codes), Assert.NotNull);
                AssertQRCode(sIdentity, codes.bmpIdentity);
            }
            // In the note, title and text are joined by a dash and the reference follows after two
            // bare LF. The note itself ends with CR LF.
            AssertQRCode("{NOTE\r\n31:Oxygen cleaning - Clean for O2\n\nFP-31\r\n}", aCodes[0].bmpNotes);
        }
    }

    [Fact]
    public void AQuoteWithoutAMasterRecordGivesErrorCode1AndNoBitmaps()
    {
        using (QuoteFiles files = new QuoteFiles())
        {
            QRCodeGen.QRCodeGroup[] aCodes = null;

            Assert.Equal(new[] { "VReports" }, MessageBoxes.Closed(() => aCodes = GetQRCodes(files, "1")));

            // The missing master record gives errorCode 1 and leaves every bitmap null.
            Assert.Equal(1, aCodes[0].errorCode);
            Assert.All(Bitmaps(aCodes[0]), Assert.Null);
        }
    }

    [Fact]
    public void ATextTooLongForAQRCodeGivesErrorCode1AndNoBitmapForItOnly()
    {
        using (QuoteFiles files = QuoteFiles.WithQuote())
        {
            // A 3000-character tag makes the identity text too long for one code.
            files.Line(1, 1, "Parameters.ItemData.sValveTag", new string('T', 3000));

            QRCodeGen.QRCodeGroup codes = GetQRCodes(files, "1")[0];

            Assert.Equal(1, codes.errorCode);
            Assert.Null(codes.bmpIdentity);
            // Only the identity bitmap drops out, leaving 19 of the 20.
            Assert.Equal(19, Bitmaps(codes).FindAll(bmp => bmp != null).Count);
        }
    }

    // the codes of each line, in turn from one generator
    private static QRCodeGen.QRCodeGroup[] GetQRCodes(QuoteFiles files, params string[] aLines)
    {
        // ConvertAll calls GetQRCodes once for each line number, in order, and runs before the
        // using statements dispose the generator and then the connection.
        using (ZalvaRiaLib::System.Data.OleDb.OleDbConnection conn = new ZalvaRiaLib::System.Data.OleDb.OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0; Data Source=" + files.QuotePath))
        using (QRCodeGen gen = new QRCodeGen(conn))
            return System.Array.ConvertAll(aLines, gen.GetQRCodes);
    }

    private static void AssertQRCode(string sText, Bitmap actual)
    {
        // The expected image uses ECC level M, 20 pixels per module and no forced UTF-8. Any other
        // settings would change its size or its pixels.
        Bitmap expected = new QRCoder.QRCode(new QRCoder.QRCodeGenerator().CreateQrCode(sText, QRCoder.QRCodeGenerator.ECCLevel.M, false)).GetGraphic(20);
        Assert.Equal(expected.Size, actual.Size);
        for (int x = 0; x < expected.Width; x++)
            for (int y = 0; y < expected.Height; y++)
                Assert.Equal(expected.GetPixel(x, y), actual.GetPixel(x, y));
    }

    private static List<Bitmap> Bitmaps(QRCodeGen.QRCodeGroup codes)
    {
        // These 20 fields, in this order, are what the All, Null and FindAll checks run over.
        return new List<Bitmap> { codes.bmpIdentity, codes.bmpValveSA, codes.bmpBodySA, codes.bmpPackingMatl, codes.bmpBoltingMatl,
                                  codes.bmpTrimMatl, codes.bmpActuation, codes.bmpPositioner, codes.bmpBooster, codes.bmpTransducer,
                                  codes.bmpSwitch, codes.bmpSolenoid, codes.bmpTransfer, codes.bmpTubing, codes.bmpNotes,
                                  codes.bmpServiceDataHeader, codes.bmpServiceData12, codes.bmpServiceData34, codes.bmpServiceData56,
                                  codes.bmpServiceData78 };
    }
}
