/*
 * Holds the record structs that carry quote data (price rows, quality-plan flags, customer, order
 * and line fields, revisions, notes, ITP headers and options) together with lookup helpers on the
 * QSRC component. Most helpers build SQL, run it on the shared OleDb connections m_vnxconn or
 * m_mnssconn, read the result with a data reader and close it. Most of them share one failure
 * path: when iAppMode is 0 the error goes to ExceptionHandler.HandleException and the method
 * returns its default, and otherwise the error is logged and the process exits with code 7.
 * Translation lookups read the first row of a query ordered by LANGUAGE_ID descending.
 * GetSprayWaterValveData first maps a line to its referring line through GetSprayWaterValveID and
 * then reads CONFIG.
 */
using System;
using System.Windows;
using System.Data;
using System.ComponentModel;
using System.Security.Cryptography;
using System.Data.Common;
using System.Data.OleDb;
using QRCoder;

namespace ZalvaRia
{
    /// <summary>
    ///     Summary description for QSRC.
    /// </summary>
    public partial class QSRC : System.ComponentModel.Component
    {
        /// <summary>
        /// Each mode has an explicit number from 0 to 3, so an integer stored or cast for a mode
        /// maps to these exact values. A new member should get a new number so the existing ones
        /// keep their meaning.
        /// </summary>
        public enum Moads
        {
            print = 0,
            preview = 1,
            export_pdf = 2,
            export_word = 3
        }

        /// <summary>
        /// Pairs a numeric component order with three text fields for component, option and
        /// exception. Only the order is numeric, so sorting by it needs no parsing.
        /// </summary>
        public struct typeException
        {
            //Exception Table
            public long nComponentOrder;
            public string szComponent;
            public string szOption;
            public string szException;
        }

        /// <summary>
        /// The three int fields are sort keys, and every price, discount and multiplier is kept as
        /// a string. Any arithmetic has to parse them first, as getNetPrice does with double.Parse
        /// on its two string inputs.
        /// </summary>
        public struct typeComponentPrice
        {
            public int nSort;
            public int nComponentSort;
            public int nSubSort;
            public string szCateogory;
            public string szComponent;
            public string szSubComponent;
            public string szSubComponentCharge;
            public string szSubComponentNet;
            public string szListPrice;
            public string szCNPrice;
            public string szDiscount;
            public string szNet;
            public string szCNMultiplier;
        }

        /// <summary>
        /// The fields repeat one pattern per test: a bool that marks the test, a bool ending in
        /// _Doc, and three strings ending in _ORG1 to _ORG3. The stroking group breaks the naming,
        /// with bStrokingTest but bStroking_Doc and sStroking_ORG*. The PMI and NACE groups add a
        /// parent bool (bPMICOC, bPMITest, bNaceCOC, bNaceTest) above their per-part groups. The
        /// trailing sORG1 to sORG3, sITP_Type and bSpecialFQP belong to the plan as a whole.
        /// </summary>
        public struct FactoryQPlan
        {
            public bool bHydroTest;
            public bool bHydroTest_Doc;
            public string sHydroTest_ORG1;
            public string sHydroTest_ORG2;
            public string sHydroTest_ORG3;
            public bool bRetainingTest;
            public bool bRetainingTest_Doc;
            public string sRetainingTest_ORG1;
            public string sRetainingTest_ORG2;
            public string sRetainingTest_ORG3;
            public bool bPlugTest;
            public bool bPlugTest_Doc;
            public string sPlugTest_ORG1;
            public string sPlugTest_ORG2;
            public string sPlugTest_ORG3;
            public bool bPackingTest;
            public bool bPackingTest_Doc;
            public string sPackingTest_ORG1;
            public string sPackingTest_ORG2;
            public string sPackingTest_ORG3;
            public bool bFunctionalTest;
            public bool bFunctionalTest_Doc;
            public string sFunctionalTest_ORG1;
            public string sFunctionalTest_ORG2;
            public string sFunctionalTest_ORG3;
            public bool bFinalInspTest;
            public bool bFinalInspTest_Doc;
            public string sFinalInspTest_ORG1;
            public string sFinalInspTest_ORG2;
            public string sFinalInspTest_ORG3;
            public bool bStrokingTest;
            public bool bStroking_Doc;
            public string sStroking_ORG1;
            public string sStroking_ORG2;
            public string sStroking_ORG3;
            public bool bPMICOC;
            public bool bPMICOC_body;
            public bool bPMICOC_body_doc;
            public string sPMICOC_body_ORG1;
            public string sPMICOC_body_ORG2;
            public string sPMICOC_body_ORG3;
            public bool bPMICOC_Trim;
            public bool bPMICOC_Trim_doc;
            public string sPMICOC_Trim_ORG1;
            public string sPMICOC_Trim_ORG2;
            public string sPMICOC_Trim_ORG3;
            public bool bPMICOC_bolting;
            public bool bPMICOC_bolting_doc;
            public string sPMICOC_bolting_ORG1;
            public string sPMICOC_bolting_ORG2;
            public string sPMICOC_bolting_ORG3;
            public bool bPMITest;
            public bool bPMITest_body;
            public bool bPMITest_body_doc;
            public string sPMITest_body_ORG1;
            public string sPMITest_body_ORG2;
            public string sPMITest_body_ORG3;
            public bool bPMITest_Trim;
            public bool bPMITest_Trim_doc;
            public string sPMITest_Trim_ORG1;
            public string sPMITest_Trim_ORG2;
            public string sPMITest_Trim_ORG3;
            public bool bPMITest_bolting;
            public bool bPMITest_bolting_doc;
            public string sPMITest_bolting_ORG1;
            public string sPMITest_bolting_ORG2;
            public string sPMITest_bolting_ORG3;
            public bool bNaceCOC;
            public bool bNaceCOC_Exposed_part;
            public bool bNaceCOC_Exposed_part_doc;
            public string sNaceCOC_Exposed_part_ORG1;
            public string sNaceCOC_Exposed_part_ORG2;
            public string sNaceCOC_Exposed_part_ORG3;
            public bool bNaceTest;
            public bool bNaceTest_Exposed_part;
            public bool bNaceTest_Exposed_part_doc;
            public string sNaceTest_Exposed_part_ORG1;
            public string sNaceTest_Exposed_part_ORG2;
            public string sNaceTest_Exposed_part_ORG3;
            public bool bNaceTest_Exposed_bolts;
            public bool bNaceTest_Exposed_bolts_doc;
            public string sNaceTest_Exposed_bolts_ORG1;
            public string sNaceTest_Exposed_bolts_ORG2;
            public string sNaceTest_Exposed_bolts_ORG3;
            public string sORG1;
            public string sORG2;
            public string sORG3;
            public string sITP_Type;
            public bool bSpecialFQP;
        }

