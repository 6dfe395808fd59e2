/*
 * Lists the factory notes attached to one order line as priced components, which are appended to
 * m_CurrentComponentPrices under the "Factory Notes" category. One query joins FACTORY_NOTES to
 * CO_LINE_FN for the given line and returns rows in reference order. One component record is
 * reused for each row: its fields are overwritten, and its sort counters advance only after a row
 * is accepted. Any failure is either passed to ExceptionHandler or logged, after which the process
 * exits with code 7, depending on iAppMode.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.Collections;

namespace ZalvaRia
{
	public partial class QSRC: System.ComponentModel.Component
	{
		private void LoadItemFactoryNotePrices(string szline)
		{
			string szSqlcmd;
			// The category, component and starting sort values are set once and carried across
			// every row; nComponentSort starts at 16 and nSubSort at 0.
			typeComponentPrice theComponentPrices = new typeComponentPrice();
			try
			{
				theComponentPrices.nSort = 2;
				theComponentPrices.szCateogory = "Factory Notes";
				theComponentPrices.szComponent = "Factory Notes Detail";
				theComponentPrices.nComponentSort = 16;

				szSqlcmd = "Select FACTORY_NOTES.REFERENCE, FACTORY_NOTES.TITLE, FACTORY_NOTES.DESCRIPTION, FACTORY_NOTES.LIST_PRICE ";
                szSqlcmd = szSqlcmd + "From FACTORY_NOTES, CO_LINE_FN ";
				szSqlcmd = szSqlcmd + "WHERE FACTORY_NOTES.FACTORY_NOTE_ID = CO_LINE_FN.FACTORY_NOTE_ID ";
				szSqlcmd = szSqlcmd + "AND CO_LINE_FN.LINE_NO = ";
                szSqlcmd = szSqlcmd + "?";
				szSqlcmd = szSqlcmd + " ORDER BY FACTORY_NOTES.REFERENCE;";

				OleDbCommand vnxcommand = new OleDbCommand(szSqlcmd, this.m_vnxconn);
				// A numeric line such as "12" is bound as the integer 12, while text such as "A12"
				// is bound unchanged as a string; a null line leaves lineParam null, and it is
				// then sent as DBNull.
				object lineParam = szline;
				int iLineNo;
				if (Int32.TryParse(szline, out iLineNo))
					lineParam = iLineNo;
				vnxcommand.Parameters.AddWithValue("?", lineParam ?? (object)DBNull.Value);
				OleDbDataReader vnxreader = vnxcommand.ExecuteReader();
				theComponentPrices.nSubSort = 0;

				string szReference= "";
                string szTitle = "";
                string szListPrice = "";

				while(vnxreader.Read())
				{
					szReference = vnxreader.GetValue(vnxreader.GetOrdinal("REFERENCE")).ToString();
					szTitle = vnxreader.GetValue(vnxreader.GetOrdinal("TITLE")).ToString();
					szListPrice = vnxreader.GetValue(vnxreader.GetOrdinal("LIST_PRICE")).ToString();
					// Notes with no list price are skipped without using up a sort number.
					if (szListPrice == "") continue;

					// The component label is reference, a dash, then title, so reference "R1" and
					// title "Paint" give "R1-Paint".
					theComponentPrices.szComponent = szReference;
					theComponentPrices.szComponent += "-";
					theComponentPrices.szComponent += szTitle;

					theComponentPrices.szSubComponentCharge = "";
					theComponentPrices.szListPrice = "";
					// The note's price goes into szCNPrice, and szListPrice is blanked; the net is
					// derived from szCNPrice and the shared factory-note discount parameter.
					theComponentPrices.szCNPrice = szListPrice;
					theComponentPrices.szDiscount = GetParmValuef("Pricing.fFNDiscount").ToString();
					theComponentPrices.szNet = getNetPrice(theComponentPrices.szCNPrice, theComponentPrices.szDiscount).ToString();

					if (Convert.ToDouble(szListPrice) > 0)   {
						m_CurrentComponentPrices.Add(theComponentPrices);

						// The counters move on only for added rows, so three accepted notes get
						// nComponentSort 16, 17 and 18 and nSubSort 0, 1 and 2.
						theComponentPrices.nComponentSort++;
						theComponentPrices.nSubSort++;
					}
				}
                if (vnxreader.IsClosed == false)
                    vnxreader.Close();

				vnxcommand.Dispose();
			}
			catch (System.Exception vcdException)
			{
				if (iAppMode == 0)   
					ExceptionHandler.HandleException(iAppMode, vcdException,"LoadItemFactoryNotePrices","QSRC");
				else
				{
					ExceptionHandler.WriteLog(vcdException.Message,"LoadItemFactoryNotePrices","QSRC",ref notifyIcon1,sVNXFile,sPrintStartTime);
					System.Environment.Exit(7);
				}
			}
		}
	}
}
