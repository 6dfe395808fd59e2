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
			string iSubComponent;
			typeComponentPrice theComponentPrices = new typeComponentPrice();
			try
			{
				theComponentPrices.nSort = 2;
				theComponentPrices.szCateogory = "Factory Notes";
				theComponentPrices.szComponent = "Factory Notes Detail";
				theComponentPrices.nComponentSort = 16;

				iSubComponent = "Select FACTORY_NOTES.REFERENCE, FACTORY_NOTES.TITLE, FACTORY_NOTES.DESCRIPTION, FACTORY_NOTES.LIST_PRICE ";
                iSubComponent = iSubComponent + "From FACTORY_NOTES, CO_LINE_FN ";
				iSubComponent = iSubComponent + "WHERE FACTORY_NOTES.FACTORY_NOTE_ID = CO_LINE_FN.FACTORY_NOTE_ID ";
				iSubComponent = iSubComponent + "AND CO_LINE_FN.LINE_NO = ";
                iSubComponent = iSubComponent + "?";
				iSubComponent = iSubComponent + " ORDER BY FACTORY_NOTES.REFERENCE;";

				OleDbCommand vnxcommand3 = new OleDbCommand(iSubComponent, this.m_vnxconn);
				object lineParam = szline;
				int iLineNo;
				if (Int32.TryParse(szline, out iLineNo))
					lineParam = iLineNo;
				vnxcommand3.Parameters.AddWithValue("?", lineParam ?? (object)DBNull.Value);
				OleDbDataReader vnxreader3 = vnxcommand3.ExecuteReader();
				theComponentPrices.nSubSort = 0;

				string szfn= "";
                string szfn2 = "";
                string szfn3 = "";

				while(vnxreader3.Read())
				{
					szfn = vnxreader3.GetValue(vnxreader3.GetOrdinal("REFERENCE")).ToString();
					szfn2 = vnxreader3.GetValue(vnxreader3.GetOrdinal("TITLE")).ToString();
					szfn3 = vnxreader3.GetValue(vnxreader3.GetOrdinal("LIST_PRICE")).ToString();
					if (szfn3 == "") continue;

					theComponentPrices.szComponent = szfn;
					theComponentPrices.szComponent += "-";
					theComponentPrices.szComponent += szfn2;

					theComponentPrices.szSubComponentCharge = "";
					theComponentPrices.szListPrice = "";
					theComponentPrices.szCNPrice = szfn3;
					theComponentPrices.szDiscount = GetParmValuef("Pricing.fFNDiscount").ToString();
					theComponentPrices.szNet = getNetPrice(theComponentPrices.szCNPrice, theComponentPrices.szDiscount).ToString();

					if (Convert.ToDouble(szfn3) > 0)   {
						m_CurrentComponentPrices.Add(theComponentPrices);

						theComponentPrices.nComponentSort++;
						theComponentPrices.nSubSort++;
					}
				}
                if (vnxreader3.IsClosed == false)
                    vnxreader3.Close();

				vnxcommand3.Dispose();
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
