/*
 * Collects the notes that belong to one order line into the shared m_ItemNotes list and the
 * m_AllSelectedItemNotes map, which is keyed by note reference and keeps the first note stored for
 * a reference. Quality-plan notes come from fixed configuration parameters. User and technical
 * notes come from FACTORY_NOTES rows linked to the line, and IsStdTecNotes decides which of the
 * two kinds each row is. LoadExceptions resets m_ExceptionArray and refills it by the current
 * line's product code. Every method reports failures through ExceptionHandler when iAppMode is 0;
 * otherwise it logs the message and ends the process with exit code 7.
 */
using System;



using System.Drawing.Printing;

using System.Windows.Forms;


using System.Collections;

using System.Data.OleDb;




using System.Security.Cryptography;




using System.Resources;

using System.ComponentModel;

using Microsoft.Win32;

namespace ZalvaRia {
    public partial class QSRC : System.ComponentModel.Component {

        /// <summary>
        /// Builds one note per configured quality plan. Each fixed parameter name is read with
        /// GetParmValueL, a value of 0 means the plan is not set and is skipped, and the remaining
        /// keys are processed in the order listed. Example: if only the cleaning and welding
        /// parameters return 12 and 40, the list is {12, 40} and two notes are produced with
        /// references "12" and "40".
        /// </summary>
        private void LoadItemQualityPlans(string szline) {

            // The same note variable is reassigned and added on each pass of the loop below rather
            // than created per plan.
            QSRC.typeNote objNote;

            objNote = new QSRC.typeNote();
            // Holds the nonzero plan keys as boxed long values; the loop unboxes them with a
            // (long) cast, so only long values may be added here.
            ArrayList aQualityPlans = new ArrayList();
            long lQPKey;
            int i;

            try {

                lQPKey = GetParmValueL("Parameters.FactoryData.QualityPlans.General.Cleaning.iCleaning");
                if (lQPKey != 0) aQualityPlans.Add(lQPKey);

                lQPKey = GetParmValueL("Parameters.FactoryData.QualityPlans.General.Packaging.iPackaging");
                if (lQPKey != 0) aQualityPlans.Add(lQPKey);

                lQPKey = GetParmValueL("Parameters.FactoryData.QualityPlans.Doc.CertComp.iCertComp");
                if (lQPKey != 0) aQualityPlans.Add(lQPKey);

                lQPKey = GetParmValueL("Parameters.FactoryData.QualityPlans.Doc.CertMatPCP.iCertMatPCP");
                if (lQPKey != 0) aQualityPlans.Add(lQPKey);

                lQPKey = GetParmValueL("Parameters.FactoryData.QualityPlans.Doc.CertMatPRP.iCertMatPRP");
                if (lQPKey != 0) aQualityPlans.Add(lQPKey);

                lQPKey = GetParmValueL("Parameters.FactoryData.QualityPlans.Doc.CompFrenReg.iCompFrenReg");
                if (lQPKey != 0) aQualityPlans.Add(lQPKey);

                lQPKey = GetParmValueL("Parameters.FactoryData.QualityPlans.Doc.CompGermReg.iCompGermReg");
                if (lQPKey != 0) aQualityPlans.Add(lQPKey);

                lQPKey = GetParmValueL("Parameters.FactoryData.QualityPlans.Doc.CompEuroDir.iCompEuroDir");
                if (lQPKey != 0) aQualityPlans.Add(lQPKey);

                lQPKey = GetParmValueL("Parameters.FactoryData.QualityPlans.Doc.CustAgree.iCustAgree");
                if (lQPKey != 0) aQualityPlans.Add(lQPKey);

                lQPKey = GetParmValueL("Parameters.FactoryData.QualityPlans.Doc.DocBox.iDocBox");
                if (lQPKey != 0) aQualityPlans.Add(lQPKey);

                lQPKey = GetParmValueL("Parameters.FactoryData.QualityPlans.Doc.CertMatBolt.iCertMatBolt");
                if (lQPKey != 0) aQualityPlans.Add(lQPKey);

                lQPKey = GetParmValueL("Parameters.FactoryData.QualityPlans.Doc.CertMatTrim.iCertMatTrim");
                if (lQPKey != 0) aQualityPlans.Add(lQPKey);

                lQPKey = GetParmValueL("Parameters.FactoryData.QualityPlans.QAControl.Vendor.iVendor");
                if (lQPKey != 0) aQualityPlans.Add(lQPKey);

                lQPKey = GetParmValueL("Parameters.FactoryData.QualityPlans.QAControl.Welding.iWelding");
                if (lQPKey != 0) aQualityPlans.Add(lQPKey);

                lQPKey = GetParmValueL("Parameters.FactoryData.QualityPlans.QAControl.PartControl.iPartControl");
                if (lQPKey != 0) aQualityPlans.Add(lQPKey);

                lQPKey = GetParmValueL("Parameters.FactoryData.QualityPlans.QAControl.Visual.iVisual");
                if (lQPKey != 0) aQualityPlans.Add(lQPKey);

                lQPKey = GetParmValueL("Parameters.FactoryData.QualityPlans.FuncTest.ActAirLeak.iActAirLeak");
                if (lQPKey != 0) aQualityPlans.Add(lQPKey);

                lQPKey = GetParmValueL("Parameters.FactoryData.QualityPlans.FuncTest.StrokeTime.iStrokeTime");
                if (lQPKey != 0) aQualityPlans.Add(lQPKey);

                lQPKey = GetParmValueL("Parameters.FactoryData.QualityPlans.FuncTest.PackLeak.iPackLeak");
                if (lQPKey != 0) aQualityPlans.Add(lQPKey);

                lQPKey = GetParmValueL("Parameters.FactoryData.QualityPlans.FuncTest.SeatLeak.iSeatLeak");
                if (lQPKey != 0) aQualityPlans.Add(lQPKey);

                lQPKey = GetParmValueL("Parameters.FactoryData.QualityPlans.FuncTest.HydroTest.iHydroTest");
                if (lQPKey != 0) aQualityPlans.Add(lQPKey);

                lQPKey = GetParmValueL("Parameters.FactoryData.QualityPlans.FuncTest.Performance.iPerformance");
                if (lQPKey != 0) aQualityPlans.Add(lQPKey);

                lQPKey = GetParmValueL("Parameters.FactoryData.QualityPlans.FuncTest.HysDead.iHysDead");
                if (lQPKey != 0) aQualityPlans.Add(lQPKey);

                lQPKey = GetParmValueL("Parameters.FactoryData.QualityPlans.NonDestExam.PAMIRep.iPAMIRep");
                if (lQPKey != 0) aQualityPlans.Add(lQPKey);

                lQPKey = GetParmValueL("Parameters.FactoryData.QualityPlans.NonDestExam.PAMI.iPAMI");
                if (lQPKey != 0) aQualityPlans.Add(lQPKey);

                lQPKey = GetParmValueL("Parameters.FactoryData.QualityPlans.NonDestExam.NACE.iNACE");
                if (lQPKey != 0) aQualityPlans.Add(lQPKey);

                lQPKey = GetParmValueL("Parameters.FactoryData.QualityPlans.NonDestExam.DyePen.iDyePen");
                if (lQPKey != 0) aQualityPlans.Add(lQPKey);

                lQPKey = GetParmValueL("Parameters.FactoryData.QualityPlans.NonDestExam.Radio.iRadio");
                if (lQPKey != 0) aQualityPlans.Add(lQPKey);

                lQPKey = GetParmValueL("Parameters.FactoryData.QualityPlans.NonDestExam.MagParticle.iMagParticle");
                if (lQPKey != 0) aQualityPlans.Add(lQPKey);

                lQPKey = GetParmValueL("QualityPlans.Doc.iCertBaseNace");
                if (lQPKey != 0) aQualityPlans.Add(lQPKey);

                lQPKey = 0;

                // Each plan key becomes the note reference as its decimal text, which is also the
                // key used in m_AllSelectedItemNotes.
                for (i = 0; i < aQualityPlans.Count; i++) {

                    lQPKey = (long)aQualityPlans[i];
                    objNote.szNoteReference = lQPKey.ToString();

                    // In factory mode only plans that IsQPStandard reports as non-standard are
                    // added; outside factory mode every collected plan is added.
                    if (m_bFactory) {
                        if (!IsQPStandard(lQPKey)) {
                            objNote.szNoteType = "B - Factory Quality Plans";
                            objNote.szNoteCategory = GetQPCategory(lQPKey);
                            objNote.szNoteSubject = GetQPTitle(lQPKey);
                            //build description 
                            objNote.szNoteText = GetQPDesc(lQPKey);
                            // The note text is the plan description, a blank line, then the
                            // factory procedure, so "Desc" and "Proc" give "Desc\n\nProc".
                            objNote.szNoteText = objNote.szNoteText + "\n\n";
                            objNote.szNoteText = objNote.szNoteText + GetQPFactoryProcedure(lQPKey);
                            //add item to collection of QP's

                            m_ItemNotes.Add(objNote);
                            // m_ItemNotes receives every note, repeats included, while the map
                            // only takes a reference not yet present, so a reference already
                            // stored keeps the note that was added first.
                            if (!m_AllSelectedItemNotes.ContainsKey(objNote.szNoteReference)) m_AllSelectedItemNotes.Add(objNote.szNoteReference, objNote);
                        }
                    }
                    else {
                        objNote.szNoteType = "B - Factory Quality Plans";
                        objNote.szNoteCategory = GetQPCategory(lQPKey);
                        objNote.szNoteSubject = GetQPTitle(lQPKey);

                        //build description 
                        objNote.szNoteText = GetQPDesc(lQPKey);
                        objNote.szNoteText = objNote.szNoteText + "\n\n";
                        objNote.szNoteText = objNote.szNoteText + GetQPFactoryProcedure(lQPKey);
                        //add item to collection of QP's
                        m_ItemNotes.Add(objNote);

                        if (!m_AllSelectedItemNotes.ContainsKey(objNote.szNoteReference)) m_AllSelectedItemNotes.Add(objNote.szNoteReference, objNote);
                    }


                }

            }

            catch (System.Exception e) {
                // A failure stops the loop; notes added before it remain in both collections.
                if (iAppMode == 0)
                    ExceptionHandler.HandleException(iAppMode, e, "LoadItemQualityPlans", "QSRC");
                else {
                    ExceptionHandler.WriteLog(e.Message, "LoadItemQualityPlans", "QSRC", ref notifyIcon1, sVNXFile, sPrintStartTime);
                    System.Environment.Exit(7);
                }
            }

        }

