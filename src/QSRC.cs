/*
 * Loads one quote's header, customer and notes from two Jet databases for reporting. The default
 * and language constructors open a fixed MNSS.mdb connection found through a registry data path.
 * LoadFile then points a second connection at a chosen file, or adopts a caller's connection, and
 * checks that its CO table has rows. It then fills m_CO and m_CUSTOMER and calls LoadProjectItems,
 * in that order. LoadQuoteNotes rebuilds m_QuoteNotes from m_PaintNoteMap, from quality plans read
 * from MNSS, and from factory notes read from the loaded file. Most methods send errors to
 * ExceptionHandler, choosing its interactive or log-and-exit path by iAppMode.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.OleDb;
using Microsoft.Win32;
using System.IO;

namespace ZalvaRia
{
    public partial class QSRC : System.ComponentModel.Component
    {
        /// <summary>
        /// Connection to the quote file chosen in LoadFile. It is replaced or reopened on each
        /// LoadFile call, and every CO, ADDRESSES, CONFIG and FACTORY_NOTES query runs through it.
        /// </summary>
        private System.Data.OleDb.OleDbConnection m_vnxconn = new System.Data.OleDb.OleDbConnection();
        /// <summary>
        /// Connection to MNSS.mdb, opened once by ConnectToMNSS in the default and language
        /// constructors. Only PostQuoteQualityPlans queries it here.
        /// </summary>
        private System.Data.OleDb.OleDbConnection m_mnssconn = new System.Data.OleDb.OleDbConnection();
       
        public ArrayList m_Last5Revs = new ArrayList();
        /// <summary>
        /// Paint notes keyed by the "proc-prep-paint" reference that LoadPaintNoteMap builds, each
        /// holding a typePaintNote. A key is added only once, so the first line that produces a
        /// given reference wins.
        /// </summary>
        public SortedList m_AllSelectedItemNotes = new SortedList();

        public ArrayList m_CO_LINES = new ArrayList();
        /// <summary>
        /// Selects which quality plan query PostQuoteQualityPlans runs: when true, plans flagged
        /// STANDARD_PLAN are left out.
        /// </summary>
        public bool m_bFactory=false;
        public long  m_LanguageID=0;
        public string[] sValidForOrder;
        /// <summary>
        /// Header record for the loaded quote, overwritten field by field by LoadCO on each
        /// successful LoadFile.
        /// </summary>
        public typeCO m_CO = new typeCO();
        public typeCO_LINE m_currentline = new typeCO_LINE();
        public SortedList m_CONFIG = new SortedList();
        public SortedList m_CO_REV = new SortedList();
        public ArrayList m_CO_Revision = new ArrayList();
        public ArrayList m_Revisions = new ArrayList();

        public ArrayList m_CurrentComponentPrices = new ArrayList();
        public ArrayList m_ItemNotes = new ArrayList();
        public ArrayList m_CurrentCurvePoints = new ArrayList();
        /// <summary>
        /// Notes for the quote, cleared and refilled by LoadQuoteNotes: paint notes first, then
        /// quality plans, then factory notes.
        /// </summary>
        public ArrayList m_QuoteNotes = new ArrayList();
        public SortedList m_PaintNoteMap = new SortedList();
        /// <summary>
        /// Customer address record, overwritten by LoadCUSTOMER from the ADDRESSES row with
        /// CUST_SEQ 1.
        /// </summary>
        public typeCUSTOMER m_CUSTOMER = new typeCUSTOMER();
        public ArrayList m_ExceptionArray = new ArrayList();
        public ArrayList m_DiscountComponents = new ArrayList();
        public SortedList m_LangControlMap = new SortedList();
        public ArrayList m_ITP = new ArrayList();
        public ArrayList m_ITPOptions = new ArrayList();
        public ArrayList m_ITPValues = new ArrayList();
        public ArrayList m_FactoryQPlan = new ArrayList();
        public ArrayList m_QPImpact = new ArrayList();
        public ArrayList m_ITPList = new ArrayList();
        public typeITPHeaders m_ITPHeaders = new typeITPHeaders();
        public ArrayList m_ITPAcceptanceCrertia = new ArrayList();
        public ArrayList m_ItemTags = new ArrayList();
        public ArrayList m_fqp_special = new ArrayList();
        public string sVNXFile = "";
        public ArrayList m_ItemSerialNo = new ArrayList();
        public NotifyIcon notifyIcon1;
        /// <summary>
        /// Error mode used by every catch block in this class. With 0,
        /// ExceptionHandler.HandleException is called and the method carries on or returns. With
        /// any other value, the message is written to the log with notifyIcon1, sVNXFile and
        /// sPrintStartTime, and most handlers then end the process with exit code 7.
        /// </summary>
        public int iAppMode;
        public string sPrintStartTime;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Designer constructor: it registers the component with the container but neither opens
        /// MNSS nor calls LoadLanguageControl. Code that needs m_mnssconn must use one of the other
        /// constructors.
        /// </summary>
        public QSRC(System.ComponentModel.IContainer container)
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add(this);
            InitializeComponent();
        }

        public QSRC()
        {
            InitializeComponent();
            // MNSS is opened before LoadLanguageControl runs, so that method can count on the
            // connection having been attempted.
            ConnectToMNSS();

            LoadLanguageControl();
        }

        public QSRC(long language)
        {
            InitializeComponent();
            ConnectToMNSS();

            LoadLanguageControl();

            // Assigned after LoadLanguageControl has run, so during that call m_LanguageID still
            // holds its initial value 0.
            m_LanguageID = language;
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Stores the language ID used by later calls. It changes nothing already loaded, so
        /// callers must reload anything that depends on the language.
        /// </summary>
        public void SetLanguageID(long language)
        {
            try
            {
                m_LanguageID = language;
            }
            catch (Exception ex)
            {
                if (iAppMode == 0)
                    ExceptionHandler.HandleException(iAppMode, ex, "SetLanguageID", "QSRC");
                else
                {
                    ExceptionHandler.WriteLog(ex.Message, "SetLanguageID", "QSRC", ref notifyIcon1, sVNXFile, sPrintStartTime);
                    Environment.Exit(7);
                }

            }
        }
        /// <summary>
        /// Returns the string for whatever file LoadFile last opened. After a failed load that
        /// restored the previous file, this is the restored file's string.
        /// </summary>
        public string GetVNXConnectionString()
        {
            return m_vnxconn.ConnectionString;
        }
        /// <summary>
        /// Builds a Jet OLE DB connection string for MNSS.mdb in the folder named by the DataPath
        /// registry value, then opens it. Example: a DataPath of C:\Data gives a Data Source of
        /// C:\Data\MNSS.mdb.
        /// </summary>
        private void ConnectToMNSS()
        {
            System.Data.Common.DbConnectionStringBuilder dbString = new System.Data.Common.DbConnectionStringBuilder();
            dbString["Provider"] = "Microsoft.Jet.OLEDB.4.0";
            dbString["User ID"] = "Admin";
            dbString["Jet OLEDB:Database Password"] = "<mnss-db-password>";
            // The registry lookup and path building sit before the try, so only a failure of Open
            // is handled by the catch below.
            RegistryKey rk = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\DORVOZO\ValSpeQ\Paths");
            string dataPath = rk.GetValue("DataPath").ToString();
            string dbpath = Path.Combine(dataPath, "MNSS.mdb");
            dbString["Data Source"] = dbpath;
            m_mnssconn.ConnectionString = dbString.ConnectionString;
            try
            {
                m_mnssconn.Open();
            }
            catch (OleDbException ex)
            {
                if (iAppMode == 0)
                    ExceptionHandler.HandleException(iAppMode, ex, "ConnectToMNSS", "QSRC");
                else
                    ExceptionHandler.WriteLog(ex.Message, "ConnectToMNSS", "QSRC", ref notifyIcon1, sVNXFile, sPrintStartTime );
                // Application.Exit is called in both error modes here, unlike the other handlers,
                // which call Environment.Exit(7) only when iAppMode is nonzero.
                Application.Exit();
            }
        }
        /// <summary>
        /// Opens quote file f, or adopts dbConn, and loads its header, customer and project items.
        /// Returns false if the connection cannot be opened or the CO table is empty. Example: with
        /// A.mdb open, LoadFile("B.mdb") on a B whose CO table has no rows shows a message, reopens
        /// A.mdb and returns false. dbConn must be an OleDbConnection, or the cast below throws; in
        /// that case f is not used.
        /// </summary>
        public bool LoadFile(string f, System.Data.Common.DbConnection dbConn = null)
        {
            string sDataSource = "";
            if (dbConn == null)
            {
                // The current source is remembered only when the connection is open, so a failed
                // CO check can return to it. On the dbConn path sDataSource stays empty and
                // nothing is restored.
                if (m_vnxconn.State == System.Data.ConnectionState.Open)
                    sDataSource = m_vnxconn.DataSource.ToString();
                m_vnxconn.Close();
                m_vnxconn.ConnectionString = @"Provider=Microsoft.Jet.OLEDB.4.0; Data Source=";
                m_vnxconn.ConnectionString += f;
            }
            else
            {
                // The old connection is disposed before the caller's connection replaces it,
                // unless both are the same object. From here on the caller's connection is owned
                // by this class.
                if (m_vnxconn != null && m_vnxconn != dbConn) m_vnxconn.Dispose();
                m_vnxconn = (OleDbConnection)dbConn;
            }
            try
            {
                // An adopted connection may already be open. It is closed first so that Open below
                // does not throw on an already open connection.
                if (m_vnxconn.State == System.Data.ConnectionState.Open)
                    m_vnxconn.Close();
                m_vnxconn.Open();
            }
            catch (OleDbException ex)
            {
                if (iAppMode == 0)
                    ExceptionHandler.HandleException(iAppMode, ex, "LoadFile", "QSRC");
                else
                {
                    ExceptionHandler.WriteLog(ex.Message, "LoadFile", "QSRC", ref notifyIcon1, sVNXFile, sPrintStartTime);
                    Environment.Exit(7);
                }
                // Reached only when iAppMode is 0, because the other branch ends the process.
                return false;
            }
            // CheckCO must succeed before any Load method runs, because each of them reads the
            // CO-based file through m_vnxconn.
            if (!CheckCO())
            {
                MessageBox.Show("Master Record not found.", "VReports", MessageBoxButtons.OK, MessageBoxIcon.Error);
                m_vnxconn.Close();
                // Reopens the previously open file, so GetVNXConnectionString and later queries
                // keep working against it after a rejected load.
                if (sDataSource != "")
                {
                    m_vnxconn.ConnectionString = @"Provider=Microsoft.Jet.OLEDB.4.0; Data Source=" + sDataSource;
                    try
                    {
                        m_vnxconn.Open();
                    }
                    catch (OleDbException ex)
                    {
                        if (iAppMode == 0)
                            ExceptionHandler.HandleException(iAppMode, ex, "LoadFile", "QSRC");
                        else
                        {
                            ExceptionHandler.WriteLog(ex.Message, "LoadFile", "QSRC", ref notifyIcon1, sVNXFile, sPrintStartTime);
                            Environment.Exit(7);
                        }
                        return false;
                    }
                }
                return false;
            }
            // The order matters only in that all three read from the now open m_vnxconn. m_CO and
            // m_CUSTOMER keep their old values for any column that has no row.
            LoadCO();
            LoadCUSTOMER();

            LoadProjectItems();

            return true;
        }
        /// <summary>
        /// Returns false only when the CO table has zero rows. An error caught here is passed to
        /// the handler, after which the method falls through to return true.
        /// </summary>
        private bool CheckCO()
        {
            OleDbCommand cmd = new OleDbCommand("Select Count(*)as cnt from CO;", m_vnxconn);
            OleDbDataReader reader;
            int i = 0;
            try
            {
                reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    // Count(*) yields exactly one row, so the loop body runs once and i holds the
                    // row count.
                    i = int.Parse(reader.GetValue(reader.GetOrdinal("cnt")).ToString());
                }
                if (i== 0)
                {
                    return false;
                }
                if (!reader.IsClosed)
                    reader.Close();
                cmd.Dispose();
            
            }
            catch (Exception ex)
            {
                if (iAppMode == 0)
                    ExceptionHandler.HandleException(iAppMode, ex, "CheckCO", "QSRC");
                else
                {
                    ExceptionHandler.WriteLog(ex.Message, "CheckCO", "QSRC", ref notifyIcon1, sVNXFile, sPrintStartTime);
                    Environment.Exit(7);
                }
            }
            return true;
        }
        /// <summary>
        /// Copies the columns of CO into m_CO. Each row overwrites the previous one, so with
        /// several rows the last row read wins, and with none m_CO keeps its earlier values. A NULL
        /// column becomes an empty string, since DBNull.ToString returns String.Empty.
        /// </summary>
        private void LoadCO()
        {
            OleDbCommand cmd = new OleDbCommand("Select CO.* from CO;", m_vnxconn);
            OleDbDataReader reader;
            try
            {
                reader = cmd.ExecuteReader();
            }
            catch (OleDbException ex)
            {
                if (iAppMode == 0)
                    ExceptionHandler.HandleException(iAppMode, ex, "LoadCO", "QSRC");
                else
                {
                    ExceptionHandler.WriteLog(ex.Message, "LoadCO", "QSRC", ref notifyIcon1, sVNXFile, sPrintStartTime);
                    Environment.Exit(7);
                }
                cmd.Dispose();
                // On a failed query m_CO is left unchanged and LoadFile continues with
                // LoadCUSTOMER.
                return;
            }
            while (reader.Read())
            {
                m_CO.quoteno = reader.GetValue(reader.GetOrdinal("CO_NUM")).ToString();
                m_CO.quoterev = reader.GetValue(reader.GetOrdinal("CO_SEQ")).ToString();
                m_CO.quotedate = reader.GetValue(reader.GetOrdinal("QUOTE_DATE")).ToString();
                m_CO.salesperson = reader.GetValue(reader.GetOrdinal("SALESPERSON")).ToString();
                m_CO.terms = reader.GetValue(reader.GetOrdinal("TERMS")).ToString();
                m_CO.custpo = reader.GetValue(reader.GetOrdinal("CUST_PO")).ToString();
                m_CO.contractno = reader.GetValue(reader.GetOrdinal("CONTRACT_NO")).ToString();
                m_CO.curpquoteprice = reader.GetValue(reader.GetOrdinal("CURP_QUOTE_PRICE")).ToString();
                m_CO.custnotes = reader.GetValue(reader.GetOrdinal("CUST_NOTES")).ToString();
                m_CO.char1 = reader.GetValue(reader.GetOrdinal("CHAR1")).ToString();
                m_CO.char2 = reader.GetValue(reader.GetOrdinal("CHAR2")).ToString();
                m_CO.char3 = reader.GetValue(reader.GetOrdinal("CHAR3")).ToString();
                // CHAR4 is the only column trimmed of surrounding white space before it is stored.
                m_CO.char4 = reader.GetValue(reader.GetOrdinal("CHAR4")).ToString().Trim();
                m_CO.pricelistname = reader.GetValue(reader.GetOrdinal("PRICELIST_NAME")).ToString();
                m_CO.custporev = reader.GetValue(reader.GetOrdinal("CUST_PO_REV")).ToString();
                m_CO.contractnorev = reader.GetValue(reader.GetOrdinal("CONTRACT_NO_REV")).ToString();
                m_CO.discount = reader.GetValue(reader.GetOrdinal("DISCOUNT_PERCENT")).ToString();
                m_CO.templatename = reader.GetValue(reader.GetOrdinal("DISCOUNT_SCHEME")).ToString();
                m_CO.date1 = reader.GetValue(reader.GetOrdinal("DATE1")).ToString();
                m_CO.LOGI1 = reader.GetValue(reader.GetOrdinal("LOGI1")).ToString();
            }
            if (!reader.IsClosed)
                reader.Close();
            cmd.Dispose();
        }
        /// <summary>
        /// Rebuilds m_QuoteNotes from scratch. The three Post methods append in a fixed order,
        /// which matches the A, B and C prefixes they give szNoteType. Paint notes come only from
        /// entries already in m_PaintNoteMap, so an empty map adds none.
        /// </summary>
        public void LoadQuoteNotes()
        {
            try
            {
                m_QuoteNotes.Clear();
                PostQuotePaintNotes();
                PostQuoteQualityPlans();
                PostQuoteFactoryNotes();
            }
            catch (Exception ex)
            {
                if (iAppMode == 0)
                    ExceptionHandler.HandleException(iAppMode, ex, "LoadQuoteNotes", "QSRC");
                else
                {
                    ExceptionHandler.WriteLog(ex.Message, "LoadQuoteNotes", "QSRC", ref notifyIcon1, sVNXFile, sPrintStartTime);
                    Environment.Exit(7);
                }
            }
        }
        /// <summary>
        /// Appends one "C - User Note" entry per FACTORY_NOTES row of the loaded file, in category
        /// and then reference order, with an empty szNoteRef.
        /// </summary>
        private void PostQuoteFactoryNotes()
        {
            string szSqlcmd;
            OleDbCommand cmd;
            OleDbDataReader reader;
            try
            {
                szSqlcmd = "Select REFERENCE, TITLE, DESCRIPTION From FACTORY_NOTES ORDER BY CATEGORY_ID, REFERENCE;";
                cmd = new OleDbCommand(szSqlcmd, m_vnxconn);
                reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    typeNote noteInfo = new typeNote
                    {
                        szNoteType = "C - User Note",
                        szNoteCategory = "User Note",
                        szNoteReference = reader.GetValue(reader.GetOrdinal("REFERENCE")).ToString(),
                        szNoteSubject = reader.GetValue(reader.GetOrdinal("TITLE")).ToString(),
                        szNoteText = reader.GetValue(reader.GetOrdinal("DESCRIPTION")).ToString(),
                        szNoteRef = ""
                    };

                    m_QuoteNotes.Add(noteInfo);
                }
                if (!reader.IsClosed)
                    reader.Close();
                cmd.Dispose();
            }
            catch (Exception ex)
            {
                if (iAppMode == 0)
                    ExceptionHandler.HandleException(iAppMode, ex, "PostQuoteFactoryNotes", "QSRC");
                else
                {
                    ExceptionHandler.WriteLog(ex.Message, "PostQuoteFactoryNotes", "QSRC", ref notifyIcon1, sVNXFile, sPrintStartTime);
                    Environment.Exit(7);
                }
            }
        }
        /// <summary>
        /// Turns each m_PaintNoteMap entry into a "A - Paint Procedures" note. Entries are taken in
        /// the SortedList's key order. Example: procedure P, prep Q and paint R give "Procedure :
        /// P\nPaint Prep: Q\nPaint     : R\n\n", followed by GetQPDesc, a blank line and
        /// GetQPFactoryProcedure, both for lQPlanID.
        /// </summary>
        private void PostQuotePaintNotes()
        {
            typeNote noteInfo = new typeNote();
            typePaintNote ptNoteInfo = new typePaintNote();

            try
            {

                foreach (DictionaryEntry de in m_PaintNoteMap)
                {
                    ptNoteInfo = (typePaintNote)de.Value;
                    noteInfo.szNoteType = "A - Paint Procedures";
                    noteInfo.szNoteReference = ptNoteInfo.szNoteRef;
                    noteInfo.szNoteCategory = "Paint Procedure";
                    noteInfo.szNoteSubject = "";
                    noteInfo.szNoteText = "Procedure : ";
                    noteInfo.szNoteText = noteInfo.szNoteText + ptNoteInfo.szProcedure;
                    noteInfo.szNoteText = noteInfo.szNoteText + "\n";
                    noteInfo.szNoteText = noteInfo.szNoteText + "Paint Prep: ";
                    noteInfo.szNoteText = noteInfo.szNoteText + ptNoteInfo.szPrep;
                    noteInfo.szNoteText = noteInfo.szNoteText + "\n";
                    noteInfo.szNoteText = noteInfo.szNoteText + "Paint     : ";
                    noteInfo.szNoteText = noteInfo.szNoteText + ptNoteInfo.szPaint;
                    noteInfo.szNoteText = noteInfo.szNoteText + "\n\n";
                    // The quality plan text is looked up by the lQPlanID that LoadPaintNoteMap
                    // took from the plan tag. An entry without that tag keeps whatever default
                    // lQPlanID typePaintNote has.
                    noteInfo.szNoteText = noteInfo.szNoteText + GetQPDesc(ptNoteInfo.lQPlanID);
                    noteInfo.szNoteText = noteInfo.szNoteText + "\n\n";
                    noteInfo.szNoteText = noteInfo.szNoteText + GetQPFactoryProcedure(ptNoteInfo.lQPlanID);
                    m_QuoteNotes.Add(noteInfo);
                }

            }
            catch (Exception ex)
            {
                if (iAppMode == 0)
                    ExceptionHandler.HandleException(iAppMode, ex, "PostQuotePaintNotes", "QSRC");
                else
                {
                    ExceptionHandler.WriteLog(ex.Message, "PostQuotePaintNotes", "QSRC", ref notifyIcon1, sVNXFile, sPrintStartTime);
                    Environment.Exit(7);
                }
            }
        }
        /// <summary>
        /// Appends one "B - Quality Plans" note per plan linked to the configured factory in MNSS.
        /// The query joins note type, sub note type and plan text, and orders the results by note
        /// type and then plan ID. CONFORMS is stored as szNoteRef and QPREF as the reference.
        /// </summary>
        private void PostQuoteQualityPlans()
        {
            string szSqlcmd;
            System.Data.Common.DbCommand cmd;
            System.Data.IDataReader reader;

            try
            {
                if (!m_bFactory)
                {
                    szSqlcmd = "SELECT QPLANS_LNG.QUALITY_PLAN_ID, NOTETYPE_LNG.NOTE_TYPE,SUBNOTETYPE_LNG.SUB_NOTE_TYPE, QPLANS_LNG.TITLE, ";
                    szSqlcmd += "QPLANS_LNG.DESCRIPTION, QPLANS_LNG.FACTORY_PROCEDURE, QPLANS_LNG.CONFORMS, QPLANS_LNG.QPREF ";
                    szSqlcmd += "FROM NOTETYPE_LNG, SUBNOTETYPE_LNG,QPLANS_LNG, FACTORY_QPLANS_L ";
                    // The language filter is the literal 1 in both query variants. m_LanguageID
                    // does not enter this query.
                    szSqlcmd += "WHERE NOTETYPE_LNG.LANGUAGE_ID = 1";
                    szSqlcmd += " AND SUBNOTETYPE_LNG.LANGUAGE_ID = NOTETYPE_LNG.LANGUAGE_ID ";
                    szSqlcmd += "AND QPLANS_LNG.LANGUAGE_ID = NOTETYPE_LNG.LANGUAGE_ID ";
                    szSqlcmd += "AND NOTETYPE_LNG.NOTE_TYPE_ID = FACTORY_QPLANS_L.NOTE_TYPE_ID ";
                    szSqlcmd += "AND SUBNOTETYPE_LNG.SUB_NOTE_TYPE_ID = FACTORY_QPLANS_L.SUB_NOTE_TYPE_ID ";
                    szSqlcmd += "AND QPLANS_LNG.QUALITY_PLAN_ID = FACTORY_QPLANS_L.QUALITY_PLAN_ID ";
                    szSqlcmd += "AND FACTORY_QPLANS_L.FACTORY_ID = ";
                    szSqlcmd += "?";
                    // Rows whose NOTE_TYPE_ID is 3 are left out in both variants.
                    szSqlcmd += " AND FACTORY_QPLANS_L.NOTE_TYPE_ID <> 3";
                    szSqlcmd += " ORDER BY NOTETYPE_LNG.NOTE_TYPE, QPLANS_LNG.QUALITY_PLAN_ID;";
                }
                else
                {
                    szSqlcmd = "SELECT QPLANS_LNG.QUALITY_PLAN_ID, NOTETYPE_LNG.NOTE_TYPE,SUBNOTETYPE_LNG.SUB_NOTE_TYPE, QPLANS_LNG.TITLE, ";
                    szSqlcmd += "QPLANS_LNG.DESCRIPTION, QPLANS_LNG.FACTORY_PROCEDURE, QPLANS_LNG.CONFORMS, QPLANS_LNG.QPREF ";
                    szSqlcmd += "FROM NOTETYPE_LNG, SUBNOTETYPE_LNG,QPLANS_LNG, FACTORY_QPLANS_L ";
                    szSqlcmd += "WHERE NOTETYPE_LNG.LANGUAGE_ID = 1";
                    szSqlcmd += " AND SUBNOTETYPE_LNG.LANGUAGE_ID = NOTETYPE_LNG.LANGUAGE_ID ";
                    szSqlcmd += "AND QPLANS_LNG.LANGUAGE_ID = NOTETYPE_LNG.LANGUAGE_ID ";
                    szSqlcmd += "AND NOTETYPE_LNG.NOTE_TYPE_ID = FACTORY_QPLANS_L.NOTE_TYPE_ID ";
                    szSqlcmd += "AND SUBNOTETYPE_LNG.SUB_NOTE_TYPE_ID = FACTORY_QPLANS_L.SUB_NOTE_TYPE_ID ";
                    szSqlcmd += "AND QPLANS_LNG.QUALITY_PLAN_ID = FACTORY_QPLANS_L.QUALITY_PLAN_ID ";
                    szSqlcmd += "AND FACTORY_QPLANS_L.FACTORY_ID = ";
                    szSqlcmd += "?";
                    szSqlcmd += " AND FACTORY_QPLANS_L.NOTE_TYPE_ID <> 3";
                    // The only difference from the other branch is this STANDARD_PLAN filter, used
                    // when m_bFactory is true.
                    szSqlcmd += " AND FACTORY_QPLANS_L.STANDARD_PLAN = FALSE ";
                    szSqlcmd += "ORDER BY NOTETYPE_LNG.NOTE_TYPE, QPLANS_LNG.QUALITY_PLAN_ID;";
                }

                // This query runs on the MNSS connection, not on the loaded quote file.
                cmd = m_mnssconn.CreateCommand(); 

                cmd.CommandText = szSqlcmd;
                System.Data.Common.DbParameter factoryParam = cmd.CreateParameter();
                // OLE DB binds "?" placeholders by position, so this single unnamed parameter
                // fills the FACTORY_ID comparison.
                factoryParam.Value = GetParmValueI("Parameters.Pricing.iFactory");
                cmd.Parameters.Add(factoryParam);
                reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    typeNote noteInfo = new typeNote();
                    noteInfo.szNoteType = "B - Quality Plans";
                    noteInfo.szNoteReference = reader.GetValue(reader.GetOrdinal("QPREF")).ToString();
                    noteInfo.szNoteCategory = reader.GetValue(reader.GetOrdinal("NOTE_TYPE")).ToString();
                    noteInfo.szNoteSubject = reader.GetValue(reader.GetOrdinal("TITLE")).ToString();
                    noteInfo.szNoteText = reader.GetValue(reader.GetOrdinal("DESCRIPTION")).ToString();
                    noteInfo.szNoteRef = reader.GetValue(reader.GetOrdinal("CONFORMS")).ToString();
                    m_QuoteNotes.Add(noteInfo);
                }
                if (!reader.IsClosed)
                    reader.Close();
                cmd.Dispose();
            }
            catch (Exception ex)
            {
                if (iAppMode == 0)
                    ExceptionHandler.HandleException(iAppMode, ex, "PostQuoteQualityPlans", "QSRC");
                else
                {
                    ExceptionHandler.WriteLog(ex.Message, "PostQuoteQualityPlans", "QSRC", ref notifyIcon1, sVNXFile, sPrintStartTime);
                    Environment.Exit(7);
                }
            }

        }
        /// <summary>
        /// Reads the paint settings of one CONFIG line and adds them to m_PaintNoteMap. The ID tags
        /// provide the parts of the reference key, and the text tags provide the procedure, prep
        /// and paint text. szline must parse as an Int32; otherwise the FormatException is passed
        /// to the handler and nothing is added.
        /// </summary>
        private void LoadPaintNoteMap(string szline)
        {
            string szSqlcmd;
            typePaintNote ptInfo = new typePaintNote();
            OleDbCommand cmd;
            OleDbDataReader reader;
            long lTag;
            string szValue, szProc, szPrep, szPaint;

            try
            {
                szSqlcmd = "Select CONFIG.LINE as LINE, PARAMTAG, PARAMVALUE FROM CONFIG ";
                szSqlcmd += " WHERE CONFIG.PARAMTAG IN (965221,51974,965219,965222,965218,965220) ";
                szSqlcmd += " AND CONFIG.LINE = ";
                szSqlcmd += "?";
                szSqlcmd += " Order by CONFIG.LINE;";
                cmd = new OleDbCommand(szSqlcmd, m_vnxconn);
                // The name "@line" is not used for binding; OLE DB matches this value to the
                // single "?" by position.
                cmd.Parameters.AddWithValue("@line", Convert.ToInt32(szline));
                reader = cmd.ExecuteReader();
                szValue = "";
                szProc = "";
                szPrep = "";
                szPaint = "";
                while (reader.Read())
                {

                    lTag = Convert.ToInt64(reader.GetValue(reader.GetOrdinal("PARAMTAG")).ToString());
                    szValue = reader.GetValue(reader.GetOrdinal("PARAMVALUE")).ToString();
                    // Empty values are skipped, so a missing ID leaves its part of the key empty
                    // and its numeric field unset.
                    if (szValue != "")
                    {
                        switch (lTag)
                        {
                            case 51974:
                                ptInfo.lQPlanID = Convert.ToInt64(szValue);
                                szProc = szValue;
                                break;
                            case 965218:
                                ptInfo.szProcedure = szValue;
                                break;
                            case 965219:
                                ptInfo.lPrepID = Convert.ToInt64(szValue);
                                szPrep = szValue;
                                break;
                            case 965220:
                                ptInfo.szPrep = szValue;
                                break;
                            case 965221:
                                ptInfo.lPaintID = Convert.ToInt64(szValue);
                                szPaint = szValue;
                                break;
                            case 965222:
                                ptInfo.szPaint = szValue;
                                break;
                            default:
                                break;

                        }
                    }
                }
                // Example: IDs 12, 4 and 7 give the key "12-4-7", and a line with only 12 gives
                // "12--". The key is built from the stored strings, not from the converted
                // numbers.
                ptInfo.szNoteRef = szProc+"-"+szPrep + "-" + szPaint;
                // "--" means none of the three ID tags had a value, so no entry is made. An
                // existing key is never replaced, so the first line that gives a reference keeps
                // it.
                if(ptInfo.szNoteRef!="--" && !m_PaintNoteMap.ContainsKey(ptInfo.szNoteRef))
                    m_PaintNoteMap[ptInfo.szNoteRef] = ptInfo;
                if (!reader.IsClosed)
                    reader.Close();
                cmd.Dispose();
            }
            catch (Exception ex)
            {
                if (iAppMode == 0)
                    ExceptionHandler.HandleException(iAppMode, ex, "LoadPaintNoteMap", "QSRC");
                else
                {
                    ExceptionHandler.WriteLog(ex.Message, "LoadPaintNoteMap", "QSRC", ref notifyIcon1, sVNXFile, sPrintStartTime);
                    Environment.Exit(7);
                }
            }
        }
        /// <summary>
        /// Fills m_CUSTOMER from the ADDRESSES row or rows with CUST_SEQ 1, and the last row read
        /// wins. With no matching row, m_CUSTOMER keeps its earlier values.
        /// </summary>
        private void LoadCUSTOMER()
        {
            OleDbCommand cmd = new OleDbCommand("Select ADDRESSES.* from ADDRESSES where CUST_SEQ = 1;", m_vnxconn);
            OleDbDataReader reader;
            try
            {
                reader = cmd.ExecuteReader();
            }
            catch (OleDbException ex)
            {
                if (iAppMode == 0)
                    ExceptionHandler.HandleException(iAppMode, ex, "LoadCUSTOMER", "QSRC");
                else
                {
                    ExceptionHandler.WriteLog(ex.Message, "LoadCUSTOMER", "QSRC", ref notifyIcon1, sVNXFile, sPrintStartTime);
                    Environment.Exit(7);
                }
                cmd.Dispose();
                // On a failed query m_CUSTOMER is left unchanged and LoadFile goes on to
                // LoadProjectItems.
                return;
            }
            while (reader.Read())
            {
                m_CUSTOMER.name = reader.GetValue(reader.GetOrdinal("NAME")).ToString();
                m_CUSTOMER.address1 = reader.GetValue(reader.GetOrdinal("ADDRESS1")).ToString();
                m_CUSTOMER.address2 = reader.GetValue(reader.GetOrdinal("ADDRESS2")).ToString();
                m_CUSTOMER.address3 = reader.GetValue(reader.GetOrdinal("ADDRESS3")).ToString();
                m_CUSTOMER.address4 = reader.GetValue(reader.GetOrdinal("ADDRESS4")).ToString();
                m_CUSTOMER.city = reader.GetValue(reader.GetOrdinal("CITY")).ToString();
                m_CUSTOMER.state = reader.GetValue(reader.GetOrdinal("STATE")).ToString();
                m_CUSTOMER.zip = reader.GetValue(reader.GetOrdinal("ZIP")).ToString();
                m_CUSTOMER.country = reader.GetValue(reader.GetOrdinal("COUNTRY")).ToString();
                m_CUSTOMER.contact = reader.GetValue(reader.GetOrdinal("CONTACT")).ToString();
            }
            if (!reader.IsClosed)
                reader.Close();
            cmd.Dispose();
        }

    }


    
}