        /// <summary>
        /// One free-form plan line with requirement, acceptance and procedure text, a documentation
        /// flag and two sets of ORG strings. The ...WH set mirrors by name the ITP_ORG*_WH columns
        /// that getStandardOptsWthInsp_points tests.
        /// </summary>
        public struct FactoryQPlanSpecial
        {
            public string sORG1;
            public string sORG2;
            public string sORG3;
            public string sRequirment;
            public string sAcceptance;
            public string sProc;
            public bool bDoc;
            public string sORG1WH;
            public string sORG2WH;
            public string sORG3WH;
        }

        /// <summary>
        /// One point per travel percentage: an integer nPctTravel, one curve value and eight
        /// separate per-condition values, Cond1Cv to Cond8Cv, all as double.
        /// </summary>
        public struct typeCurvePoint
        {
            //For Cv Curve
            public int nPctTravel;
            public double fCVCurve;
            public double fCond1Cv;
            public double fCond2Cv;
            public double fCond3Cv;
            public double fCond4Cv;
            public double fCond5Cv;
            public double fCond6Cv;
            public double fCond7Cv;
            public double fCond8Cv;
        }

        //Customer Table
        public struct typeCUSTOMER
        {
            /// <summary>
            /// Every customer field is a string, including zip, so postcodes with letters or
            /// leading zeros pass through unchanged.
            /// </summary>
            public string name;
            public string address1;
            public string address2;
            public string address3;
            public string address4;
            public string city;
            public string state;
            public string zip;
            public string country;
            public string contact;
        }

        /// <summary>
        /// Every order field is text, including quotedate, date1, curpquoteprice and discount, so
        /// comparisons or sums need explicit parsing. The char1 to char4 fields are generic slots
        /// and carry no fixed meaning in this code.
        /// </summary>
        public struct typeCO
        {
            public string quoteno;
            public string quoterev;
            public string quotedate;
            public string salesperson;
            public string terms;
            public string custpo;
            public string contractno;
            public string curpquoteprice;
            public string custnotes;
            public string char1;
            public string char2;
            public string char3;
            public string char4;
            public string pricelistname;
            public string custporev;
            public string contractnorev;
            public string discount;
            public string templatename;
            public string date1;
            public string LOGI1;

        }

        /// <summary>
        /// Quantity, extended price, inte1, inte2 and the version fields are all strings here. The
        /// guli field is text, the same type as the GULI key that ReturnQuoteNotesForItem passes as
        /// a query parameter.
        /// </summary>
        public struct typeCO_LINE
        {
            public string lineno;
            public string product;
            public string description;
            public string qty;
            public string uom;
            public string curpextprice;
            public string char4;
            public string inte1;
            public string inte2;
            public string linestatus;
            public string configversion;
            public string sizeocxversion;
            public string sizedbversion;
            public string priceocxversion;
            public string pricedbversion;
            public string sizingnotes;
            public string date2;
            public string configstatus;
            public string selectionnotes;
            public string guli;

        }


        /// <summary>
        /// Holds one parameter value as text, with numeric side columns deci1 (double) and inte1
        /// (long) and a long user revision whose date is kept as a string.
        /// </summary>
        public struct typeCONFIG
        {
            public string paramvalue;
            public double deci1;
            public long inte1;
            public long userrev;
            public string userrevdate;
        }

        /// <summary>
        /// Has the same fields as typeCONFIG plus paramname, so one value can be carried together
        /// with the parameter name it belongs to.
        /// </summary>
        public struct typeCOREV
        {
            public string paramname;
            public string paramvalue;
            public double deci1;
            public long inte1;
            public long userrev;
            public string userrevdate;
        }

