/*
 * Builds, for each test, a disposable pair of SQLite databases and the registry value that leads
 * QSRC to the MNSS one, and closes any message boxes the code under test raises. QuoteFiles
 * creates a unique temp folder, runs the shipped schema scripts into quote.vnx and MNSS.mdb, and
 * writes DataPath. Tests then add rows through Quote, Mnss and Line, and call Open once the rows
 * are in place. Dispose clears the SQLite pools before deleting the folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using Mono.Data.Sqlite;
using ZalvaRia;

// What the calling program and its installer provide: a quote file and MNSS.mdb made from the shipped
// layouts, with rows each test writes, and the registry's DataPath pointing at the MNSS folder.
public sealed class QuoteFiles : IDisposable
{
    /// <summary>
    /// A new GUID per instance keeps the folders of different tests, or of earlier runs, apart.
    /// </summary>
    public readonly string Folder = Path.Combine(Path.GetTempPath(), "zalvaria-" + Guid.NewGuid().ToString("N"));
    public string QuotePath { get { return Path.Combine(Folder, "quote.vnx"); } }
    public string MnssPath { get { return Path.Combine(Folder, "MNSS.mdb"); } }

    static QuoteFiles()
    {
        // This runs once, before the first instance writes to Registry.LocalMachine. Under Mono
        // the variable moves the file-backed registry into a fresh temp folder per process.
        Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Path.GetTempPath(), "zalvaria-registry-" + Guid.NewGuid().ToString("N")));
    }

    public QuoteFiles()
    {
        Directory.CreateDirectory(Folder);
        // The scripts are read from a Schema folder beside the test assembly; SQLite creates each
        // database file on first open.
        Run(QuotePath, File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Schema", "Quote.sql")));
        Run(MnssPath, File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Schema", "MNSS.sql")));
        // The key is shared across the process, so DataPath names the folder of the instance
        // constructed most recently.
        using (RegistryKey rk = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\DORVOZO\ValSpeQ\Paths"))
            rk.SetValue("DataPath", Folder);
    }

    public void Quote(string sql) { Run(QuotePath, sql); }
    public void Mnss(string sql) { Run(MnssPath, sql); }

    // a quote with its CO and customer rows, ready for LoadFile
    public static QuoteFiles WithQuote()
    {
        QuoteFiles files = new QuoteFiles();
        files.Quote("INSERT INTO CO (CO_NUM, CO_SEQ, CONTRACT_NO, CUST_PO, CHAR1, LOGI1) VALUES ('Q-1001', 2, 'RFQ-7', 'PO-55', 'Refinery', 1);" +
                    "INSERT INTO ADDRESSES (CUST_SEQ, NAME, CITY) VALUES (1, 'Acme Oil', 'Houston');");
        return files;
    }

    // a line of the given product with its CONFIG parameters (name, value)
    public void Line(int line, int product, params string[] nameValues)
    {
        string sql = string.Format("INSERT INTO CO_LINE (LINE_NO, PRODUCT, INTE1, GULI, CONFIG_VERSION) VALUES ({0}, {1}, {0}, 'G-{0}', '5.2');", line, product);
        // nameValues is read in pairs, and an odd count throws IndexOutOfRangeException. Only
        // values have their single quotes doubled, so O'Ring is written as 'O''Ring'.
        for (int i = 0; i < nameValues.Length; i += 2)
            sql += string.Format("INSERT INTO CONFIG (LINE, PARAMNAME, PARAMVALUE) VALUES ({0}, '{1}', '{2}');", line, nameValues[i], nameValues[i + 1].Replace("'", "''"));
        Quote(sql);
    }

    public QSRC Open(long language = 1)
    {
        QSRC qsrc = new QSRC(language);
        // A false LoadFile becomes an exception, so the test stops here instead of checking an
        // unloaded QSRC.
        if (!qsrc.LoadFile(QuotePath))
            throw new InvalidOperationException("LoadFile failed");
        return qsrc;
    }

    private static void Run(string path, string sql)
    {
        // Each call opens and closes its own connection, and the whole multi-statement text runs
        // as one command.
        using (SqliteConnection conn = new SqliteConnection("Data Source=" + path))
        {
            conn.Open();
            using (SqliteCommand cmd = conn.CreateCommand())
            {
                cmd.CommandText = sql;
                cmd.ExecuteNonQuery();
            }
        }
    }

    public void Dispose()
    {
        // Pooled connections would keep the files open and block the delete. An IOException is
        // swallowed and leaves the folder in temp.
        SqliteConnection.ClearAllPools();
        try { Directory.Delete(Folder, true); } catch (IOException) { }
    }
}

// Closes the message boxes that an action shows, as a user would, and returns their captions.
public static class MessageBoxes
{
    public static List<string> Closed(Action action)
    {
        List<string> aCaptions = new List<string>();
        // A Windows Forms timer ticks through this thread's message loop, so it fires only while
        // the action pumps messages, as a modal message box does. Each tick closes every open form
        // and records its caption, so a box shown twice is recorded twice.
        using (Timer timer = new Timer { Interval = 200 })
        {
            timer.Tick += delegate
            {
                // The forms are copied first because closing one removes it from
                // Application.OpenForms during enumeration.
                List<Form> aForms = new List<Form>();
                foreach (Form form in Application.OpenForms)
                    aForms.Add(form);
                foreach (Form form in aForms)
                {
                    aCaptions.Add(form.Text);
                    form.Close();
                }
            };
            timer.Start();
            action();
        }
        return aCaptions;
    }

}
