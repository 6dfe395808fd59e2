/*
 * Appends diagnostic text to log files in the user's Personal folder and, depending on the call,
 * also alerts the user. HandleException writes one timestamped line per exception to VReport.log
 * and shows an error dialog only when mode is 0. WriteLog writes a framed block about a failed
 * silent-mode print job to its own log, then shows a tray balloon on the caller's NotifyIcon and
 * disposes it. WriteProcessLog appends a bare message to a third log. Each call opens its file in
 * append mode, creating it if absent, and the methods share no state.
 */
using System;
using System.IO;
using System.Windows.Forms;


namespace ZalvaRia
{
	public class ExceptionHandler
    {
        public ExceptionHandler()
        {
        }

        //Handle or log all Exceptions
        public static void HandleException(int mode, System.Exception e, string sMethod, string sModule)
        {

            string sErrorMsg = "";
            string sMsg = "";
            string logFilePath = "";

            StreamWriter swLog = null;

            // DateTime.Now is converted with the current culture, so the timestamp format depends
            // on the machine's regional settings.
            sErrorMsg = DateTime.Now + " -  Module:" + sModule + ",Method: " + sMethod + "," + e.Message;
            logFilePath = Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.Personal), "VReport.log");
            swLog = new System.IO.StreamWriter(logFilePath, true);
            //Write Error To Error Log File
            swLog.WriteLine(sErrorMsg);

            swLog.Close();
            // Any mode other than 0 only logs, with no message box.
            if (mode == 0)
            {
                sMsg = "An error occured in the application. \n\n";
                sMsg += "Method : " + sMethod + "\n";
                sMsg += "Module : " + sModule + "\n\n";
                sMsg += "Error Description : " + e.Message;

                MessageBox.Show(sMsg, "VReports", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        //Log a failed silent-mode print job and notify the user
        public static void WriteLog(string sMessage, string sMethod, string sModule, ref System.Windows.Forms.NotifyIcon notify, string sVNXFile, string sPrintDate)
        {
            StreamWriter swLog = null;
            string sLogMessage = "";

            // Each call appends a new block between two rule lines, so earlier failures stay in
            // the file.
            swLog = new System.IO.StreamWriter(Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.Personal), "VReports_SilentMode.log"), true);
            swLog.WriteLine("==============================================================================");
            sLogMessage = "  Print File Name :- " + '"' + sVNXFile.ToString() + '"';
            swLog.WriteLine(sLogMessage);
            sLogMessage = "       Print Date :- " + sPrintDate.ToString();
            swLog.WriteLine(sLogMessage);
            sLogMessage = "     Print Status :- Print job Failed.";
            swLog.WriteLine(sLogMessage);
            sLogMessage = "\nAn error occured in the Application";
            swLog.WriteLine(sLogMessage);
            sLogMessage = "       Error Time :-  " + System.DateTime.Now.ToString();
            swLog.WriteLine(sLogMessage);
            sLogMessage = "           Method :- " + sMethod;
            swLog.WriteLine(sLogMessage);
            sLogMessage = "           Module :- " + sModule;
            swLog.WriteLine(sLogMessage);
            sLogMessage = "Error Description :- " + sMessage.ToString();
            swLog.WriteLine(sLogMessage);
            swLog.WriteLine("==============================================================================");
            swLog.Close();

            notify.BalloonTipTitle = "VReports Running in Silent Mode";
            notify.BalloonTipIcon = ToolTipIcon.Error;
            notify.BalloonTipText = "Print Job Failed. Please Check the Log File for detials";
            // The 1.5 second sleep blocks the calling thread before Dispose removes the icon from
            // the tray; once this returns, the caller's NotifyIcon is disposed and cannot be shown
            // again.
            notify.ShowBalloonTip(1);
            System.Threading.Thread.Sleep(1500);
            notify.Dispose();

        }

        public static void WriteProcessLog(string sMessage)
        {
            string logFilePath = "";

            logFilePath = Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.Personal), "VReportProcess.log");
            StreamWriter swLog = new System.IO.StreamWriter(logFilePath, true);

            // The message is written unchanged, with no timestamp or module added.
            swLog.WriteLine(sMessage);
            swLog.Close();
        }

    }

}