        /// <summary>
        /// Returns true only for a reference made of SYS plus a two-character number no greater
        /// than 20, with the prefix matched case-insensitively and the rest trimmed first.
        /// Examples: "SYS05" and "sys 12" give true; "SYS5" (one digit), "SYS21" and "SYS1A" give
        /// false. LoadItemUserNotes uses this to class a row as a standard technical note.
        /// </summary>
        private bool IsStdTecNotes(string sRef) {

            string sDesc = "";
            short sRes;

            // References shorter than three characters cannot carry the prefix and are rejected
            // before Substring(0, 3) could throw.
            if (sRef.Length < 3) { return false; }

            else if (sRef.Substring(0, 3).ToUpper() == "SYS") {

                sDesc = sRef.Substring(3);
                try
                {
                    sDesc = sDesc.Trim();

                    // Only exactly two characters pass, so "SYS005" and "SYS5" are both rejected
                    // even though they parse as numbers.
                    if (sDesc.Length != 2) { return false; }

                    sRes = 0;
                    // TryParse rejects text that is not a short integer, so the parse that follows
                    // cannot fail.
                    if (!short.TryParse(sDesc.ToString(), out sRes)) { return false; }

                    // Values up to 20 are accepted and no lower bound is checked, so "00" and "-1"
                    // also pass.
                    if (short.Parse(sDesc.ToString()) > 20) { return false; }

                    return true;
                }
                catch (System.Exception e) {
                    if (iAppMode == 0)
                        ExceptionHandler.HandleException(iAppMode, e, "IsStdTecNotes", "QSRC");
                    else
                    {
                        ExceptionHandler.WriteLog(e.Message, "IsStdTecNotes", "QSRC", ref notifyIcon1, sVNXFile, sPrintStartTime);
                        System.Environment.Exit(7);
                    }
                    return false;
                }
            }
            else
            {
                return false;
            }

        }

