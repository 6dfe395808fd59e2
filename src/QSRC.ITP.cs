/*
 * Reads discount templates and ITP data into lists held on the component, using m_vnxconn for the
 * discount, CONFIG and quote tables and m_mnssconn for the language and default-option tables.
 * LoadDiscInfo, LoadITP and LoadITPOptionsInfo each clear and refill their own list.
 * LoadCustomITPOption merges custom rows into m_ITPOptions without clearing it, so it has to run
 * after LoadITPOptionsInfo or that method's Clear would wipe the merged rows. Comma-separated line
 * and option ID lists become positional OLE DB '?' parameters through AddLineParameters, and those
 * placeholders must match the order in which parameters are added. Each public method catches
 * every exception and, depending on iAppMode, either passes it to ExceptionHandler or logs it and
 * ends the process.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Resources;
using System.Windows.Forms;

namespace ZalvaRia
{
	public partial class QSRC : System.ComponentModel.Component
	{
		/// <summary>
		/// Refills m_DiscountComponents with one entry per detail row of every active discount
		/// template, reading from m_vnxconn.
		/// </summary>
		public void LoadDiscInfo ()
		{
			string sSQL;
			System.Data.OleDb.OleDbCommand dbComd;
			System.Data.OleDb.OleDbDataReader drReader;
			typeDiscountComponent DiscountComponent;
			
			try
			{
				// prepare SQL statement
                sSQL = "Select DISC_TEMPLATE.T_NAME AS NAME, DISC_TEMPLATE.T_DESCRIPTION AS DESCRIPTION," + "DISC_DETAIL.T_DISCOUNT_LEVEL AS DISCOUNT_LEVEL," + "DISC_DETAIL.T_FILTER_COMPONENT AS FILTER_COMPONENT," + "DISC_DETAIL.T_FILTER_VALUE AS FILTER_VALUE," + "DISC_DETAIL.T_DISCOUNT_PERCENT AS DISCOUNT_PERCENT " + "From DISC_TEMPLATE, DISC_DETAIL " + "Where DISC_TEMPLATE.T_ACTIVE = TRUE and DISC_DETAIL.T_NAME = DISC_TEMPLATE.T_NAME;";
				// The statement carries no parameters, because the only filter is the constant
				// T_ACTIVE = TRUE joined on the template name.
				dbComd = new System.Data.OleDb.OleDbCommand(sSQL, m_vnxconn);
				
				// execute SQL
				drReader = dbComd.ExecuteReader();
				// The list is cleared only after ExecuteReader succeeds, so a failed query leaves
				// the previous entries in place.
				m_DiscountComponents.Clear();
				
				while (drReader.Read())
				{
					// fill object
					DiscountComponent = new typeDiscountComponent();
					// Each text column goes through GetValue and ToString, so a NULL field arrives
					// as an empty string rather than throwing.
					DiscountComponent.szTName = drReader.GetValue(drReader.GetOrdinal("NAME")).ToString();
					DiscountComponent.szTDescription = drReader.GetValue(drReader.GetOrdinal("DESCRIPTION")).ToString();
					DiscountComponent.szTDiscountLevel = drReader.GetValue(drReader.GetOrdinal("DISCOUNT_LEVEL")).ToString();
					DiscountComponent.szTFilterComponent = drReader.GetValue(drReader.GetOrdinal("FILTER_COMPONENT")).ToString();
					DiscountComponent.szTFilterValue = drReader.GetValue(drReader.GetOrdinal("FILTER_VALUE")).ToString();
                    // Unboxing with (double) works only if the provider returns DISCOUNT_PERCENT
                    // as a Double, and a NULL value makes the cast throw and ends the load in the
                    // catch block.
                    DiscountComponent.fTDiscountPercent = (double)drReader.GetValue(drReader.GetOrdinal("DISCOUNT_PERCENT"));

					m_DiscountComponents.Add(DiscountComponent);
				}
				
				// clean up
				if (drReader.IsClosed == false)
					drReader.Close();
				
				dbComd.Dispose();
			}
			catch (Exception excep)
			{
				// handle exception
                if (iAppMode == 0)
                {
                    // In mode 0 the error goes to HandleException, and the method returns with
                    // whatever it had gathered. Any other mode writes the message to the log with
                    // the notify icon, VNX file and print start time, then ends the process with
                    // exit code 7. The other methods below handle errors the same way.
                    ExceptionHandler.HandleException(iAppMode, excep, "LoadDiscInfo", "QSRC");
                }
                else
                {
                    ExceptionHandler.WriteLog(excep.Message, "LoadDiscInfo", "QSRC", ref notifyIcon1, sVNXFile, sPrintStartTime);
                    System.Environment.Exit(7);
                }
			}
		}
		
		/// <summary>
		/// Returns true when CONFIG holds at least one distinct value for the 'QualityPlans.sITP'
		/// parameter across all lines.
		/// </summary>
		public bool checkITP ()
		{
			string sSQL;
			// Starting at 0 means a query that fails before a row is read, in mode 0, makes the
			// method return false.
			int iCnt = 0;
			System.Data.OleDb.OleDbCommand dbComd;
			System.Data.OleDb.OleDbDataReader drReader;
			
			try
			{
				// prepare SQL statement
				sSQL = "SELECT COUNT (PARAMVALUE) AS CNT  FROM (SELECT DISTINCT(PARAMVALUE) FROM CONFIG WHERE PARAMNAME = 'QualityPlans.sITP')";
				dbComd = new System.Data.OleDb.OleDbCommand(sSQL, m_vnxconn);
				
				// execute SQL
				drReader = dbComd.ExecuteReader();
				
				while (drReader.Read())
				{
					// The COUNT query yields a single row, so the loop sets iCnt once.
					iCnt = int.Parse(drReader.GetValue(drReader.GetOrdinal("CNT")).ToString());
				}
				
				// clean up
				if (drReader.IsClosed == false)
					drReader.Close();
				
				dbComd.Dispose();
			}
			catch (Exception excep)
			{
				// handle exception
                if (iAppMode == 0)
                {
                    ExceptionHandler.HandleException(iAppMode, excep, "checkITP", "QSRC");
                }
                else
                {
                    ExceptionHandler.WriteLog(excep.Message, "checkITP", "QSRC", ref notifyIcon1, sVNXFile, sPrintStartTime);
                    System.Environment.Exit(7);
                }
			}
			if ((iCnt == 0))
				return false;
			else
				return true;
		}
		
		/// <summary>
		/// Refills m_ITP with the ITP headers whose designation appears as the 'QualityPlans.sITP'
		/// value on any of the given comma-separated lines, and looks up each header's title in the
		/// current language.
		/// </summary>
		public void LoadITP (string sSelectedLines)
		{
			string sSQL;
			System.Data.OleDb.OleDbCommand dbComd;
			System.Data.OleDb.OleDbDataReader drReader;
			typeITP ITP;
			
			try
			{
				// prepare SQL statement
				dbComd = new System.Data.OleDb.OleDbCommand("", m_vnxconn);
				// The line placeholders are built first because they are the only parameters in
				// this statement, and AddLineParameters adds their values to dbComd in the same
				// order as the '?' marks. For example, "3,5" gives "?, ?" with parameters 3 and 5.
				string sLineList = AddLineParameters(dbComd, sSelectedLines);
				sSQL = "SELECT DISTINCT (C.PARAMVALUE) AS Designation ,I.ITP_ID, I.ITP_TYPE_ID,I.CONFIGURATOR_ID ";
				sSQL += "FROM CONFIG AS C, QUOTE_ITP_HEADER AS I WHERE (((C.PARAMNAME)='QualityPlans.sITP ')";
				sSQL = sSQL + "AND ((C.PARAMVALUE)=[I].[ITP_DESIGNATION])) AND C.LINE IN (" + sLineList + " ) ;";
				dbComd.CommandText = sSQL;
				
				// execute SQL
				drReader = dbComd.ExecuteReader();
				m_ITP.Clear();
				
				while (drReader.Read())
				{
					ITP = new typeITP();
					
					// The three IDs are parsed through their string form, so a NULL or non-numeric
					// value throws and ends the load in the catch block.
					ITP.nITP_ID = int.Parse(drReader.GetValue(drReader.GetOrdinal("ITP_ID")).ToString());
					ITP.sDesignation = drReader.GetValue(drReader.GetOrdinal("Designation")).ToString();
					ITP.nITypeID = int.Parse(drReader.GetValue(drReader.GetOrdinal("ITP_TYPE_ID")).ToString());
					ITP.iConfigratorID = int.Parse(drReader.GetValue(drReader.GetOrdinal("CONFIGURATOR_ID")).ToString());

                    // get ITP type desc
					sSQL = "SELECT ITP_TYPE_DESC FROM ITP_TYPE_LNG WHERE ITP_TYPE_ID = " + ITP.nITypeID + "  AND LANGUAGE_ID = " + m_LanguageID.ToString() + " ";
                    System.Data.Common.DbCommand dbCommand1 = m_mnssconn.CreateCommand();
                    dbCommand1.CommandText = sSQL;
                    System.Data.IDataReader dataReader1 = dbCommand1.ExecuteReader();
                    // The result of Read is not checked, so a type with no description row for
                    // this language makes GetValue throw, which ends the whole load through the
                    // catch block.
                    dataReader1.Read();
					ITP.sITP_Title = dataReader1.GetValue(dataReader1.GetOrdinal("ITP_TYPE_DESC")).ToString();
					
					if (dataReader1.IsClosed == false)
						dataReader1.Close();
					
					// The inner reader is closed before the next header row, so only one title
					// reader is open on m_mnssconn at a time while drReader stays open on
					// m_vnxconn.
					dbCommand1.Dispose();

					m_ITP.Add(ITP);
				}
				
				// clean up
				if (drReader.IsClosed == false)
					drReader.Close();
				
				dbComd.Dispose();
			}
			catch (Exception excep)
			{
				// handle exception
                if (iAppMode == 0)
                {
                    ExceptionHandler.HandleException(iAppMode, excep, "LoadITP", "QSRC");
                }
                else
                {
                    ExceptionHandler.WriteLog(excep.Message, "LoadITP", "QSRC", ref notifyIcon1, sVNXFile, sPrintStartTime);
                    System.Environment.Exit(7);
                }
			}
            
		}
		
		/// <summary>
		/// Builds a comma-separated "valid for" text with one entry per selected line that carries
		/// the given ITP designation. Each entry is the first non-empty identifier in the order set
		/// by sValidForOrder.
		/// </summary>
		public string getITPValidFor (string sDegisnation, string sSelectedLines, int iConfigrator)
		{
			string sSQL = "";

			string sVI = "";
			string sTItem = "";
			string sLItem = "";
			string sFinalVI = "";
			
			System.Data.OleDb.OleDbCommand dbComd;
			System.Data.OleDb.OleDbDataReader drReader;
			
			bool bItemFound;
			
			int iCnt;
			
			try
			{
				// prepare SQL statement
				dbComd = new System.Data.OleDb.OleDbCommand("", m_vnxconn);
				// AddLineParameters runs before the designation is added because the line list's
				// '?' marks come before the designation's '?' in every statement below. OLE DB
				// binds parameters by position, not by name.
				string sLineList = AddLineParameters(dbComd, sSelectedLines);
				switch (iConfigrator)
				{
					// Cases 1 and 10 read the same ItemData tag and item parameters, and case 2
					// reads the ServiceLevel ones. Any other iConfigrator leaves sSQL empty, so
					// the command text is empty.
					case 1:
						sSQL = "SELECT CONFIG.LINE, CONFIG.PARAMVALUE, CONFIG_1.PARAMVALUE";
						sSQL += " FROM CONFIG INNER JOIN CONFIG AS CONFIG_1 ON CONFIG.LINE = CONFIG_1.LINE";
						sSQL = sSQL + " WHERE (((CONFIG.PARAMNAME)='Parameters.ItemData.sValveTag') AND ((CONFIG_1.PARAMNAME)='Parameters.ItemData.sItem') AND ((CONFIG.LINE) In (" + sLineList + ") And (CONFIG.LINE) In (select line from config where paramname = 'QualityPlans.sITP' and Paramvalue = ?)))";
						sSQL += "ORDER BY CONFIG.LINE";
						break;
					case 2:
						sSQL = "SELECT CONFIG.LINE, CONFIG.PARAMVALUE, CONFIG_1.PARAMVALUE";
						sSQL += " FROM CONFIG INNER JOIN CONFIG AS CONFIG_1 ON CONFIG.LINE = CONFIG_1.LINE";
						sSQL = sSQL + " WHERE (((CONFIG.PARAMNAME)='ServiceLevel.sTag') AND ((CONFIG_1.PARAMNAME)='ServiceLevel.sItem') AND ((CONFIG.LINE) In (" + sLineList + ") And (CONFIG.LINE) In (select line from config where paramname = 'QualityPlans.sITP' and Paramvalue = ?)))";
						sSQL += "ORDER BY CONFIG.LINE";
						break;
					case 10:
						sSQL = "SELECT CONFIG.LINE, CONFIG.PARAMVALUE, CONFIG_1.PARAMVALUE";
						sSQL += " FROM CONFIG INNER JOIN CONFIG AS CONFIG_1 ON CONFIG.LINE = CONFIG_1.LINE";
						sSQL = sSQL + " WHERE (((CONFIG.PARAMNAME)='Parameters.ItemData.sValveTag') AND ((CONFIG_1.PARAMNAME)='Parameters.ItemData.sItem') AND ((CONFIG.LINE) In (" + sLineList + ") And (CONFIG.LINE) In (select line from config where paramname = 'QualityPlans.sITP' and Paramvalue = ?)))";
						sSQL += "ORDER BY CONFIG.LINE";
						break;
				}
				dbComd.CommandText = sSQL;
				// A null designation is bound as an empty string so the parameter always has a
				// value.
				dbComd.Parameters.AddWithValue("?", sDegisnation ?? "");
				
				// execute SQL
				drReader = dbComd.ExecuteReader();
				
				while (drReader.Read())
				{
					// The tag entry comes from getAdditionalTags for the line, not from the tag
					// column the query returns.
					sTItem = getAdditionalTags(drReader.GetValue(drReader.GetOrdinal("LINE")).ToString());
					// Two columns share the name PARAMVALUE, so this lookup relies on the provider
					// naming the joined alias's column "CONFIG_1.PARAMVALUE".
					sLItem = drReader.GetValue(drReader.GetOrdinal("CONFIG_1.PARAMVALUE")).ToString();
					sVI = drReader.GetValue(drReader.GetOrdinal("LINE")).ToString();
					bItemFound = false;
					for (iCnt = 0; iCnt < sValidForOrder.Length; iCnt++)
					{
						if (bItemFound == false)
						{
							switch (sValidForOrder[iCnt].ToString())
							{
								case "Item No":
									if (sLItem.ToString() != "")
									{
										sFinalVI += sLItem;
										bItemFound = true;
									}
									break;
								case "Tag No":
									if (sTItem.ToString() != "")
									{
										sFinalVI += sTItem;
										bItemFound = true;
									}
									break;
								case "Line No":
									if (sVI.ToString() != "")
									{
										sFinalVI += sVI;
										bItemFound = true;
									}
									break;
							}
						}
					}
					// The separator is added even when no label matched, so such a line leaves an
					// empty slot, as in "A1, , T5".
					sFinalVI += ", ";
				}
				
				// clean up final string
				if (sFinalVI.Length > 0)
				{
					// This removes the final ", " left by the last row, so "A1, T5, " becomes "A1,
					// T5". With no rows the text stays empty.
					sFinalVI = sFinalVI.Substring(0, sFinalVI.Length - 2);
				}
				
				// clean up
				if (drReader.IsClosed == false)
					drReader.Close();
				
				dbComd.Dispose();
			}
			catch (Exception excep)
			{
				// handle exception
                if (iAppMode == 0)
                {
                    ExceptionHandler.HandleException(iAppMode, excep, "getITPValidFor", "QSRC");
                }
                else
                {
                    ExceptionHandler.WriteLog(excep.Message, "getITPValidFor", "QSRC", ref notifyIcon1, sVNXFile, sPrintStartTime);
                    System.Environment.Exit(7);
                }
			}
			// When an error is handled in mode 0, the text gathered up to that point is returned.
			return sFinalVI;
		}

		/// <summary>
		/// Turns a comma-separated list of integers into a matching run of '?' placeholders and
		/// adds one integer parameter per value to dbComd, in list order. Parts are trimmed, and
		/// empty parts are skipped. For example, " 3, 5,,7" gives "?, ?, ?" with parameters 3, 5
		/// and 7. A null or empty list gives an empty string and adds nothing. A non-numeric part
		/// makes int.Parse throw to the caller.
		/// </summary>
		private static string AddLineParameters (System.Data.OleDb.OleDbCommand dbComd, string sLines)
		{
			System.Text.StringBuilder sbList = new System.Text.StringBuilder();
			foreach (string sPart in (sLines ?? "").Split(','))
			{
				string sLine = sPart.Trim();
				if (sLine.Length == 0)
					continue;
				if (sbList.Length > 0)
					sbList.Append(", ");
				sbList.Append("?");
				dbComd.Parameters.AddWithValue("?", int.Parse(sLine));
			}
			return sbList.ToString();
		}

        // access to multi-language database 
		public void LoadITPOptionsInfo (int iITPId, int iTypeID)
		{
			string sSQL = "";
			string sOptionIDs = "";
			int[] default_options;
			bool bFound;
			System.Data.Common.DbCommand dbComd;
			System.Data.IDataReader drReader;
			typeITPOptions ITPOptions;
			int i;

			try
			{
				// The option IDs come back as text and are later turned into parameters by
				// AddLineParameters, so they must form a comma-separated list of integers.
				sOptionIDs = getITPOptions(iITPId);
				
				// get default option list
				default_options = getITPDefaultOptions(1);
				bFound = false;

                sSQL = "SELECT ITP_L.ITP_OPTION_ID, ITP_CATEGORY_LNG.ITP_CATEGORY_ID, ITP_CATEGORY_LNG.ITP_CATEGORY_DESC, A.ITP_SUBCATEGORY_ID AS SUBCATEGORY_ID, ";
                sSQL += "A.ITP_SUBCATEGORY_DESC AS SUBCATEGORY, B.ITP_SUBCATEGORY_ID AS SUBSUBCATEGORY_ID, B.ITP_SUBCATEGORY_DESC AS SUBSUBCATEGORY,";
                sSQL += "ITP_REQUIREMENT_LNG.ITP_REQUIREMENT_ID, ITP_REQUIREMENT_LNG.ITP_REQUIREMENT, ITP_STANDARDS_LNG.ITP_STANDARD_ID, ITP_STANDARDS_LNG.ITP_STANDARD,";
                sSQL += "ITP_ACCEPT_LNG.ITP_ACCEPT_ID, ITP_ACCEPT_LNG.ITP_ACCEPT, ITP_SAMPLING_PLAN_LNG.ITP_SAMPLING_ID, ITP_SAMPLING_PLAN_LNG.ITP_SAMPLING, ITP_PROCEDURES_LNG.ITP_PROCEDURE_ID,";
                sSQL += "ITP_PROCEDURES_LNG.ITP_PROCEDURE, ITP_L.ITP_BOM_IMPACT, ITP_L.ITP_ROUTING_IMPACT FROM ITP_CATEGORY_LNG, ITP_SUBCATEGORY_LNG AS A, ITP_SUBCATEGORY_LNG AS B, ITP_REQUIREMENT_LNG, ITP_STANDARDS_LNG,";
                sSQL += "ITP_ACCEPT_LNG, ITP_SAMPLING_PLAN_LNG, ITP_PROCEDURES_LNG, ITP_L, ITP_CATEGORY_M, ITP_SUBCATEGORY_M AS C, ITP_SUBCATEGORY_M AS D, ITP_REQUIREMENT_M, ITP_STANDARDS_M WHERE (((ITP_CATEGORY_LNG.ITP_CATEGORY_ID) = ITP_L.ITP_CATEGORY_ID)";
                sSQL += "AND ((A.ITP_SUBCATEGORY_ID) = ITP_L.ITP_SUBCATEGORY_ID) AND ((B.ITP_SUBCATEGORY_ID) = ITP_L.ITP_SUBCATEGORYUI_ID) AND ((ITP_REQUIREMENT_LNG.ITP_REQUIREMENT_ID) = ITP_L.ITP_REQUIREMENT_ID) AND ";
                sSQL += "((ITP_STANDARDS_LNG.ITP_STANDARD_ID) = ITP_L.ITP_STANDARD_ID) AND ((ITP_ACCEPT_LNG.ITP_ACCEPT_ID) = ITP_L.ITP_ACCEPTCRITERIA_ID) AND ((ITP_SAMPLING_PLAN_LNG.ITP_SAMPLING_ID) = ITP_L.ITP_SAMPLINGPLAN_ID) AND ((ITP_PROCEDURES_LNG.ITP_PROCEDURE_ID) = ITP_L.ITP_PROCEDURE_ID))";
                sSQL += "AND ITP_CATEGORY_LNG.ITP_CATEGORY_ID = ITP_CATEGORY_M.ITP_CATEGORY_ID AND A.ITP_SUBCATEGORY_ID =C.ITP_SUBCATEGORY_ID AND B.ITP_SUBCATEGORY_ID = D.ITP_SUBCATEGORY_ID AND ITP_REQUIREMENT_LNG.ITP_REQUIREMENT_ID = ITP_REQUIREMENT_M.ITP_REQUIREMENT_ID AND ITP_STANDARDS_M.ITP_STANDARD_ID = ITP_STANDARDS_LNG.ITP_STANDARD_ID AND ";
                sSQL = sSQL + "ITP_CATEGORY_LNG.LANGUAGE_ID = (" + m_LanguageID + ") AND A.LANGUAGE_ID = (";
                sSQL = sSQL + m_LanguageID + ") AND B.LANGUAGE_ID = (" + m_LanguageID + ") AND ITP_REQUIREMENT_LNG.LANGUAGE_ID = (";
                sSQL = sSQL + m_LanguageID + ") AND ITP_STANDARDS_LNG.LANGUAGE_ID = (" + m_LanguageID + ") AND ITP_ACCEPT_LNG.LANGUAGE_ID = (";
                sSQL = sSQL + m_LanguageID + ") AND ITP_SAMPLING_PLAN_LNG.LANGUAGE_ID = (" + m_LanguageID + ") AND ITP_PROCEDURES_LNG.LANGUAGE_ID = (";
                dbComd = m_mnssconn.CreateCommand();
                // The command must exist before this concatenation because AddLineParameters
                // attaches the option ID values to it. The cast requires m_mnssconn to create
                // OleDbCommand instances. The language IDs are joined into the text, so the option
                // IDs are the only positional parameters.
                sSQL = sSQL + m_LanguageID + ") and ITP_L.ITP_OPTION_ID IN (" + AddLineParameters((System.Data.OleDb.OleDbCommand)dbComd, sOptionIDs) + ")";
                // The sort follows the rank columns of category, subcategory, sub-subcategory,
                // requirement and standard. That order is what LoadCustomITPOption relies on when
                // it inserts custom rows among these entries.
                sSQL += "ORDER BY ITP_CATEGORY_M.RANK, C.RANK, D.RANK,  ITP_REQUIREMENT_M.RANK, ITP_STANDARDS_M.RANK;";

                dbComd.CommandText = sSQL;
                drReader = dbComd.ExecuteReader();

				// As with the other loaders, the list is cleared only once the query has run.
				m_ITPOptions.Clear();

				while (drReader.Read())
				{
					ITPOptions = new typeITPOptions();
					
					// The option ID is parsed as a short, so an ID outside the short range throws
					// and ends the load.
					ITPOptions.nIOptionID = short.Parse(drReader.GetValue(drReader.GetOrdinal("ITP_OPTION_ID")).ToString());

					// bFound ends true only if some default ID equals this option. If
					// default_options is empty the loop never runs, bFound stays false for every
					// row, and in factory mode every requirement gets the "** " mark.
					for (i = 0; i < default_options.GetLength(0); i++)
					{
						if ((default_options[i] == ITPOptions.nIOptionID))
						{
							bFound = true;
							break;
						}
                        else
                        {
                            bFound = false;
                        }
					}
					
					ITPOptions.iCategoryID = int.Parse(drReader.GetValue(drReader.GetOrdinal("ITP_CATEGORY_ID")).ToString());
					ITPOptions.sCategory = drReader.GetValue(drReader.GetOrdinal("ITP_CATEGORY_DESC")).ToString();
					ITPOptions.iSubCategoryID = int.Parse(drReader.GetValue(drReader.GetOrdinal("SUBCATEGORY_ID")).ToString());
					ITPOptions.sSubCategory = drReader.GetValue(drReader.GetOrdinal("SUBCATEGORY")).ToString();
					ITPOptions.iSubSubCategoryID = int.Parse(drReader.GetValue(drReader.GetOrdinal("SUBSUBCATEGORY_ID")).ToString());
					ITPOptions.sIStandard = drReader.GetValue(drReader.GetOrdinal("ITP_STANDARD")).ToString();

					// Only in factory mode are options that are not in the default list marked
					// with a "** " prefix on the requirement text.
					if ((!bFound) && (m_bFactory))
					{
						ITPOptions.sRequirment = "** " + drReader.GetValue(drReader.GetOrdinal("ITP_REQUIREMENT")).ToString();
					}
					else
					{
						ITPOptions.sRequirment = drReader.GetValue(drReader.GetOrdinal("ITP_REQUIREMENT")).ToString();
					}

					// The option is passed by ref together with its ID and the ITP ID before it is
					// stored, so whatever GetITPValues sets on it is kept in the list.
					GetITPValues(ref ITPOptions, ITPOptions.nIOptionID, iITPId);
					
					m_ITPOptions.Add(ITPOptions);
				}
				
				// clean up
				if (drReader.IsClosed == false)
					drReader.Close();

				dbComd.Dispose();
			}
			catch (Exception excep)
			{
				// handle exception
                if (iAppMode == 0)
                {
                    ExceptionHandler.HandleException(iAppMode, excep, "LoadITPOptionsInfo", "QSRC");
                }
                else
                {
                    ExceptionHandler.WriteLog(excep.Message, "LoadITPOptionsInfo", "QSRC", ref notifyIcon1, sVNXFile, sPrintStartTime);
                    System.Environment.Exit(7);
                }
			}
		}
		
		/// <summary>
		/// Returns the option IDs listed in ITP_DEFAULT_L for one ITP type. It first counts them to
		/// size the array, then reads them in a second query.
		/// </summary>
		public int[] getITPDefaultOptions (int iID)
		{
			string sSQL;
			int iCnt;
			int iItems = 0;
			// Starting with an empty array means a failure before the count is read returns zero
			// items rather than null.
			int[] iDefaultOptions = new int[0];
			System.Data.Common.DbCommand dbComd;
			System.Data.IDataReader drReader;
			
			try
			{
				// prepare SQL statement
				sSQL = "SELECT COUNT(ITP_OPTION_ID) AS CNT FROM ITP_DEFAULT_L WHERE ITP_TYPE_ID = " + iID.ToString();
				
                dbComd = m_mnssconn.CreateCommand();
                dbComd.CommandText = sSQL;
                drReader = dbComd.ExecuteReader();

                drReader.Read();
				iCnt = int.Parse(drReader.GetValue(drReader.GetOrdinal("CNT")).ToString());
				
				if (drReader.IsClosed == false)
					drReader.Close();

				dbComd.Dispose();

				// The array length comes from the first query. If a later step fails in mode 0,
				// unfilled slots stay 0 in the returned array.
				iDefaultOptions = new int[iCnt];
				// prepare SQL statement
				sSQL = "SELECT ITP_OPTION_ID FROM ITP_DEFAULT_L WHERE ITP_TYPE_ID = " + iID.ToString();

				dbComd = m_mnssconn.CreateCommand();
				dbComd.CommandText = sSQL;
                drReader = dbComd.ExecuteReader();

				while (drReader.Read())
				{
					iDefaultOptions[iItems] = int.Parse(drReader.GetValue(drReader.GetOrdinal("ITP_OPTION_ID")).ToString());
					iItems = iItems + 1;
				}
				
				// clean up
				if (drReader.IsClosed == false)
					drReader.Close();

				dbComd.Dispose();
			}
			catch (Exception excep)
			{
				// handle exception
                if (iAppMode == 0)
                {
                    ExceptionHandler.HandleException(iAppMode, excep, "getITPDefaultOptions", "QSRC");
                }
                else
                {
                    ExceptionHandler.WriteLog(excep.Message, "getITPDefaultOptions", "QSRC", ref notifyIcon1, sVNXFile, sPrintStartTime);
                    System.Environment.Exit(7);
                }
			}
			return iDefaultOptions;
		}
		
		/// <summary>
		/// Returns true when the quote's option table holds at least one option with ID 1000 or
		/// above for this ITP, which is the range the query treats as custom.
		/// </summary>
		public bool checkCustomITP (int iITPId)
		{
			string sSQL;
			int iCnt = 0;
			System.Data.OleDb.OleDbCommand dbComd;
			System.Data.OleDb.OleDbDataReader drReader;
			
			try
			{
				// prepare SQL statement
				sSQL = "SELECT COUNT(*) AS CNT FROM QUOTE_ITP_OPTIONWH WHERE ITP_ID = " + iITPId.ToString();
				sSQL += " AND ITP_OPTION_ID >= 1000";
				dbComd = new System.Data.OleDb.OleDbCommand(sSQL, m_vnxconn);
				
				// execute SQL
				drReader = dbComd.ExecuteReader();
				drReader.Read();
				// The count is parsed as a short, so more than 32767 matching rows would throw and
				// leave iCnt at 0.
				iCnt = short.Parse(drReader.GetValue(drReader.GetOrdinal("CNT")).ToString());
				
				if (drReader.IsClosed == false)
					drReader.Close();
				
				dbComd.Dispose();
			}
			catch (Exception excep)
			{
				// handle exception
                if (iAppMode == 0)
                {
                    ExceptionHandler.HandleException(iAppMode, excep, "checkCustomITP", "QSRC");
                }
                else
                {
                    ExceptionHandler.WriteLog(excep.Message, "checkCustomITP", "QSRC", ref notifyIcon1, sVNXFile, sPrintStartTime);
                    System.Environment.Exit(7);
                }
			}
			if ((iCnt > 0))
				return true;
			else
				return false;
		}

        // access to VNX database 
		public void LoadCustomITPOption (int iITPId)
		{
			int ua;
			
			string sSQL;
			System.Data.OleDb.OleDbCommand dbComd;
			System.Data.OleDb.OleDbDataReader drReader;
			typeITPOptions ITPOptions;
			typeITPOptions OldITPOptions = new typeITPOptions();
			
			bool bFirst;

			try
			{
				// prepare SQL statement
				sSQL = "SELECT QUOTE_ITP_OPTIONWH.ITP_ID, QUOTE_ITP_OPTIONWH.ITP_OPTION_ID, QUOTE_ITP_OPTIONWH.ITP_TO_DOCUMENT, QUOTE_ITP_OPTIONWH.ITP_TO_RECORD, ";
				sSQL += "QUOTE_ITP_OPTIONWH.REVISION ,QUOTE_ITP_OPTIONWH.ITP_PERCENTAGE, QUOTE_ITP_OPTIONWH.ITP_ORG1_WH, QUOTE_ITP_OPTIONWH.ITP_ORG2_WH, QUOTE_ITP_OPTIONWH.ITP_ORG3_WH, QUOTE_ITP_OPTIONWH.ITP_PROCEDURE, ";
				sSQL += "QUOTE_ITP_OPTIONWH.ACCEPT_CRITERIA,QUOTE_ITP_OPTIONWH.SAMPLING_PLAN, QUOTE_ITP_CUSTOM_OPTION.ITP_CATEGORY_ID, QUOTE_ITP_CUSTOM_OPTION.ITP_SUBCATEGORY_ID,QUOTE_ITP_CUSTOM_OPTION.ITP_SUBCATEGORYUI_ID, ";
				sSQL += "QUOTE_ITP_CUSTOM_OPTION.ITP_REQUIREMENT_ID,QUOTE_ITP_CUSTOM_OPTION.ITP_REQUIREMENT,  QUOTE_ITP_CUSTOM_OPTION.ITP_STANDARD";
				sSQL += " FROM QUOTE_ITP_OPTIONWH, QUOTE_ITP_CUSTOM_OPTION ";
				sSQL += " WHERE (((QUOTE_ITP_OPTIONWH.ITP_ID)=[QUOTE_ITP_CUSTOM_OPTION].[ITP_ID]) AND ((QUOTE_ITP_OPTIONWH.ITP_OPTION_ID)=[QUOTE_ITP_CUSTOM_OPTION].[ITP_OPTION_ID])) AND ";
				// Rows come in descending sub-subcategory order. Because each row is inserted
				// before the first larger entry, later rows with smaller IDs land in front of
				// earlier ones. For example, custom 9 then 7 ends up as 7, 9 in the list.
				sSQL = sSQL + " QUOTE_ITP_OPTIONWH.ITP_ID = " + iITPId.ToString() + " ORDER BY  QUOTE_ITP_CUSTOM_OPTION.ITP_SUBCATEGORYUI_ID DESC , QUOTE_ITP_OPTIONWH.ITP_OPTION_ID ";
                dbComd = new System.Data.OleDb.OleDbCommand(sSQL, m_vnxconn);

				// execute SQL
                drReader = dbComd.ExecuteReader();
				
				while (drReader.Read())
				{
					ITPOptions = new typeITPOptions();
					
					ITPOptions.nIOptionID = short.Parse(drReader.GetValue(drReader.GetOrdinal("ITP_OPTION_ID")).ToString());
					ITPOptions.iCategoryID = int.Parse(drReader.GetValue(drReader.GetOrdinal("ITP_CATEGORY_ID")).ToString());
					// Category and subcategory texts come from getCustomDesc, with 1 selecting the
					// category lookup and 2 the subcategory lookup.
					ITPOptions.sCategory = getCustomDesc((int) ITPOptions.iCategoryID, 1);
					ITPOptions.iSubCategoryID = int.Parse(drReader.GetValue(drReader.GetOrdinal("ITP_SUBCATEGORY_ID")).ToString());
					ITPOptions.sSubCategory = getCustomDesc((int) ITPOptions.iSubCategoryID, 2);
					ITPOptions.iSubSubCategoryID = int.Parse(drReader.GetValue(drReader.GetOrdinal("ITP_SUBCATEGORYUI_ID")).ToString());
					ITPOptions.sIStandard = drReader.GetValue(drReader.GetOrdinal("ITP_STANDARD")).ToString();
					ITPOptions.sIProcedure = drReader.GetValue(drReader.GetOrdinal("ITP_PROCEDURE")).ToString();

					// As for non-default standard options, factory mode marks every custom
					// requirement with "** ".
					if (m_bFactory)
					{
						ITPOptions.sRequirment = "** " + drReader.GetValue(drReader.GetOrdinal("ITP_REQUIREMENT")).ToString();
					}
					else
					{
						ITPOptions.sRequirment = drReader.GetValue(drReader.GetOrdinal("ITP_REQUIREMENT")).ToString();
					}

					ITPOptions.sDoc = drReader.GetValue(drReader.GetOrdinal("ITP_TO_DOCUMENT")).ToString();
					ITPOptions.sRec = drReader.GetValue(drReader.GetOrdinal("ITP_TO_RECORD")).ToString();
					ITPOptions.dPercent = drReader.GetValue(drReader.GetOrdinal("ITP_PERCENTAGE")).ToString();
					ITPOptions.sORG1WH = drReader.GetValue(drReader.GetOrdinal("ITP_ORG1_WH")).ToString();
					ITPOptions.sORG2WH = drReader.GetValue(drReader.GetOrdinal("ITP_ORG2_WH")).ToString();
					ITPOptions.sORG3WH = drReader.GetValue(drReader.GetOrdinal("ITP_ORG3_WH")).ToString();
					// Factory mode shows the procedure followed by the acceptance criteria in
					// brackets when criteria exist: procedure "P1" with criteria "C" gives
					// "P1[C]". Other modes show only the criteria, or an empty string.
					if (m_bFactory)
					{
						ITPOptions.sCritria = drReader.GetValue(drReader.GetOrdinal("ITP_PROCEDURE")).ToString();
						if (drReader.GetValue(drReader.GetOrdinal("ACCEPT_CRITERIA")).ToString() != "")
							ITPOptions.sCritria = ITPOptions.sCritria + "[" + drReader.GetValue(drReader.GetOrdinal("ACCEPT_CRITERIA")).ToString() + "]";
					}
					else
					{
						if (drReader.GetValue(drReader.GetOrdinal("ACCEPT_CRITERIA")).ToString() != "")
							ITPOptions.sCritria = drReader.GetValue(drReader.GetOrdinal("ACCEPT_CRITERIA")).ToString();
						else
							ITPOptions.sCritria = "";
					}
					ITPOptions.sSamplePlan = drReader.GetValue(drReader.GetOrdinal("SAMPLING_PLAN")).ToString();
					ITPOptions.sRev = drReader.GetValue(drReader.GetOrdinal("REVISION")).ToString();

					// The flag is reset for every row and records whether one of the passes below
					// has already placed the row.
					bFirst = false;
					
					// insert custom option based on sub-subcategory
					OldITPOptions = new typeITPOptions();

					if (bFirst == false)
					{
						// First pass: the row goes in front of the first entry with the same
						// category and subcategory and a larger sub-subcategory ID. For example,
						// with entries (1,2,5) and (1,2,9), a row (1,2,7) lands between them.
						if (ITPOptions.iSubSubCategoryID != 0)
						{
							for (ua = 0; ua < m_ITPOptions.Count; ua++)
							{
								OldITPOptions = (typeITPOptions) m_ITPOptions[ua];
								if (OldITPOptions.iCategoryID == ITPOptions.iCategoryID && OldITPOptions.iSubCategoryID == ITPOptions.iSubCategoryID && OldITPOptions.iSubSubCategoryID > ITPOptions.iSubSubCategoryID)
								{
									m_ITPOptions.Insert(ua, ITPOptions);
									bFirst = true;
									break;
								}
							}
						}
					}
					// insert custom option based on subcategory
					if (bFirst == false)
					{
						// Second pass, used when no sub-subcategory slot was found: the row goes
						// in front of the first entry in the same category with a larger
						// subcategory ID, which puts it at the end of its own subcategory.
						if (ITPOptions.iSubSubCategoryID != 0)
						{
							for (ua = 0; ua < m_ITPOptions.Count; ua++)
							{
								OldITPOptions = (typeITPOptions) m_ITPOptions[ua];
								if (OldITPOptions.iCategoryID == ITPOptions.iCategoryID && OldITPOptions.iSubCategoryID > ITPOptions.iSubCategoryID)
								{
									m_ITPOptions.Insert(ua, ITPOptions);
									bFirst = true;
									break;
								}
							}
						}
					}
					//insert custom option based on category
					if (bFirst == false)
					{
						// Third pass: the row goes in front of the first entry with a larger
						// category ID, which puts it at the end of its own category.
						if (ITPOptions.iSubSubCategoryID != 0)
						{
							for (ua = 0; ua < m_ITPOptions.Count; ua++)
							{
								OldITPOptions = (typeITPOptions) m_ITPOptions[ua];
								if (OldITPOptions.iCategoryID > ITPOptions.iCategoryID)
								{
									m_ITPOptions.Insert(ua, ITPOptions);
									bFirst = true;
									break;
								}
							}
						}
					}

					if (bFirst == false)
					{
						// A row with sub-subcategory 0 skips the first three passes and goes in
						// front of the first entry whose subcategory ID differs from its own,
						// without checking the category. With a first entry in subcategory 2 and a
						// row in subcategory 4, that means index 0.
						if (ITPOptions.iSubSubCategoryID == 0)
						{
							for (ua = 0; ua < m_ITPOptions.Count; ua++)
							{
								OldITPOptions = (typeITPOptions) m_ITPOptions[ua];
								if (OldITPOptions.iSubCategoryID != ITPOptions.iSubCategoryID)
								{
									m_ITPOptions.Insert(ua, ITPOptions);
									bFirst = true;
									break;
								}
							}
						}
					}
					// A row that no pass placed, including every row when the list is empty, is
					// appended at the end.
					if (bFirst == false)
						m_ITPOptions.Add(ITPOptions);
				}
				
				// clean up
				if (drReader.IsClosed == false)
					drReader.Close();
				
				dbComd.Dispose();
			}
            catch (Exception excep)
			{
				// handle exception
                if (iAppMode == 0)
                {
                    ExceptionHandler.HandleException(iAppMode, excep, "LoadCustomITPOption", "QSRC");
                }
                else
                {
                    ExceptionHandler.WriteLog(excep.Message, "LoadCustomITPOption", "QSRC", ref notifyIcon1, sVNXFile, sPrintStartTime);
                    System.Environment.Exit(7);
                }
			}
		}
	}
}