        /// <summary>
        /// Records one changed property per entry: the revision number, the user-facing revision
        /// text and date, the date, user and description of the change, and the property with its
        /// old and new values as strings.
        /// </summary>
        public struct typeRevision
        {
            public long nRevision;
            public string szUserRevision;
            public string szUserRevisionDate;
            public string szRevDate;
            public string szRevUser;
            public string szRevDesc;
            public string szPropertyName;
            public string szOldValue;
            public string szNewValue;
        }

        /// <summary>
        /// getTransTechnicalNotes fills only szNoteSubject and szNoteText and leaves the other
        /// fields as they were. ReturnQuoteNotesForItem matches entries on szNoteReference, which
        /// is a separate field from szNoteRef.
        /// </summary>
        public struct typeNote
        {
            public string szNoteType;
            public string szNoteCategory;
            public string szNoteReference;
            public string szNoteSubject;
            public string szNoteText;
            public string szNoteRef;
            public string szNotePrice;
            public string szNoteID;
        }

        /// <summary>
        /// A quality requirement row keyed by an integer category, with two impact flags
        /// (bBOBImpact, bRoutingImpact), standard, acceptance and procedure text, the three ORG
        /// strings and a group string.
        /// </summary>
        public struct typeQPImpact
        {
            public int iCategoryID;
            public string sCategory;
            public string sQRequirment;
            public bool bBOBImpact;
            public bool bRoutingImpact;
            public string sStandard;
            public string sAcceptance;
            public string sProc;
            public string sORG1;
            public string sORG2;
            public string sORG3;
            public string sGrp;
        }
        /// <summary>
        /// fTDiscountPercent is the only numeric field. The level and the filter component and
        /// value pair are String.
        /// </summary>
        public struct typeDiscountComponent
        {
            public String szTName;
            public String szTDescription;
            public String szTDiscountLevel;
            public String szTFilterComponent;
            public String szTFilterValue;
            public double fTDiscountPercent;
        }
        /// <summary>
        /// Pairs encoded parameter, table and field names with a decoded field, plus an IsGeneric
        /// flag.
        /// </summary>
        public struct typeLangControl
        {
            public string EncodedParm;
            public string EncodedTable;
            public string EncodedField;
            public string DecodedField;
            public bool IsGeneric;
        }
        /// <summary>
        /// Three text parts for procedure, preparation and paint, with a note reference and three
        /// long ids for plan, preparation and paint.
        /// </summary>
        public struct typePaintNote
        {
            public string szProcedure;
            public string szPrep;
            public string szPaint;
            public string szNoteRef;
            public long lQPlanID;
            public long lPrepID;
            public long lPaintID;
        }
        /// <summary>
        /// Identifies one ITP by id and type id, with title, designation, validity text and a
        /// configurator id spelled iConfigratorID.
        /// </summary>
        public struct typeITP
        {
            public int nITP_ID;
            public int nITypeID;
            public string sITP_Title;
            public string sDesignation;
            public string sValidFor;
            public int iConfigratorID;
        }

        /// <summary>
        /// Header data for one ITP: for each of ORG1 to ORG3 a name, contact and schedule string,
        /// followed by comment, partial and percent inspection text, release notes and a revision
        /// string.
        /// </summary>
        public struct typeITPHeaders
        {
            public int nITP_ID;
            public int nITP_TYPE_ID;
            public string sIDesignation;
            public string sITitle;
            public string sORG1name;
            public string sORG2name;
            public string sORG3name;
            public string sORG1Contact;
            public string sORG2Contact;
            public string sORG3Contact;
            public string sORG1Schedule;
            public string sORG2Schedule;
            public string sORG3Schedule;
            public string sComment;
            public string sPartialInsp;
            public string sPercentInsp;
            public string sInsp_RealeaseNotes;
            public string sRealeaseNotes_Packing;
            public string sRev;
        }
        /// <summary>
        /// One ITP option row with category, subcategory and sub-subcategory ids, standard,
        /// procedure and requirement text, and per-ORG WH strings. dPercent is a string despite its
        /// prefix.
        /// </summary>
        public struct typeITPOptions
        {
            public int nIOptionID;
            public int iCategoryID;
            public string sCategory;
            public int iSubCategoryID;
            public string sSubCategory;
            public int iSubSubCategoryID;
            public string sIStandard;
            public string sIProcedure;
            public string sRequirment;
            public string sDoc;
            public string sRec;
            public string dPercent;
            public string sORG1WH;
            public string sORG2WH;
            public string sORG3WH;
            public string sCritria;
            public string sSamplePlan;
            public string sRev;
        }
        /// <summary>
        /// A display pair: a description and the text saying what the entry is valid for.
        /// </summary>
        public struct typeITPList
        {           
            public string sDesc;
            public string sValidFor;          
        }

