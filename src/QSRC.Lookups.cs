/*
 * Reads lookup text and values from two database connections and either returns them or stores
 * them in shared fields of the class. Each method follows the same pattern. It builds an SQL
 * string, creates a command on m_mnssconn or m_vnxconn, reads rows, closes the reader and then
 * disposes the command. Any exception ends in the same handler: when iAppMode is non-zero the
 * error is logged and the process exits with code 7, and when it is zero HandleException is called
 * and the method returns whatever it held so far. Several loaders fill shared state (m_ITPHeaders,
 * m_LangControlMap, m_Last5Revs) that other members read later, and most lookups filter by the
 * current m_LanguageID.
 */
namespace ZalvaRia
{
    using System;
    using System.ComponentModel;
    using System.Data.OleDb;
    using System.Collections;
    using System.Data;
    using System.Windows.Forms;



    public partial class QSRC : System.ComponentModel.Component
    {
        /// <summary>
        /// Get ITP Category or Subcategory description.
        /// </summary>
        /// <param name="iID"> Category or Subcategory ID</param>
        /// <param name="Option">1=Category, 2=SubCategory</param>
        /// <returns>Category Name</returns>
        public string getCustomDesc(int iID, int Option)
        {
            // Starts empty, so the method returns "" when the catch path runs in debug mode.
            string sder = "";
            string sMSSQL = "";
            try
            {
                // Any Option other than 1 or 2 matches no case, so sMSSQL stays empty and that
                // empty text is what gets executed.
                switch (Option)
                {
                    case 1:
                        // The alias DESCRIPTIION is read back by this exact spelling, so the alias
                        // and the GetOrdinal call must be changed together.
                        sMSSQL = "SELECT ITP_CATEGORY_LNG.ITP_CATEGORY_DESC AS DESCRIPTIION  FROM ITP_CATEGORY_LNG WHERE ";
                        // The ID and the language are concatenated straight into the SQL, so only
                        // rows in the current m_LanguageID can match.
                        sMSSQL += "ITP_CATEGORY_LNG.ITP_CATEGORY_ID = " + iID.ToString() + " AND LANGUAGE_ID = " + m_LanguageID + " ";
                        break;
                    case 2:
                        sMSSQL = "SELECT ITP_SUBCATEGORY_LNG.ITP_SUBCATEGORY_DESC AS DESCRIPTIION FROM ITP_SUBCATEGORY_LNG WHERE ";
                        sMSSQL += "ITP_SUBCATEGORY_LNG.ITP_SUBCATEGORY_ID= " + iID.ToString() + " AND LANGUAGE_ID = " + m_LanguageID + " ";
                        break;
                }
                System.Data.Common.DbCommand mssqlcom = m_mnssconn.CreateCommand();
                mssqlcom.CommandText = sMSSQL;
                System.Data.IDataReader mssqldr = mssqlcom.ExecuteReader();
                // Only the first row is read, and the value is taken without checking what Read
                // returned. The other lookups in this class loop and keep the last row instead.
                mssqldr.Read();
                sder = mssqldr.GetValue(mssqldr.GetOrdinal("DESCRIPTIION")).ToString();
                // The reader is closed before the command is disposed, so the connection is free
                // for the next command run on it.
                if (mssqldr.IsClosed == false)
                    (mssqldr).Close();
                mssqlcom.Dispose();
            }
            catch (System.Exception ex)
            {
                // In production mode the error is logged with the method and class names and the
                // process exits, so the return is never reached. In debug mode control falls
                // through to return the default.
                if (iAppMode != 0)
                {
                    // Run in production mode
                    ExceptionHandler.WriteLog(ex.Message, "getCustomDesc", "QSRC", ref notifyIcon1, sVNXFile, sPrintStartTime);
                    System.Environment.Exit(7);
                }
                else
                {
                    // Run in  debug mode
                    ExceptionHandler.HandleException(iAppMode, ex, "getCustomDesc", "QSRC");
                }
            }
            return sder;
        }

