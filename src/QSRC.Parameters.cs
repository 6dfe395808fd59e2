/*
 * Resolves configuration parameter values for the current order line. It reads from the m_CONFIG
 * map and the revision list m_CO_Revision, with integer, long, double and boolean variants,
 * custom-over-standard choices marked "**" for factory output, and revision-number queries.
 * Language-controlled parameters are translated through lookup tables on m_mnssconn:
 * GetTranslatedParm tries m_LanguageID and then language 1, and ApplyParmTranslations writes those
 * results back into m_CONFIG. Errors go to ExceptionHandler. With iAppMode 0 they are reported and
 * the method returns its default; otherwise most methods log and end the process with exit code 7.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;

using System.ComponentModel;

namespace ZalvaRia {
    public partial class QSRC : System.ComponentModel.Component {

        #region Get Factory Note On line
        /// <summary>
        /// Builds one display string of the factory notes on m_currentline, one " ● REFERENCE:text"
        /// segment per note in FACTORY_NOTE_ID order, e.g. " ● N1:Title one ● N2:Title two". The
        /// text is the note TITLE unless IsStdTecNotes accepts the reference; then the subject
        /// filled by getTransTechnicalNotes is used instead. No rows gives "". On failure the text
        /// built so far is returned, and in non-zero iAppMode this method only logs, without
        /// exiting.
        /// </summary>
        public string GetFNNoteRefs() {
            string fn = "";
            string sql = "";
            try {
                sql = "Select CO_LINE_FN.REFERENCE, FACTORY_NOTES.TITLE From CO_LINE_FN, FACTORY_NOTES ";
                sql += "Where CO_LINE_FN.LINE_NO = ?";
                sql += " And CO_LINE_FN.FACTORY_NOTE_ID = FACTORY_NOTES.FACTORY_NOTE_ID";
                sql += " ORDER BY CO_LINE_FN.FACTORY_NOTE_ID;";
                OleDbCommand cmd = new OleDbCommand(sql, this.m_vnxconn);
                cmd.Parameters.AddWithValue("?", m_currentline.lineno);
                OleDbDataReader dr = cmd.ExecuteReader();
                while (dr.Read()) {
                    fn += " ● ";
                    fn += dr.GetValue(dr.GetOrdinal("REFERENCE")).ToString();
                    fn += ":";

                    if (IsStdTecNotes(dr.GetValue(dr.GetOrdinal("REFERENCE")).ToString())) {
                        // oNote starts at its default value and is filled by ref; only
                        // szNoteSubject is read back.
                        typeNote oNote = default(typeNote);
                        getTransTechnicalNotes(ref oNote, dr.GetValue(dr.GetOrdinal("REFERENCE")).ToString());
                        fn += oNote.szNoteSubject;
                    }
                    else
                        fn += dr.GetValue(dr.GetOrdinal("TITLE")).ToString();

                }
                if (!dr.IsClosed) dr.Close();
            }
            catch (Exception ep) {
                if (iAppMode == 0)
                    ExceptionHandler.HandleException(this.iAppMode, ep, "GetFNNoteRefs", "QSRC");
                else
                    ExceptionHandler.WriteLog(ep.Message, "GetFNNoteRefs", "QSRC", ref this.notifyIcon1, sVNXFile, sPrintStartTime);
            }
            return fn;

        }
        #endregion

        /// <summary>
        /// True only when the whole string converts to a 64-bit integer. "42" and "-7" give true;
        /// "1.5", "", "12a" and values beyond the Int64 range give false. A null string converts to
        /// 0 and so gives true.
        /// </summary>
        public bool IsNumeric(string str) {
            try {
                Convert.ToInt64(str);
                return true;
            }
            catch {
                return false;
            }
        }

        /// <summary>
        /// Integer form of GetParmRevValue. Any text Convert.ToInt32 rejects, such as "" for a
        /// missing parameter or "2.5", comes back as 0, the same as a stored zero.
        /// </summary>
        public int GetParmRevValueI(string szvalue, int revision) {
            int returnValue = 0;
            try {
                returnValue = Convert.ToInt32(GetParmRevValue(szvalue, revision));
            }
            catch (Exception) {
                returnValue=0;
            }
            return returnValue;
        }
        /// <summary>
        /// Int64 form with the same rule: a failed conversion leaves the initial 0.
        /// </summary>
        public Int64 GetParmRevValueL(string szvalue, int revision) {
            Int64 returnValue = 0;
            try {
                returnValue = Convert.ToInt64(GetParmRevValue(szvalue, revision));
            }
            catch (Exception) {
            }
            return returnValue;
        }

        /// <summary>
        /// Scans m_CO_Revision for the first entry whose paramname and userrev both match, and
        /// returns its paramvalue trimmed, translated first when the check below allows it. An
        /// empty name or no match gives "". Example: an entry ("Parameters.X", revision 2, " Steel
        /// ") asked for with revision 2 returns "Steel".
        /// </summary>
        public string GetParmRevValue(string parmname, int revision) {
            string returnValue = string.Empty;
            if (parmname == "") return returnValue;
            for (int i = 0; i < m_CO_Revision.Count; i++) {
                typeCOREV temp = (typeCOREV)m_CO_Revision[i];
                if (temp.paramname == parmname && temp.userrev == revision) {
                    string sParmValue = "";
                    sParmValue = temp.paramvalue;
                    if (temp.deci1 == 0)
                        returnValue = sParmValue;
                    else
                        returnValue = Convert.ToDouble(temp.deci1).ToString();

                    // Translation runs only when the name is in m_LangControlMap, the stored value
                    // is non-empty, and the global iLanguageID parameter differs from m_LanguageID
                    // as text.
                    if (m_LangControlMap.ContainsKey(parmname) && temp.paramvalue != "" && GetParmValue("Parameters.GlobalParms.iLanguageID") != m_LanguageID.ToString()) {
                        typeLangControl lc = (typeLangControl)m_LangControlMap[parmname];
                        temp.paramvalue = GetTranslatedParm(parmname, ref lc);
                        // An empty translation means neither language had a row, so the stored
                        // text is put back.
                        if (temp.paramvalue.Length == 0)
                            temp.paramvalue = sParmValue;
                    }
                    returnValue = temp.paramvalue.Trim();

                    // Stopping at the first match keeps the reset below from clearing the result.
                    break;
                }
                returnValue = "";
            }
            return returnValue;
        }

        #region Get Parm Vlaue for Factory Paint
        /// <summary>
        /// Revision-aware form of the standard/custom choice. The custom parameter's value at this
        /// revision wins when its name differs and the value is non-empty, prefixed with "**" if
        /// bFactory is set. Otherwise the standard parameter's value is returned.
        /// </summary>
        public string GetParmRevValue(string parmname, string custparmname, bool bFactory, int revision) {
            string returnValue = "";
            if (parmname != custparmname && GetParmRevValue(custparmname, revision) != "") {
                if (bFactory)
                    returnValue = "**";
                returnValue += GetParmRevValue(custparmname, revision);
            }
            else
                returnValue += GetParmRevValue(parmname, revision);
            return returnValue;
        }
        #endregion

        #region Parm Revision Value of Type Double
        /// <summary>
        /// Double form over the revision list, where the first match decides. paramvalue is parsed
        /// when it is non-empty, not a lone "." or ",", and differs from deci1's text; otherwise
        /// deci1 is returned. Example: "12.5" with deci1 0 gives 12.5, and "" with deci1 3 gives 3.
        /// No match gives 0. Parsing follows the current culture, and non-numeric text throws to
        /// the caller.
        /// </summary>
        public double GetParmRevValuef(string parmname, int revision) {
            double returnValue = 0;
            for (int i = 0; i < m_CO_Revision.Count; i++) {
                typeCOREV temp = (typeCOREV)m_CO_Revision[i];
                if (temp.paramname == parmname && temp.userrev == revision) {
                    if (temp.paramvalue != temp.deci1.ToString() && temp.paramvalue != "" && temp.paramvalue != "." && temp.paramvalue != ",")
                        return Convert.ToDouble(temp.paramvalue);
                    return Convert.ToDouble(temp.deci1);
                }
                else
                    returnValue = 0;
            }
            return returnValue;
        }
        #endregion

        #region Get Parm Value
        /// <summary>
        /// Looks the name up in m_CONFIG. A non-zero deci1 takes precedence and is returned
        /// formatted as a double (deci1 2.5 gives "2.5"); otherwise the stored paramvalue is
        /// returned untrimmed. An empty or missing name gives "".
        /// </summary>
        public string GetParmValue(string parmname) {
            if (parmname == "") return "";
            if (m_CONFIG.ContainsKey(parmname)) {
                typeCONFIG temp = (typeCONFIG)m_CONFIG[parmname];
                string returnValue = "";
                returnValue = temp.paramvalue;
                if (temp.deci1 == 0)
                    return returnValue;
                else
                    return Convert.ToDouble(temp.deci1).ToString();
            }
            else
                return "";
        }

        /// <summary>
        /// Returns translated text for a language-controlled parameter. It looks up the encoded
        /// parameter's value in lc.EncodedTable for m_LanguageID, and again for LANGUAGE_ID 1 when
        /// that yields nothing. Both lookups are skipped, giving "", when the encoded value is
        /// empty or BoolParmValue(sParm) is true. When several rows match, the last one read wins.
        /// </summary>
        private string GetTranslatedParm(string sParm, ref typeLangControl lc) {
            string szReturnValue = "";
            string szSqlcmd = "";
            try {
                if (GetParmValue(lc.EncodedParm) == "")
                    szReturnValue = "";
                else {
                    if (!BoolParmValue(sParm)) {
                        szSqlcmd = "SELECT ";
                        // When BoolGenericParmValue is true and the entry is generic,
                        // GENERIC_MATERIAL is selected in place of lc.DecodedField.
                        if (!BoolGenericParmValue(sParm))
                            szSqlcmd += lc.DecodedField;
                        else {
                            if (lc.IsGeneric)
                                szSqlcmd += "GENERIC_MATERIAL";
                            else
                                szSqlcmd += lc.DecodedField;
                        }
                        szSqlcmd += " from ";
                        szSqlcmd += lc.EncodedTable;
                        szSqlcmd += " WHERE ";
                        szSqlcmd += lc.EncodedField;
                        szSqlcmd += " = ?";
                        szSqlcmd += " and LANGUAGE_ID = ";
                        szSqlcmd += m_LanguageID.ToString();
                        szSqlcmd += ";";

                        System.Data.Common.DbCommand cmd = m_mnssconn.CreateCommand();
                        cmd.CommandText = szSqlcmd;
                        System.Data.Common.DbParameter prm = cmd.CreateParameter();
                        prm.Value = GetParmValue(lc.EncodedParm);
                        cmd.Parameters.Add(prm);
                        IDataReader dr1 = cmd.ExecuteReader();
                        while (dr1.Read()) {
                            szReturnValue = dr1.GetValue(0).ToString();
                        }
                        if (!dr1.IsClosed) dr1.Close();
                        cmd.Dispose();
                    }
                }

                // Fallback pass: the same query against language 1, run only when the first pass
                // produced no text.
                if (szReturnValue == "") {
                    if (GetParmValue(lc.EncodedParm) == "")
                        szReturnValue = "";
                    else {
                        if (!BoolParmValue(sParm)) {

                            szSqlcmd = "SELECT ";
                            if (!BoolGenericParmValue(sParm))
                                szSqlcmd += lc.DecodedField;
                            else {
                                if (lc.IsGeneric)
                                    szSqlcmd += "GENERIC_MATERIAL";
                                else
                                    szSqlcmd += lc.DecodedField;
                            }
                            szSqlcmd += " from ";
                            szSqlcmd += lc.EncodedTable;
                            szSqlcmd += " WHERE ";
                            szSqlcmd += lc.EncodedField;
                            szSqlcmd += " = ?";
                            szSqlcmd += " and LANGUAGE_ID = 1";
                            szSqlcmd += ";";

                            System.Data.Common.DbCommand cmd = m_mnssconn.CreateCommand();
                            cmd.CommandText = szSqlcmd;
                            System.Data.Common.DbParameter prm = cmd.CreateParameter();
                            prm.Value = GetParmValue(lc.EncodedParm);
                            cmd.Parameters.Add(prm);
                            IDataReader dr1 = cmd.ExecuteReader();
                            while (dr1.Read()) {
                                szReturnValue = dr1.GetValue(0).ToString();
                            }
                            if (!dr1.IsClosed) dr1.Close();
                            cmd.Dispose();
                        }
                    }
                }

            }
            catch (Exception ep) {
                if (iAppMode == 0)
                    ExceptionHandler.HandleException(this.iAppMode, ep, "GetTranslatedParm", "QSRC");
                else {
                    ExceptionHandler.WriteLog(ep.Message, "GetTranslatedParm", "QSRC", ref this.notifyIcon1, sVNXFile, sPrintStartTime);
                    System.Environment.Exit(7);
                }

            }

            return szReturnValue;
        }

        /// <summary>
        /// Reads from PARM_LANGUAGE_L the name of a boolean parameter tied to sParam, with the last
        /// row winning. Returns true only when that parameter's config value is "-1" or "True". No
        /// row, an empty name or any other value gives false. A true result makes GetTranslatedParm
        /// skip translation.
        /// </summary>
        public bool BoolParmValue(string sParam) {
            string szTemp = "";
            string szSqlcmd = "";
            try {
                szSqlcmd = "SELECT CUSTOMBOOLPARMNAME FROM PARM_LANGUAGE_L WHERE PARMNAME = ?";

                System.Data.Common.DbCommand cmd = m_mnssconn.CreateCommand();
                cmd.CommandText = szSqlcmd;
                System.Data.Common.DbParameter prm = cmd.CreateParameter();
                prm.Value = sParam ?? "";
                cmd.Parameters.Add(prm);
                IDataReader dr1 = cmd.ExecuteReader();
                while (dr1.Read()) {
                    szTemp = dr1.GetValue(0).ToString();
                }
                if (!dr1.IsClosed) dr1.Close();
                cmd.Dispose();

            }
            catch (Exception ep) {
                if (iAppMode == 0)
                    ExceptionHandler.HandleException(this.iAppMode, ep, "BoolParmValue", "QSRC");
                else {
                    ExceptionHandler.WriteLog(ep.Message, "BoolParmValue", "QSRC", ref this.notifyIcon1, sVNXFile, sPrintStartTime);
                    System.Environment.Exit(7);
                }
            }

            if (szTemp == "")
                return false;
            else {
                if (GetParmValue(szTemp) == "-1" || GetParmValue(szTemp) == "True")
                    return true;
                else
                    return false;
            }
        }


        /// <summary>
        /// Same lookup through GENERICBOOLPARMNAME; a true result lets GetTranslatedParm select
        /// GENERIC_MATERIAL for generic entries.
        /// </summary>
        public bool BoolGenericParmValue(string sParam) {
            string szTemp = "";
            string szSqlcmd = "";
            try {
                szSqlcmd = "SELECT GENERICBOOLPARMNAME FROM PARM_LANGUAGE_L WHERE PARMNAME = ?";

                System.Data.Common.DbCommand cmd = m_mnssconn.CreateCommand();
                cmd.CommandText = szSqlcmd;
                System.Data.Common.DbParameter prm = cmd.CreateParameter();
                prm.Value = sParam ?? "";
                cmd.Parameters.Add(prm);
                IDataReader dr1 = cmd.ExecuteReader();
                while (dr1.Read()) {
                    szTemp = dr1.GetValue(0).ToString();
                }
                if (!dr1.IsClosed) dr1.Close();
                cmd.Dispose();

            }
            catch (Exception ep) {
                if (iAppMode == 0)
                    ExceptionHandler.HandleException(this.iAppMode, ep, "BoolGenericParmValue", "QSRC");
                else {
                    ExceptionHandler.WriteLog(ep.Message, "BoolGenericParmValue", "QSRC", ref this.notifyIcon1, sVNXFile, sPrintStartTime);
                    System.Environment.Exit(7);
                }
            }

            if (szTemp == "")
                return false;
            else {
                if (GetParmValue(szTemp) == "-1" || GetParmValue(szTemp) == "True")
                    return true;
                else
                    return false;
            }
        }

        #endregion

        #region Get Parm Value for Factory Paint
        /// <summary>
        /// Picks between a standard and a custom parameter. When the names differ and the custom
        /// value is non-empty, it wins, prefixed with "**" if bFactory is set. Example: standard
        /// "Red", custom "Blue", bFactory true gives "**Blue"; an empty custom value gives "Red".
        /// Passing the same name twice always reads the standard one.
        /// </summary>
        public string GetParmValue(string parmname, string custparmname, bool bFactory) {
            string returnValue = "";
            if (parmname != custparmname && GetParmValue(custparmname) != "") {
                if (bFactory)
                    returnValue = "**";
                returnValue += GetParmValue(custparmname);
            }
            else
                returnValue += GetParmValue(parmname);
            return returnValue;
        }

        /// <summary>
        /// A non-empty custom value is returned unchanged. Otherwise the standard value is mapped
        /// through MATERIAL_LNG to its GENERIC_MATERIAL text for iLanguageID, with the last row
        /// winning. When that leaves "", the standard value itself is returned.
        /// </summary>
        public string GetGenaricMatl(string parmname, string custparmname, long iLanguageID) {
            string returnValue = "";

            if (parmname != custparmname && GetParmValue(custparmname) != "") {
                returnValue += GetParmValue(custparmname);
            }
            else {
                returnValue = GetParmValue(parmname);
                string SQL = "SELECT GENERIC_MATERIAL FROM MATERIAL_LNG WHERE MATERIAL=? AND Language_ID=" + iLanguageID ;
                System.Data.Common.DbCommand cmd = m_mnssconn.CreateCommand();
                cmd.CommandText = SQL;
                System.Data.Common.DbParameter prm = cmd.CreateParameter();
                prm.Value = returnValue ?? "";
                cmd.Parameters.Add(prm);
                IDataReader dr = cmd.ExecuteReader();
                while (dr.Read()) {
                    returnValue = dr.GetValue(dr.GetOrdinal("GENERIC_MATERIAL")).ToString();
                }
                if (returnValue == "") {
                    returnValue = GetParmValue(parmname);
                }
            }
            return returnValue;
        }
        #endregion

        /// <summary>
        /// Double form of GetParmValue, using the same parse-or-deci1 rule as GetParmRevValuef; a
        /// missing name gives 0.
        /// </summary>
        public double GetParmValuef(string parmname) {
            if (m_CONFIG.ContainsKey(parmname)) {
                typeCONFIG temp = (typeCONFIG)m_CONFIG[parmname];
                if (temp.paramvalue != temp.deci1.ToString() && temp.paramvalue != "" && temp.paramvalue != "." && temp.paramvalue != ",")
                    return Convert.ToDouble(temp.paramvalue);
                else
                    return temp.deci1;
            }
            else
                return 0;
        }
        /// <summary>
        /// Returns the entry's userrev as text; a revision of 0 and a missing name both give "".
        /// </summary>
        public string GetParmRev(string parmname) {
            if (m_CONFIG.ContainsKey(parmname)) {
                typeCONFIG temp = (typeCONFIG)m_CONFIG[parmname];
                if (temp.userrev != 0)
                    return temp.userrev.ToString();
                else
                    return "";

            }
            else
                return "";
        }
        #region Get Parm Rev for FactryPAint
        /// <summary>
        /// There is no name comparison here: any non-empty custom value makes the custom revision
        /// the answer.
        /// </summary>
        public string GetParmRev(string parmname, string custparmname) {
            if (GetParmValue(custparmname) != "")
                return GetParmRev(custparmname);
            else
                return GetParmRev(parmname);
        }
        #endregion

        /// <summary>
        /// Returns the highest revision among the names in s as text, or "" when none is non-zero.
        /// Example: revisions "", "3" and "1" give "3". Convert.ToInt16 throws for values above
        /// 32767 or non-numeric text. In mode 0 the maximum found up to that point is then
        /// returned.
        /// </summary>
        public string GetParmRevHigh(ArrayList s) {
            long High = 0;
            long Temp;
            try {

                for (int i = 0; i < s.Count; i++) {
                    if (GetParmRev((string)s[i]) != "")
                        Temp = Convert.ToInt16(GetParmRev((string)s[i]));
                    else
                        Temp = 0;

                    if (Temp > High)
                        High = Temp;
                }
            }
            catch (Exception ep) {
                if (iAppMode == 0)
                    ExceptionHandler.HandleException(this.iAppMode, ep, "GetParmRevHigh", "QSRC");
                else {
                    ExceptionHandler.WriteLog(ep.Message, "GetParmRevHigh", "QSRC", ref this.notifyIcon1, sVNXFile, sPrintStartTime);
                    System.Environment.Exit(7);
                }
            }
            if (High != 0)
                return High.ToString();
            else
                return "";
        }

        /// <summary>
        /// Only when sboolparm's value is exactly "-1" (not "True") does pex get soption and the
        /// value of sparm, and then it is appended to m_ExceptionArray.
        /// </summary>
        private void CheckCustom(string sboolparm, string sparm, string soption, ref typeException pex) {
            try {
                if (GetParmValue(sboolparm) == "-1") {
                    pex.szOption = soption;
                    pex.szException = GetParmValue(sparm);
                    m_ExceptionArray.Add(pex);
                }
            }
            catch (Exception ep) {
                if (iAppMode == 0)
                    ExceptionHandler.HandleException(this.iAppMode, ep, "CheckCustom", "QSRC");
                else {
                    ExceptionHandler.WriteLog(ep.Message, "CheckCustom", "QSRC", ref this.notifyIcon1, sVNXFile, sPrintStartTime);
                    System.Environment.Exit(7);
                }
            }
        }

        public void ResetPaintNoteMap() {
            m_PaintNoteMap.Clear();
        }


       

        /// <summary>
        /// Replaces the value of each language-controlled, non-empty parameter in m_CONFIG with its
        /// translation. Entries whose translation comes back empty keep their stored value.
        /// </summary>
        private void ApplyParmTranslations() {
            try {
                // removing the parameters from config paramater map is the paramater has no
                // translated data then replace it with translated data and add it back
                SortedList slConfigTranslations = new SortedList();

                foreach (DictionaryEntry de in this.m_CONFIG) {
                    string key = de.Key.ToString();
                    typeCONFIG config = (typeCONFIG)de.Value;

                    if (this.m_LangControlMap.ContainsKey(key) && config.paramvalue != "") {
                        typeLangControl lc = (typeLangControl)m_LangControlMap[key];
                        config.paramvalue = this.GetTranslatedParm(key, ref lc);
                        if (config.paramvalue.Length > 0) {
                            slConfigTranslations.Add(key, config);
                        }
                    }                 
                }

                foreach (DictionaryEntry de in slConfigTranslations) {
                    string key = de.Key.ToString();
                    typeCONFIG config = (typeCONFIG)de.Value;

                    // Remove comes first because Add throws when the key is already present.
                    this.m_CONFIG.Remove(key);
                    this.m_CONFIG.Add(key, config);
                }
            }
            catch (Exception ep) {
                if (iAppMode == 0)
                    ExceptionHandler.HandleException(this.iAppMode, ep, "ApplyParmTranslations", "QSRC");
                else {
                    ExceptionHandler.WriteLog(ep.Message, "ApplyParmTranslations", "QSRC", ref this.notifyIcon1, sVNXFile, sPrintStartTime);
                    System.Environment.Exit(7);
                }

            }

        }

       /// <summary>
       /// Returns the sNACEStandard parameter only when the iMaterialGroup parameter equals one of
       /// the listed codes; any other or missing group gives "". The match is on text, so "02" does
       /// not equal "2".
       /// </summary>
       public string GetNaceCompliance() {

            string aReturnStr = "";
            string szMaterialGroup;
            try {
                    szMaterialGroup = GetParmValue("Parameters.Configuration.Valve.ConstructionDetails.iMaterialGroup");

                    if (szMaterialGroup == "2" || szMaterialGroup == "4" || szMaterialGroup == "17" 
                        || szMaterialGroup == "18" || szMaterialGroup == "19" || szMaterialGroup == "20" 
                        || szMaterialGroup == "25" || szMaterialGroup == "26" || szMaterialGroup == "27" || szMaterialGroup == "28" ) 
                        aReturnStr = GetParmValue("Parameters.sNACEStandard");
            }
            catch (Exception ep) {
                if (iAppMode == 0)
                    ExceptionHandler.HandleException(this.iAppMode, ep, "GetNaceCompliance", "QSRC");
                else {
                    ExceptionHandler.WriteLog(ep.Message, "GetNaceCompliance", "QSRC", ref this.notifyIcon1, sVNXFile, sPrintStartTime);
                    System.Environment.Exit(7);
                }
            }
            return aReturnStr;

        }





    }
}