        /// <summary>
        /// Returns, as a comma-separated list, the default ITP options that have an inspection
        /// point or a document flag for the given ITP. For example, defaults {3,7,12} with matching
        /// rows for 3 and 12 give "3,12". An empty default list or an empty result gives "".
        /// getITPDefaultOptions is called before the try block, so anything it throws reaches the
        /// caller directly.
        /// </summary>
        public string getStandardOptsWthInsp_points(int iITP_ID)
        {
            int[] ITP_INSP_POINTS_STANDARD_OPTIONS = getITPDefaultOptions(1);
            string sCustITPvalues = "";
            string sSelectedOptions = "";
            try
            {
                // Joins the defaults into "3,7,12," so they can be placed straight into the SQL IN
                // list. The trailing comma is removed below.
                for (int x = 0; x < ITP_INSP_POINTS_STANDARD_OPTIONS.GetLength(0); x++) sCustITPvalues += ITP_INSP_POINTS_STANDARD_OPTIONS[x] + ",";
                // With no defaults the IN list would be empty, which is not valid SQL, so an empty
                // result is returned before any query runs.
                if (sCustITPvalues == "") return sSelectedOptions;
                sCustITPvalues = sCustITPvalues.Substring(0, sCustITPvalues.Length - 1);
                string strSQL = "";


                strSQL = "SELECT ITP_OPTION_ID FROM QUOTE_ITP_OPTIONWH WHERE ITP_ID = " + iITP_ID.ToString();
                // A row counts only if at least one of the three WH columns is non-empty or
                // ITP_TO_DOCUMENT is true. Options without any inspection point are left out of
                // the result.
                strSQL += " AND ITP_OPTION_ID IN (" + sCustITPvalues.ToString() + " ) AND (ITP_ORG1_WH <> '' or ITP_ORG2_WH <> '' or ITP_ORG3_WH <> '' or ITP_TO_DOCUMENT = true ) ";
                OleDbCommand myCommand = new OleDbCommand(strSQL, m_vnxconn);
                OleDbDataReader myReader1;
                myReader1 = myCommand.ExecuteReader();
                while (myReader1.Read())
                {
                    sSelectedOptions = sSelectedOptions + myReader1.GetValue(myReader1.GetOrdinal("ITP_OPTION_ID")).ToString() + ",";
                }
                if (!myReader1.IsClosed) myReader1.Close();
                myCommand.Dispose();
                // Strips the trailing comma only when at least one id was added. This keeps a
                // no-match result as "" and avoids a Substring call on an empty string.
                if (sSelectedOptions.Length > 0) sSelectedOptions = sSelectedOptions.Substring(0, sSelectedOptions.Length - 1);
            }
            catch (System.Exception e)
            {
                // In mode 0 the handler is called and execution continues, so the method returns
                // whatever list was built before the failure, often "". In any other mode the
                // error is logged and the process ends with exit code 7.
                if (iAppMode == 0) ExceptionHandler.HandleException(iAppMode, e, "getStandardOptsWthInsp_points", "QSRC");
                else
                {
                    ExceptionHandler.WriteLog(e.Message, "getStandardOptsWthInsp_points", "QSRC", ref this.notifyIcon1, sVNXFile, sPrintStartTime);
                    Environment.Exit(7);
                }
            }

            return sSelectedOptions;
        }
        /// <summary>
        /// Reports whether the table has at least one row where sParm equals sParamValue for the
        /// given language, using a COUNT(*) query on m_mnssconn. All four arguments are spliced
        /// into the SQL text unchanged, so a text value has to arrive with its own quotes.
        /// </summary>
        public bool CheckTranslation(string sTableName, string sParm, string sParamValue, string sLanguageID)
        {
            string strSQL = "";
            int nVal = 0;
            try
            {
                strSQL = " SELECT COUNT(*) as CNT FROM " + sTableName.ToString();
                strSQL = strSQL + " WHERE " + sParm.ToString();
                strSQL = strSQL + " = " + sParamValue.ToString();
                strSQL = strSQL + " And LANGUAGE_ID = " + sLanguageID.ToString();
                OleDbCommand myCommand = new OleDbCommand(strSQL, m_mnssconn);
                OleDbDataReader myReader1;
                myReader1 = myCommand.ExecuteReader();
                while (myReader1.Read())
                {
                    // COUNT(*) returns exactly one row, so this loop runs once. If the query fails
                    // in mode 0, nVal stays 0 and the method returns false.
                    nVal = int.Parse(myReader1.GetValue(myReader1.GetOrdinal("CNT")).ToString());
                }
                if (!myReader1.IsClosed) myReader1.Close();
                myCommand.Dispose();
            }
            catch (System.Exception e)
            {
                if (iAppMode == 0) ExceptionHandler.HandleException(iAppMode, e, "CheckTranslation", "QSRC");
                else
                {
                    ExceptionHandler.WriteLog(e.Message, "CheckTranslation", "QSRC", ref this.notifyIcon1, sVNXFile, sPrintStartTime);
                    Environment.Exit(7);
                }
            }
            
            if (nVal != 0) return true;
            else return false;
        
        }
        /// <summary>
        /// Subtracts a percentage discount from a price given as text. For example, cn "200" and
        /// dis "15" give 200 - 200*15/100 = 170. If either string fails to parse in mode 0, the
        /// method returns 0, because dblNet is assigned only after both parses succeed.
        /// </summary>
        private double getNetPrice(string cn, string dis)
        {
            double dblCN = 0;
            double dblDiscount = 0;
            double dblNet = 0;
            try
            {
                dblCN = double.Parse(cn);
                dblDiscount = double.Parse(dis);
                dblNet = dblCN - (dblCN * dblDiscount / 100);
            }
            catch (System.Exception e)
            {
                if (iAppMode == 0) ExceptionHandler.HandleException(iAppMode, e, "getNetPrice", "QSRC");
                else
                {
                    ExceptionHandler.WriteLog(e.Message, "getNetPrice", "QSRC", ref this.notifyIcon1, sVNXFile, sPrintStartTime);
                    Environment.Exit(7);
                }
            }
            return dblNet;
        }
        /// <summary>
        /// Fills the subject and text of pNote from the factory note with reference sRef. A row in
        /// m_LanguageID is preferred over the language 1 row. When no row matches, pNote is left
        /// exactly as the caller passed it.
        /// </summary>
        public void getTransTechnicalNotes(ref typeNote pNote, string sRef)
        {
            string strSQL;
            try
            {
                strSQL = " SELECT TITLE,DESCRIPTION FROM SYSFACTORYNOTES_LNG WHERE REFERENCE = ?";
                strSQL = strSQL + " AND (LANGUAGE_ID = " + m_LanguageID.ToString();
                // Sorting by LANGUAGE_ID descending puts the requested language ahead of language
                // 1 whenever its id is higher. The loop below then stops after the first row.
                strSQL += " OR LANGUAGE_ID = 1) ORDER BY LANGUAGE_ID DESC";
                OleDbCommand myCommand = new OleDbCommand(strSQL, m_mnssconn);
                // The reference is bound as an OleDb positional parameter for the single ?
                // placeholder, while the language id is concatenated because it comes from
                // m_LanguageID.
                myCommand.Parameters.AddWithValue("@REFERENCE", sRef.ToString());
                OleDbDataReader myReader;

                myReader = myCommand.ExecuteReader();
                while (myReader.Read())
                {
                    pNote.szNoteSubject = myReader.GetValue(myReader.GetOrdinal("TITLE")).ToString();
                    pNote.szNoteText = myReader.GetValue(myReader.GetOrdinal("DESCRIPTION")).ToString();
                    break;
                }
                if (!myReader.IsClosed) myReader.Close();
            }
            catch (System.Exception e)
            {
                if (iAppMode == 0) ExceptionHandler.HandleException(iAppMode, e, "getTransTechnicalNotes", "QSRC");
                else
                {
                    ExceptionHandler.WriteLog(e.Message, "getTransTechnicalNotes", "QSRC", ref this.notifyIcon1, sVNXFile, sPrintStartTime);
                    Environment.Exit(7);
                }
            }

        }

