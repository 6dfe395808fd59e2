/*
 * Collects quality-plan rows for one ITP into m_QPImpact. Option descriptions in m_LanguageID come
 * from m_mnssconn, and per-quote inspection points and custom options come from m_vnxconn.
 * getQPImpact appends four groups in a fixed order: standard options impacting BOM or routing,
 * non-standard options, custom options, then standard options with inspection points. Each row's
 * inspection points are filled through getITP_InspectionPoints or, for custom options, read
 * directly. Load_Technical_notes appends the current line's factory notes to the same list, and
 * nothing here clears it. Failures in mode 0 are reported and the method returns; otherwise they
 * are logged and the process exits with code 7.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;

using System.Drawing.Imaging;

namespace ZalvaRia
{
	public partial class QSRC : System.ComponentModel.Component
	{
		#region Get QPImpact
		#region  Standard Options
		/// <summary>
		/// Fills m_QPImpact with the ITP options that impact the quality plan
		/// </summary>
		/// <param name="sOptions">S - ITP Option</param>
		public void getQPImpact(string sOptions,string iITP_ID)
		{
			// sOptions is a comma-separated list of integer option ids, and iITP_ID must parse as
			// an integer. One QImp variable is reused for every row, with its fields overwritten
			// before each Add. An empty sOptions returns at once, so no group is added, including
			// the custom options that do not depend on it.
			try
			{
                string sSQL,iOptionid ;
                // getITP_InspectionPoints fills these by ref. When it finds no row for an option,
                // they keep the previous option's values, and those go into this option's row.
                string sOrg1_Value="", sOrg2_Value="", sOrg3_Value="", sProc_Value="", sAcceptance_Value="";
				bool bDoc = false;
                string sNonStandardOptions = "";
				typeQPImpact QImp;
				QImp = new typeQPImpact();
				if (sOptions =="")
					return;

                // Grp is computed in SQL: BOM and routing impact together give "A", BOM only gives
                // "B", and routing only gives "C". The filter further down drops rows with neither
                // impact.
                sSQL = "SELECT ITP_L.ITP_OPTION_ID, ITP_CATEGORY_LNG.ITP_CATEGORY_ID, ITP_CATEGORY_LNG.ITP_CATEGORY_DESC, A.ITP_SUBCATEGORY_ID AS SUBCATEGORY_ID, ";
				sSQL +="A.ITP_SUBCATEGORY_DESC AS SUBCATEGORY, B.ITP_SUBCATEGORY_ID AS SUBSUBCATEGORY_ID, B.ITP_SUBCATEGORY_DESC AS SUBSUBCATEGORY,";
				sSQL +="ITP_REQUIREMENT_LNG.ITP_REQUIREMENT_ID, ITP_REQUIREMENT_LNG.ITP_REQUIREMENT, ITP_STANDARDS_LNG.ITP_STANDARD_ID, ITP_STANDARDS_LNG.ITP_STANDARD,";
				sSQL +="ITP_ACCEPT_LNG.ITP_ACCEPT_ID, ITP_ACCEPT_LNG.ITP_ACCEPT, ITP_SAMPLING_PLAN_LNG.ITP_SAMPLING_ID, ITP_SAMPLING_PLAN_LNG.ITP_SAMPLING, ITP_PROCEDURES_LNG.ITP_PROCEDURE_ID,";
                sSQL += "ITP_PROCEDURES_LNG.ITP_PROCEDURE, ITP_L.ITP_BOM_IMPACT, ITP_L.ITP_ROUTING_IMPACT,IIF (ITP_L.ITP_BOM_IMPACT = True And  ITP_L.ITP_ROUTING_IMPACT = True , 'A',IIF (ITP_L.ITP_BOM_IMPACT = True  AND  ITP_L.ITP_ROUTING_IMPACT = False , 'B','C') ) as Grp ";
				sSQL +="FROM ITP_CATEGORY_LNG, ITP_SUBCATEGORY_LNG AS A, ITP_SUBCATEGORY_LNG AS B, ITP_REQUIREMENT_LNG, ITP_STANDARDS_LNG,";
				sSQL +="ITP_ACCEPT_LNG, ITP_SAMPLING_PLAN_LNG, ITP_PROCEDURES_LNG, ITP_L, ITP_CATEGORY_M, ITP_SUBCATEGORY_M AS C, ITP_SUBCATEGORY_M AS D, ITP_REQUIREMENT_M, ITP_STANDARDS_M WHERE (((ITP_CATEGORY_LNG.ITP_CATEGORY_ID) = ITP_L.ITP_CATEGORY_ID)";
				sSQL +="AND ((A.ITP_SUBCATEGORY_ID) = ITP_L.ITP_SUBCATEGORY_ID) AND ((B.ITP_SUBCATEGORY_ID) = ITP_L.ITP_SUBCATEGORYUI_ID) AND ((ITP_REQUIREMENT_LNG.ITP_REQUIREMENT_ID) = ITP_L.ITP_REQUIREMENT_ID) AND ";
				sSQL +="((ITP_STANDARDS_LNG.ITP_STANDARD_ID) = ITP_L.ITP_STANDARD_ID) AND ((ITP_ACCEPT_LNG.ITP_ACCEPT_ID) = ITP_L.ITP_ACCEPTCRITERIA_ID) AND ((ITP_SAMPLING_PLAN_LNG.ITP_SAMPLING_ID) = ITP_L.ITP_SAMPLINGPLAN_ID) AND ((ITP_PROCEDURES_LNG.ITP_PROCEDURE_ID) = ITP_L.ITP_PROCEDURE_ID))";
				sSQL +="AND ITP_CATEGORY_LNG.ITP_CATEGORY_ID = ITP_CATEGORY_M.ITP_CATEGORY_ID AND A.ITP_SUBCATEGORY_ID =C.ITP_SUBCATEGORY_ID AND B.ITP_SUBCATEGORY_ID = D.ITP_SUBCATEGORY_ID AND ITP_REQUIREMENT_LNG.ITP_REQUIREMENT_ID = ITP_REQUIREMENT_M.ITP_REQUIREMENT_ID AND ITP_STANDARDS_M.ITP_STANDARD_ID = ITP_STANDARDS_LNG.ITP_STANDARD_ID AND (ITP_L.ITP_BOM_IMPACT = TRUE or ITP_L.ITP_ROUTING_IMPACT = TRUE ) AND ";
				OleDbCommand cmd = m_mnssconn.CreateCommand();
				// OleDb binds ? markers by position, so the eight language values must be added
				// before the option ids. This matches the eight LANGUAGE_ID markers that precede
				// the IN list in the SQL text.
				addLanguageParameters(cmd, 8);
				// Adds one ? per option id: "12,7" gives "?,?", bound to 12 and 7.
				string sOptionMarks = addListParameters(cmd, sOptions);
				sSQL+="ITP_CATEGORY_LNG.LANGUAGE_ID = (?) AND A.LANGUAGE_ID = (?) AND B.LANGUAGE_ID = (?) AND ITP_REQUIREMENT_LNG.LANGUAGE_ID = (?) AND ITP_STANDARDS_LNG.LANGUAGE_ID = (?) AND ITP_ACCEPT_LNG.LANGUAGE_ID = (?) AND ITP_SAMPLING_PLAN_LNG.LANGUAGE_ID = (?) AND ITP_PROCEDURES_LNG.LANGUAGE_ID = (?) and ITP_L.ITP_OPTION_ID IN ("+sOptionMarks+")";
				sSQL+="ORDER BY ITP_L.ITP_OPTION_ID ;";
				cmd.CommandText = sSQL;
				// Rows arrive ordered by option id, so each group enters m_QPImpact in that order.
				IDataReader rdr = cmd.ExecuteReader();
				while (rdr.Read())
				{
					iOptionid = rdr.GetValue(rdr.GetOrdinal("ITP_OPTION_ID")).ToString();
					// A null column reads as "" here, which int.Parse and bool.Parse reject. The
					// call then ends in the handler with earlier rows already added.
					QImp.iCategoryID = int.Parse(rdr.GetValue(rdr.GetOrdinal("SUBCATEGORY_ID")).ToString());
					QImp.sCategory = rdr.GetValue(rdr.GetOrdinal("SUBCATEGORY")).ToString();
					QImp.sQRequirment = rdr.GetValue(rdr.GetOrdinal("ITP_REQUIREMENT")).ToString();
					QImp.bBOBImpact = bool.Parse(rdr.GetValue(rdr.GetOrdinal("ITP_BOM_IMPACT")).ToString());
					QImp.bRoutingImpact = bool.Parse(rdr.GetValue(rdr.GetOrdinal("ITP_ROUTING_IMPACT")).ToString());
					QImp.sStandard = rdr.GetValue(rdr.GetOrdinal("ITP_STANDARD")).ToString();
                    QImp.sGrp = rdr.GetValue(rdr.GetOrdinal("Grp")).ToString();
					getITP_InspectionPoints(iITP_ID,
						iOptionid,
						ref sOrg1_Value,
						ref sOrg2_Value,
						ref sOrg3_Value,
						ref bDoc,
						ref sProc_Value,
						ref sAcceptance_Value);
					QImp.sORG1 = sOrg1_Value;
					QImp.sORG2 = sOrg2_Value;
					QImp.sORG3 = sOrg3_Value;
					QImp.sProc = sProc_Value;
					QImp.sAcceptance = sAcceptance_Value;
					this.m_QPImpact.Add(QImp);
				}
				if(!rdr.IsClosed) rdr.Close();

				//get non-standard inspection point options
				sNonStandardOptions = getNONStandardITPOptions(int.Parse(iITP_ID.ToString()));
                 if(sNonStandardOptions!="")
                 {
                     sSQL = "SELECT ITP_L.ITP_OPTION_ID, ITP_CATEGORY_LNG.ITP_CATEGORY_ID, ITP_CATEGORY_LNG.ITP_CATEGORY_DESC, A.ITP_SUBCATEGORY_ID AS SUBCATEGORY_ID, ";
                     sSQL += "A.ITP_SUBCATEGORY_DESC AS SUBCATEGORY, B.ITP_SUBCATEGORY_ID AS SUBSUBCATEGORY_ID, B.ITP_SUBCATEGORY_DESC AS SUBSUBCATEGORY,";
                     sSQL += "ITP_REQUIREMENT_LNG.ITP_REQUIREMENT_ID, ITP_REQUIREMENT_LNG.ITP_REQUIREMENT, ITP_STANDARDS_LNG.ITP_STANDARD_ID, ITP_STANDARDS_LNG.ITP_STANDARD,";
                     sSQL += "ITP_ACCEPT_LNG.ITP_ACCEPT_ID, ITP_ACCEPT_LNG.ITP_ACCEPT, ITP_SAMPLING_PLAN_LNG.ITP_SAMPLING_ID, ITP_SAMPLING_PLAN_LNG.ITP_SAMPLING, ITP_PROCEDURES_LNG.ITP_PROCEDURE_ID,";
                     sSQL += "ITP_PROCEDURES_LNG.ITP_PROCEDURE, ITP_L.ITP_BOM_IMPACT, ITP_L.ITP_ROUTING_IMPACT FROM ITP_CATEGORY_LNG, ITP_SUBCATEGORY_LNG AS A, ITP_SUBCATEGORY_LNG AS B, ITP_REQUIREMENT_LNG, ITP_STANDARDS_LNG,";
                     sSQL += "ITP_ACCEPT_LNG, ITP_SAMPLING_PLAN_LNG, ITP_PROCEDURES_LNG, ITP_L, ITP_CATEGORY_M, ITP_SUBCATEGORY_M AS C, ITP_SUBCATEGORY_M AS D, ITP_REQUIREMENT_M, ITP_STANDARDS_M WHERE (((ITP_CATEGORY_LNG.ITP_CATEGORY_ID) = ITP_L.ITP_CATEGORY_ID)";
                     sSQL += "AND ((A.ITP_SUBCATEGORY_ID) = ITP_L.ITP_SUBCATEGORY_ID) AND ((B.ITP_SUBCATEGORY_ID) = ITP_L.ITP_SUBCATEGORYUI_ID) AND ((ITP_REQUIREMENT_LNG.ITP_REQUIREMENT_ID) = ITP_L.ITP_REQUIREMENT_ID) AND ";
                     sSQL += "((ITP_STANDARDS_LNG.ITP_STANDARD_ID) = ITP_L.ITP_STANDARD_ID) AND ((ITP_ACCEPT_LNG.ITP_ACCEPT_ID) = ITP_L.ITP_ACCEPTCRITERIA_ID) AND ((ITP_SAMPLING_PLAN_LNG.ITP_SAMPLING_ID) = ITP_L.ITP_SAMPLINGPLAN_ID) AND ((ITP_PROCEDURES_LNG.ITP_PROCEDURE_ID) = ITP_L.ITP_PROCEDURE_ID))";
                     sSQL += "AND ITP_CATEGORY_LNG.ITP_CATEGORY_ID = ITP_CATEGORY_M.ITP_CATEGORY_ID AND A.ITP_SUBCATEGORY_ID =C.ITP_SUBCATEGORY_ID AND B.ITP_SUBCATEGORY_ID = D.ITP_SUBCATEGORY_ID AND ITP_REQUIREMENT_LNG.ITP_REQUIREMENT_ID = ITP_REQUIREMENT_M.ITP_REQUIREMENT_ID AND ITP_STANDARDS_M.ITP_STANDARD_ID = ITP_STANDARDS_LNG.ITP_STANDARD_ID AND (ITP_L.ITP_BOM_IMPACT <> TRUE AND ITP_L.ITP_ROUTING_IMPACT <> TRUE ) AND ";
                     // A fresh command starts with no parameters, so the markers bind only this
                     // query's values.
                     cmd = m_mnssconn.CreateCommand();
                     addLanguageParameters(cmd, 8);
                     string sNonStandardMarks = addListParameters(cmd, sNonStandardOptions);
                     sSQL += "ITP_CATEGORY_LNG.LANGUAGE_ID = (?) AND A.LANGUAGE_ID = (?) AND B.LANGUAGE_ID = (?) AND ITP_REQUIREMENT_LNG.LANGUAGE_ID = (?) AND ITP_STANDARDS_LNG.LANGUAGE_ID = (?) AND ITP_ACCEPT_LNG.LANGUAGE_ID = (?) AND ITP_SAMPLING_PLAN_LNG.LANGUAGE_ID = (?) AND ITP_PROCEDURES_LNG.LANGUAGE_ID = (?) and ITP_L.ITP_OPTION_ID IN (" + sNonStandardMarks + ")";
                     sSQL += "ORDER BY ITP_L.ITP_OPTION_ID ;";
                     cmd.CommandText = sSQL;
                     rdr = cmd.ExecuteReader();
                     while (rdr.Read())
                     {
                         iOptionid = rdr.GetValue(rdr.GetOrdinal("ITP_OPTION_ID")).ToString();
                         QImp.iCategoryID = int.Parse(rdr.GetValue(rdr.GetOrdinal("SUBCATEGORY_ID")).ToString());
                         QImp.sCategory = rdr.GetValue(rdr.GetOrdinal("SUBCATEGORY")).ToString();
                         QImp.sQRequirment = rdr.GetValue(rdr.GetOrdinal("ITP_REQUIREMENT")).ToString();
                         QImp.bBOBImpact = true;
                         QImp.bRoutingImpact = true;
                         QImp.sGrp = "A";
                         QImp.sStandard = rdr.GetValue(rdr.GetOrdinal("ITP_STANDARD")).ToString();
                         getITP_InspectionPoints(iITP_ID,
                             iOptionid,
                             ref sOrg1_Value,
                             ref sOrg2_Value,
                             ref sOrg3_Value,
                             ref bDoc,
                             ref sProc_Value,
                             ref sAcceptance_Value);
                         QImp.sORG1 = sOrg1_Value;
                         QImp.sORG2 = sOrg2_Value;
                         QImp.sORG3 = sOrg3_Value;
                         QImp.sProc = sProc_Value;
                         QImp.sAcceptance = sAcceptance_Value;
                         this.m_QPImpact.Add(QImp);
                     }
                     if (!rdr.IsClosed) rdr.Close();
                     cmd.Dispose();
                 }
				//get Custom Options
                 sSQL = "SELECT QUOTE_ITP_OPTIONWH.ITP_ID, QUOTE_ITP_OPTIONWH.ITP_OPTION_ID, QUOTE_ITP_OPTIONWH.ITP_TO_DOCUMENT, QUOTE_ITP_OPTIONWH.ITP_TO_RECORD, ";
                 sSQL += "QUOTE_ITP_OPTIONWH.REVISION ,QUOTE_ITP_OPTIONWH.ITP_PERCENTAGE, QUOTE_ITP_OPTIONWH.ITP_ORG1_WH, QUOTE_ITP_OPTIONWH.ITP_ORG2_WH, QUOTE_ITP_OPTIONWH.ITP_ORG3_WH, QUOTE_ITP_OPTIONWH.ITP_PROCEDURE, ";
                 sSQL += "QUOTE_ITP_OPTIONWH.ACCEPT_CRITERIA,QUOTE_ITP_OPTIONWH.SAMPLING_PLAN, QUOTE_ITP_CUSTOM_OPTION.ITP_CATEGORY_ID, QUOTE_ITP_CUSTOM_OPTION.ITP_SUBCATEGORY_ID,QUOTE_ITP_CUSTOM_OPTION.ITP_SUBCATEGORYUI_ID, ";
                 sSQL += "QUOTE_ITP_CUSTOM_OPTION.ITP_REQUIREMENT_ID,QUOTE_ITP_CUSTOM_OPTION.ITP_REQUIREMENT,  QUOTE_ITP_CUSTOM_OPTION.ITP_STANDARD";
                 sSQL += " FROM QUOTE_ITP_OPTIONWH, QUOTE_ITP_CUSTOM_OPTION ";
                 sSQL += " WHERE (((QUOTE_ITP_OPTIONWH.ITP_ID)=[QUOTE_ITP_CUSTOM_OPTION].[ITP_ID]) AND ((QUOTE_ITP_OPTIONWH.ITP_OPTION_ID)=[QUOTE_ITP_CUSTOM_OPTION].[ITP_OPTION_ID])) AND ";
                sSQL += " QUOTE_ITP_OPTIONWH.ITP_ID = ?";
				OleDbCommand cmdcustom = new OleDbCommand(sSQL,m_vnxconn);
				cmdcustom.Parameters.AddWithValue("@ITP_ID", int.Parse(iITP_ID.ToString()));
				OleDbDataReader rdrcustom = cmdcustom.ExecuteReader();
				while (rdrcustom.Read())
				{
					iOptionid = rdrcustom.GetValue(rdrcustom.GetOrdinal("ITP_OPTION_ID")).ToString();
					QImp.iCategoryID = int.Parse(rdrcustom.GetValue(rdrcustom.GetOrdinal("ITP_SUBCATEGORY_ID")).ToString());
					// The category is the text returned by getCustomDesc for the subcategory id,
					// prefixed with "** ".
					QImp.sCategory =  "** " + getCustomDesc( QImp.iCategoryID,2);
					QImp.sQRequirment = rdrcustom.GetValue(rdrcustom.GetOrdinal("ITP_REQUIREMENT")).ToString();
					QImp.bBOBImpact = true;
					QImp.bRoutingImpact = true;
                    QImp.sGrp = "A";
					QImp.sStandard = rdrcustom.GetValue(rdrcustom.GetOrdinal("ITP_STANDARD")).ToString();

					// Custom rows carry their own inspection-point columns, so
					// getITP_InspectionPoints is not called for them.
					QImp.sORG1 = rdrcustom.GetValue(rdrcustom.GetOrdinal("ITP_ORG1_WH")).ToString();
					QImp.sORG2 = rdrcustom.GetValue(rdrcustom.GetOrdinal("ITP_ORG2_WH")).ToString();
					QImp.sORG3 = rdrcustom.GetValue(rdrcustom.GetOrdinal("ITP_ORG3_WH")).ToString();
					QImp.sProc = rdrcustom.GetValue(rdrcustom.GetOrdinal("ITP_PROCEDURE")).ToString();
					QImp.sAcceptance = rdrcustom.GetValue(rdrcustom.GetOrdinal("ACCEPT_CRITERIA")).ToString();

					this.m_QPImpact.Add(QImp);
				}
				if(!rdrcustom.IsClosed) rdrcustom.Close();
				cmdcustom.Dispose();


                //Get Standard ITPs which have Ins. points defined
                 string  sStandardWthInsp_points = getStandardOptsWthInsp_points(int.Parse(iITP_ID.ToString()));
                 if (sStandardWthInsp_points != "")
                 {
                     sSQL = "SELECT ITP_L.ITP_OPTION_ID, ITP_CATEGORY_LNG.ITP_CATEGORY_ID, ITP_CATEGORY_LNG.ITP_CATEGORY_DESC, A.ITP_SUBCATEGORY_ID AS SUBCATEGORY_ID, ";
                     sSQL += "A.ITP_SUBCATEGORY_DESC AS SUBCATEGORY, B.ITP_SUBCATEGORY_ID AS SUBSUBCATEGORY_ID, B.ITP_SUBCATEGORY_DESC AS SUBSUBCATEGORY,";
                     sSQL += "ITP_REQUIREMENT_LNG.ITP_REQUIREMENT_ID, ITP_REQUIREMENT_LNG.ITP_REQUIREMENT, ITP_STANDARDS_LNG.ITP_STANDARD_ID, ITP_STANDARDS_LNG.ITP_STANDARD,";
                     sSQL += "ITP_ACCEPT_LNG.ITP_ACCEPT_ID, ITP_ACCEPT_LNG.ITP_ACCEPT, ITP_SAMPLING_PLAN_LNG.ITP_SAMPLING_ID, ITP_SAMPLING_PLAN_LNG.ITP_SAMPLING, ITP_PROCEDURES_LNG.ITP_PROCEDURE_ID,";
                     sSQL += "ITP_PROCEDURES_LNG.ITP_PROCEDURE, ITP_L.ITP_BOM_IMPACT, ITP_L.ITP_ROUTING_IMPACT FROM ITP_CATEGORY_LNG, ITP_SUBCATEGORY_LNG AS A, ITP_SUBCATEGORY_LNG AS B, ITP_REQUIREMENT_LNG, ITP_STANDARDS_LNG,";
                     sSQL += "ITP_ACCEPT_LNG, ITP_SAMPLING_PLAN_LNG, ITP_PROCEDURES_LNG, ITP_L, ITP_CATEGORY_M, ITP_SUBCATEGORY_M AS C, ITP_SUBCATEGORY_M AS D, ITP_REQUIREMENT_M, ITP_STANDARDS_M WHERE (((ITP_CATEGORY_LNG.ITP_CATEGORY_ID) = ITP_L.ITP_CATEGORY_ID)";
                     sSQL += "AND ((A.ITP_SUBCATEGORY_ID) = ITP_L.ITP_SUBCATEGORY_ID) AND ((B.ITP_SUBCATEGORY_ID) = ITP_L.ITP_SUBCATEGORYUI_ID) AND ((ITP_REQUIREMENT_LNG.ITP_REQUIREMENT_ID) = ITP_L.ITP_REQUIREMENT_ID) AND ";
                     sSQL += "((ITP_STANDARDS_LNG.ITP_STANDARD_ID) = ITP_L.ITP_STANDARD_ID) AND ((ITP_ACCEPT_LNG.ITP_ACCEPT_ID) = ITP_L.ITP_ACCEPTCRITERIA_ID) AND ((ITP_SAMPLING_PLAN_LNG.ITP_SAMPLING_ID) = ITP_L.ITP_SAMPLINGPLAN_ID) AND ((ITP_PROCEDURES_LNG.ITP_PROCEDURE_ID) = ITP_L.ITP_PROCEDURE_ID))";
                     sSQL += "AND ITP_CATEGORY_LNG.ITP_CATEGORY_ID = ITP_CATEGORY_M.ITP_CATEGORY_ID AND A.ITP_SUBCATEGORY_ID =C.ITP_SUBCATEGORY_ID AND B.ITP_SUBCATEGORY_ID = D.ITP_SUBCATEGORY_ID AND ITP_REQUIREMENT_LNG.ITP_REQUIREMENT_ID = ITP_REQUIREMENT_M.ITP_REQUIREMENT_ID AND ITP_STANDARDS_M.ITP_STANDARD_ID = ITP_STANDARDS_LNG.ITP_STANDARD_ID AND (ITP_L.ITP_BOM_IMPACT <> TRUE AND ITP_L.ITP_ROUTING_IMPACT <> TRUE ) AND ";
                     cmd = m_mnssconn.CreateCommand();
                     addLanguageParameters(cmd, 8);
                     string sInspPointMarks = addListParameters(cmd, sStandardWthInsp_points);
                     sSQL += "ITP_CATEGORY_LNG.LANGUAGE_ID = (?) AND A.LANGUAGE_ID = (?) AND B.LANGUAGE_ID = (?) AND ITP_REQUIREMENT_LNG.LANGUAGE_ID = (?) AND ITP_STANDARDS_LNG.LANGUAGE_ID = (?) AND ITP_ACCEPT_LNG.LANGUAGE_ID = (?) AND ITP_SAMPLING_PLAN_LNG.LANGUAGE_ID = (?) AND ITP_PROCEDURES_LNG.LANGUAGE_ID = (?) and ITP_L.ITP_OPTION_ID IN (" + sInspPointMarks + ")";
                     sSQL += "ORDER BY ITP_L.ITP_OPTION_ID ;";
                     cmd.CommandText = sSQL;
                     rdr = cmd.ExecuteReader();
                     while (rdr.Read())
                     {
                         iOptionid = rdr.GetValue(rdr.GetOrdinal("ITP_OPTION_ID")).ToString();
                         QImp.iCategoryID = int.Parse(rdr.GetValue(rdr.GetOrdinal("SUBCATEGORY_ID")).ToString());
                         QImp.sCategory = rdr.GetValue(rdr.GetOrdinal("SUBCATEGORY")).ToString();
                         QImp.sQRequirment = rdr.GetValue(rdr.GetOrdinal("ITP_REQUIREMENT")).ToString();
                         QImp.bBOBImpact = false;
                         QImp.bRoutingImpact = true;
                         QImp.sGrp = "C";
                         QImp.sStandard = rdr.GetValue(rdr.GetOrdinal("ITP_STANDARD")).ToString();
                         getITP_InspectionPoints(iITP_ID,
                             iOptionid,
                             ref sOrg1_Value,
                             ref sOrg2_Value,
                             ref sOrg3_Value,
                             ref bDoc,
                             ref sProc_Value,
                             ref sAcceptance_Value);
                         QImp.sORG1 = sOrg1_Value;
                         QImp.sORG2 = sOrg2_Value;
                         QImp.sORG3 = sOrg3_Value;
                         QImp.sProc = sProc_Value;
                         QImp.sAcceptance = sAcceptance_Value;
                         this.m_QPImpact.Add(QImp);
                     }
                     if (!rdr.IsClosed) rdr.Close();
                     cmd.Dispose();
                 }
			}
			catch(Exception ex)
			{    
                if (iAppMode == 0)
                    ExceptionHandler.HandleException(iAppMode, ex, "getQPImpact", "QSRC");
                else
                {
                    ExceptionHandler.WriteLog(ex.Message, "getQPImpact", "QSRC", ref this.notifyIcon1,this.sVNXFile,this.sPrintStartTime);
                    Environment.Exit(7);
                }
			}

		}
		/// <summary>
		/// Reads the inspection point values of an ITP option
		/// </summary>
		/// <param name="ITP_ID"></param>
		/// <param name="ITP_OptionID"></param>
		/// <param name="sORG1_Value"></param>
		/// <param name="sORG2_Value"></param>
		/// <param name="sORG3_Value"></param>
		/// <param name="bDoc"></param>
		/// <param name="sProc_Value"></param>
		/// <param name="sAcceptance_Value"></param>
		public void getITP_InspectionPoints(string ITP_ID,string ITP_OptionID,ref string sORG1_Value, ref string sORG2_Value, ref string sORG3_Value,ref bool bDoc, ref string sProc_Value,ref string sAcceptance_Value)
		{
			// Fills the ref outputs from QUOTE_ITP_OPTIONWH for the given ITP and option ids, both
			// parsed with int.Parse. If several rows match, the last wins; if none match, every
			// output keeps its value on entry. bDoc comes from bool.Parse of ITP_TO_DOCUMENT's
			// text, which throws on an empty value.
			try
			{
				string sSQL;
				sSQL = "SELECT ITP_ORG1_WH,ITP_ORG2_WH,ITP_ORG3_WH,ITP_PROCEDURE,ACCEPT_CRITERIA,ITP_TO_DOCUMENT,ITP_TO_RECORD FROM QUOTE_ITP_OPTIONWH ";
				sSQL +="WHERE ITP_ID = (?) AND ITP_OPTION_ID = (?) ";
				OleDbCommand cmd = new OleDbCommand(sSQL,m_vnxconn);
				cmd.Parameters.AddWithValue("@ITP_ID", int.Parse(ITP_ID));
				cmd.Parameters.AddWithValue("@ITP_OPTION_ID", int.Parse(ITP_OptionID));
				OleDbDataReader  rdr = cmd.ExecuteReader();
				while (rdr.Read())
				{
				sORG1_Value = rdr.GetValue(rdr.GetOrdinal("ITP_ORG1_WH")).ToString();
				sORG2_Value = rdr.GetValue(rdr.GetOrdinal("ITP_ORG2_WH")).ToString();
				sORG3_Value = rdr.GetValue(rdr.GetOrdinal("ITP_ORG3_WH")).ToString();
				bDoc = bool.Parse(rdr.GetValue(rdr.GetOrdinal("ITP_TO_DOCUMENT")).ToString());
				sProc_Value = rdr.GetValue(rdr.GetOrdinal("ITP_PROCEDURE")).ToString();
				sAcceptance_Value = rdr.GetValue(rdr.GetOrdinal("ACCEPT_CRITERIA")).ToString();
				}
				if(!rdr.IsClosed) rdr.Close();
				cmd.Dispose();
			}
			catch(Exception ex)
			{   
                if (iAppMode == 0)
				    ExceptionHandler.HandleException(iAppMode,ex,"getITP_InspectionPoints","QSRC");
                else
                {
                    ExceptionHandler.WriteLog(ex.Message, "getITP_InspectionPoints", "QSRC", ref this.notifyIcon1,this.sVNXFile,this.sPrintStartTime);
                    Environment.Exit(7);
                }
			}
		}
		/// <summary>
		/// Adds the factory notes of the current line as technical notes
		/// </summary>
		public void Load_Technical_notes()
		{
			// Appends one row per factory note on m_currentline, with category id 0, category
			// "Technical Notes", and requirement set to the note TITLE, a newline, then
			// DESCRIPTION. The BOM flag is set and the routing flag cleared. sGrp and sAcceptance
			// are never assigned, so they keep the values from the new typeQPImpact.
			try
			{
				typeQPImpact QImp = new typeQPImpact();
				string sSQL = "SELECT CO_LINE_FN.LINE_NO, CO_LINE_FN.FACTORY_NOTE_ID, FACTORY_NOTES.TITLE, FACTORY_NOTES.DESCRIPTION ";
				sSQL+="FROM FACTORY_NOTES INNER JOIN CO_LINE_FN ON FACTORY_NOTES.FACTORY_NOTE_ID = CO_LINE_FN.FACTORY_NOTE_ID ";
				sSQL+="WHERE LINE_NO = ?";
				OleDbCommand cmd = new OleDbCommand(sSQL,m_vnxconn);
				cmd.Parameters.AddWithValue("@LINE_NO", m_currentline.lineno);
				OleDbDataReader rdr = cmd.ExecuteReader();
				while (rdr.Read())
				{
					QImp.iCategoryID = 0;
					QImp.sCategory ="Technical Notes";
					string sTemp;
					sTemp = rdr.GetValue(rdr.GetOrdinal("TITLE")).ToString();
					sTemp += "\n";
					sTemp += rdr.GetValue(rdr.GetOrdinal("DESCRIPTION")).ToString();
					QImp.sQRequirment = sTemp.ToString();
					QImp.bBOBImpact=true;
					QImp.bRoutingImpact = false;
					QImp.sStandard = "";
					QImp.sProc = "";
					QImp.sORG1 ="";
					QImp.sORG2 = "";
					QImp.sORG3 = "";
					this.m_QPImpact.Add(QImp);
				}
				if(!rdr.IsClosed) rdr.Close();
				cmd.Dispose();
			}
			catch(Exception ex)
			{  

                if (iAppMode == 0)
				    ExceptionHandler.HandleException(iAppMode,ex,"Load_Technical_notes","QSRC");
                else
				{
                    ExceptionHandler.WriteLog(ex.Message, "Load_Technical_notes", "QSRC", ref this.notifyIcon1,this.sVNXFile,this.sPrintStartTime);
                    Environment.Exit(7);
				}
			}
		}

		/// <summary>
		/// Reads CHAR4 of the given CO_LINE row; the line is invalid when that text contains a "0"
		/// anywhere. Example: "1101" gives false, while "111" and "" give true. A missing row makes
		/// the read throw; in mode 0 sCHAR4 then stays "", so the line is reported valid.
		/// </summary>
		public bool isLineVaild(int Lineno)
		{
			string sSQL;
			string sCHAR4 = "";
			bool isVaild =  true;
			sSQL = "SELECT CHAR4 FROM CO_LINE WHERE LINE_NO = " + Lineno.ToString();
			try
			{
				OleDbCommand cmd = new OleDbCommand(sSQL,m_vnxconn);
				OleDbDataReader rdr = cmd.ExecuteReader();
				rdr.Read();
				sCHAR4 = rdr.GetValue(rdr.GetOrdinal("CHAR4")).ToString();
				if(!rdr.IsClosed) rdr.Close();
				cmd.Dispose();
			}
			catch( Exception ex)
			{
                if (iAppMode == 0)
                   ExceptionHandler.HandleException(iAppMode, ex, "isLineVaild", "QSRC");
                else
                {
                    ExceptionHandler.WriteLog(ex.Message, "isLineVaild", "QSRC", ref this.notifyIcon1,this.sVNXFile,this.sPrintStartTime);
                    Environment.Exit(7);
                }
			}
			if(sCHAR4.IndexOf("0") != -1)
				isVaild =  false;
			else
				isVaild = true;
			return isVaild;
		}

        /// <summary>
        /// Reads ATTRIBVALUE from PROJECTDEFAULTS for the key chosen by i, and only the first row
        /// is used. Any i other than 1 or 2 leaves the SQL empty, so the command fails, and in mode
        /// 0 the result is "".
        /// </summary>
        public string getProjectLanguage(int i)
        {
            string sSQL = "";
            string sAns = "";

            try
            {
                switch (i)
                {
                    case 1: //CUSTOMER_LANGUAGE
                        sSQL = "SELECT ATTRIBVALUE FROM PROJECTDEFAULTS WHERE ID = 60";
                        break;
                    case 2: //DEFAULT_REPORT_LANGUAGE
                        sSQL = "SELECT ATTRIBVALUE FROM PROJECTDEFAULTS WHERE ID = 62";
                        break;
                }
                OleDbCommand cmd = new OleDbCommand(sSQL, m_vnxconn);
                OleDbDataReader rdr = cmd.ExecuteReader();
                rdr.Read();
                sAns = rdr.GetValue(rdr.GetOrdinal("ATTRIBVALUE")).ToString();
                if (!rdr.IsClosed) rdr.Close();
                cmd.Dispose();
            }
            catch (Exception ex)
            {
                if (iAppMode == 0)
                    ExceptionHandler.HandleException(iAppMode, ex, "getProjectLanguage", "QSRC");
                else
                {
                    ExceptionHandler.WriteLog(ex.Message, "getProjectLanguage", "QSRC", ref this.notifyIcon1,this.sVNXFile,this.sPrintStartTime);
                    Environment.Exit(7);
                }
            }
            return sAns;
        }

		/// <summary>
		/// Adds iCount copies of m_LanguageID. The names differ, but OleDb matches parameters by
		/// order only.
		/// </summary>
		private void addLanguageParameters(OleDbCommand cmd, int iCount)
		{
			for (int i = 0; i < iCount; i++)
				cmd.Parameters.AddWithValue("@LANGUAGE_ID" + i, this.m_LanguageID);
		}

		/// <summary>
		/// Splits sList on commas and adds each trimmed item as an integer parameter. Returns the
		/// same number of ? markers joined by commas, for use in an IN list. Example: " 5, 9" gives
		/// "?,?". An empty item, such as from a trailing comma, or non-integer text makes int.Parse
		/// throw.
		/// </summary>
		private string addListParameters(OleDbCommand cmd, string sList)
		{
			string[] sItems = sList.Split(',');
			string[] sMarks = new string[sItems.Length];
			for (int i = 0; i < sItems.Length; i++)
			{
				sMarks[i] = "?";
				cmd.Parameters.AddWithValue("@OPTION_ID" + i, int.Parse(sItems[i].Trim()));
			}
			return string.Join(",", sMarks);
		}

		#endregion
		#endregion
	}

}