        /// <summary>
        /// Loads the factory notes linked to line szline in CO_LINE_FN, ordered by reference, and
        /// adds one note per row to m_ItemNotes and, for new references, to m_AllSelectedItemNotes.
        /// Each row is typed as a standard technical note or a user note, labelled in the language
        /// given by m_LanguageID, and passed to getTransTechnicalNotes for languages other than 1.
        /// </summary>
        private void LoadItemUserNotes(string szline) {

            string szQuery;
            QSRC.typeNote objNote;
            OleDbCommand cmdlocal;
            OleDbDataReader readerlocal;
            long lLineNo;

            try {

                objNote = new QSRC.typeNote();

                //build the query
                szQuery = "Select FACTORY_NOTES.REFERENCE, FACTORY_NOTES.TITLE, FACTORY_NOTES.DESCRIPTION, FACTORY_NOTES.LIST_PRICE ";
                szQuery += "From FACTORY_NOTES, CO_LINE_FN ";
                szQuery += "WHERE FACTORY_NOTES.FACTORY_NOTE_ID = CO_LINE_FN.FACTORY_NOTE_ID ";
                szQuery += "AND CO_LINE_FN.LINE_NO = ";
                szQuery += "?";
                szQuery += " ORDER BY FACTORY_NOTES.REFERENCE;";

                cmdlocal = new OleDbCommand(szQuery, m_vnxconn);
                // A numeric line number is bound as a long, other text is bound as given, and a
                // null szline is sent as DBNull. OleDb binds ? placeholders by position, so the
                // parameter name has no effect on matching.
                if (long.TryParse(szline, out lLineNo))
                    cmdlocal.Parameters.AddWithValue("@LINE_NO", lLineNo);
                else
                    cmdlocal.Parameters.AddWithValue("@LINE_NO", (object)szline ?? DBNull.Value);
                readerlocal = cmdlocal.ExecuteReader();

                while (readerlocal.Read()) {

                    // References that pass IsStdTecNotes get the "B" technical labels; all others
                    // get the "C" user-note labels.
                    if (!IsStdTecNotes(readerlocal.GetValue(readerlocal.GetOrdinal("REFERENCE")).ToString()))
                    {
                        // Language IDs 1, 3 and 5 share the English labels. For an ID outside 1 to
                        // 6 neither field is assigned, so the values left from the previous row
                        // remain.
                        switch (m_LanguageID)
                        {
                            case 1:
                                objNote.szNoteType = "C - User Notes";
                                objNote.szNoteCategory = "User Note";
                                break;
                            case 2:
                                objNote.szNoteType = "C - Commentaires techniques";
                                objNote.szNoteCategory = "Commentaires techniques";
                                break;
                            case 3:
                                objNote.szNoteType = "C - User Notes";
                                objNote.szNoteCategory = "User Note";
                                break;
                            case 4:
                                objNote.szNoteType = "C - Notas de Usuario";
                                objNote.szNoteCategory = "Notas de Usuario";
                                break;
                            case 5:
                                objNote.szNoteType = "C - User Notes";
                                objNote.szNoteCategory = "User Note";
                                break;
                            case 6:
                                objNote.szNoteType = "C - Notas do Usuário";
                                objNote.szNoteCategory = "Notas do Usuário";
                                break;
                        }
                    }
                    else
                    {
                        switch (m_LanguageID)
                        {
                            case 1:
                                objNote.szNoteType = "B - Technical Notes";
                                objNote.szNoteCategory = "Technical Note";
                                break;
                            case 2:
                                objNote.szNoteType = "B - Remarques Techniques ";
                                objNote.szNoteCategory = "Remarques Techniques ";
                                break;
                            case 3:
                                objNote.szNoteType = "B - Technical Notes";
                                objNote.szNoteCategory = "Technical Note";
                                break;
                            case 4:
                                objNote.szNoteType = "B - Notas Técnicas Estándar";
                                objNote.szNoteCategory = "Notas Técnicas Estándar";
                                break;
                            case 5:
                                objNote.szNoteType = "B - Technical Notes";
                                objNote.szNoteCategory = "Technical Note";
                                break;
                            case 6:
                                objNote.szNoteType = "B - Notas Técnicas padrão";
                                objNote.szNoteCategory = "Notas Técnicas padrão";
                                break;
                        }
                    }
                    // Columns are read by name and converted with ToString, so a NULL column
                    // becomes an empty string.
                    objNote.szNoteReference = readerlocal.GetValue(readerlocal.GetOrdinal("REFERENCE")).ToString();
                    objNote.szNoteSubject = readerlocal.GetValue(readerlocal.GetOrdinal("TITLE")).ToString();
                    objNote.szNoteText = readerlocal.GetValue(readerlocal.GetOrdinal("DESCRIPTION")).ToString();
                    objNote.szNoteRef = "";
                    objNote.szNotePrice = readerlocal.GetValue(readerlocal.GetOrdinal("LIST_PRICE")).ToString();
                    
                    //Get translation
                    if (m_LanguageID != 1)
                    {
                        // The translation runs after every field is filled and before the note is
                        // stored, so any change it makes through the ref argument is what gets
                        // added.
                        getTransTechnicalNotes(ref objNote, objNote.szNoteReference);
                    }
                    m_ItemNotes.Add(objNote);
                    if (!m_AllSelectedItemNotes.ContainsKey(objNote.szNoteReference)) m_AllSelectedItemNotes.Add(objNote.szNoteReference, objNote);

                }

                if (!readerlocal.IsClosed) readerlocal.Close();
                cmdlocal.Dispose();

            }
            catch (System.Exception e) {
                if (iAppMode == 0)
                    ExceptionHandler.HandleException(iAppMode, e, "LoadItemUserNotes", "QSRC");
                else {
                    ExceptionHandler.WriteLog(e.Message, "LoadItemUserNotes", "QSRC", ref notifyIcon1, sVNXFile, sPrintStartTime);
                    System.Environment.Exit(7);
                }
            }
        }

        /// <summary>
        /// Empties m_ExceptionArray and refills it according to m_currentline.product, compared as
        /// text: "1" loads the Cv exceptions, "2" the Lv exceptions and "3" through "9" the
        /// accessory exceptions. Any other value, such as "10" or "", leaves the list empty.
        /// </summary>
        private void LoadExceptions() {

            try
            {
                m_ExceptionArray.Clear();

                if (m_currentline.product == "1") LoadCvExceptions();
                if (m_currentline.product == "2") LoadLvExceptions();
                if ((m_currentline.product == "3") || (m_currentline.product == "4") || (m_currentline.product == "5") || (m_currentline.product == "6") || (m_currentline.product == "7") || (m_currentline.product == "8") || (m_currentline.product == "9")) LoadAccyItemExceptions();
            }
            catch (System.Exception e) {
                if (iAppMode == 0)
                    ExceptionHandler.HandleException(iAppMode, e, "LoadExceptions", "QSRC");
                else {
                    ExceptionHandler.WriteLog(e.Message, "LoadExceptions", "QSRC", ref notifyIcon1, sVNXFile, sPrintStartTime);
                    System.Environment.Exit(7);
                }
            }
        }
    }
}