        /// <summary>
        /// Returns the fluid name for a fluid id and type in the given language, or the language 1
        /// name when that is the only match, or "" when no row matches. It uses the generic
        /// DbCommand and IDataReader interfaces on m_mnssconn.
        /// </summary>
        public string GetFulidName(long Fluid_ID, long Fluid_Type_ID, long Language_ID)
        {
            string strSQL = "";
            string strName = "";

            try
            {
                strSQL = "SELECT FLUID_NAME as FLUIDNAME FROM FLUID_LNG WHERE FLUID_ID = " + Fluid_ID.ToString();
                strSQL = strSQL + " AND (LANGUAGE_ID = " + Language_ID.ToString() + " or LANGUAGE_ID = 1 ) " +
                         "AND FLUID_TYPE_ID=" + Fluid_Type_ID.ToString() + " Order by LANGUAGE_ID desc";
                DbCommand sqlCommand = m_mnssconn.CreateCommand();
                sqlCommand.CommandText = strSQL;
                IDataReader myReader = sqlCommand.ExecuteReader();
                while (myReader.Read())
                {
                    strName = myReader.GetValue(myReader.GetOrdinal("FLUIDNAME")).ToString();
                    // Only the first row is used. Because of the descending LANGUAGE_ID order, a
                    // Language_ID of 3 with rows for 3 and 1 yields the language 3 name.
                    break;
                }
                if (!myReader.IsClosed) myReader.Close();
                sqlCommand.Dispose();
            }
            catch (System.Exception e)
            {
                if (iAppMode == 0) ExceptionHandler.HandleException(iAppMode, e, "GetFulidName", "QSRC");
                else
                {
                    ExceptionHandler.WriteLog(e.Message, "GetFulidName", "QSRC", ref this.notifyIcon1, sVNXFile, sPrintStartTime);
                    Environment.Exit(7);
                }
            }
            
            return strName;
        }
        /// <summary>
        /// Maps one of three exact English label strings to the text for m_LanguageID, covering
        /// languages 1 to 6. Any other label, or a language outside 1 to 6, falls out of the switch
        /// and ends with "". Callers must pass the label with the same spacing and colons as the
        /// literals.
        /// </summary>
        private string getPaintLabelTransalations(string sLable)
        {
            if (sLable == " Procedure : ")
            {
                switch (m_LanguageID)
                {
                    // Languages 1 and 2 both return the English procedure label unchanged.
                    case 1:
                        {
                            return " Procedure : ";
                        }
                    case 2:
                        {
                            return " Procedure : ";
                        }
                    case 3:
                        {
                            return " Verfahrensablauf : ";                            
                        }
                    case 4:
                        {
                            return " Procedimiento : ";                            
                        }

                    case 5:
                        {
                            return " Procedura : ";                            
                        }

                    case 6:
                        {
                            return " Procedimento : ";                            
                        }
                }
            }
            if (sLable == " Paint Prep: ")
            {
                switch (m_LanguageID)
                {
                    case 1:
                        {
                            return " Paint Prep: ";                            
                        }
                    case 2:
                        {
                            return " Mise en propreté :";                            
                        }
                    case 3:
                        {
                            return " Anstrichvorbereitung : ";                            
                        }
                    case 4:
                        {
                            return " Preparación Pintura : ";                            
                        }

                    case 5:
                        {
                            return " Preparazione verniciatura : ";                            
                        }

                    case 6:
                        {
                            return " Preparação de Pintura : ";                            
                        }
                }
            }
            // This label has several spaces before the colon, so a caller passing " Paint : "
            // would not match and would get "".
            if (sLable == " Paint     : ")
            {
                switch (m_LanguageID)
                {
                    case 1:
                        {
                            return " Paint     : ";                            
                        }
                    case 2:
                        {
                            return " Peinture  : ";                            
                        }
                    case 3:
                        {
                            return " Anstrich  :  ";                            
                        }
                    case 4:
                        {
                            return " Pintura   : ";                            
                        }

                    case 5:
                        {
                            return " Verniciatura : ";                            
                        }

                    case 6:
                        {
                            return " Pintura   : ";                            
                        }
                }
            }
            return "";
        }


