extern alias ZalvaRiaLib;

using System.Collections.Generic;
using System.Drawing;
using Xunit;
using ZalvaRia;

public class QRCodeTests
{
    [Fact]
    public void GetQRCodesGivesTheTwentyBitmapsAndTheIdentityOfTheQuoteAndLine()
    {
        using (QuoteFiles files = QuoteFiles.WithQuote())
        {
            files.Quote("UPDATE CO SET CONTRACT_NO_REV = 'B', CUST_PO_REV = '3', CHAR2 = 'Gulf Refining', CHAR3 = 'Baytown';");
            files.Line(1, 1, "Parameters.ItemData.sItem", "10", "Parameters.ItemData.sValveTag", "FV-101");
            string sIdentity = "{ID\r\n  [QN:Q-1001]\r\n  [CUST:Acme Oil]\r\n  [RFQN:RFQ-7]\r\n  [RFQR:B]\r\n  [PON:PO-55]\r\n  [POR:3]\r\n" +
                               "  [PRJ:Refinery]\r\n  [EUSR:Gulf Refining]\r\n  [EUL:Baytown]\r\n  [ITEM:10]\r\n  [TAG:FV-101]\r\n" +
                               "  [VER:5.2]\r\n  [GULI:G-1]\r\n}";
            QRCodeGen.QRCodeGroup codes = new QRCodeGen.QRCodeGroup();

            List<string> aBoxes = MessageBoxes.Closed(() => codes = GetQRCodes(files, "1"));

            Assert.Empty(aBoxes);
            Assert.Equal(0, codes.errorCode);
            Assert.All(Bitmaps(codes), Assert.NotNull);
            Bitmap expected = new QRCoder.QRCode(new QRCoder.QRCodeGenerator().CreateQrCode(sIdentity, QRCoder.QRCodeGenerator.ECCLevel.M, false)).GetGraphic(20);
            Assert.Equal(expected.Size, codes.bmpIdentity.Size);
            for (int x = 0; x < expected.Width; x++)
                for (int y = 0; y < expected.Height; y++)
                    Assert.Equal(expected.GetPixel(x, y), codes.bmpIdentity.GetPixel(x, y));
        }
    }

    [Fact]
    public void ATextTooLongForAQRCodeGivesErrorCode1AndNoBitmapForItOnly()
    {
        using (QuoteFiles files = QuoteFiles.WithQuote())
        {
            files.Line(1, 1, "Parameters.ItemData.sValveTag", new string('T', 3000));

            QRCodeGen.QRCodeGroup codes = GetQRCodes(files, "1");

            Assert.Equal(1, codes.errorCode);
            Assert.Null(codes.bmpIdentity);
            Assert.Equal(19, Bitmaps(codes).FindAll(bmp => bmp != null).Count);
        }
    }

    private static QRCodeGen.QRCodeGroup GetQRCodes(QuoteFiles files, string szLine)
    {
        using (ZalvaRiaLib::System.Data.OleDb.OleDbConnection conn = new ZalvaRiaLib::System.Data.OleDb.OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0; Data Source=" + files.QuotePath))
        using (QRCodeGen gen = new QRCodeGen(conn))
            return gen.GetQRCodes(szLine);
    }

    private static List<Bitmap> Bitmaps(QRCodeGen.QRCodeGroup codes)
    {
        return new List<Bitmap> { codes.bmpIdentity, codes.bmpValveSA, codes.bmpBodySA, codes.bmpPackingMatl, codes.bmpBoltingMatl,
                                  codes.bmpTrimMatl, codes.bmpActuation, codes.bmpPositioner, codes.bmpBooster, codes.bmpTransducer,
                                  codes.bmpSwitch, codes.bmpSolenoid, codes.bmpTransfer, codes.bmpTubing, codes.bmpNotes,
                                  codes.bmpServiceDataHeader, codes.bmpServiceData12, codes.bmpServiceData34, codes.bmpServiceData56,
                                  codes.bmpServiceData78 };
    }
}
