/*
 * Checks ExceptionHandler by reading its log files back from the user's Personal folder, and
 * checks that a quote file QSRC cannot open is logged, shown once and reported as not loaded. The
 * assembly attribute below makes tests that share these logs and the process-wide list of open
 * forms run one at a time.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using ZalvaRia;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ExceptionHandlerTests
{
    /// <summary>
    /// Reads the whole named log, earlier entries included, so tests look for a value made unique
    /// by a Guid or a path.
    /// </summary>
    private static string[] Log(string sName)
    {
        return File.ReadAllLines(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), sName));
    }

    [Fact]
    public void AQuoteFileThatCannotBeOpenedIsLoggedShownAndNotLoaded()
    {
        using (QuoteFiles files = new QuoteFiles())
        {
            QSRC qsrc = new QSRC(1);
            string sMissing = Path.Combine(files.Folder, "missing.vnx");
            // Starts true, so the assertion below proves that LoadFile itself returned false.
            bool bLoaded = true;

            Assert.Equal(new[] { "VReports" }, MessageBoxes.Closed(() => bLoaded = qsrc.LoadFile(sMissing)));

            Assert.False(bLoaded);
            Assert.Contains(Log("VReport.log"), line => line.Contains("Module:QSRC,Method: LoadFile,") && line.Contains(sMissing));
        }
    }

    [Fact]
    public void WriteLogWritesTheSilentModeBlock()
    {
        string sFile = "quote-" + Guid.NewGuid() + ".vnx";
        NotifyIcon notify = new NotifyIcon();

        ExceptionHandler.WriteLog("no printer", "PrintQuote", "VReports", ref notify, sFile, "2026-12-10 09:30");

        // The NotifyIcon balloon counts among the application's open forms; exactly one, with the
        // failure text, may be open, and all are closed before asserting.
        Form[] aBalloons = Application.OpenForms.Cast<Form>().ToArray();
        foreach (Form balloon in aBalloons)
            balloon.Close();
        Assert.Equal(new[] { "Print Job Failed. Please Check the Log File for detials" }, aBalloons.Select(f => f.Text));

        string[] aLines = Log("VReports_SilentMode.log");
        // The block is found by its unique file-name line: date and status follow at +1 and +2,
        // and method, module and description at +6 to +8, with the lines between left unchecked.
        int iStart = Array.FindIndex(aLines, line => line == "  Print File Name :- \"" + sFile + "\"");
        Assert.True(iStart > 0);
        Assert.Equal(new[] { "       Print Date :- 2026-12-10 09:30", "     Print Status :- Print job Failed." }, aLines.Skip(iStart + 1).Take(2));
        Assert.Equal(new[] { "           Method :- PrintQuote", "           Module :- VReports", "Error Description :- no printer" }, aLines.Skip(iStart + 6).Take(3));
    }

    [Fact]
    public void WriteProcessLogAppendsTheMessage()
    {
        string sMessage = "process step " + Guid.NewGuid();

        ExceptionHandler.WriteProcessLog(sMessage);

        Assert.Contains(sMessage, Log("VReportProcess.log"));
    }
}
