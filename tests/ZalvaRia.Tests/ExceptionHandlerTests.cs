using System;
using System.IO;
using Xunit;
using ZalvaRia;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ExceptionHandlerTests
{
    [Fact]
    public void WriteProcessLogAppendsTheMessage()
    {
        string sLog = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\VReportProcess.log";
        string sMessage = "process step " + Guid.NewGuid();

        ExceptionHandler.WriteProcessLog(sMessage);

        string[] aLines = File.ReadAllLines(sLog);
        Assert.Equal(sMessage, aLines[aLines.Length - 1]);
    }
}
