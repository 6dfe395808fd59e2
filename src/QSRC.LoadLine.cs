/*
 * Loads order lines and the data of one selected line from two OleDb connections into this
 * component's shared collections. LoadProjectItems fills m_CO_LINES from CO_LINE, and LoadLine
 * then runs a fixed sequence for one line: it picks m_currentline, fills m_CONFIG, merges user
 * revision data into it, loads revision detail rows, and builds item notes. Later steps read what
 * earlier steps stored, so the call order inside LoadLine matters. Every method catches its own
 * exceptions: with iAppMode 0 the error is passed to ExceptionHandler.HandleException and loading
 * goes on, and otherwise it is logged and the process exits with code 7.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ZalvaRia
{
    public partial class QSRC : System.ComponentModel.Component
    {
        // LoadProjectItems
        //
        /* June 16 2020 1.0.0.0
         * Moved this from QFormsSourcedFunctions
         */ 
        public void LoadProjectItems()
        {
            OleDbCommand reader_cmd;
            OleDbDataReader reader;

            // typeCO_LINE has to be a struct, because this local is never created with new, so
            // each field must be assigned before the value is first used.
            typeCO_LINE CO_LINE;

            try
            {
                // Rows come back sorted by INTE1, so m_CO_LINES keeps that order for callers that
                // walk it by index.
                reader_cmd = new OleDbCommand("Select * from CO_LINE ORDER BY INTE1;", m_vnxconn);
                reader = reader_cmd.ExecuteReader();

                // The list is cleared only after ExecuteReader succeeds, so a failed query leaves
                // the previous lines in place.
                m_CO_LINES.Clear();
                // The same struct local is reused for every row, so every field is reset to ""
                // first; otherwise a column that is empty in this row would carry over the value
                // from the row before.
                while (reader.Read())
                {
                    // Clear the temp structure
                    CO_LINE.lineno = "";
                    CO_LINE.product = "";
                    CO_LINE.description = "";
                    CO_LINE.qty = "";
                    CO_LINE.uom = "";
                    CO_LINE.curpextprice = "";
                    CO_LINE.char4 = "";
                    CO_LINE.inte1 = "";
                    CO_LINE.inte2 = "";
                    CO_LINE.linestatus = "";
                    CO_LINE.configversion = "";
                    CO_LINE.sizeocxversion = "";
                    CO_LINE.sizedbversion = "";
                    CO_LINE.priceocxversion = "";
                    CO_LINE.pricedbversion = "";
                    CO_LINE.sizingnotes = "";
                    CO_LINE.date2 = "";
                    CO_LINE.configstatus = "";
                    CO_LINE.selectionnotes = "";
                    CO_LINE.guli = "";

                    // A database null becomes "" through ToString, so null and empty columns both
                    // leave the field at "". A column name that is missing from the table makes
                    // GetOrdinal throw and ends the whole load.
                    if (reader.GetValue(reader.GetOrdinal("LINE_NO")).ToString() != "") CO_LINE.lineno = reader.GetValue(reader.GetOrdinal("LINE_NO")).ToString();
                    if (reader.GetValue(reader.GetOrdinal("PRODUCT")).ToString() != "") CO_LINE.product = reader.GetValue(reader.GetOrdinal("PRODUCT")).ToString();
                    if (reader.GetValue(reader.GetOrdinal("DESCRIPTION")).ToString() != "") CO_LINE.description = reader.GetValue(reader.GetOrdinal("DESCRIPTION")).ToString();
                    if (reader.GetValue(reader.GetOrdinal("QTY")).ToString() != "") CO_LINE.qty = reader.GetValue(reader.GetOrdinal("QTY")).ToString();
                    if (reader.GetValue(reader.GetOrdinal("U_M")).ToString() != "") CO_LINE.uom = reader.GetValue(reader.GetOrdinal("U_M")).ToString();
                    if (reader.GetValue(reader.GetOrdinal("CURP_EXT_PRICE")).ToString() != "") CO_LINE.curpextprice = reader.GetValue(reader.GetOrdinal("CURP_EXT_PRICE")).ToString();
                    if (reader.GetValue(reader.GetOrdinal("CHAR4")).ToString() != "") CO_LINE.char4 = reader.GetValue(reader.GetOrdinal("CHAR4")).ToString();
                    if (reader.GetValue(reader.GetOrdinal("INTE1")).ToString() != "") CO_LINE.inte1 = reader.GetValue(reader.GetOrdinal("INTE1")).ToString();
                    if (reader.GetValue(reader.GetOrdinal("INTE2")).ToString() != "") CO_LINE.inte2 = reader.GetValue(reader.GetOrdinal("INTE2")).ToString();
                    if (reader.GetValue(reader.GetOrdinal("LINE_STATUS")).ToString() != "") CO_LINE.linestatus = reader.GetValue(reader.GetOrdinal("LINE_STATUS")).ToString();
                    if (reader.GetValue(reader.GetOrdinal("CONFIG_VERSION")).ToString() != "") CO_LINE.configversion = reader.GetValue(reader.GetOrdinal("CONFIG_VERSION")).ToString();
                    if (reader.GetValue(reader.GetOrdinal("SIZEOCX_VERSION")).ToString() != "") CO_LINE.sizeocxversion = reader.GetValue(reader.GetOrdinal("SIZEOCX_VERSION")).ToString();
                    if (reader.GetValue(reader.GetOrdinal("SIZEDB_VERSION")).ToString() != "") CO_LINE.sizedbversion = reader.GetValue(reader.GetOrdinal("SIZEDB_VERSION")).ToString();
                    if (reader.GetValue(reader.GetOrdinal("PRICEOCX_VERSION")).ToString() != "") CO_LINE.priceocxversion = reader.GetValue(reader.GetOrdinal("PRICEOCX_VERSION")).ToString();
                    if (reader.GetValue(reader.GetOrdinal("PRICEDB_VERSION")).ToString() != "") CO_LINE.pricedbversion = reader.GetValue(reader.GetOrdinal("PRICEDB_VERSION")).ToString();
                    if (reader.GetValue(reader.GetOrdinal("SIZING_NOTES")).ToString() != "") CO_LINE.sizingnotes = reader.GetValue(reader.GetOrdinal("SIZING_NOTES")).ToString();
                    if (reader.GetValue(reader.GetOrdinal("DATE2")).ToString() != "") CO_LINE.date2 = reader.GetValue(reader.GetOrdinal("DATE2")).ToString();
                    if (reader.GetValue(reader.GetOrdinal("CONFIG_STATUS")).ToString() != "") CO_LINE.configstatus = reader.GetValue(reader.GetOrdinal("CONFIG_STATUS")).ToString();

                    // 06/16 added groupline flag
                    if (reader.GetValue(reader.GetOrdinal("GULI")).ToString() != "") CO_LINE.guli = reader.GetValue(reader.GetOrdinal("GULI")).ToString();

                    // SELECTION_NOTES is the only column read inside its own try, so a table
                    // without it still loads and selectionnotes stays "".
                    try
                    {
                        if (reader.GetValue(reader.GetOrdinal("SELECTION_NOTES")).ToString() != "") CO_LINE.selectionnotes = reader.GetValue(reader.GetOrdinal("SELECTION_NOTES")).ToString();
                    }
                    catch (Exception)
                    {
                        // do nothing
                    }

                    // Adding the struct stores a copy, so resetting CO_LINE for the next row does
                    // not change entries that are already in the list.
                    m_CO_LINES.Add(CO_LINE);
                }
                // The reader is closed before the command is disposed, and only on the normal
                // path.
                if (!reader.IsClosed) reader.Close();
                reader_cmd.Dispose();

            }
            catch (Exception exp)
            {
                // iAppMode selects the error path: 0 reports the exception and returns, and any
                // other value logs it with the tray icon and file details and then ends the
                // process with exit code 7.
                if (iAppMode == 0)
                    ExceptionHandler.HandleException(iAppMode, exp, "LoadProjectItems", "QSRC");
                else
                {
                    ExceptionHandler.WriteLog(exp.Message, "LoadProjectItems", "QSRC", ref notifyIcon1, sVNXFile, sPrintStartTime);
                    Environment.Exit(7);          // to indicate error during LoadProjectItems
                }
            }
        }

        // SetCurrentLine
        //
        /* June 16 2020 1.0.0.0
         * Moved this from QFormsSourceFunctions
         */ 
        public void SetCurrentLine(string l)
        {
            int i;
            typeCO_LINE CO_LINE;
            try
            {

                // The loop never breaks early, so if several lines share the same lineno the last
                // match wins. If nothing matches, m_currentline keeps the line that was set
                // before, which LoadItemPaintNote would then use.
                for (i = 0; i < m_CO_LINES.Count; i++)
                {
                    CO_LINE = (typeCO_LINE)m_CO_LINES[i];

                    if (CO_LINE.lineno.ToString() == l) m_currentline = CO_LINE;
                }
            }
            catch (Exception exp)
            {
                if (iAppMode == 0)
                    ExceptionHandler.HandleException(iAppMode, exp, "SetCurrentLine", "QSRC");
                else
                {
                    ExceptionHandler.WriteLog(exp.Message, "SetCurrentLine", "QSRC", ref notifyIcon1, sVNXFile, sPrintStartTime);
                    Environment.Exit(7);          // to indicate error during SetCurrentLine
                }
            }
        }

        //
        // Load up CONFIG and REV
        //
        public void LoadLine(String szline)
        {
            try
            {
                // Open throws on a connection that is already open, while Close on a closed
                // connection does nothing, so closing first lets Open succeed whatever state
                // m_mnssconn was in.
                m_mnssconn.Close();
                m_mnssconn.Open();

                // This must run first: LoadItemPaintNote reads m_currentline.product to decide
                // whether a paint note is built at all.
                SetCurrentLine(szline);
                // LoadCONFIG fills m_CONFIG, which ApplyParmTranslations and LoadUserParmRevisions
                // use afterwards.
                LoadCONFIG(szline);
                ApplyParmTranslations();
                // m_Last5Revs has to be filled before LoadUserParmRevisions, which matches CONFIG
                // revision numbers against it.
                LoadLast5Revs(szline);
                LoadUserParmRevisions();
                LoadItemRevisions(szline);
                LoadItemComponentCharges(szline);
                LoadItemNotes(szline);
                LoadExceptions();
                LoadPaintNoteMap(szline);
                LoadCOREV_NEW(szline);
            }
            catch (Exception e)
            {
                // The loaders shown here catch their own exceptions, so with iAppMode 0 a failed
                // step is reported and the later steps still run. This catch handles the
                // connection reset and anything else that escapes a step.
                if (iAppMode == 0)
                    ExceptionHandler.HandleException(iAppMode, e, "LoadLine", "QSRC");
                else
                {
                    ExceptionHandler.WriteLog(e.Message, "LoadLine", "QSRC", ref notifyIcon1, sVNXFile, sPrintStartTime);
                    Environment.Exit(7);          // to indicate error during LoadLine
                }
            }
        }
        public void LoadCOREV(String szline)
        {
            // Rows are sorted by line, revision and sequence, which sets the order in which rows
            // for the same PARAMNAME reach the loop below.
            String szReadString = "SELECT DISTINCT CO.REVISION_SEQ, CO.LINE,CO.REVISION ,C.PARAMNAME,CO.OLD_VALUE,CO.NEW_VALUE FROM CO_LINE_REV_DETAIL AS CO , CONFIG as C where CO.PARAMTAG=C.PARAMTAG AND CO.LINE=? ORDER BY CO.LINE,CO.REVISION,CO.REVISION_SEQ ";
            szReadString += ";";
            OleDbCommand rev_cmd;
            OleDbDataReader rev_reader;

            typeCOREV rev;

            try
            {
                rev_cmd = new OleDbCommand(szReadString, m_vnxconn);
                // OleDb binds parameters by position rather than by name, so this single value
                // fills the one "?" in the query.
                rev_cmd.Parameters.AddWithValue("?", szline);
                m_CO_REV.Clear();

                rev_reader = rev_cmd.ExecuteReader();

                while (rev_reader.Read())
                {
                    rev = new typeCOREV();
                    rev.paramvalue = rev_reader.GetValue(rev_reader.GetOrdinal("NEW_VALUE")).ToString().Trim();

                    // Each row is stored under its PARAMNAME key. For the usual keyed collections,
                    // setting through the indexer replaces an earlier entry, so the last row in
                    // sort order (the highest revision and sequence) decides the value kept for a
                    // parameter. Only paramvalue is filled.
                    m_CO_REV[rev_reader.GetValue(rev_reader.GetOrdinal("PARAMNAME")).ToString()] = rev;
                }

                if (!rev_reader.IsClosed) rev_reader.Close();
                rev_cmd.Dispose();

            }
            catch (Exception exp)
            {
                if (iAppMode == 0)
                    ExceptionHandler.HandleException(iAppMode, exp, "LoadCOREV", "QSRC");
                else
                {
                    ExceptionHandler.WriteLog(exp.Message, "LoadCOREV", "QSRC", ref notifyIcon1, sVNXFile, sPrintStartTime);
                    Environment.Exit(7);          // to indicate error during LoadCOREV
                }
            }
        }
        /*
         * New call to load m_CO_Revision collections
         */
        public void LoadCOREV_NEW(String szline)
        {
            String szReadString = "SELECT DISTINCT CO.REVISION_SEQ, CO.LINE,CO.REVISION ,C.PARAMNAME,CO.OLD_VALUE,CO.NEW_VALUE FROM CO_LINE_REV_DETAIL AS CO , CONFIG as C where CO.PARAMTAG=C.PARAMTAG AND CO.LINE=? ORDER BY CO.LINE,CO.REVISION,CO.REVISION_SEQ ";
            szReadString += ";";
            OleDbCommand rev_cmd;
            OleDbDataReader rev_reader;

            typeCOREV rev;
            try
            {
                rev_cmd = new OleDbCommand(szReadString, m_vnxconn);
                rev_cmd.Parameters.AddWithValue("?", szline);
                // Unlike m_CO_REV, this list keeps every row, including several revisions of the
                // same parameter, in query order.
                m_CO_Revision.Clear();

                rev_reader = rev_cmd.ExecuteReader();

                while (rev_reader.Read())
                {
                    rev = new typeCOREV();
                    rev.paramname = rev_reader.GetValue(rev_reader.GetOrdinal("PARAMNAME")).ToString().Trim();
                    rev.paramvalue = rev_reader.GetValue(rev_reader.GetOrdinal("NEW_VALUE")).ToString().Trim();
                    // REVISION is parsed as a 64-bit integer; an empty or non-numeric value throws
                    // FormatException and is handled by the catch below.
                    rev.userrev = Convert.ToInt64(rev_reader.GetValue(rev_reader.GetOrdinal("REVISION")).ToString().Trim());
                    m_CO_Revision.Add(rev);
                }

                if (!rev_reader.IsClosed) rev_reader.Close();
                rev_cmd.Dispose();

            }
            catch (Exception exp)
            {
                if (iAppMode == 0)
                    ExceptionHandler.HandleException(iAppMode, exp, "LoadCOREV_NEW", "QSRC");
                else
                {
                    ExceptionHandler.WriteLog(exp.Message, "LoadCOREV_NEW", "QSRC", ref notifyIcon1, sVNXFile, sPrintStartTime);
                    Environment.Exit(7);          // to indicate error during LoadCOREV_NEW
                }
            }
        }
        public void LoadCONFIG(String szline)
        {
            // Only PARAMNAME, PARAMVALUE, DECI1 and INTE2 are read for the given line.
            String szReadString = "Select CONFIG.PARAMNAME, CONFIG.PARAMVALUE, CONFIG.DECI1,CONFIG.INTE2 from CONFIG where CONFIG.LINE = ?";
            szReadString += ";";
            OleDbCommand cfg_cmd;
            OleDbDataReader cfg_reader;

            typeCONFIG conf;

            try
            {
                cfg_cmd = new OleDbCommand(szReadString, m_vnxconn);
                cfg_cmd.Parameters.AddWithValue("?", szline);
                // m_CONFIG is cleared before the query runs, so if ExecuteReader fails it stays
                // empty instead of keeping the previous line's parameters.
                m_CONFIG.Clear();

                cfg_reader = cfg_cmd.ExecuteReader();


                while (cfg_reader.Read())
                {
                    conf = new typeCONFIG();
                    conf.paramvalue = cfg_reader.GetValue(cfg_reader.GetOrdinal("PARAMVALUE")).ToString().Trim();
                    // Each numeric field starts at 0, which stands for a null or empty column.
                    // userrev stays 0 until LoadUserParmRevisions finds a matching revision.
                    conf.deci1 = 0;
                    conf.inte1 = 0;
                    conf.userrev = 0;
                    if (cfg_reader.GetValue(cfg_reader.GetOrdinal("DECI1")).ToString() != "") conf.deci1 = Convert.ToDouble(cfg_reader.GetValue(cfg_reader.GetOrdinal("DECI1")));
                    // The INTE2 column is stored in the field inte1 and converted to Int16, so
                    // values outside -32768..32767 throw OverflowException.
                    if (cfg_reader.GetValue(cfg_reader.GetOrdinal("INTE2")).ToString() != "") conf.inte1 = Convert.ToInt16(cfg_reader.GetValue(cfg_reader.GetOrdinal("INTE2")));

                    // Add throws when a PARAMNAME is already present, so a second row with the
                    // same name for this line stops the load through the catch.
                    m_CONFIG.Add(cfg_reader.GetValue(cfg_reader.GetOrdinal("PARAMNAME")).ToString(), conf);
                }

                if (!cfg_reader.IsClosed) cfg_reader.Close();
                cfg_cmd.Dispose();

            }
            catch (Exception exp)
            {
                if (iAppMode == 0)
                    ExceptionHandler.HandleException(iAppMode, exp, "LoadCONFIG", "QSRC");
                else
                {
                    ExceptionHandler.WriteLog(exp.Message, "LoadCONFIG", "QSRC", ref notifyIcon1, sVNXFile, sPrintStartTime);
                    Environment.Exit(7);          // to indicate an error during LoadCONFIG
                }
            }
        }
        private void LoadUserParmRevisions()
        {
            // UserRev gathers the updated entries, because writing to m_CONFIG while enumerating
            // it would invalidate the enumerator.
            SortedList UserRev = new SortedList();
            int i;
            string paramname;
            typeRevision rev;
            typeCONFIG conf;

            try
            {
                foreach (DictionaryEntry kvp in m_CONFIG)
                {
                    paramname = kvp.Key.ToString();
                    conf = (typeCONFIG)kvp.Value;

                    // Only parameters with a positive revision number, taken from CONFIG.INTE2 in
                    // LoadCONFIG, are compared against the revisions loaded by LoadLast5Revs.
                    if (conf.inte1 > 0)
                        for (i = 0; i < m_Last5Revs.Count; i++)
                        {
                            rev = (typeRevision)m_Last5Revs[i];
                            if (conf.inte1 == rev.nRevision)
                            {
                                // szUserRevision must hold an integer string, or Convert.ToInt64
                                // throws and the remaining parameters are left without their user
                                // revision.
                                conf.userrev = Convert.ToInt64(rev.szUserRevision);
                                conf.userrevdate = rev.szUserRevisionDate;
                                UserRev.Add(paramname, conf);
                            }
                        }
                }

                // Each changed entry is removed and added again under the same key, which puts the
                // updated value back into m_CONFIG.
                foreach (DictionaryEntry kvp in UserRev)
                {
                    paramname = kvp.Key.ToString();
                    conf = (typeCONFIG)kvp.Value;
                    m_CONFIG.Remove(paramname);
                    m_CONFIG.Add(paramname, conf);
                }
            }
            catch (Exception exp)
            {
                if (iAppMode == 0)
                    ExceptionHandler.HandleException(iAppMode, exp, "LoadUserParmRevisions", "QSRC");
                else
                {
                    ExceptionHandler.WriteLog(exp.Message, "LoadUserParmRevisions", "QSRC", ref notifyIcon1, sVNXFile, sPrintStartTime);
                    Environment.Exit(7);          // to indicate an error during LoadUserParmRevisions
                }
            }
        }
        private void LoadItemRevisions(string szline)
        {
            string szCmdText = "";
            OleDbCommand cmd;
            OleDbDataReader drdr;

            typeRevision rev;

            try
            {
                // Header and detail rows are joined on LINE, LINESUF and REVISION, so each detail
                // row repeats its header's index, date, user and description.
                szCmdText = "Select CO_LINE_REV_HEADER.REV_INDEX, CO_LINE_REV_HEADER.REV_INDEX_DATE, CO_LINE_REV_HEADER.REV_USER, CO_LINE_REV_HEADER.REV_DESC, ";
                szCmdText += "CO_LINE_REV_DETAIL.REVISION_SEQ, CO_LINE_REV_DETAIL.PROPERTY_NAME, CO_LINE_REV_DETAIL.OLD_VALUE, CO_LINE_REV_DETAIL.NEW_VALUE ";
                szCmdText += "from CO_LINE_REV_HEADER, CO_LINE_REV_DETAIL ";
                szCmdText += "where CO_LINE_REV_HEADER.LINE = ";
                szCmdText += "?";
                szCmdText += " AND CO_LINE_REV_DETAIL.LINE = CO_LINE_REV_HEADER.LINE AND ";
                szCmdText += "CO_LINE_REV_DETAIL.LINESUF = CO_LINE_REV_HEADER.LINESUF AND ";
                szCmdText += "CO_LINE_REV_DETAIL.REVISION = CO_LINE_REV_HEADER.REVISION ";
                szCmdText += "ORDER BY CO_LINE_REV_DETAIL.REVISION, CO_LINE_REV_DETAIL.REVISION_SEQ;";

                cmd = new OleDbCommand(szCmdText, m_vnxconn);
                // The header's LINE is the only filter, and the join narrows the detail rows to
                // the same line.
                cmd.Parameters.AddWithValue("?", szline);

                drdr = cmd.ExecuteReader();

                // m_Revisions is cleared after ExecuteReader succeeds, so a failed query keeps the
                // previous revisions. The list is then filled with one entry per detail row, in
                // revision and sequence order.
                m_Revisions.Clear();
                while (drdr.Read())
                {
                    rev = new typeRevision();
                    // REV_INDEX is parsed as Int16, so an empty value or one over 32767 throws and
                    // the remaining rows are not loaded.
                    rev.nRevision = Convert.ToInt16(drdr.GetValue(drdr.GetOrdinal("REV_INDEX")).ToString());
                    rev.szRevDate = drdr.GetValue(drdr.GetOrdinal("REV_INDEX_DATE")).ToString();
                    rev.szRevUser = drdr.GetValue(drdr.GetOrdinal("REV_USER")).ToString();
                    rev.szRevDesc = drdr.GetValue(drdr.GetOrdinal("REV_DESC")).ToString();
                    rev.szPropertyName = drdr.GetValue(drdr.GetOrdinal("PROPERTY_NAME")).ToString();
                    rev.szOldValue = drdr.GetValue(drdr.GetOrdinal("OLD_VALUE")).ToString();
                    rev.szNewValue = drdr.GetValue(drdr.GetOrdinal("NEW_VALUE")).ToString();
                    m_Revisions.Add(rev);
                }

                if (!drdr.IsClosed) drdr.Close();
                cmd.Dispose();

            }
            catch (Exception exp)
            {
                if (iAppMode == 0)
                    ExceptionHandler.HandleException(iAppMode, exp, "LoadItemRevisions", "QSRC");
                else
                {
                    ExceptionHandler.WriteLog(exp.Message, "LoadItemRevisions", "QSRC", ref notifyIcon1, sVNXFile, sPrintStartTime);
                    Environment.Exit(7);          // to indicate an error during LoadItemRevisions
                }
            }
        }
        private void LoadItemNotes(string szline)
        {
            try
            {
                // Only m_ItemNotes is cleared here; m_AllSelectedItemNotes is not, so it keeps
                // growing across calls to LoadLine.
                m_ItemNotes.Clear();

                // The three note loaders run in this order, and each one adds to the freshly
                // cleared m_ItemNotes.
                LoadItemPaintNote(szline);
                LoadItemQualityPlans(szline);
                LoadItemUserNotes(szline);
            }
            catch (Exception exp)
            {
                if (iAppMode == 0)
                    ExceptionHandler.HandleException(iAppMode, exp, "LoadItemNotes", "QSRC");
                else
                {
                    ExceptionHandler.WriteLog(exp.Message, "LoadItemNotes", "QSRC", ref notifyIcon1, sVNXFile, sPrintStartTime);
                    Environment.Exit(7);          // to indicate an error during LoadItemNotes
                }
            }
        }

        private void LoadItemPaintNote(string szline)
        {
            typeNote paintNote = new typeNote();
            string ReferenceVal;
            try
            {
                // The product codes are compared as exact strings, so a value such as "01" or " 1"
                // does not match and no paint note is built.
                if (m_currentline.product != "1" && m_currentline.product != "2" && m_currentline.product != "10")
                    return;

                // For any language id outside 1 through 6 the note type is not set and keeps the
                // typeNote default. The same applies to the two category switches below.
                switch (m_LanguageID)
                {
                    case 1:
                        paintNote.szNoteType = "A - Paint Procedure";                            //English US
                        break;
                    case 2:
                        paintNote.szNoteType = "A - Procedure de peinture";                      //French
                        break;
                    case 3:
                        paintNote.szNoteType = "A - Paint Procedure";                            //English UK
                        break;
                    case 4:
                        paintNote.szNoteType = "A - Procedimiento Pintura";                      //Spanish
                        break;
                    case 5:
                        paintNote.szNoteType = "A - Paint Procedure";                            //English p.r.China
                        break;
                    case 6:
                        paintNote.szNoteType = "A - Paint Procedure";                           //English Australia
                        break;
                }

                // A non-empty custom paint reference switches both the reference format and the
                // category text to the custom form.
                if (GetParmValue("QualityPlans.sCustomPaintNoteRef") != "")
                {
                    // The painting number is padded to two digits and prefixed with P, then the
                    // custom reference is added in parentheses. For example, number 3 with custom
                    // reference X12 gives "P03(X12)"; without a custom reference the else branch
                    // gives just "3".
                    ReferenceVal = "P" + GetParmValueL("Parameters.FactoryData.QualityPlans.General.Painting.iPainting").ToString("00");
                    ReferenceVal = ReferenceVal + '(' + GetParmValue("QualityPlans.sCustomPaintNoteRef") + ')';
                    paintNote.szNoteReference = ReferenceVal;
                }
                else
                {
                    paintNote.szNoteReference = GetParmValueL("Parameters.FactoryData.QualityPlans.General.Painting.iPainting").ToString();
                }

                if (GetParmValue("QualityPlans.sCustomPaintNoteRef") != "")
                {
                    switch (m_LanguageID)
                    {
                        case 1:
                            paintNote.szNoteCategory = "Custom Paint Procedure (See Note Reference)";     //English US
                            break;
                        case 2:
                            paintNote.szNoteCategory = "Procedure de peinture selon specification particuliere";     //French
                            break;
                        case 3:
                            paintNote.szNoteCategory = "Custom Paint Procedure (See Note Reference)";     //English UK
                            break;
                        case 4:
                            paintNote.szNoteCategory = "Procedimiento Pintura Especial";     //Spanish
                            break;
                        case 5:
                            paintNote.szNoteCategory = "Custom Paint Procedure (See Note Reference)";     //Chinese
                            break;
                        case 6:
                            paintNote.szNoteCategory = "Procedimento de Pintura Especial";     //English Australia
                            break;
                    }
                }
                else
                {
                    switch (m_LanguageID)
                    {
                        case 1:
                            paintNote.szNoteCategory = "Standard Paint Procedure";         //English US
                            break;
                        case 2:
                            paintNote.szNoteCategory = "Procedure de peinture standard";         //French
                            break;
                        case 3:
                            paintNote.szNoteCategory = "Standard Paint Procedure";         //English UK
                            break;
                        case 4:
                            paintNote.szNoteCategory = "Procedimiento Pintura Estándar";   //Spanish
                            break;
                        case 5:
                            paintNote.szNoteCategory = "Standard Paint Procedure";        //Chinese
                            break;
                        case 6:
                            paintNote.szNoteCategory = "Procedimento de Pintura Padrão";   //English Australia
                            break;
                    }
                }

                paintNote.szNoteSubject = "";

                // The note text is built in order: the translated procedure label and procedure,
                // the translated prep label and prep text, a blank line, the quality plan
                // description, and then the factory procedure for the same painting number.
                paintNote.szNoteText = getPaintLabelTransalations(" Procedure : ");
                paintNote.szNoteText = paintNote.szNoteText + GetParmValue("Parameters.FactoryData.QualityPlans.General.Painting.sPainting", "Painting.svsProcedure", m_bFactory);
                paintNote.szNoteText = paintNote.szNoteText + " \n";

                paintNote.szNoteText = paintNote.szNoteText + getPaintLabelTransalations(" Paint Prep: ");
                paintNote.szNoteText = paintNote.szNoteText + GetParmValue("Parameters.FactoryData.QualityPlans.General.Painting.sPrep", "Painting.svsSurfacePreparation", m_bFactory);
                paintNote.szNoteText = paintNote.szNoteText + " \n";
                paintNote.szNoteText = paintNote.szNoteText + " \n";
                paintNote.szNoteText = paintNote.szNoteText + GetQPDesc(GetParmValueL("Parameters.FactoryData.QualityPlans.General.Painting.iPainting"));
                paintNote.szNoteText = paintNote.szNoteText + " \n\n";
                paintNote.szNoteText = paintNote.szNoteText + GetQPFactoryProcedure(GetParmValueL("Parameters.FactoryData.QualityPlans.General.Painting.iPainting"));

                paintNote.szNoteID = GetParmValue("Parameters.FactoryData.QualityPlans.General.Painting.iPainting");
                // The note goes into m_ItemNotes only when the painting value is exactly the
                // string "6"; it is still offered to m_AllSelectedItemNotes below in every case.
                if (paintNote.szNoteID == "6")
                    m_ItemNotes.Add(paintNote);

                // Notes are keyed by reference and the first one stored for a key is kept, so a
                // later line with the same reference does not replace it.
                if (!m_AllSelectedItemNotes.ContainsKey(paintNote.szNoteReference)) m_AllSelectedItemNotes.Add(paintNote.szNoteReference, paintNote);

            }
            catch (Exception exp)
            {
                if (iAppMode == 0)
                    ExceptionHandler.HandleException(iAppMode, exp, "LoadItemPaintNote", "QSRC");
                else
                {
                    ExceptionHandler.WriteLog(exp.Message, "LoadItemPaintNote", "QSRC", ref notifyIcon1, sVNXFile, sPrintStartTime);
                    Environment.Exit(7);          // to indicate an error during LoadItemPaintNote
                }
            }
        }
    }
}
