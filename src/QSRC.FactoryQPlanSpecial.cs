/*
 * Builds the special quality-plan rows held in m_fqp_special and the option list that feeds
 * getQPImpact. Both special loaders and GetFQPSpecialValues read rows from category IDs 3 to 6 and
 * subcategory IDs of 22 or higher. LoadFactoryQPlan_Special clears the list and adds the
 * non-standard options of one ITP, using GetFQPSpecialValues for each row's per-organisation
 * values. LoadFQP_Special_CustomOptions appends custom options without clearing, so its entries
 * follow whatever the list already holds. Every method sends failures to ExceptionHandler in mode
 * 0, and in any other mode logs them and exits with code 7.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;

namespace ZalvaRia
    {
    public partial class QSRC: System.ComponentModel.Component
        {

        /// <summary>
        /// ITP_ID must parse as an integer; otherwise the exception goes to the catch handler.
        /// </summary>
        public void LoadFactoryQPlan_Special(String ITP_ID, String ORG1_name, String ORG2_name, String ORG3_name)
        {
            try
            {
                string sCondition = "";
                sCondition = getNONStandardITPOptions(int.Parse(ITP_ID.ToString()));
                
                // The list is cleared before the empty check, so an ITP with no non-standard
                // options leaves m_fqp_special empty rather than stale.
                m_fqp_special.Clear();

                if (sCondition == "")
                    return;
                
                string SQLQuery = "";
                FactoryQPlanSpecial fqp = new FactoryQPlanSpecial();


                // The query joins each option to its language-specific category, subcategory,
                // sub-subcategory, requirement, standard, acceptance, sampling and procedure text,
                // all filtered to m_LanguageID. It keeps only the options in sCondition other than
                // option 94, and orders them by the master-table ranks. sCondition is spliced
                // directly into the IN list, so it must be a comma-separated list of IDs.
                SQLQuery = "SELECT ITP_L.ITP_OPTION_ID, ITP_CATEGORY_LNG.ITP_CATEGORY_ID, ITP_CATEGORY_LNG.ITP_CATEGORY_DESC, A.ITP_SUBCATEGORY_ID AS SUBCATEGORY_ID, ";
                SQLQuery += "A.ITP_SUBCATEGORY_DESC AS SUBCATEGORY, B.ITP_SUBCATEGORY_ID AS SUBSUBCATEGORY_ID, B.ITP_SUBCATEGORY_DESC AS SUBSUBCATEGORY,";
                SQLQuery += "ITP_REQUIREMENT_LNG.ITP_REQUIREMENT_ID, ITP_REQUIREMENT_LNG.ITP_REQUIREMENT, ITP_STANDARDS_LNG.ITP_STANDARD_ID, ITP_STANDARDS_LNG.ITP_STANDARD,";
                SQLQuery += "ITP_ACCEPT_LNG.ITP_ACCEPT_ID, ITP_ACCEPT_LNG.ITP_ACCEPT, ITP_SAMPLING_PLAN_LNG.ITP_SAMPLING_ID, ITP_SAMPLING_PLAN_LNG.ITP_SAMPLING, ITP_PROCEDURES_LNG.ITP_PROCEDURE_ID,";
                SQLQuery += "ITP_PROCEDURES_LNG.ITP_PROCEDURE, ITP_L.ITP_BOM_IMPACT, ITP_L.ITP_ROUTING_IMPACT FROM ITP_CATEGORY_LNG, ITP_SUBCATEGORY_LNG AS A, ITP_SUBCATEGORY_LNG AS B, ITP_REQUIREMENT_LNG, ITP_STANDARDS_LNG,";
                SQLQuery += "ITP_ACCEPT_LNG, ITP_SAMPLING_PLAN_LNG, ITP_PROCEDURES_LNG, ITP_L, ITP_CATEGORY_M, ITP_SUBCATEGORY_M AS C, ITP_SUBCATEGORY_M AS D, ITP_REQUIREMENT_M, ITP_STANDARDS_M WHERE (((ITP_CATEGORY_LNG.ITP_CATEGORY_ID) = ITP_L.ITP_CATEGORY_ID) And [ITP_L].[ITP_CATEGORY_ID]>=3 And [ITP_L].[ITP_CATEGORY_ID]<=6)";
                SQLQuery += "AND ((A.ITP_SUBCATEGORY_ID) = ITP_L.ITP_SUBCATEGORY_ID) And  [ITP_L].[ITP_SUBCATEGORY_ID]>=22 AND ((B.ITP_SUBCATEGORY_ID) = ITP_L.ITP_SUBCATEGORYUI_ID) AND ((ITP_REQUIREMENT_LNG.ITP_REQUIREMENT_ID) = ITP_L.ITP_REQUIREMENT_ID) AND ";
                SQLQuery += "((ITP_STANDARDS_LNG.ITP_STANDARD_ID) = ITP_L.ITP_STANDARD_ID) AND ((ITP_ACCEPT_LNG.ITP_ACCEPT_ID) = ITP_L.ITP_ACCEPTCRITERIA_ID) AND ((ITP_SAMPLING_PLAN_LNG.ITP_SAMPLING_ID) = ITP_L.ITP_SAMPLINGPLAN_ID) AND ((ITP_PROCEDURES_LNG.ITP_PROCEDURE_ID) = ITP_L.ITP_PROCEDURE_ID)";
                SQLQuery += "AND ITP_CATEGORY_LNG.ITP_CATEGORY_ID = ITP_CATEGORY_M.ITP_CATEGORY_ID AND A.ITP_SUBCATEGORY_ID =C.ITP_SUBCATEGORY_ID AND B.ITP_SUBCATEGORY_ID = D.ITP_SUBCATEGORY_ID AND ITP_REQUIREMENT_LNG.ITP_REQUIREMENT_ID = ITP_REQUIREMENT_M.ITP_REQUIREMENT_ID AND ITP_STANDARDS_M.ITP_STANDARD_ID = ITP_STANDARDS_LNG.ITP_STANDARD_ID AND ";
                SQLQuery += "ITP_CATEGORY_LNG.LANGUAGE_ID = (" + m_LanguageID + ") AND A.LANGUAGE_ID = (" + m_LanguageID + ") AND B.LANGUAGE_ID = (" + m_LanguageID + ") AND ITP_REQUIREMENT_LNG.LANGUAGE_ID = (" + m_LanguageID + ") AND ITP_STANDARDS_LNG.LANGUAGE_ID = (" + m_LanguageID + ") AND ITP_ACCEPT_LNG.LANGUAGE_ID = (" + m_LanguageID + ") AND ITP_SAMPLING_PLAN_LNG.LANGUAGE_ID = (" + m_LanguageID + ") AND ITP_PROCEDURES_LNG.LANGUAGE_ID = (" + m_LanguageID + ") and ITP_L.ITP_OPTION_ID IN (" + sCondition.ToString() + ") AND ITP_L.ITP_OPTION_ID <> 94 ";
                SQLQuery += "ORDER BY ITP_CATEGORY_M.RANK, C.RANK, D.RANK,  ITP_REQUIREMENT_M.RANK, ITP_STANDARDS_M.RANK;";

                // This query runs on m_mnssconn, while the per-option values below are read
                // through m_vnxconn.
                System.Data.Common.DbCommand dbCMD = m_mnssconn.CreateCommand();
                dbCMD.CommandText = SQLQuery;
                IDataReader dr = dbCMD.ExecuteReader();
                while (dr.Read())
                {
                    fqp.sORG1 = ORG1_name;
                    fqp.sORG2 = ORG2_name;
                    fqp.sORG3 = ORG3_name;
                    // Only the organisation names and the requirement text come from this query;
                    // GetFQPSpecialValues overwrites the documentation flag, the three WH values,
                    // acceptance and procedure for the same option and ITP.
                    fqp.sRequirment= dr.GetValue(dr.GetOrdinal("ITP_REQUIREMENT")).ToString();
                    string iOptionId = dr.GetValue(dr.GetOrdinal("ITP_OPTION_ID")).ToString();
                    GetFQPSpecialValues(ref fqp, iOptionId, ITP_ID.ToString());
                    m_fqp_special.Add(fqp);
                }
                if (!dr.IsClosed)
                    dr.Close();
                dbCMD.Dispose();
            }
            catch (Exception exx)
            {
                if (iAppMode == 0)
                    ExceptionHandler.HandleException(iAppMode, exx, "LoadFactoryQPlan_Special", "QSRC");
                else
                {
                    ExceptionHandler.WriteLog(exx.Message, "LoadFactoryQPlan_Special", "QSRC", ref notifyIcon1, sVNXFile, sPrintStartTime);
                    Environment.Exit(7);
                }
            }
        }

        /// <summary>
        /// Custom options need a QUOTE_ITP_OPTIONWH row with the same ITP and option ID, because of
        /// the inner join, and they are limited to the same category and subcategory range as the
        /// standard query.
        /// </summary>
        public void LoadFQP_Special_CustomOptions(String ITP_ID, String ORG1_name, String ORG2_name, String ORG3_name)
        {
            string SqlString = "";
            
            try
            {
                FactoryQPlanSpecial fqp = new FactoryQPlanSpecial();

                SqlString = " SELECT QUOTE_ITP_CUSTOM_OPTION.ITP_OPTION_ID, QUOTE_ITP_CUSTOM_OPTION.ITP_CATEGORY_ID, QUOTE_ITP_CUSTOM_OPTION.ITP_SUBCATEGORY_ID, QUOTE_ITP_CUSTOM_OPTION.ITP_REQUIREMENT_ID, ";
                SqlString += " QUOTE_ITP_CUSTOM_OPTION.ITP_REQUIREMENT, QUOTE_ITP_CUSTOM_OPTION.ITP_STANDARD, QUOTE_ITP_OPTIONWH.ITP_TO_DOCUMENT, QUOTE_ITP_OPTIONWH.ITP_ORG1_WH, QUOTE_ITP_OPTIONWH.ITP_ORG2_WH, ";
                SqlString += " QUOTE_ITP_OPTIONWH.ITP_ORG3_WH, QUOTE_ITP_OPTIONWH.ITP_PROCEDURE, QUOTE_ITP_OPTIONWH.ACCEPT_CRITERIA, QUOTE_ITP_CUSTOM_OPTION.ITP_ID ";
                SqlString += " FROM QUOTE_ITP_CUSTOM_OPTION INNER JOIN QUOTE_ITP_OPTIONWH ON (QUOTE_ITP_CUSTOM_OPTION.ITP_ID = QUOTE_ITP_OPTIONWH.ITP_ID) AND (QUOTE_ITP_CUSTOM_OPTION.ITP_OPTION_ID = QUOTE_ITP_OPTIONWH.ITP_OPTION_ID) ";
                SqlString += " WHERE (((QUOTE_ITP_CUSTOM_OPTION.ITP_CATEGORY_ID)>=3 And (QUOTE_ITP_CUSTOM_OPTION.ITP_CATEGORY_ID)<=6) AND ((QUOTE_ITP_CUSTOM_OPTION.ITP_SUBCATEGORY_ID)>=22) AND ((QUOTE_ITP_CUSTOM_OPTION.ITP_ID)= ?)) ";
               
                OleDbCommand dbCommand = new OleDbCommand(SqlString, m_vnxconn);
                dbCommand.Parameters.AddWithValue("?", int.Parse(ITP_ID.ToString()));
                OleDbDataReader dr = dbCommand.ExecuteReader();

                while (dr.Read())
                {
                    fqp.sORG1 = ORG1_name;
                    fqp.sORG2 = ORG2_name;
                    fqp.sORG3 = ORG3_name;
                    // A "** " prefix marks custom requirements in the merged list.
                    fqp.sRequirment = "** " + dr.GetValue(dr.GetOrdinal("ITP_REQUIREMENT")).ToString();
                    // Boolean.Parse accepts only text that reads as true or false; a null column
                    // becomes "" and throws, which aborts the rest of the load.
                    fqp.bDoc = Boolean.Parse(dr.GetValue(dr.GetOrdinal("ITP_TO_DOCUMENT")).ToString());
                    fqp.sORG1WH = dr.GetValue(dr.GetOrdinal("ITP_ORG1_WH")).ToString();
                    fqp.sORG2WH = dr.GetValue(dr.GetOrdinal("ITP_ORG2_WH")).ToString();
                    fqp.sORG3WH = dr.GetValue(dr.GetOrdinal("ITP_ORG3_WH")).ToString();
                    fqp.sAcceptance = dr.GetValue(dr.GetOrdinal("ACCEPT_CRITERIA")).ToString();
                    fqp.sProc = dr.GetValue(dr.GetOrdinal("ITP_PROCEDURE")).ToString();
                    m_fqp_special.Add(fqp);
                }
                if (!dr.IsClosed)
                    dr.Close();
                dbCommand.Dispose();
                
            }
            catch (Exception exx)
            {
                if (iAppMode == 0)
                    ExceptionHandler.HandleException(iAppMode, exx, "LoadFQP_Special_CustomOptions", "QSRC");
                else
                {
                    ExceptionHandler.WriteLog(exx.Message, "LoadFQP_Special_CustomOptions", "QSRC", ref notifyIcon1, sVNXFile, sPrintStartTime);
                    Environment.Exit(7);
                }
            }

        }

        /// <summary>
        /// The positional parameters must be added in the order of the placeholders: ITP ID first,
        /// then option ID.
        /// </summary>
        public void GetFQPSpecialValues(ref FactoryQPlanSpecial fqp, String iOptionId, String iITPId)
        {
            string SqlString = "";

            try
            {
                SqlString = "SELECT ITP_OPTION_ID, ITP_TO_DOCUMENT, ITP_TO_RECORD, ITP_PERCENTAGE,";
                SqlString += "ITP_ORG1_WH, ITP_ORG2_WH,ITP_ORG3_WH , ACCEPT_CRITERIA,REVISION\t,SAMPLING_PLAN , ITP_PROCEDURE FROM QUOTE_ITP_OPTIONWH WHERE ITP_ID = ";
                SqlString += "?";
                SqlString += " AND ITP_OPTION_ID = ?";

                OleDbCommand dbCommand = new OleDbCommand(SqlString, m_vnxconn);
                dbCommand.Parameters.AddWithValue("?", int.Parse(iITPId.ToString()));
                dbCommand.Parameters.AddWithValue("?", int.Parse(iOptionId.ToString()));

                OleDbDataReader dr = dbCommand.ExecuteReader();

                // The output fields are reset first, so an option without a matching row comes
                // back as not documented, with empty strings. If several rows match, the last one
                // read wins.
                fqp.bDoc = false;
                fqp.sORG1WH = "";
                fqp.sORG2WH = "";
                fqp.sORG3WH = "";
                fqp.sAcceptance = "";
                fqp.sProc = "";

                while (dr.Read())
                {
                    fqp.bDoc = Boolean.Parse(dr.GetValue(dr.GetOrdinal("ITP_TO_DOCUMENT")).ToString());
                    fqp.sORG1WH = dr.GetValue(dr.GetOrdinal("ITP_ORG1_WH")).ToString();
                    fqp.sORG2WH = dr.GetValue(dr.GetOrdinal("ITP_ORG2_WH")).ToString();
                    fqp.sORG3WH = dr.GetValue(dr.GetOrdinal("ITP_ORG3_WH")).ToString();
                    fqp.sAcceptance = dr.GetValue(dr.GetOrdinal("ACCEPT_CRITERIA")).ToString();
                    fqp.sProc = dr.GetValue(dr.GetOrdinal("ITP_PROCEDURE")).ToString();
                }
                if (!dr.IsClosed)
                    dr.Close();
                dbCommand.Dispose();

            }
            catch (Exception exx)
            {
                if (iAppMode == 0)
                    ExceptionHandler.HandleException(iAppMode, exx, "GetFQPSpecialValues", "QSRC");
                else
                {
                    ExceptionHandler.WriteLog(exx.Message, "GetFQPSpecialValues", "QSRC", ref notifyIcon1, sVNXFile, sPrintStartTime);
                    Environment.Exit(7);
                }
            }

        }
        /// <summary>
        /// Returns the ITP_ID of the first row with this designation as text. When no row exists,
        /// reading the value throws, and in mode 0 the method then returns "".
        /// </summary>
        public string getITPID(string sDegisnation)
        {
            string SqlString = "";
            string itp_id = "";
            try
            {
                SqlString = "Select ITP_ID from QUOTE_ITP_HEADER where ITP_DESIGNATION = ?";
               
                OleDbCommand dbCommand = new OleDbCommand(SqlString, m_vnxconn);
                dbCommand.Parameters.AddWithValue("?", sDegisnation.ToString());

                OleDbDataReader dr = dbCommand.ExecuteReader();
                dr.Read();
                    itp_id = dr.GetValue(dr.GetOrdinal("ITP_ID")).ToString();
                if (!dr.IsClosed)
                    dr.Close();
                dbCommand.Dispose();
               
            }
            catch (Exception exx)
            {
                if (iAppMode == 0)
                    ExceptionHandler.HandleException(iAppMode, exx, "getITPID", "QSRC");
                else
                {
                    ExceptionHandler.WriteLog(exx.Message, "getITPID", "QSRC", ref notifyIcon1, sVNXFile, sPrintStartTime);
                    Environment.Exit(7);
                }

            }
            return itp_id;

        }


        public int getITPTypeID(int ITPID)
        {
            string SqlString = "";
            int itp_type = 0;
            try
            {
                // The integer is formatted into the SQL text rather than bound as a parameter.
                SqlString = "Select ITP_TYPE_ID from QUOTE_ITP_HEADER where ITP_ID = " + ITPID.ToString();

                OleDbCommand dbCommand = new OleDbCommand(SqlString, m_vnxconn);

                OleDbDataReader dr = dbCommand.ExecuteReader();
                dr.Read();
                // The value passes through Convert.ToInt16, so an ID outside the Int16 range
                // throws and the method returns 0 in mode 0.
                itp_type = Convert.ToInt16(dr.GetValue(dr.GetOrdinal("ITP_TYPE_ID")).ToString());
                if (!dr.IsClosed)
                    dr.Close();
                dbCommand.Dispose();

            }
            catch (Exception exx)
            {
                if (iAppMode == 0)
                    ExceptionHandler.HandleException(iAppMode, exx, "getITPTypeID", "QSRC");
                else
                {
                    ExceptionHandler.WriteLog(exx.Message, "getITPTypeID", "QSRC", ref notifyIcon1, sVNXFile, sPrintStartTime);
                    Environment.Exit(7);
                }

            }
            return itp_type;

        }

        /// <summary>
        /// Builds the comma-separated option list for the ITP whose designation is stored in the
        /// "QualityPlans.sITP" parameter, then passes it with that ITP's ID to getQPImpact.
        /// m_QPImpact is cleared before the empty-designation check, so an unset parameter leaves
        /// it empty.
        /// </summary>
        public void LoadQp_Impact()
        {
            string ssITPID;
            string sOptionValue;
            int[] ITPDefaultOptions;
            string sOrg1WH;
            string sOrg2WH;
            string sOrg3WH;
            bool bDocument;
            string sCondition = "";
            try
            {
                ITPDefaultOptions = getITPDefaultOptions(1);
                String sITPValues = GetParmValue("QualityPlans.sITP");
                m_QPImpact.Clear();
                if (sITPValues.ToString() == "")
                    return;
               


                string SqlString = "SELECT QUOTE_ITP_HEADER.ITP_DESIGNATION, QUOTE_ITP_HEADER.ITP_TYPE_ID, ";
                SqlString += "QUOTE_ITP_OPTIONWH.ITP_ORG1_WH, QUOTE_ITP_OPTIONWH.ITP_ORG2_WH, ";
                SqlString += "QUOTE_ITP_OPTIONWH.ITP_ORG3_WH,QUOTE_ITP_OPTIONWH.ITP_TO_DOCUMENT, QUOTE_ITP_OPTIONWH.ITP_OPTION_ID , QUOTE_ITP_OPTIONWH.ITP_ID ";
                SqlString += "FROM QUOTE_ITP_OPTIONWH INNER JOIN QUOTE_ITP_HEADER ON QUOTE_ITP_OPTIONWH.ITP_ID = QUOTE_ITP_HEADER.ITP_ID WHERE QUOTE_ITP_HEADER.ITP_DESIGNATION = ? ";
                OleDbCommand vnxCMD = new OleDbCommand(SqlString, m_vnxconn);
                vnxCMD.Parameters.AddWithValue("?", sITPValues.ToString());
                OleDbDataReader dr = vnxCMD.ExecuteReader();

                sCondition = "";
                ssITPID = "";
                // ssITPID ends up as the ITP_ID of the last row read, and stays "" when nothing
                // matches; every row has the same designation.
                while (dr.Read())
                {
                    ssITPID = dr.GetValue(dr.GetOrdinal("ITP_ID")).ToString();   
                    sOptionValue = dr.GetValue(dr.GetOrdinal("ITP_OPTION_ID")).ToString();
                    sOrg1WH = dr.GetValue(dr.GetOrdinal("ITP_ORG1_WH")).ToString();
                    sOrg2WH = dr.GetValue(dr.GetOrdinal("ITP_ORG2_WH")).ToString();
                    sOrg3WH = dr.GetValue(dr.GetOrdinal("ITP_ORG3_WH")).ToString();
                    bDocument = bool.Parse(dr.GetValue(dr.GetOrdinal("ITP_TO_DOCUMENT")).ToString());
                    bool skpstandrads = false;
                    // An option is a default one when it appears in the array from
                    // getITPDefaultOptions(1).
                    for (int i = 0; i < ITPDefaultOptions.Length ; i++ )
                    {
                        if (ITPDefaultOptions[i] == int.Parse(sOptionValue))
                        {
                            skpstandrads = true;
                        }
                    }
                    if (!skpstandrads)
                    {
                        sCondition += sOptionValue;
                        sCondition += ",";
                    }
                    else
                    {
                        // Default options are dropped unless they set a WH value for some
                        // organisation or are marked to document. With defaults {1, 2}, option 1
                        // with blank WH and no document flag is dropped, option 2 with ORG1 "H" is
                        // kept, and non-default option 5 is always kept, giving "2,5,".
                        if (sOrg1WH == "" && sOrg2WH == "" && sOrg3WH == "" && bDocument == false)
                        {
                            continue;
                        }
                        else
                        {
                            sCondition += sOptionValue;
                            sCondition += ",";
                        }

                    }                
                }
                // The trailing comma is trimmed, so "2,5," becomes "2,5". When no option
                // qualifies, an empty string is passed on to getQPImpact.
                if (sCondition.Length > 0)
                    sCondition = sCondition.Substring(0, sCondition.Length - 1);

                if (!dr.IsClosed)
                    dr.Close();
                vnxCMD.Dispose();

                getQPImpact(sCondition.ToString(),ssITPID );           
                               
            }
            catch (Exception exx)
            {
                if (iAppMode == 0)
                    ExceptionHandler.HandleException(iAppMode, exx, "LoadQp_Impact", "QSRC");
                else
                {
                    ExceptionHandler.WriteLog(exx.Message, "LoadQp_Impact", "QSRC", ref notifyIcon1, sVNXFile, sPrintStartTime);
                    Environment.Exit(7);
                }


            }
        }
    }
}