        /// <summary>
        /// Returns true as soon as any of 31 positioner parameters equals the string "-1", and
        /// false only when none does. The order of the checks changes only how many lookups run,
        /// not the result.
        /// </summary>
        public bool IsPostionerCustom()
        {
            if (GetParmValue("Special.Positioner.bAction") == "-1") return true;
            if (GetParmValue("Special.Positioner.bAgency") == "-1") return true;
            if (GetParmValue("Special.Positioner.bAirConnection") == "-1") return true;
            if (GetParmValue("Special.Positioner.bAirset") == "-1") return true;
            if (GetParmValue("Special.Positioner.bAirsetGauge") == "-1") return true;
            if (GetParmValue("Special.Positioner.bApproval") == "-1") return true;
            if (GetParmValue("Special.Positioner.bApprovalDesc") == "-1") return true;
            if (GetParmValue("Special.Positioner.bApprovalNote") == "-1") return true;
            if (GetParmValue("Special.Positioner.bCamCharacter") == "-1") return true;
            if (GetParmValue("Special.Positioner.bController") == "-1") return true;
            if (GetParmValue("Special.Positioner.bDiagnosticLevel") == "-1") return true;
            if (GetParmValue("Special.Positioner.bDoubleActing") == "-1") return true;
            if (GetParmValue("Special.Positioner.bElecConnection") == "-1") return true;
            if (GetParmValue("Special.Positioner.bEnclosureRating") == "-1") return true;
            if (GetParmValue("Special.Positioner.bEpoxyCoating") == "-1") return true;
            if (GetParmValue("Special.Positioner.bFirmwareDownload") == "-1") return true;
            if (GetParmValue("Special.Positioner.bInputSignal") == "-1") return true;
            if (GetParmValue("Special.Positioner.bLightningProtection") == "-1") return true;
            if (GetParmValue("Special.Positioner.bMfg") == "-1") return true;
            if (GetParmValue("Special.Positioner.bModel") == "-1") return true;
            if (GetParmValue("Special.Positioner.bMountingKit") == "-1") return true;
            if (GetParmValue("Special.Positioner.bOffShoreService") == "-1") return true;
            if (GetParmValue("Special.Positioner.bOptionBoard") == "-1") return true;
            if (GetParmValue("Special.Positioner.bPneumatics") == "-1") return true;
            if (GetParmValue("Special.Positioner.bPositionTransmit") == "-1") return true;
            if (GetParmValue("Special.Positioner.bRange") == "-1") return true;
            if (GetParmValue("Special.Positioner.bRemoteMount") == "-1") return true;
            if (GetParmValue("Special.Positioner.bSunShade") == "-1") return true;
            if (GetParmValue("Special.Positioner.bTightShutoff") == "-1") return true;
            if (GetParmValue("Special.Positioner.bTropicalization") == "-1") return true;
            if (GetParmValue("Special.Positioner.bType") == "-1") return true;
            return false;
        }

