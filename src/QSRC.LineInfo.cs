/*
 * Answers questions about order lines, mostly through queries on the shared connection m_vnxconn.
 * These cover a line's product class, ITP flags and guided-sell flag, which selected lines a note
 * or paint note applies to, tag and serial lists, ITP comments and options, and pre-print checks.
 * isITPVaild first asks isAccessoryItem, and CheckITPAssignment calls isITPVaild for each selected
 * line, so validation runs down that chain. Several methods return text, often a comma-joined
 * list, while getITPAcceptanceCriteria, getSecondryTagList and getSecondrySerialNoList refill the
 * shared lists m_ITPAcceptanceCrertia, m_ItemTags and m_ItemSerialNo instead. Errors go to
 * ExceptionHandler when iAppMode is 0; otherwise the message is logged and the process exits with
 * code 7.
 */
namespace ZalvaRia
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Data.OleDb;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class QSRC : Component
    {
        /// <summary>
        /// Returns true at once for a line that isAccessoryItem does not class as an accessory. For
        /// an accessory line, the line's 'QualityPlans.sITP' config value is joined to
        /// QUOTE_ITP_HEADER by designation. The result is true only when both IS_REGULATIONVALID
        /// and IS_RAWPARTVALID read as true. With no matching row both flags stay false and the
        /// line fails; with several rows the last one read decides.
        /// </summary>
        public bool isITPVaild(int Lineno)
        {
            string strSql;

            bool bRawPart = false;
            bool bRegulationValid = false;

            try
            {

                if (!isAccessoryItem(Lineno))
                { return true; }

                strSql = "SELECT C.PARAMVALUE ,I.IS_REGULATIONVALID,I.IS_RAWPARTVALID  FROM CONFIG C , QUOTE_ITP_HEADER I ";
                strSql = strSql + "WHERE C.PARAMNAME = 'QualityPlans.sITP' AND I.ITP_DESIGNATION = C.PARAMVALUE AND C.LINE = " + Lineno.ToString();

                OleDbCommand cmd = new OleDbCommand(strSql, m_vnxconn);
                OleDbDataReader dr = cmd.ExecuteReader();

                while (dr.Read())
                {

                    // Boolean.Parse accepts only the text True or False in any case, so a NULL
                    // column gives empty text and throws into the catch.
                    bRegulationValid = Boolean.Parse(dr.GetValue(dr.GetOrdinal("IS_REGULATIONVALID")).ToString());
                    bRawPart = Boolean.Parse(dr.GetValue(dr.GetOrdinal("IS_RAWPARTVALID")).ToString());

                }

                if (!dr.IsClosed) dr.Close();
                cmd.Dispose();

            }
            catch (Exception ex)
            {

                // When iAppMode is 0 the handler returns and the method goes on to the flag test
                // below, using whatever flags were read before the failure.
                if (iAppMode == 0) ExceptionHandler.HandleException(iAppMode, ex, "isITPVaild", "QSRC");
                else { ExceptionHandler.WriteLog(ex.Message, "isITPVaild", "QSRC", ref notifyIcon1, sVNXFile, sPrintStartTime); Environment.Exit(7); }
            }

            if (bRawPart && bRegulationValid) return true;

            return false;
        }

        /// <summary>
        /// Reads the line's Product code and returns true when it is greater than 2, so codes 1 and
        /// 2 are not accessories while 3 and 10 are. A missing line leaves the code at 0 and gives
        /// false; if several rows match, the last one decides.
        /// </summary>
        public bool isAccessoryItem(int Lineno)
        {
            string strSql;
            int iProduct = 0; ;

            try
            {
                strSql = "SELECT Product from co_line where line_no = " + Lineno.ToString();

                OleDbCommand cmd = new OleDbCommand(strSql, m_vnxconn);
                OleDbDataReader dr = cmd.ExecuteReader();

                while (dr.Read())
                {

                    // int.Parse of the column text throws on a NULL or non-numeric value, which
                    // the catch handles.
                    iProduct = int.Parse(dr.GetValue(dr.GetOrdinal("Product")).ToString());

                }

                if (!dr.IsClosed) dr.Close();
                cmd.Dispose();

            }
            catch (Exception ex)
            {
                if (iAppMode == 0) ExceptionHandler.HandleException(iAppMode, ex, "isAccessoryItem", "QSRC");
                else { ExceptionHandler.WriteLog(ex.Message, "isAccessoryItem", "QSRC", ref notifyIcon1, sVNXFile, sPrintStartTime); Environment.Exit(7); }

            }

            if (iProduct > 2)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns true only when the line's LOGI2 column reads exactly "1"; a missing row or a
        /// NULL value gives empty text and false.
        /// </summary>
        public bool isGuidedSell(int Lineno)
        {
            string strSql;
            string sGuide = "";
            try
            {
                strSql = "SELECT LOGI2 from co_line where line_no = " + Lineno.ToString();

                OleDbCommand cmd = new OleDbCommand(strSql, m_vnxconn);
                OleDbDataReader dr = cmd.ExecuteReader();

                while (dr.Read())
                {

                    sGuide = Convert.ToString(dr.GetValue(dr.GetOrdinal("LOGI2")).ToString());

                }

                if (!dr.IsClosed) dr.Close();
                cmd.Dispose();

            }
            catch (Exception ex)
            {
                if (iAppMode == 0) ExceptionHandler.HandleException(iAppMode, ex, "isGuidedSell", "QSRC");
                else { ExceptionHandler.WriteLog(ex.Message, "isGuidedSell", "QSRC", ref notifyIcon1, sVNXFile, sPrintStartTime); Environment.Exit(7); }
            }
            if (sGuide == "1")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Works in two passes. First it finds which of the comma-separated sSelectedLines are
        /// linked to note reference szRefno in CO_LINE_FN. Then it reads each such line's item and
        /// tag from CONFIG and builds one comma-separated label per line, ordered by line, using
        /// the first non-empty field in the preference order held in sValidForOrder.
        /// </summary>
        public string getNoteAppliedFor(string szRefno, string sSelectedLines)
        {
            string strSql;
            string sLines = "";
            string sItem = "";
            string sTag = "";
            string sField = "";
            string sLineNO = "";

            try
            {
                OleDbCommand cmd1 = new OleDbCommand("", m_vnxconn);
                // OleDb binds ? placeholders by position, so the reference value is added before
                // AddLineParameters builds the IN list that follows its placeholder in the SQL.
                cmd1.Parameters.AddWithValue("?", szRefno.ToString());
                strSql = "SELECT LINE_NO FROM CO_LINE_FN WHERE REFERENCE = ? AND LINE_NO IN (" + AddLineParameters(cmd1, sSelectedLines) + ") ";
                cmd1.CommandText = strSql;
                OleDbDataReader dr1 = cmd1.ExecuteReader();
                while (dr1.Read())
                {
                    sLines += dr1.GetValue(dr1.GetOrdinal("LINE_NO")).ToString();
                    sLines += ",";
                }
                //OmitDelimtStr for graet
                if (sLines.Length > 0) sLines = sLines.Substring(0, sLines.Length - 1);

                if (!dr1.IsClosed) dr1.Close();
                
                // If no selected line is linked to the reference, the method returns an empty
                // string before the second query runs.
                if(sLines == "")
                {
                    return "";
                }
                // Products 1 and 10 take item and tag from the Parameters.ItemData names, and
                // every other product takes them from the ServiceLevel names. A line missing
                // either config row is dropped by the join.
                strSql = " SELECT A.LINE AS LINENO, A.PARAMVALUE AS ITEM ,B.PARAMVALUE AS TAG FROM CONFIG A ,CONFIG B, co_line WHERE ";
                strSql += " IIF ( PRODUCT = 1 OR PRODUCT = 10  , A.PARAMNAME  =  'Parameters.ItemData.sItem' , ";
                strSql += " A.PARAMNAME = 'SERVICELEVEL.SITEM') AND ";
                strSql += " IIF (PRODUCT = 1 OR PRODUCT = 10 ,B.PARAMNAME = 'Parameters.ItemData.sValveTag', B.PARAMNAME = 'ServiceLevel.sTag') ";
                strSql += " AND A.LINE = B.LINE AND A.LINE = CO_LINE.LINE_NO AND  B.LINE = CO_LINE.LINE_NO AND ";
                OleDbCommand cmd = new OleDbCommand("", m_vnxconn);
                strSql = strSql + " A.LINE IN (" + AddLineParameters(cmd, sLines) + ") order by a.line ";
                cmd.CommandText = strSql;
                OleDbDataReader dr = cmd.ExecuteReader();

                while (dr.Read())
                {

                    sItem = dr.GetValue(dr.GetOrdinal("ITEM")).ToString();
                    sTag = dr.GetValue(dr.GetOrdinal("TAG")).ToString();
                    sLineNO = dr.GetValue(dr.GetOrdinal("LINENO")).ToString();

                    // For each line, sValidForOrder is scanned in order and the first of Item No,
                    // Tag No or Line No whose value is non-empty is appended; hit stops the scan.
                    // Example: with order {Tag No, Item No}, a line with tag "" and item "A1"
                    // gives "A1", and a line with tag "T3" gives "T3". Entries other than those
                    // three names are ignored.
                    bool hit = false;
                    // Get order List
                    for (int i = 0; (i < sValidForOrder.Length && (!hit)); i++)
                    {

                        switch (sValidForOrder[i].ToString())
                        {

                            case "Item No":

                                if (sItem.ToString() != "")
                                {
                                    sField += sItem;
                                    hit = true;
                                }

                                break;

                            case "Tag No":
                                if (sTag.ToString() != "")
                                {
                                    sField += sTag;
                                    hit = true;
                                }

                                break;

                            case "Line No":
                                if (sLineNO.ToString() != "")
                                {
                                    sField += sLineNO;
                                    hit = true;
                                }

                                break;
                        }
                    }

                    // The comma is added even when nothing matched, so such a line leaves an empty
                    // slot, as in "A1,,T3"; the trailing comma is trimmed after the loop.
                    sField += ",";

                }

                //OmitDelimtStr for graet
                if (sField.Length > 0) sField = sField.Substring(0, sField.Length - 1);

                if (!dr.IsClosed) dr.Close();
                cmd.Dispose();

            }
            catch (Exception ex)
            {
                if (iAppMode == 0) ExceptionHandler.HandleException(iAppMode, ex, "getNoteAppliedFor", "QSRC");
                else { ExceptionHandler.WriteLog(ex.Message, "getNoteAppliedFor", "QSRC", ref notifyIcon1, sVNXFile, sPrintStartTime); Environment.Exit(7); }
            }
            // After a failure handled with iAppMode 0, the labels built so far are returned.
            return sField;
        }

        /// <summary>
        /// Returns the display labels of the selected lines whose painting quality plan equals
        /// szRefno and whose second painting parameter matches a value taken from szCustRef. Labels
        /// are built the same way as in getNoteAppliedFor. For reference "6" the value is compared
        /// with the custom paint note reference; for any other reference it is compared with the
        /// preparation parameter iPrep. An empty selection returns a single space, not an empty
        /// string.
        /// </summary>
        public string getPaintNoteAppliedFor(string szCategory, string szRefno, string szCustRef, string sSelectedLines)
        {
            string strSql = "";
            string sLines = "";
            string sItem = "";
            string sTag = "";
            string sField = "";
            string sLineNO = "";
            string sCustParam = "";

            try
            {
                if (sSelectedLines.Length == 0) return " ";
                OleDbCommand cmd1 = new OleDbCommand("", m_vnxconn);
                cmd1.Parameters.AddWithValue("?", szRefno.ToString());
                // For reference 6, a custom reference longer than three characters that starts
                // with "P06" is cut down to the text between its first '(' and its last ')', so
                // "P06 (Blue 12)" becomes "Blue 12". If there is no ')', Substring gets a length
                // of -1 and throws, and the value becomes a single space; without '(' the text is
                // kept from its start.
                if (szRefno == "6")
                {
                    if (szCustRef.Length > 3)
                    {
                        if (szCustRef.Substring(0, 3) == "P06")
                        {
                            try
                            {
                                szCustRef = szCustRef.Substring(szCustRef.IndexOf('(') + 1);
                                szCustRef = szCustRef.Substring(0, szCustRef.LastIndexOf(')'));

                            }
                            catch (Exception)
                            {
                                szCustRef = " ";
                            }
                        }
                    }

                    // Parameter order matches the placeholders: szRefno was added first,
                    // AddLineParameters adds the line list here, and sCustParam is appended once
                    // the SQL is complete.
                    strSql = " SELECT A.LINE FROM CONFIG A ,CONFIG  B  WHERE A.PARAMVALUE = ? AND A.LINE IN (" + AddLineParameters(cmd1, sSelectedLines) + " ) ";
                    strSql += " AND A.PARAMNAME = 'PARAMETERS.FACTORYDATA.QUALITYPLANS.GENERAL.PAINTING.IPAINTING' AND ";
                    strSql = strSql + " B.PARAMNAME = 'QUALITYPLANS.SCUSTOMPAINTNOTEREF' AND B.PARAMVALUE = ? AND A.LINE = B.LINE ";
                    strSql += " ORDER BY A.LINE ";
                    sCustParam = szCustRef.ToString();

                }
                else
                {
                    // For other references, an empty custom reference returns an empty string at
                    // once.
                    if (szCustRef == "")
                    {
                        return sField;
                    }
                    // '(' becomes a separator and ')' becomes a space, and the piece after the
                    // first separator is used. Example: "Epoxy(3)" becomes "Epoxy-3 " and the
                    // bound value is "3 ", with its trailing space; "A-B(3)" gives "B". Text with
                    // neither '(' nor '-' splits into one piece, so index 1 throws and the catch
                    // handles it.
                    szCustRef = szCustRef.Replace('(', '-');
                    szCustRef = szCustRef.Replace(')', ' ');
                    string[] szPrepRef = szCustRef.Split('-');

                    strSql = "SELECT A.LINE FROM CONFIG A,CONFIG B WHERE ";
                    strSql += "(A.PARAMNAME = 'PARAMETERS.FACTORYDATA.QUALITYPLANS.GENERAL.PAINTING.IPAINTING' AND A.PARAMVALUE = ?)  AND A.LINE IN (" + AddLineParameters(cmd1, sSelectedLines) + " ) AND ";
                    strSql = strSql + "(B.PARAMNAME = 'Parameters.FactoryData.QualityPlans.General.Painting.iPrep' AND B.PARAMVALUE = ?) AND ";
                    strSql += "(A.LINE = B.LINE) ";
                    sCustParam = szPrepRef[1].ToString();

                }

                cmd1.CommandText = strSql;
                cmd1.Parameters.AddWithValue("?", sCustParam);
                OleDbDataReader dr1 = cmd1.ExecuteReader();

                while (dr1.Read())
                {
                    sLines += dr1.GetValue(dr1.GetOrdinal("LINE")).ToString();
                    sLines += ",";
                }


                if (!dr1.IsClosed) dr1.Close();

                // If no line matches, the still-empty label string is returned.
                if (sLines.Length > 0) sLines = sLines.Substring(0, sLines.Length - 1); else return sField;


                // This second pass is the same as in getNoteAppliedFor, run over the lines found
                // above.
                strSql = " SELECT A.LINE AS LINENO, A.PARAMVALUE AS ITEM ,B.PARAMVALUE AS TAG FROM CONFIG A ,CONFIG B, co_line WHERE ";
                strSql += " IIF ( PRODUCT = 1  OR  PRODUCT = 10 , A.PARAMNAME  =  'Parameters.ItemData.sItem' , ";
                strSql += " A.PARAMNAME = 'SERVICELEVEL.SITEM') AND ";
                strSql += " IIF (PRODUCT = 1  OR  PRODUCT = 10  ,B.PARAMNAME = 'Parameters.ItemData.sValveTag', B.PARAMNAME = 'ServiceLevel.sTag') ";
                strSql += " AND A.LINE = B.LINE AND A.LINE = CO_LINE.LINE_NO AND  B.LINE = CO_LINE.LINE_NO AND ";
                OleDbCommand cmd = new OleDbCommand("", m_vnxconn);
                strSql = strSql + " A.LINE IN (" + AddLineParameters(cmd, sLines) + ") order by a.line ";
                cmd.CommandText = strSql;
                OleDbDataReader dr = cmd.ExecuteReader();

                while (dr.Read())
                {

                    sItem = dr.GetValue(dr.GetOrdinal("ITEM")).ToString();
                    sTag = dr.GetValue(dr.GetOrdinal("TAG")).ToString();
                    sLineNO = dr.GetValue(dr.GetOrdinal("LINENO")).ToString();

                    bool hit = false;
                    // Get order List
                    for (int i = 0; (i < sValidForOrder.Length && (!hit)); i++)
                    {

                        switch (sValidForOrder[i].ToString())
                        {

                            case "Item No":

                                if (sItem.ToString() != "")
                                {
                                    sField += sItem;
                                    hit = true;
                                }

                                break;

                            case "Tag No":
                                if (sTag.ToString() != "")
                                {
                                    sField += sTag;
                                    hit = true;
                                }

                                break;

                            case "Line No":
                                if (sLineNO.ToString() != "")
                                {
                                    sField += sLineNO;
                                    hit = true;
                                }

                                break;
                        }
                    }

                    sField += ",";

                }

                //OmitDelimtStr for graet
                if (sField.Length > 0) sField = sField.Substring(0, sField.Length - 1);

                if (!dr.IsClosed) dr.Close();
                cmd.Dispose();

            }
            catch (Exception ex)
            {
                if (iAppMode == 0) ExceptionHandler.HandleException(iAppMode, ex, "getPaintNoteAppliedFor", "QSRC");
                else { ExceptionHandler.WriteLog(ex.Message, "getPaintNoteAppliedFor", "QSRC", ref notifyIcon1, sVNXFile, sPrintStartTime); Environment.Exit(7); }

            }
            return sField;

        }

        /// <summary>
        /// Returns the non-empty SERIAL_NUM values of the line's TAG rows as one comma-separated
        /// string, sorted by the numeric value of TAG_NUM so "10" follows "9". It reads through its
        /// own connection, opened with m_vnxconn's connection string and disposed after reading. A
        /// non-numeric sLine makes int.Parse throw, and no rows give an empty string.
        /// </summary>
        public string getAdditionalTags(string sLine)
        {
            OleDbConnection tempConn;

            string strSql;
            string sTags = "";

            try
            {

                tempConn = new OleDbConnection();
                tempConn.ConnectionString = m_vnxconn.ConnectionString.ToString();
                tempConn.Open();

                strSql = "SELECT SERIAL_NUM FROM TAG WHERE LINE_NO = ? ORDER BY VAL(TAG_NUM) ";
                OleDbCommand cmd = new OleDbCommand(strSql, tempConn);
                cmd.Parameters.AddWithValue("@LINE_NO", int.Parse(sLine));
                OleDbDataReader dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    if (dr.GetValue(dr.GetOrdinal("SERIAL_NUM")).ToString() != "")
                    {
                        sTags += dr.GetValue(dr.GetOrdinal("SERIAL_NUM")).ToString();
                        sTags += ",";
                    }
                }

                //OmitDelimtStr for graet
                if (sTags.Length > 0) sTags = sTags.Substring(0, sTags.Length - 1);

                if (!dr.IsClosed) dr.Close();
                tempConn.Dispose();

            }
            catch (Exception ex)
            {
                if (iAppMode == 0) ExceptionHandler.HandleException(iAppMode, ex, "getAdditionalTags", "QSRC");
                else { ExceptionHandler.WriteLog(ex.Message, "getAdditionalTags", "QSRC", ref notifyIcon1, sVNXFile, sPrintStartTime); Environment.Exit(7); }
            }
            return sTags;
        }

        /// <summary>
        /// Works like getAdditionalTags but collects the CHAR1 column of the TAG rows, again
        /// skipping empty values and ordering by the numeric TAG_NUM.
        /// </summary>
        public string getAdditionalSerialNo(string sLine)
        {

            OleDbConnection tempConn;

            string strSql;
            string sTags = "";

            try
            {

                tempConn = new OleDbConnection();
                tempConn.ConnectionString = m_vnxconn.ConnectionString.ToString();
                tempConn.Open();


                strSql = "SELECT CHAR1 FROM TAG WHERE LINE_NO = ? ORDER BY VAL(TAG_NUM) ";
                OleDbCommand cmd = new OleDbCommand(strSql, tempConn);
                cmd.Parameters.AddWithValue("@LINE_NO", int.Parse(sLine));
                OleDbDataReader dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    if (dr.GetValue(dr.GetOrdinal("CHAR1")).ToString() != "")
                    {
                        sTags += dr.GetValue(dr.GetOrdinal("CHAR1")).ToString();
                        sTags += ",";
                    }
                }

                //OmitDelimtStr for graet
                if (sTags.Length > 0) sTags = sTags.Substring(0, sTags.Length - 1);

                if (!dr.IsClosed) dr.Close();
                tempConn.Dispose();

            }
            catch (Exception ex)
            {
                if (iAppMode == 0) ExceptionHandler.HandleException(iAppMode, ex, "getAdditionalTags", "QSRC");
                else { ExceptionHandler.WriteLog(ex.Message, "getAdditionalTags", "QSRC", ref notifyIcon1, sVNXFile, sPrintStartTime); Environment.Exit(7); }
            }
            return sTags;
        }
        /// <summary>
        /// Returns the ITP_COMMENT text stored for the designation, joining all matching rows. The
        /// comment holds an English part and a French part separated by 'œ'. When the English part
        /// equals the fixed hydrostatic-test note in sRefNote exactly and m_LanguageID is 2 to 6,
        /// that part is replaced by the wording for that language and 'œ' plus the French part is
        /// kept. In every other case the text is returned as stored.
        /// </summary>
        public string getITPComments(string sITPDegisnation)
        {
            string strSql;
            string sEnglish, sFrench = "";
            string sITPRefNote = "";

            string sRefNote = "Solreria conducts all hydrostatic testing in the unpainted/uncoated condition. In accordance with the requirement of ASME B16-34 §7.4 the witness of a hydrostatic operation on a previously tested value may be painted or coated at this witness/hold point.";

            sEnglish = sFrench = "";

            try
            {
                strSql = "SELECT ITP_COMMENT FROM QUOTE_ITP_HEADER WHERE ITP_DESIGNATION = ? ";
                OleDbCommand cmd = new OleDbCommand(strSql, m_vnxconn);
                // The bound value is the designation with one space appended, so the WHERE clause
                // compares against that padded text.
                cmd.Parameters.AddWithValue("?", sITPDegisnation.ToString() + " ");
                OleDbDataReader dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    sITPRefNote += dr.GetValue(dr.GetOrdinal("ITP_COMMENT")).ToString();
                }

                if (!dr.IsClosed) dr.Close();
                cmd.Dispose();
                if (sITPRefNote != "")
                {

                    // Without 'œ' the English part stays empty and the comment is returned
                    // unchanged. Example: "EœF" splits into "E" and "F"; if "E" equals sRefNote
                    // and m_LanguageID is 4, the result is the Spanish text followed by "œF".
                    if (sITPRefNote.IndexOf('œ') != -1)
                    {
                        sEnglish = sITPRefNote.Substring(0, sITPRefNote.IndexOf('œ'));
                        sFrench = sITPRefNote.Substring(sITPRefNote.IndexOf('œ') + 1);
                    }
                }

                if (sEnglish != "")
                {
                    if (sRefNote == sEnglish)
                    {
                        switch (m_LanguageID)
                        {
                            case 2:
                                sITPRefNote = "Solreria réalise toutes ses épreuves hydrostatiques sur des produits non peints. Conformément à l’ASME B16-34 § 7-4 l’inspection de l’épreuve hydrostatique d’une vanne préalablement éprouvée pourra avoir lieu sur une vanne peinte";
                                sITPRefNote += "œ" + sFrench;
                                break;
                            case 3:
                                sITPRefNote = "Solreria fuehrt alle Druckproben an Ventilkoerpern im nicht grundierten bzw. unlackierten Zustand aus. In Uebereinstimmung mit den Anforderungen gemaess ASME B16-34/7.4 kann die Ueberpruefung der Druckprobe zum Inspektionszeitpunkt (Hold/Witness Point) an einem zuvor ueberprueften Ventil auch an einem bereits grundierten bzw. lackierten Ventil erfolgen.";
                                sITPRefNote += "œ" + sFrench;
                                break;
                            case 4:
                                sITPRefNote = "Solreria lleva a cabo la prueba hidrostática en condición no pintado/no imprimado. De acuerdo con lo requerido en ASME B16-34/7.4 la inspección presencial de una prueba hidrostática en una válvula previamente verificada, puede realizarse con la válvula pintada o imprimada, en el momento de este Punto de Inspección Presencial/Punto de Parada.";
                                sITPRefNote += "œ" + sFrench;
                                break;
                            case 5:
                                sITPRefNote = "Le valvole devono essere testate quando completamente assemblate. Le valvole assemblate non devono essere verniciate e devono essere prive di qualsiasi elemento contaminante che potrebbe celare errori relativi alla prova. Le valvole assemblate con componenti testati separatamente prima di essere stati verniciati o rivestiti, possono essere verniciate o rivestite prima della prova finale. I componenti non devono essere verniciati e devono essere privi di qualsiasi elemento contaminante che potrebbe celare errori relativi alla prova.";
                                sITPRefNote += "œ" + sFrench;
                                break;
                            case 6:
                                sITPRefNote = "A Solreria conduz todos os testes hidrostáticos na condição sem pintura/sem revestimento. De acordo com o que estabelece a Norma ASME B16-34/7.4, o testemunho de um teste hidrostático numa válvula previamente testada pode ser com a mesma pintada ou revestida neste ponto de espera/testemunho.";
                                sITPRefNote += "œ" + sFrench;
                                break;
                        }
                    }
                }


            }
            catch (Exception ex)
            {
                if (iAppMode == 0) ExceptionHandler.HandleException(iAppMode, ex, "getITPComments", "QSRC");
                else { ExceptionHandler.WriteLog(ex.Message, "getITPComments", "QSRC", ref notifyIcon1, sVNXFile, sPrintStartTime); Environment.Exit(7); }
            }

            return sITPRefNote;
        }

        /// <summary>
        /// Refills m_ITPAcceptanceCrertia with the non-empty ACCEPT_CRITERIA values of the ITP's
        /// options, in ITP_OPTION_ID order.
        /// </summary>
        public void getITPAcceptanceCriteria(string sITP_ID)
        {
            string strSql;
            string sTemp = "";

            try
            {

                strSql = "SELECT ACCEPT_CRITERIA FROM QUOTE_ITP_OPTIONWH WHERE ITP_ID = ?  ORDER BY ITP_OPTION_ID ";
                OleDbCommand cmd = new OleDbCommand(strSql, m_vnxconn);
                cmd.Parameters.AddWithValue("@ITP_ID", int.Parse(sITP_ID));
                OleDbDataReader dr = cmd.ExecuteReader();
                // The list is cleared only after the query has run, so if int.Parse or
                // ExecuteReader fails, the previous contents stay.
                m_ITPAcceptanceCrertia.Clear();

                while (dr.Read())
                {
                    sTemp = dr.GetValue(dr.GetOrdinal("ACCEPT_CRITERIA")).ToString();
                    if (sTemp != "") m_ITPAcceptanceCrertia.Add(sTemp);
                }

                if (!dr.IsClosed) dr.Close();
                cmd.Dispose();

            }
            catch (Exception ex)
            {
                if (iAppMode == 0) ExceptionHandler.HandleException(iAppMode, ex, "getITPAcceptanceCriteria", "QSRC");
                else { ExceptionHandler.WriteLog(ex.Message, "getITPAcceptanceCriteria", "QSRC", ref notifyIcon1, sVNXFile, sPrintStartTime); Environment.Exit(7); }
            }

        }

        /// <summary>
        /// Refills m_ItemTags with the SERIAL_NUM of every TAG row of the line. Unlike
        /// getAdditionalTags, it keeps empty values and sets no sort order, so rows come in
        /// whatever order the database returns.
        /// </summary>
        public void getSecondryTagList(string sLine)
        {

            string strSql;
            string val;

            try
            {
                // The list is cleared before int.Parse runs, so a bad line number leaves it empty.
                m_ItemTags.Clear();
                strSql = "SELECT SERIAL_NUM FROM TAG WHERE LINE_NO = ? ";
                OleDbCommand cmd = new OleDbCommand(strSql, m_vnxconn);
                cmd.Parameters.AddWithValue("@LINE_NO", int.Parse(sLine));
                OleDbDataReader dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    val = dr.GetValue(dr.GetOrdinal("SERIAL_NUM")).ToString();
                    m_ItemTags.Add(val);
                }

                if (!dr.IsClosed) dr.Close();
                cmd.Dispose();

            }
            catch (Exception ex)
            {

                if (iAppMode == 0) ExceptionHandler.HandleException(iAppMode, ex, "getSecondryTagList", "QSRC");
                else { ExceptionHandler.WriteLog(ex.Message, "getSecondryTagList", "QSRC", ref notifyIcon1, sVNXFile, sPrintStartTime); Environment.Exit(7); }

            }
        }

        /// <summary>
        /// Refills m_ItemSerialNo with the CHAR1 of every TAG row of the line, empty values
        /// included and in the database's order.
        /// </summary>
        public void getSecondrySerialNoList(string sLine)
        {

            string strSql;
            string val;

            try
            {
                m_ItemSerialNo.Clear();

                strSql = "SELECT CHAR1 FROM TAG WHERE LINE_NO = ? ";
                OleDbCommand cmd = new OleDbCommand(strSql, m_vnxconn);
                cmd.Parameters.AddWithValue("@LINE_NO", int.Parse(sLine));
                OleDbDataReader dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    val = dr.GetValue(dr.GetOrdinal("CHAR1")).ToString();
                    m_ItemSerialNo.Add(val);
                }

                if (!dr.IsClosed) dr.Close();
                cmd.Dispose();

            }
            catch (Exception ex)
            {

                if (iAppMode == 0) ExceptionHandler.HandleException(iAppMode, ex, "getSecondryTagList", "QSRC");
                else { ExceptionHandler.WriteLog(ex.Message, "getSecondryTagList", "QSRC", ref notifyIcon1, sVNXFile, sPrintStartTime); Environment.Exit(7); }

            }
        }

        public bool CheckITPAssignment(string sSelectedItems)
        {
            string strSql;
            int iRowsAffected = 0;
            bool bAvilable = false;



            try
            {

                char delimiter = ',';
                String[] sStringArray = sSelectedItems.Split(delimiter);

                OleDbCommand cmd = new OleDbCommand("", m_vnxconn);
                strSql = "SELECT COUNT( CO_LINE.LINE_NO)AS CNT FROM CO_LINE, CONFIG ";
                // Only a config value that is the empty string is counted; a line with no
                // 'QualityPlans.sITP' row at all drops out of the join and is not counted.
                strSql += "WHERE (((CONFIG.PARAMNAME)='QualityPlans.sITP')) AND CONFIG.PARAMVALUE = ''  AND  CO_LINE.LINE_NO = CONFIG.LINE AND ";
                strSql = strSql + "(CO_LINE.PRODUCT = 1  OR CO_LINE.PRODUCT = 2)  AND CO_LINE.LINE_NO  IN (" + AddLineParameters(cmd, sSelectedItems) + " ) ";
                cmd.CommandText = strSql;
                OleDbDataReader dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    // The count is parsed as a short from the single aggregate row.
                    iRowsAffected = short.Parse(dr.GetValue(dr.GetOrdinal("CNT")).ToString());

                }

                if (!dr.IsClosed) dr.Close();
                cmd.Dispose();

                // The loop stops at the first line that fails. An empty sSelectedItems splits into
                // one empty entry, and its int.Parse throws, so the catch returns false when
                // iAppMode is 0.
                for (int i = 0; i < (sStringArray.Length); i++)
                {

                    bAvilable = isITPVaild(int.Parse(sStringArray[i].ToString()));
                    if (!bAvilable) break;
                }


                if (iRowsAffected == 0 && bAvilable)
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }
            catch (Exception ex)
            {
                if (iAppMode == 0) ExceptionHandler.HandleException(iAppMode, ex, "CheckITPAssignment", "QSRC");
                else { ExceptionHandler.WriteLog(ex.Message, "CheckITPAssignment", "QSRC", ref notifyIcon1, sVNXFile, sPrintStartTime); Environment.Exit(7); }

                return false;
            }
        }

        /// <summary>
        /// Finds the selected lines with product 1, 2 or 10 whose 'Parameters.ItemData.sService'
        /// config value is empty. If there are any, it shows a warning naming them, as in "[4,7]",
        /// and returns false; if there are none, it returns true without a message.
        /// </summary>
        public bool CheckService(string sSelectedItems)
        {
            bool bAvilable = true;
            string strSql = "";
            string sMissingLines = "";


            try
            {

                OleDbCommand cmd = new OleDbCommand("", m_vnxconn);
                strSql = "SELECT Line  FROM CO_LINE, CONFIG ";
                strSql += "WHERE (((CONFIG.PARAMNAME)='Parameters.ItemData.sService')) AND CONFIG.PARAMVALUE = ''  AND  CO_LINE.LINE_NO = CONFIG.LINE AND ";
                strSql = strSql + "(CO_LINE.PRODUCT = 1  OR CO_LINE.PRODUCT = 2 OR CO_LINE.PRODUCT = 10)  AND CO_LINE.LINE_NO  IN (" + AddLineParameters(cmd, sSelectedItems) + " ) ";
                cmd.CommandText = strSql;
                OleDbDataReader dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    sMissingLines = sMissingLines + dr.GetValue(dr.GetOrdinal("Line")).ToString() + ",";

                }

                if (!dr.HasRows) bAvilable = true;
                if (!dr.IsClosed) dr.Close();
                cmd.Dispose();

                if (sMissingLines.Length > 0)
                {
                    sMissingLines = sMissingLines.ToString().Substring(0, sMissingLines.Length - 1);
                    bAvilable = false;
                }

                if (!bAvilable)
                {
                    MessageBox.Show("Export Compliance Check...\nUnable to continue the Print . " +
                        "The following Line No. [" + sMissingLines.ToString() + "] does not have Application Name (service) .", "VReports", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }

                return bAvilable;

            }
            catch (Exception ex)
            {
                if (iAppMode == 0) ExceptionHandler.HandleException(iAppMode, ex, "CheckService", "QSRC");
                else { ExceptionHandler.WriteLog(ex.Message, "CheckService", "QSRC", ref notifyIcon1, sVNXFile, sPrintStartTime); Environment.Exit(7); }

                return false;
            }
        }

        /// <summary>
        /// Returns, comma-separated, the option IDs of ITP iITP_ID that are below 1000 and not in
        /// the default set from getITPDefaultOptions(1). IDs of 1000 or more are never listed.
        /// Example: defaults {10, 20, 30} with options 10, 25, 1005 and 40 give "25,40".
        /// </summary>
        public string getNONStandardITPOptions(int iITP_ID)
        {
            int[] aStanOptionsEng = getITPDefaultOptions(1);
            int iOption;
            string sNONStanOption = "";
            bool bFound = false;
            string strSql = "";

            try
            {

                strSql = "SELECT ITP_OPTION_ID FROM QUOTE_ITP_OPTIONWH WHERE ITP_ID = " + iITP_ID.ToString();
                OleDbCommand cmd = new OleDbCommand(strSql, m_vnxconn);
                OleDbDataReader dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    bFound = false;
                    // Convert.ToInt16 throws for an ID outside the short range, which sends
                    // control to the catch with only the options checked so far in the list.
                    iOption = Convert.ToInt16(dr.GetValue(dr.GetOrdinal("ITP_OPTION_ID")).ToString());

                    if (iOption < 1000)
                    {
                        for (int i = 0; i < aStanOptionsEng.GetLength(0); i++)
                        {
                            if (iOption == aStanOptionsEng[i])
                            {

                                bFound = true;
                                break;

                            }
                        }
                        if (!bFound)
                            sNONStanOption = sNONStanOption + iOption + ",";
                    }
                }

                if (!dr.IsClosed) dr.Close();
                cmd.Dispose();

                if (sNONStanOption.Length > 0) sNONStanOption = sNONStanOption.Substring(0, sNONStanOption.Length - 1);

            }
            catch (Exception ex)
            {
                if (iAppMode == 0) ExceptionHandler.HandleException(iAppMode, ex, "getNONStandardITPOptions", "QSRC");
                else { ExceptionHandler.WriteLog(ex.Message, "getNONStandardITPOptions", "QSRC", ref notifyIcon1, sVNXFile, sPrintStartTime); Environment.Exit(7); }

            }

            return sNONStanOption;
        }
    }
}