        /// <summary>
        /// Returns the STANDARD_PLAN flag of a quality plan for the configured factory. It returns
        /// false when no row joins for that plan, factory and language.
        /// </summary>
        private bool IsQPStandard(long qpid)
        {
            bool retval = false;
            string sOLEDB;
            sOLEDB = "SELECT FACTORY_QPLANS_L.STANDARD_PLAN ";
            sOLEDB += "FROM QPLANS_LNG, FACTORY_QPLANS_L ";
            sOLEDB += "WHERE QPLANS_LNG.LANGUAGE_ID = " + m_LanguageID.ToString();
            sOLEDB += " AND QPLANS_LNG.QUALITY_PLAN_ID = FACTORY_QPLANS_L.QUALITY_PLAN_ID ";
            // The factory is the only positional "?" placeholder in the statement. The plan ID and
            // language are concatenated into the text instead.
            sOLEDB += "AND FACTORY_QPLANS_L.FACTORY_ID = ?";
            sOLEDB += " AND FACTORY_QPLANS_L.QUALITY_PLAN_ID = " + qpid.ToString() + ";";

            try
            {
                IDbCommand cmd = m_mnssconn.CreateCommand();
                cmd.CommandText = sOLEDB;
                IDbDataParameter factoryParam = cmd.CreateParameter();
                // The factory value is fetched through GetParmValueI on every call and bound to
                // the single placeholder, so it must be available before this runs.
                factoryParam.Value = GetParmValueI("Parameters.Pricing.iFactory");
                cmd.Parameters.Add(factoryParam);
                IDataReader dr = cmd.ExecuteReader();
                // If several rows match, each one overwrites retval and the last row read decides
                // the result.
                while (dr.Read())
                {
                    retval = Convert.ToBoolean(dr.GetValue(dr.GetOrdinal("STANDARD_PLAN")));
                }
                if (dr.IsClosed == false)
                    (dr).Close();
                cmd.Dispose();
            }

            catch (System.Exception ex)
            {
                if (iAppMode != 0)
                {
                    // Run in production mode
                    ExceptionHandler.WriteLog(ex.Message, "IsQPStandard", "QSRC", ref notifyIcon1, sVNXFile, sPrintStartTime);
                    System.Environment.Exit(7);
                }
                else
                {
                    // Run in  debug mode
                    ExceptionHandler.HandleException(iAppMode, ex, "IsQPStandard", "QSRC");
                }
            }

            return retval;
        }
        /// <summary>
        /// Uses the same join and filters as IsQPStandard but returns TITLE. The result is "" when
        /// nothing matches or when the debug-mode catch path runs.
        /// </summary>
        private string GetQPTitle(long qpid)
        {
            string retval = "";
            string sOLEDB;
            sOLEDB = "SELECT QPLANS_LNG.TITLE ";
            sOLEDB += "FROM QPLANS_LNG, FACTORY_QPLANS_L ";
            sOLEDB += "WHERE QPLANS_LNG.LANGUAGE_ID = " + m_LanguageID.ToString() ;
            sOLEDB += " AND QPLANS_LNG.QUALITY_PLAN_ID = FACTORY_QPLANS_L.QUALITY_PLAN_ID ";
            // The OLE DB placeholder is positional, so the one parameter added below fills it.
            sOLEDB += "AND FACTORY_QPLANS_L.FACTORY_ID = ?";
            sOLEDB += " AND FACTORY_QPLANS_L.QUALITY_PLAN_ID = " + qpid.ToString() + ";";

            try
            {
                IDbCommand cmd = m_mnssconn.CreateCommand();
                cmd.CommandText = sOLEDB;
                IDbDataParameter factoryParam = cmd.CreateParameter();
                factoryParam.Value = GetParmValueI("Parameters.Pricing.iFactory");
                cmd.Parameters.Add(factoryParam);
                IDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    retval = dr.GetValue(dr.GetOrdinal("TITLE")).ToString();
                }
                if (dr.IsClosed == false)
                    (dr).Close();
                cmd.Dispose();
            }

            catch (System.Exception ex)
            {
                if (iAppMode != 0)
                {
                    // Run in production mode
                    ExceptionHandler.WriteLog(ex.Message, "GetQPTitle", "QSRC", ref notifyIcon1, sVNXFile, sPrintStartTime);
                    System.Environment.Exit(7);
                }
                else
                {
                    // Run in  debug mode
                    ExceptionHandler.HandleException(iAppMode, ex, "GetQPTitle", "QSRC");
                }

            }
            return retval;
        }


        /// <summary>
        /// Returns a plan's DESCRIPTION in the current language, or in language 1 when
        /// CheckTranslation reports no translation. Unlike the title lookup, no factory filter
        /// applies.
        /// </summary>
        public string GetQPDesc(long qpid)
        {
            string retval = "";
            string sOLEDB;
            string sDescLangID = m_LanguageID.ToString();
            bool bTranslated = false;

            try
            {
                // Example: with m_LanguageID 3 and CheckTranslation returning false for this plan,
                // sDescLangID becomes "1" and the query asks for language 1.
                bTranslated = CheckTranslation("QPLANS_LNG", "QUALITY_PLAN_ID", qpid.ToString(), m_LanguageID.ToString());
                if (bTranslated == false)
                    sDescLangID = "1";


                sOLEDB = "SELECT QPLANS_LNG.DESCRIPTION ";
                sOLEDB += "FROM QPLANS_LNG ";
                sOLEDB += "WHERE QPLANS_LNG.QUALITY_PLAN_ID = ";
                sOLEDB += qpid.ToString() + " and QPLANS_LNG.LANGUAGE_ID = " + sDescLangID.ToString() + ";";
                // Constructing an OleDbCommand from m_mnssconn requires that connection to be an
                // OleDbConnection, which matches the positional "?" parameters used elsewhere on
                // it.
                OleDbCommand cmd = new OleDbCommand(sOLEDB, m_mnssconn);
                OleDbDataReader dr = cmd.ExecuteReader();
                // The last matching row wins, and with no row the result stays "".
                while (dr.Read())
                {
                    retval = dr.GetValue(dr.GetOrdinal("DESCRIPTION")).ToString();
                }
                if (dr.IsClosed == false)
                    (dr).Close();
                cmd.Dispose();
            }
            catch (System.Exception ex)
            {
                if (iAppMode != 0)
                {
                    // Run in production mode
                    ExceptionHandler.WriteLog(ex.Message, "GetQPDesc", "QSRC", ref notifyIcon1, sVNXFile, sPrintStartTime);
                    System.Environment.Exit(7);
                }
                else
                {
                    // Run in  debug mode
                    ExceptionHandler.HandleException(iAppMode, ex, "GetQPDesc", "QSRC");
                }
            }
            return retval;
        }