        /// <summary>
        /// Chooses where the positioner model comes from. If the svsModel accessory parameter is
        /// set, the three-argument GetParmValue lookup on the accessory sModel and svsModel pair is
        /// used. Otherwise, if a model number exists under Positioner, that value is used.
        /// Otherwise the same accessory lookup is used again as the fallback. m_bFactory is passed
        /// to the value reads, while the test for a model number passes false.
        /// </summary>
        private string GetPositionerModel()
        {
            string sModel = "";
            try
            {

                if (GetParmValue("Parameters.Configuration.Accessories.Positioner.svsModel") != "")
                {
                    sModel = GetParmValue("Parameters.Configuration.Accessories.Positioner.sModel", "Parameters.Configuration.Accessories.Positioner.svsModel", m_bFactory);
                }
                else
                    if (GetParmValue("Positioner.sModelNumber", "Positioner.svsModelNumber", false) != "")
                    {
                        //Model Number
                        sModel = GetParmValue("Positioner.sModelNumber", "Positioner.svsModelNumber", m_bFactory);
                        //check for custom -if not custom remove "**"
                        if (!IsPostionerCustom())
                        {
                            // For a non-custom positioner, a "**" anywhere in the model drops the
                            // first two characters. For example, "**3200" becomes "3200". A custom
                            // positioner, as decided by IsPostionerCustom, keeps the value
                            // unchanged.
                            if (sModel.IndexOf("**") != -1)
                            {
                                //remove the first 2 chars
                                sModel = sModel.Substring(2);
                            }
                        }
                    }
                    else //standard
                    {
                        sModel = GetParmValue("Parameters.Configuration.Accessories.Positioner.sModel", "Parameters.Configuration.Accessories.Positioner.svsModel", m_bFactory);
                    }
            }
            catch (System.Exception e)
            {
                if (iAppMode == 0) ExceptionHandler.HandleException(iAppMode, e, "GetPositionerModel", "QSRC");
                else
                {
                    ExceptionHandler.WriteLog(e.Message.ToString(), "GetPositionerModel", "QSRC", ref this.notifyIcon1, sVNXFile, sPrintStartTime);
                    Environment.Exit(7);
                }

            }
            return sModel;
        }
        /// <summary>
        /// Finds the line whose REF_LINE points to iLineID and returns its Line_No as an int, or 0
        /// when there is none. If several lines match, the last row read wins. A non-numeric
        /// Line_No makes Convert.ToInt32 throw, and in mode 0 the method then returns 0.
        /// </summary>
        public int GetSprayWaterValveID(int iLineID)
        {
            string strSQL;
            string sLineNoStr = "";

            try
            {
                strSQL = "SELECT Line_No FROM CO_LINE WHERE REF_LINE = " + iLineID.ToString() + " ";

                OleDbCommand myCommand = new OleDbCommand(strSQL, m_vnxconn);
                OleDbDataReader myReader1;
                myReader1 = myCommand.ExecuteReader();
                while (myReader1.Read())
                {
                    sLineNoStr = myReader1.GetValue(myReader1.GetOrdinal("Line_No")).ToString();
                }
                if (!myReader1.IsClosed) myReader1.Close();
                myCommand.Dispose();

                if (sLineNoStr != "")
                {
                    return System.Convert.ToInt32(sLineNoStr);
                }
                return 0;
            }
            catch (System.Exception e)
            {
                if (iAppMode == 0) ExceptionHandler.HandleException(iAppMode, e, "GetSprayWaterValveID", "QSRC");
                else
                {
                    ExceptionHandler.WriteLog(e.Message, "GetSprayWaterValveID", "QSRC", ref this.notifyIcon1, sVNXFile, sPrintStartTime);
                    Environment.Exit(7);
                }
                return 0;
            }
        }
        public string GetSprayWaterValveData(int iLineID, string sParamname)
        {
            string strSQL;
            string sResult = "";
            int iLine = 0;
            try
            {
                iLine = GetSprayWaterValveID(iLineID);
                strSQL = "SELECT PARAMVALUE FROM CONFIG WHERE LINE = " + iLine.ToString() + " AND PARAMNAME = ?";

                OleDbCommand myCommand = new OleDbCommand(strSQL, m_vnxconn);
                myCommand.Parameters.AddWithValue("@PARAMNAME", sParamname ?? "");
                OleDbDataReader myReader1;
                myReader1 = myCommand.ExecuteReader();
                while (myReader1.Read())
                {
                    sResult = myReader1.GetValue(myReader1.GetOrdinal("PARAMVALUE")).ToString();

                }
                if (!myReader1.IsClosed) myReader1.Close();
                myCommand.Dispose();
                return sResult;
            }
            catch (System.Exception e)
            {
                if (iAppMode == 0) ExceptionHandler.HandleException(iAppMode, e, "GetSprayWaterValveData", "QSRC");
                else
                {
                    ExceptionHandler.WriteLog(e.Message, "GetSprayWaterValveData", "QSRC", ref this.notifyIcon1, sVNXFile, sPrintStartTime);
                    Environment.Exit(7);
                }
                return "";
            }
        }

