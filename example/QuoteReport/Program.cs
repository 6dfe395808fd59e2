#if JET_STANDIN
extern alias ZalvaRiaLib;
using ZalvaRiaLib::System.Data.OleDb;
#else
using System.Data.OleDb;
#endif
using System;
using System.IO;
using Microsoft.Win32;
using ZalvaRia;

// The calling program's part: QuoteReport <quote.vnx> <folder of MNSS.mdb> <language id>
static class Program
{
    static int Main(string[] args)
    {
        string sQuote = Path.GetFullPath(args[0]);

        // what the ValSpeQ installer writes
        using (RegistryKey rk = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\DORVOZO\ValSpeQ\Paths"))
            rk.SetValue("DataPath", Path.GetFullPath(args[1]));

        QSRC qsrc = new QSRC(long.Parse(args[2]));
        if (!qsrc.LoadFile(sQuote))
            return 1;
        Console.WriteLine("Quote " + qsrc.m_CO.quoteno + " rev " + qsrc.m_CO.quoterev + " for " + qsrc.m_CUSTOMER.name);

        foreach (QSRC.typeCO_LINE line in qsrc.m_CO_LINES)
        {
            Console.WriteLine("Line " + line.lineno + ": " + line.description);
            qsrc.LoadLine(line.lineno);
            foreach (QSRC.typeComponentPrice price in qsrc.m_CurrentComponentPrices)
                Console.WriteLine("  Price: " + price.szComponent + " | " + price.szSubComponent + " | list " + price.szListPrice + " | net " + price.szNet);
            foreach (QSRC.typeNote note in qsrc.m_ItemNotes)
                Console.WriteLine("  Note: " + note.szNoteType + " | " + note.szNoteReference + " | " + note.szNoteSubject);
            foreach (QSRC.typeException special in qsrc.m_ExceptionArray)
                Console.WriteLine("  Special: " + special.szComponent + " | " + special.szOption + " | " + special.szException);
        }

        qsrc.LoadQuoteNotes();
        foreach (QSRC.typeNote note in qsrc.m_QuoteNotes)
            Console.WriteLine("Quote note: " + note.szNoteType + " | " + note.szNoteReference + " | " + note.szNoteSubject);

        if (qsrc.m_CO_LINES.Count > 0)
        {
            string sLine = ((QSRC.typeCO_LINE)qsrc.m_CO_LINES[0]).lineno;
            using (QRCodeGen qrcodes = new QRCodeGen(new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0; Data Source=" + sQuote)))
            {
                string sPng = Path.Combine(Path.GetDirectoryName(sQuote), "line" + sLine + "-identity.png");
                qrcodes.GetQRCodes(sLine).bmpIdentity.Save(sPng, System.Drawing.Imaging.ImageFormat.Png);
                Console.WriteLine("QR code: " + sPng);
            }
        }
        return 0;
    }
}