        /// <summary>
        /// Returns the plan's FACTORY_PROCEDURE text, using the same language fallback rule as
        /// GetQPDesc.
        /// </summary>
        public string GetQPFactoryProcedure(long qpid)
        {
            string retval = "";
            string sOLEDB;
            long proclangid = m_LanguageID;

            bool bTranslated = false;

            try
            {
                // The translation check looks at QPLANS_LNG for this plan and the current
                // language. A false result switches the query to language 1.
                bTranslated = CheckTranslation("QPLANS_LNG", "QUALITY_PLAN_ID", qpid.ToString(), m_LanguageID.ToString());
                if (bTranslated == false)
                    proclangid = 1;
                sOLEDB = "SELECT QPLANS_LNG.FACTORY_PROCEDURE ";
                sOLEDB += "FROM QPLANS_LNG ";
                sOLEDB += "WHERE QPLANS_LNG.QUALITY_PLAN_ID = ";
                // proclangid is a long here, whereas GetQPDesc keeps its language as a string, but
                // both end up as digits in the SQL text.
                sOLEDB += qpid.ToString() + " and QPLANS_LNG.LANGUAGE_ID = " + proclangid.ToString() + ";";
                OleDbCommand cmd = new OleDbCommand(sOLEDB, m_mnssconn);
                OleDbDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    retval = dr.GetValue(dr.GetOrdinal("FACTORY_PROCEDURE")).ToString();
                }
                if (dr.IsClosed == false)
                    (dr).Close();
                cmd.Dispose();
            }
            catch (System.Exception ex)
            {
                if (iAppMode != 0)
                {
                    // Run in production mode
                    ExceptionHandler.WriteLog(ex.Message, "GetQPFactoryProcedure", "QSRC", ref notifyIcon1, sVNXFile, sPrintStartTime);
                    System.Environment.Exit(7);
                }
                else
                {
                    // Run in  debug mode
                    ExceptionHandler.HandleException(iAppMode, ex, "GetQPFactoryProcedure", "QSRC");
                }
            }
            return retval;
        }

        /// <summary>
        /// Returns the NOTE_TYPE name, in the current language, of the note type linked to the
        /// plan's row for the configured factory.
        /// </summary>
        public string GetQPCategory(long qpid)
        {
            string retval = "";
            string sOLEDB;
            sOLEDB = "SELECT NOTETYPE_LNG.NOTE_TYPE ";
            sOLEDB += "FROM NOTETYPE_LNG, FACTORY_QPLANS_L ";
            sOLEDB += "WHERE NOTETYPE_LNG.LANGUAGE_ID = " + m_LanguageID.ToString();
            // The category name comes through the NOTE_TYPE_ID stored on the factory plan row, not
            // from the plan itself.
            sOLEDB += " AND NOTETYPE_LNG.NOTE_TYPE_ID = FACTORY_QPLANS_L.NOTE_TYPE_ID ";
            // Bound below to the factory value from GetParmValueI, as in IsQPStandard.
            sOLEDB += "AND FACTORY_QPLANS_L.FACTORY_ID = ?";
            sOLEDB += " AND FACTORY_QPLANS_L.QUALITY_PLAN_ID = ";
            sOLEDB += qpid.ToString() + ";";
            try
            {
                IDbCommand cmd = m_mnssconn.CreateCommand();
                cmd.CommandText = sOLEDB;
                IDbDataParameter factoryParam = cmd.CreateParameter();
                factoryParam.Value = GetParmValueI("Parameters.Pricing.iFactory");
                cmd.Parameters.Add(factoryParam);
                IDataReader dr = cmd.ExecuteReader();
                // The last joined row decides the result, and "" is returned when nothing joins.
                while (dr.Read())
                {
                    retval = dr.GetValue(dr.GetOrdinal("NOTE_TYPE")).ToString();
                }
                if (dr.IsClosed == false)
                    (dr).Close();
                cmd.Dispose();
            }
            catch (System.Exception ex)
            {
                if (iAppMode != 0)
                {
                    // Run in production mode
                    ExceptionHandler.WriteLog(ex.Message, "GetQPCategory", "QSRC", ref notifyIcon1, sVNXFile, sPrintStartTime);
                    System.Environment.Exit(7);
                }
                else
                {
                    // Run in  debug mode
                    ExceptionHandler.HandleException(iAppMode, ex, "GetQPCategory", "QSRC");
                }

            }
            return retval;
        }

        //if nothing is returned then it returns the abstract unit.
        public string GetGaugeUnit(string sAbsulteUnit)
        {
            string tmpStr = "";
            // Starts as the input unit so that, when no UOM_S row matches, the input is what comes
            // back.
            string tmpdispUnit = sAbsulteUnit;

            try
            {
                tmpStr = "SELECT UNITS2, UNITS3, UNITS4 ";
                tmpStr += " FROM UOM_S ";
                tmpStr += " WHERE UNITS1 = ?";

                System.Data.Common.DbCommand sqlcom = m_mnssconn.CreateCommand();
                sqlcom.CommandText = tmpStr;
                System.Data.Common.DbParameter unitParam = sqlcom.CreateParameter();
                // A null argument is bound as an empty string rather than as a null parameter
                // value.
                unitParam.Value = (object)sAbsulteUnit ?? "";
                sqlcom.Parameters.Add(unitParam);
                IDataReader sqldr = sqlcom.ExecuteReader();
                while (sqldr.Read())
                {
                    // Only UNITS4 is taken from the row. If several rows share UNITS1, the last
                    // one read wins.
                    tmpdispUnit = sqldr.GetValue(sqldr.GetOrdinal("UNITS4")).ToString();
                }
            }
            catch (System.Exception ex)
            {
                if (iAppMode != 0)
                {
                    // Run in production mode
                    ExceptionHandler.WriteLog(ex.Message, "GetGaugeUnit", "QSRC", ref notifyIcon1, sVNXFile, sPrintStartTime);
                    System.Environment.Exit(7);
                }
                else
                {
                    // Run in  debug mode
                    ExceptionHandler.HandleException(iAppMode, ex, "GetGaugeUnit", "QSRC");
                }
            }
            // Example: a row whose UNITS4 is empty leaves tmpdispUnit as "", and the input unit is
            // returned. With no row at all, tmpdispUnit already equals the input.
            if (tmpdispUnit != "") return tmpdispUnit; else return sAbsulteUnit;
        }

        /// <summary>
        /// Fills Dc with the option values of one ITP option. It uses m_vnxconn and shapes the
        /// criteria text differently when m_bFactory is set.
        /// </summary>
        public void GetITPValues(ref typeITPOptions Dc, int iOptionId, int iITPId)
        {
            string sOLEDB;
            try
            {
                sOLEDB = "SELECT ITP_OPTION_ID, ITP_TO_DOCUMENT, ITP_TO_RECORD, ITP_PERCENTAGE,";
                // The statement contains a tab character before SAMPLING_PLAN, which SQL treats as
                // whitespace.
                sOLEDB += "ITP_ORG1_WH, ITP_ORG2_WH,ITP_ORG3_WH , ACCEPT_CRITERIA,REVISION\t,SAMPLING_PLAN , ITP_PROCEDURE FROM QUOTE_ITP_OPTIONWH WHERE ITP_ID = ";
                sOLEDB += iITPId.ToString();
                sOLEDB += " AND ITP_OPTION_ID = " + iOptionId.ToString();
                OleDbCommand cmd = new OleDbCommand(sOLEDB, m_vnxconn);
                OleDbDataReader dr = cmd.ExecuteReader();
                // The fields are blanked before reading, so a missing row leaves them empty.
                // sSamplePlan is not cleared here, so with no matching row it keeps whatever Dc
                // already held.
                Dc.sDoc = "";
                Dc.sRec = "";
                Dc.dPercent = "";
                Dc.sORG1WH = "";
                Dc.sORG2WH = "";
                Dc.sORG3WH = "";
                Dc.sCritria = "";
                Dc.sRev = "";
                Dc.sIProcedure = "";
                while (dr.Read())
                {
                    string sAccept = dr.GetValue(dr.GetOrdinal("ACCEPT_CRITERIA")).ToString();
                    string sProcedure = dr.GetValue(dr.GetOrdinal("ITP_PROCEDURE")).ToString();

                    Dc.sDoc = dr.GetValue(dr.GetOrdinal("ITP_TO_DOCUMENT")).ToString();
                    Dc.sRec = dr.GetValue(dr.GetOrdinal("ITP_TO_RECORD")).ToString();
                    Dc.dPercent = dr.GetValue(dr.GetOrdinal("ITP_PERCENTAGE")).ToString();
                    Dc.sORG1WH = dr.GetValue(dr.GetOrdinal("ITP_ORG1_WH")).ToString();
                    Dc.sORG2WH = dr.GetValue(dr.GetOrdinal("ITP_ORG2_WH")).ToString();
                    Dc.sORG3WH = dr.GetValue(dr.GetOrdinal("ITP_ORG3_WH")).ToString();
                    // In non-factory mode the criteria is the acceptance text. Factory mode builds
                    // it in the block below.
                    if (m_bFactory == false)
                        Dc.sCritria = sAccept;
                    Dc.sRev = dr.GetValue(dr.GetOrdinal("REVISION")).ToString();
                    Dc.sSamplePlan = dr.GetValue(dr.GetOrdinal("SAMPLING_PLAN")).ToString();
                    Dc.sIProcedure = sProcedure;

                    // Example: procedure "P1" with acceptance "A" gives "P1[A]". Procedure "None"
                    // with acceptance "A" gives "[A]" when sCritria started empty. Procedure "P1"
                    // with empty acceptance gives "P1".
                    if (m_bFactory)
                    {
                        // factory copies show the procedure with the criteria in brackets
                        if (sProcedure != "" && sProcedure != "None" && sProcedure != "-")
                            Dc.sCritria = sProcedure;
                        if (sAccept != "")
                            Dc.sCritria = Dc.sCritria + "[" + sAccept + "]";
                    }
                    else
                    {
                        // A non-empty acceptance text replaces the criteria. An empty one leaves
                        // the value set at the earlier assignment.
                        if (sAccept != "")
                            Dc.sCritria = sAccept;
                    }
                }
                if (dr.IsClosed == false)
                    (dr).Close();
                cmd.Dispose();
            }
            catch (System.Exception ex)
            {
                if (iAppMode != 0)
                {
                    // Run in production mode
                    ExceptionHandler.WriteLog(ex.Message, "GetITPValues", "QSRC", ref notifyIcon1, sVNXFile, sPrintStartTime);
                    System.Environment.Exit(7);
                }
                else
                {
                    // Run in  debug mode
                    ExceptionHandler.HandleException(iAppMode, ex, "GetITPValues", "QSRC");
                }
            }
        }

        /// <summary>
        /// Translates a sampling plan text from its language 1 wording into iLanguageID. If no
        /// translation is found, it returns the input text unchanged.
        /// </summary>
        public string getTrans_SamplePlan(string sValue, long iLanguageID)
        {
            string sTrans = "";
            string sMSSQL;
            try
            {
                // An empty or null input returns "" before any query runs. The return happens
                // inside try, so no cleanup code is skipped here.
                if (sValue == "" || sValue == null)
                    return "";
                sMSSQL = "SELECT ITP_SAMPLING FROM ITP_SAMPLING_PLAN_LNG WHERE LANGUAGE_ID =  " + iLanguageID + " AND ";
                // The subquery maps the given text to its sampling ID, looking only at language 1
                // rows. The outer query then fetches that ID's text in the requested language.
                sMSSQL += "ITP_SAMPLING_ID = (SELECT ITP_SAMPLING_ID FROM ITP_SAMPLING_PLAN_LNG WHERE ITP_SAMPLING = ? AND LANGUAGE_ID = 1 )";
                System.Data.Common.DbCommand mssqlcom = m_mnssconn.CreateCommand();
                mssqlcom.CommandText = sMSSQL;
                System.Data.Common.DbParameter samplingParam = mssqlcom.CreateParameter();
                // The text is bound as a parameter, while the language ID is concatenated into the
                // SQL.
                samplingParam.Value = sValue;
                mssqlcom.Parameters.Add(samplingParam);
                System.Data.IDataReader mssqldr = mssqlcom.ExecuteReader();
                while (mssqldr.Read())
                {
                    sTrans = mssqldr.GetValue(mssqldr.GetOrdinal("ITP_SAMPLING")).ToString();
                }
                if (mssqldr.IsClosed == false)
                    (mssqldr).Close();
                mssqlcom.Dispose();
                // fall back to the untranslated text
                if (sTrans == "")
                    sTrans = sValue;
            }
            catch (System.Exception ex)
            {
                if (iAppMode != 0)
                {
                    // Run in production mode
                    ExceptionHandler.WriteLog(ex.Message, "getTrans_SamplePlan", "QSRC", ref notifyIcon1, sVNXFile, sPrintStartTime);
                    System.Environment.Exit(7);
                }
                else
                {
                    // Run in  debug mode
                    ExceptionHandler.HandleException(iAppMode, ex, "getTrans_SamplePlan", "QSRC");
                }
            }
            return sTrans;
        }

        /// <summary>
        /// Returns the option IDs of one ITP as a comma-separated list in ascending order. For
        /// example, rows 2, 5 and 7 give "2,5,7", and no rows give "".
        /// </summary>
        public string getITPOptions(int iITPId)
        {
            string sOptions = "";
            string sOLEDB;
            try
            {
                sOLEDB = "SELECT ITP_OPTION_ID FROM QUOTE_ITP_DETAIL WHERE ITP_ID = ";
                sOLEDB += iITPId.ToString() + " ORDER BY ITP_OPTION_ID ";
                OleDbCommand cmd = new OleDbCommand(sOLEDB, m_vnxconn);
                OleDbDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    sOptions += dr.GetValue(dr.GetOrdinal("ITP_OPTION_ID")).ToString();
                    sOptions += ",";
                }
                // drop the trailing comma
                if (sOptions.Length > 0)
                    sOptions = sOptions.Substring(0, sOptions.Length - 1);
                if (dr.IsClosed == false)
                    (dr).Close();
                cmd.Dispose();
            }
            catch (System.Exception ex)
            {
                if (iAppMode != 0)
                {
                    // Run in production mode
                    ExceptionHandler.WriteLog(ex.Message, "getITPOptions", "QSRC", ref notifyIcon1, sVNXFile, sPrintStartTime);
                    System.Environment.Exit(7);
                }
                else
                {
                    // Run in  debug mode
                    ExceptionHandler.HandleException(iAppMode, ex, "getITPOptions", "QSRC");
                }
            }
            return sOptions;
        }

        /// <summary>
        /// Loads one ITP header row from m_vnxconn into the shared m_ITPHeaders. The fields are not
        /// reset first, so when no row matches they keep the values of an earlier load.
        /// </summary>
        public void LoadITPHeadersInfo(int iITP_ID)
        {
            string sOLEDB;
            try
            {
                sOLEDB = "SELECT ITP_ID,ITP_TYPE_ID,ITP_DESIGNATION, ITP_TITLE,ITP_ORG1_NAME,";
                sOLEDB += "ITP_ORG2_NAME,ITP_ORG3_NAME,ITP_ORG1_CONTACT,ITP_ORG2_CONTACT,ITP_ORG3_CONTACT,";
                sOLEDB += "ITP_ORG1_SCHEDULE,ITP_ORG2_SCHEDULE,ITP_ORG3_SCHEDULE,ITP_COMMENT,ITP_PARTIAL_INSPECT,ITP_PERCENT_INSPECT, ";
                sOLEDB += "ITP_FINAL_INSPECT,ITP_RELEASE_NOTE, ITP_REVISION ";
                sOLEDB += "FROM QUOTE_ITP_HEADER WHERE ITP_ID = ";
                // The int ID is appended to the text directly, without a parameter.
                sOLEDB += iITP_ID;
                OleDbCommand cmd = new OleDbCommand(sOLEDB, m_vnxconn);
                OleDbDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    // The ID and type are parsed as short, so a value outside short's range or a
                    // null column throws and control goes to the catch block.
                    m_ITPHeaders.nITP_ID = short.Parse(dr.GetValue(dr.GetOrdinal("ITP_ID")).ToString());
                    m_ITPHeaders.nITP_TYPE_ID = short.Parse(dr.GetValue(dr.GetOrdinal("ITP_TYPE_ID")).ToString());
                    m_ITPHeaders.sIDesignation = dr.GetValue(dr.GetOrdinal("ITP_DESIGNATION")).ToString();
                    m_ITPHeaders.sITitle = dr.GetValue(dr.GetOrdinal("ITP_TITLE")).ToString();
                    m_ITPHeaders.sORG1name = dr.GetValue(dr.GetOrdinal("ITP_ORG1_NAME")).ToString();
                    m_ITPHeaders.sORG2name = dr.GetValue(dr.GetOrdinal("ITP_ORG2_NAME")).ToString();
                    m_ITPHeaders.sORG3name = dr.GetValue(dr.GetOrdinal("ITP_ORG3_NAME")).ToString();
                    m_ITPHeaders.sORG1Contact = dr.GetValue(dr.GetOrdinal("ITP_ORG1_CONTACT")).ToString();
                    m_ITPHeaders.sORG2Contact = dr.GetValue(dr.GetOrdinal("ITP_ORG2_CONTACT")).ToString();
                    m_ITPHeaders.sORG3Contact = dr.GetValue(dr.GetOrdinal("ITP_ORG3_CONTACT")).ToString();
                    m_ITPHeaders.sORG1Schedule = dr.GetValue(dr.GetOrdinal("ITP_ORG1_SCHEDULE")).ToString();
                    m_ITPHeaders.sORG2Schedule = dr.GetValue(dr.GetOrdinal("ITP_ORG2_SCHEDULE")).ToString();
                    m_ITPHeaders.sORG3Schedule = dr.GetValue(dr.GetOrdinal("ITP_ORG3_SCHEDULE")).ToString();
                    m_ITPHeaders.sComment = dr.GetValue(dr.GetOrdinal("ITP_COMMENT")).ToString();
                    m_ITPHeaders.sPartialInsp = dr.GetValue(dr.GetOrdinal("ITP_PARTIAL_INSPECT")).ToString();
                    m_ITPHeaders.sPercentInsp = dr.GetValue(dr.GetOrdinal("ITP_PERCENT_INSPECT")).ToString();
                    // The final-inspection column feeds sInsp_RealeaseNotes, and the release-note
                    // column feeds sRealeaseNotes_Packing.
                    m_ITPHeaders.sInsp_RealeaseNotes = dr.GetValue(dr.GetOrdinal("ITP_FINAL_INSPECT")).ToString();
                    m_ITPHeaders.sRealeaseNotes_Packing = dr.GetValue(dr.GetOrdinal("ITP_RELEASE_NOTE")).ToString();
                    // The column was selected as ITP_REVISION. The data reader's GetOrdinal falls
                    // back to a case-insensitive match, which lets this mixed-case name resolve.
                    m_ITPHeaders.sRev = dr.GetValue(dr.GetOrdinal("ITP_Revision")).ToString();
                }
                if (dr.IsClosed == false)
                    (dr).Close();
                cmd.Dispose();
            }
            catch (System.Exception ex)
            {
                if (iAppMode != 0)
                {
                    // Run in production mode
                    ExceptionHandler.WriteLog(ex.Message, "LoadITPHeadersInfo", "QSRC", ref notifyIcon1, sVNXFile, sPrintStartTime);
                    System.Environment.Exit(7);
                }
                else
                {
                    // Run in  debug mode
                    ExceptionHandler.HandleException(iAppMode, ex, "LoadITPHeadersInfo", "QSRC");
                }
            }
        }

        /// <summary>
        /// Rebuilds m_LangControlMap from PARM_LANGUAGE_L, with one typeLangControl per row keyed
        /// by PARMNAME.
        /// </summary>
        public void LoadLanguageControl()
        {
            string sMSSQL;
            string sParmName;
            try
            {
                // The map is cleared before the query. A failure partway through therefore leaves
                // it holding only the rows added before the error, in debug mode.
                m_LangControlMap.Clear();
                sMSSQL = "SELECT PARMNAME,ENCODEDPARMNAME,ENCODEDTABLE,ENCODEDFIELD,DECODEDFIELD,USEGENERICBOOL from PARM_LANGUAGE_L ORDER BY PARMNAME;";
                sParmName = "";
                System.Data.Common.DbCommand mssqlcom = m_mnssconn.CreateCommand();
                mssqlcom.CommandText = sMSSQL;
                System.Data.IDataReader mssqldr = mssqlcom.ExecuteReader();
                while (mssqldr.Read())
                {
                    // A new object is created for every row so that each map entry keeps its own
                    // values.
                    typeLangControl langControl = new typeLangControl();
                    sParmName = mssqldr.GetValue(mssqldr.GetOrdinal("PARMNAME")).ToString();
                    langControl.EncodedParm = mssqldr.GetValue(mssqldr.GetOrdinal("ENCODEDPARMNAME")).ToString();
                    langControl.EncodedTable = mssqldr.GetValue(mssqldr.GetOrdinal("ENCODEDTABLE")).ToString();
                    langControl.EncodedField = mssqldr.GetValue(mssqldr.GetOrdinal("ENCODEDFIELD")).ToString();
                    langControl.DecodedField = mssqldr.GetValue(mssqldr.GetOrdinal("DECODEDFIELD")).ToString();
                    // The flag goes through its text form. Convert.ToBoolean accepts only "True"
                    // or "False" in any case, which is what a boolean column's ToString gives. Any
                    // other text throws.
                    langControl.IsGeneric = System.Convert.ToBoolean(mssqldr.GetValue(mssqldr.GetOrdinal("USEGENERICBOOL")).ToString());
                    m_LangControlMap.Add(sParmName, langControl);
                }
                if (mssqldr.IsClosed == false)
                    (mssqldr).Close();
                mssqlcom.Dispose();
            }
            catch (System.Exception ex)
            {
                if (iAppMode != 0)
                {
                    // Run in production mode
                    ExceptionHandler.WriteLog(ex.Message, "LoadLanguageControl", "QSRC", ref notifyIcon1, sVNXFile, sPrintStartTime);
                    System.Environment.Exit(7);
                }
                else
                {
                    // Run in  debug mode
                    ExceptionHandler.HandleException(iAppMode, ex, "LoadLanguageControl", "QSRC");
                }
            }
        }

        /// <summary>
        /// Evaluates a fifth-degree polynomial in dblPctTravel using coefficients from CURVEFIT_S
        /// and scales the result by 100. It returns 0 when the curve has no row.
        /// </summary>
        public double CalcPctCv(long pCurveID, double dblPctTravel)
        {
            // The capacity of 6 does not limit anything. Every row read appends six more
            // coefficients.
            ArrayList marr_FitCoefficients = new ArrayList(6);
            double retval = 0;
            string tmpstr = "";
            double CVTransPoint;

            try
            {
                tmpstr = "SELECT * FROM CURVEFIT_S WHERE CV_CURVE_ID = ";
                tmpstr += pCurveID.ToString();
                tmpstr += ";";
                System.Data.Common.DbCommand cmd = m_mnssconn.CreateCommand();
                cmd.CommandText = tmpstr;
                IDataReader dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    CVTransPoint = System.Convert.ToDouble(dr.GetValue(dr.GetOrdinal("TRANSITIONPOINTTRAVEL")).ToString());
                    // A travel at or below the row's transition point selects the LOW
                    // coefficients, and anything above it selects HIGH.
                    if (dblPctTravel <= CVTransPoint)
                    {
                        marr_FitCoefficients.Add(System.Convert.ToDouble(dr.GetValue(dr.GetOrdinal("LOW0")).ToString()));
                        marr_FitCoefficients.Add(System.Convert.ToDouble(dr.GetValue(dr.GetOrdinal("LOW1")).ToString()));
                        marr_FitCoefficients.Add(System.Convert.ToDouble(dr.GetValue(dr.GetOrdinal("LOW2")).ToString()));
                        marr_FitCoefficients.Add(System.Convert.ToDouble(dr.GetValue(dr.GetOrdinal("LOW3")).ToString()));
                        marr_FitCoefficients.Add(System.Convert.ToDouble(dr.GetValue(dr.GetOrdinal("LOW4")).ToString()));
                        marr_FitCoefficients.Add(System.Convert.ToDouble(dr.GetValue(dr.GetOrdinal("LOW5")).ToString()));
                    }
                    else
                    {
                        marr_FitCoefficients.Add(System.Convert.ToDouble(dr.GetValue(dr.GetOrdinal("HIGH0")).ToString()));
                        marr_FitCoefficients.Add(System.Convert.ToDouble(dr.GetValue(dr.GetOrdinal("HIGH1")).ToString()));
                        marr_FitCoefficients.Add(System.Convert.ToDouble(dr.GetValue(dr.GetOrdinal("HIGH2")).ToString()));
                        marr_FitCoefficients.Add(System.Convert.ToDouble(dr.GetValue(dr.GetOrdinal("HIGH3")).ToString()));
                        marr_FitCoefficients.Add(System.Convert.ToDouble(dr.GetValue(dr.GetOrdinal("HIGH4")).ToString()));
                        marr_FitCoefficients.Add(System.Convert.ToDouble(dr.GetValue(dr.GetOrdinal("HIGH5")).ToString()));
                    }
                }
                if (dr.IsClosed == false)
                    (dr).Close();
                cmd.Dispose();
                double sum = 0;
                // Coefficients are always added in groups of six, so a non-zero count guarantees
                // that indexes 0 to 5 exist. Only the first row's six are used.
                if (marr_FitCoefficients.Count > 0)
                {
                    for (int i = 0; i < 6; i++)
                    {
                        // Example: coefficients 0.1, 0.5, 0, 0, 0, 0 with travel 0.8 give 0.1 +
                        // 0.5 × 0.8 = 0.5, which returns 50.
                        sum += (double)marr_FitCoefficients[i] * Math.Pow(dblPctTravel, i);
                    }
                }
                retval = sum * 100;
            }
            catch (System.Exception ex)
            {
                if (iAppMode != 0)
                {
                    // Run in production mode
                    ExceptionHandler.WriteLog(ex.Message, "CalcPctCv", "QSRC", ref notifyIcon1, sVNXFile, sPrintStartTime);
                    System.Environment.Exit(7);
                }
                else
                {
                    // Run in  debug mode
                    ExceptionHandler.HandleException(iAppMode, ex, "CalcPctCv", "QSRC");
                }
            }
            return retval;
        }
        /// <summary>
        /// Loads every revision header of a line from m_vnxconn into m_Last5Revs, newest revision
        /// first. The query itself does not limit the count to five.
        /// </summary>
        private void LoadLast5Revs(string szline)
        {
            typeRevision tmprevhis = new typeRevision();
            string tmpStr = "";


            try
            {
                tmpStr = "Select CO_LINE_REV_HEADER.REVISION, CO_LINE_REV_HEADER.REV_INDEX, CO_LINE_REV_HEADER.REV_INDEX_DATE, CO_LINE_REV_HEADER.REV_DATE, CO_LINE_REV_HEADER.REV_USER, CO_LINE_REV_HEADER.REV_DESC ";
                tmpStr += "from CO_LINE_REV_HEADER ";
                tmpStr += "where CO_LINE_REV_HEADER.LINE = ?";
                tmpStr += " ORDER BY CO_LINE_REV_HEADER.REVISION DESC;";

                OleDbCommand cmd = new OleDbCommand(tmpStr, m_vnxconn);
                // OLE DB binds parameters by position, so the "?" name only serves as a label for
                // the single placeholder.
                cmd.Parameters.AddWithValue("?", szline);
                OleDbDataReader dr;
                dr = cmd.ExecuteReader();
                // The list is cleared only after the query has run, so if the query throws, the
                // previous contents remain.
                m_Last5Revs.Clear();
                while (dr.Read())
                {
                    // The revision must fit in a 16-bit integer, or the conversion throws and
                    // control goes to the catch block.
                    tmprevhis.nRevision = System.Convert.ToInt16(dr.GetValue(dr.GetOrdinal("REVISION")).ToString());
                    tmprevhis.szUserRevision = dr.GetValue(dr.GetOrdinal("REV_INDEX")).ToString();

                    tmprevhis.szUserRevisionDate = dr.GetValue(dr.GetOrdinal("REV_INDEX_DATE")).ToString();
                    if (tmprevhis.szUserRevisionDate != "" && tmprevhis.szUserRevisionDate.Length > 0)
                    {
                        // Keeps only the text before the first space of the index date, dropping
                        // the time part from the date text.
                        tmprevhis.szUserRevisionDate = tmprevhis.szUserRevisionDate.Substring(0, tmprevhis.szUserRevisionDate.IndexOf(' '));
                    }

                    tmprevhis.szRevDate = dr.GetValue(dr.GetOrdinal("REV_DATE")).ToString();
                    tmprevhis.szRevUser = dr.GetValue(dr.GetOrdinal("REV_USER")).ToString();
                    tmprevhis.szRevDesc = dr.GetValue(dr.GetOrdinal("REV_DESC")).ToString();
                    // These fields are blanked for every row because this query does not supply
                    // them.
                    tmprevhis.szPropertyName = "";
                    tmprevhis.szOldValue = "";
                    tmprevhis.szNewValue = "";
                    m_Last5Revs.Add(tmprevhis);
                }

                if (dr.IsClosed == false)
                    (dr).Close();
                cmd.Dispose();
            }
            catch (System.Exception ex)
            {
                if (iAppMode != 0)
                {
                    // Run in production mode
                    ExceptionHandler.WriteLog(ex.Message, "LoadLast5Revs", "QSRC", ref notifyIcon1, sVNXFile, sPrintStartTime);
                    System.Environment.Exit(7);
                }
                else
                {
                    // Run in  debug mode
                    ExceptionHandler.HandleException(iAppMode, ex, "LoadLast5Revs", "QSRC");
                }
            }
        }


        //This will pull in the current components for a configured line.
        public void LoadItemComponentCharges(string szline)
        {
            try
            {

                // The branch depends on m_currentline.product: "1", "2" and "10" each have their
                // own loader.
                if (m_currentline.product == "1")
                    LoadCvComponentCharges(szline);
                if (m_currentline.product == "2")
                    LoadLvComponentCharges(szline);
                if (m_currentline.product == "10")
                    LoadReguComponentCharges(szline);
                // Any other product value, including null, goes to the accessory loader, so
                // exactly one loader runs for each call.
                if (m_currentline.product != "1" && m_currentline.product != "2" && m_currentline.product != "10")
                    LoadAccyItemComponentCharges(szline);
            }
            catch (System.Exception ex)
            {
                // The loaders are called inside this try block, so any exception they let escape
                // is handled here under this method's name.
                if (iAppMode != 0)
                {
                    // Run in production mode
                    ExceptionHandler.WriteLog(ex.Message, "LoadItemComponentCharges", "QSRC", ref notifyIcon1, sVNXFile, sPrintStartTime);
                    System.Environment.Exit(7);
                }
                else
                {
                    // Run in  debug mode
                    ExceptionHandler.HandleException(iAppMode, ex, "LoadItemComponentCharges", "QSRC");
                }
            }
        }
    }
}