        /// <summary>
        /// Reads a CONFIG value from the referenced line, preferring custParam when it differs from
        /// sParam and already holds a non-empty value there. For example, if custParam has "B" and
        /// sParam has "A", the result is "B", and if custParam is empty the result is "A".
        /// </summary>
        public string GetSprayWaterValveData(int iLineID, string sParam, string custParam)
        {
            string strSQL;
            string sResult = "";
            int iLine = 0;
            string sParamName = "";
            try
            {
                // This probe runs the full two-argument lookup, including its own
                // GetSprayWaterValveID call, so the line id is resolved twice and the chosen name
                // is read twice.
                if (sParam != custParam && GetSprayWaterValveData(iLineID, custParam) != "")
                {
                    sParamName = custParam;
                }
                else
                {
                    sParamName = sParam;
                }
                iLine = GetSprayWaterValveID(iLineID);
                strSQL = "SELECT PARAMVALUE FROM CONFIG WHERE LINE = " + iLine.ToString() + " AND PARAMNAME = ?";

                OleDbCommand myCommand = new OleDbCommand(strSQL, m_vnxconn);
                myCommand.Parameters.AddWithValue("@PARAMNAME", sParamName ?? "");
                OleDbDataReader myReader1;
                myReader1 = myCommand.ExecuteReader();
                while (myReader1.Read())
                {
                    sResult = myReader1.GetValue(myReader1.GetOrdinal("PARAMVALUE")).ToString();

                }
                if (!myReader1.IsClosed) myReader1.Close();
                myCommand.Dispose();
                return sResult;
            }
            catch (System.Exception e)
            {
                if (iAppMode == 0) ExceptionHandler.HandleException(iAppMode, e, "GetSprayWaterValveData", "QSRC");
                else
                {
                    ExceptionHandler.WriteLog(e.Message, "GetSprayWaterValveData", "QSRC", ref this.notifyIcon1, sVNXFile, sPrintStartTime);
                    Environment.Exit(7);
                }
                return "";
            }
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QSRC));
        }
        #endregion

        /// <summary>
        /// Returns false when any selected line has an empty or null value for the User or
        /// UserPhone hidden parameter, and true otherwise. The SQL IN list is filled with the text
        /// that AddLineParameters returns for the same command. If an error occurs in mode 0, the
        /// method falls through to true.
        /// </summary>
        public bool CheckContactInfo(string sSelectedLines)
        {

            OleDbCommand myCommand = new OleDbCommand("", m_vnxconn);
            OleDbDataReader myReader1;
            int iVal = 0;
            try
            {
                myCommand.CommandText = "Select Count(PARAMNAME) as cnt from CONFIG where (PARAMVALUE ='' Or PARAMVALUE Is Null) And (PARAMNAME='Parameters.HiddenParms.UserPhone' Or PARAMNAME='Parameters.HiddenParms.User')  And LINE In (" + AddLineParameters(myCommand, sSelectedLines) + ");";
                myReader1 = myCommand.ExecuteReader();
                while (myReader1.Read())
                {
                    iVal = int.Parse(myReader1.GetValue(myReader1.GetOrdinal("cnt")).ToString());
                }
                // The count covers both parameter names across all selected lines, so a single
                // missing phone on one line is enough to return false.
                if (iVal > 0)
                {
                    return false;
                }
                if (!myReader1.IsClosed) myReader1.Close();
                myCommand.Dispose();
            }
            catch (System.Exception e)
            {
                if (iAppMode == 0) ExceptionHandler.HandleException(iAppMode, e, "CheckContactInfo", "QSRC");
                else
                {
                    ExceptionHandler.WriteLog(e.Message, "CheckContactInfo", "QSRC", ref this.notifyIcon1, sVNXFile, sPrintStartTime);
                    Environment.Exit(7);
                }
            }
            
            return true;
        }

        /// <summary>
        /// Builds a text block of item notes for one GULI and revision. Each non-empty REFERENCE
        /// stored in CO_LINE_FN is matched against szNoteReference in m_ItemNotes, and every match
        /// is written as "reference - subject - text" followed by a CRLF. A reference listed twice,
        /// or matching several notes, produces repeated lines. No match gives "".
        /// </summary>
        public string ReturnQuoteNotesForItem(string GULI, int GULI_REV)
        {
         
            string retVal = "";
            // GULI is bound as a parameter, while GULI_REV, an int, is written into the SQL text
            // directly.
            string strSQL = "Select REFERENCE FROM CO_LINE_FN where GULI = ? and GULI_REV = " + GULI_REV + ";";
            
            try
            {
                // The using blocks close the reader and dispose the command on every path,
                // including when an exception is thrown.
                using (OleDbCommand myCommand = new OleDbCommand(strSQL, m_vnxconn))
                {
                    myCommand.Parameters.AddWithValue("@GULI", GULI ?? "");
                    using (OleDbDataReader myReader1 = myCommand.ExecuteReader())
                    {
                        while (myReader1.Read())
                        {
                            if (myReader1.GetValue(0).ToString() != "")
                            {
                                string sNoteReference = myReader1.GetValue(0).ToString();

                                // m_ItemNotes is scanned in full for every reference row, so the
                                // output follows the row order first and then the order of the
                                // notes in m_ItemNotes.
                                foreach (typeNote item in m_ItemNotes)
                                {

                                    if (item.szNoteReference == sNoteReference)
                                    {
                                        retVal += item.szNoteReference + " - " + item.szNoteSubject + " - " + item.szNoteText + "\r\n";
                                    }

                                }
                            }

                        }

                    }
                }

            }
            catch (Exception)
            {

                // Unlike the other lookups here, errors are not sent to ExceptionHandler. They are
                // rethrown unchanged, so the caller must handle them.
                throw;
            }

            return retVal;
        }

    }

}
