/*
 * Builds the price breakdown rows for a level configuration by reading pricing parameters as
 * strings and adding one typeComponentPrice row per nonzero price to m_CurrentComponentPrices. The
 * rows go in a fixed order, first the level components (base, instrument, torque tube, drain,
 * vent, protection, compliance, ITP, tubing, general adders), then user accessories, then net
 * adders. Each component gives a main row from its list, consumer net, discount and final price,
 * and may add sub rows for separate charges. A value of "-1" is shown as "CF", and "0" or an empty
 * value drops the row. Between the level rows and the user accessories the method hands off to
 * LoadItemFactoryNotePrices.
 */
using System;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.ComponentModel;

namespace ZalvaRia
{
	public partial class QSRC :System.ComponentModel.Component
	{
		/// <summary>
		/// Fills m_CurrentComponentPrices from the current parameter values; sitem is used only to
		/// pass on to LoadItemFactoryNotePrices, and nothing is returned.
		/// </summary>
		private void LoadLvComponentCharges(string sitem)
		{
			// The same itm variable serves for every row, and each block overwrites only the
			// fields it assigns, so a field a block leaves alone still holds what an earlier block
			// put there.
			typeComponentPrice itm=new typeComponentPrice();
			try
			{
				// Clearing first means each call rebuilds the list from scratch instead of adding
				// onto the rows of an earlier call.
				m_CurrentComponentPrices.Clear();
				//Base
				itm.nSort=0;
				itm.szCateogory="Level Configuration";

				// The row is added only when the list price is neither "0" nor empty, so "0"
				// suppresses the component while any other value, including "-1", produces a row.
				if((this.GetParmValue("Pricing.Levels.fBaseListPrice")!="0") && (this.GetParmValue("Pricing.Levels.fBaseListPrice")!=""))
				{
					// The model from ServiceLevel.sModel goes in brackets, so a model of X gives
					// the label "Base S/A - [X]".
					itm.szComponent="Base S/A";
					itm.szComponent+=" - [";
					itm.szComponent+=this.GetParmValue("ServiceLevel.sModel");
					itm.szComponent+="]";
					itm.nComponentSort=0;
					itm.nSubSort=0;
					itm.szSubComponent="";
					// "-1" is the sentinel for a price to be confirmed, shown as "CF"; any other
					// string is displayed as stored, so "1200" gives a list price of "1200".
					if(this.GetParmValue("Pricing.Levels.fBaseListPrice")=="-1")
						itm.szListPrice="CF";
					else
						itm.szListPrice=this.GetParmValue("Pricing.Levels.fBaseListPrice");
					itm.szSubComponentCharge="";
					// Consumer net, final price and multiplier are read as floats and turned back
					// into strings with ToString, which follows the current culture's number
					// format, while the discount is kept as the raw parameter string.
					itm.szCNPrice=GetParmValuef("Pricing.Levels.fBaseConsumerNet").ToString();
					itm.szDiscount=GetParmValue("Pricing.Levels.fBaseDiscount");
					itm.szNet=GetParmValuef("Pricing.Levels.fBaseFinalPrice").ToString();
					itm.szCNMultiplier=GetParmValuef("Parameters.Pricing.Base.fBaseMultiplier").ToString();
					m_CurrentComponentPrices.Add(itm);
				}

				// Sub rows for charges follow the same rule as main rows: "0" or empty skips the
				// row and "-1" becomes "CF".
				if((this.GetParmValue("Pricing.fBasePriceCharge")!="0") && (this.GetParmValue("Pricing.fBasePriceCharge")!=""))
				{
					// Body S/A rows share nComponentSort 0 with the base row, so their nSubSort
					// values 1 to 3 place them under it in a sorted display.
					itm.szComponent="Body S/A";
					itm.nComponentSort=0;
					itm.nSubSort=1;
					itm.szSubComponent="(+) Base Charge";
					if(this.GetParmValue("Pricing.fBasePriceCharge")=="-1")
						itm.szSubComponentCharge="CF";
					else
                        itm.szSubComponentCharge=GetParmValue("Pricing.fBasePriceCharge");
                    // Charge rows carry their amount in szSubComponentCharge and leave the
                    // consumer net and discount empty with a net of "0", so the charge is not
                    // repeated in the net column.
                    itm.szCNPrice="";
					itm.szDiscount="";
					itm.szNet="0";
					m_CurrentComponentPrices.Add(itm);
				}
				// Flange profile charge is sub row 2 of the body group, checked on its own, so it
				// can show even when the base charge row was skipped.
				if((this.GetParmValue("Pricing.fFlangeFinishCharge")!="0") && (this.GetParmValue("Pricing.fFlangeFinishCharge")!=""))
				{
					itm.szComponent="Body S/A";
					itm.nComponentSort=0;
					itm.nSubSort=2;
					itm.szSubComponent="(+) Flange Profile Adder";
					if(this.GetParmValue("Pricing.fFlangeFinishCharge")=="-1")
						itm.szSubComponentCharge="CF";
					else
						itm.szSubComponentCharge=GetParmValue("Pricing.fFlangeFinishCharge");
					itm.szCNPrice="";
					itm.szDiscount="";
					itm.szNet="0";
					m_CurrentComponentPrices.Add(itm);
				}
				// Special range charge is sub row 3 of the body group and is handled the same way
				// as the other body charges.
				if((this.GetParmValue("Pricing.fRangeCharge")!="0") && (this.GetParmValue("Pricing.fRangeCharge")!=""))
				{
					itm.szComponent="Body S/A";
					itm.nComponentSort=0;
					itm.nSubSort=3;
					itm.szSubComponent="(+) Special Range Adder";
					if(this.GetParmValue("Pricing.fRangeCharge")=="-1")
						itm.szSubComponentCharge="CF";
					else
						itm.szSubComponentCharge=GetParmValue("Pricing.fRangeCharge");
					itm.szCNPrice="";
					itm.szDiscount="";
					itm.szNet="0";
					m_CurrentComponentPrices.Add(itm);
				}
				//Instrument
				if((this.GetParmValue("Pricing.Levels.fPirmeInstrumentListPrice")!="0") && (this.GetParmValue("Pricing.Levels.fPirmeInstrumentListPrice")!=""))
				{
					// Instrument is component 1, and its main row is tested on the Pirme key
					// spelling while the consumer net, discount and final price come from the
					// Prime key spelling.
					itm.szComponent="Instrument";
					itm.nComponentSort=1;
					itm.nSubSort=0;
					itm.szSubComponent="";
					if(this.GetParmValue("Pricing.Levels.fPirmeInstrumentListPrice")=="-1")
						itm.szListPrice="CF";
					else
						itm.szListPrice=this.GetParmValue("Pricing.Levels.fPirmeInstrumentListPrice");
					itm.szSubComponentCharge="";
					itm.szCNPrice=GetParmValuef("Pricing.Levels.fPrimeInstrumentConsumerNet").ToString();
					itm.szDiscount=GetParmValue("Pricing.Levels.fPrimeInstrumentDiscount");
					itm.szNet=GetParmValuef("Pricing.Levels.fPrimeInstrumentFinalPrice").ToString();
					itm.szCNMultiplier=GetParmValuef("Parameters.Pricing.Base.fPirmeInstrumentMultiplier").ToString();
					m_CurrentComponentPrices.Add(itm);
				}
				// Instrument charge and output connection charge become sub rows 1 and 2 under the
				// instrument main row.
				if((this.GetParmValue("Pricing.fInstrumentCharge")!="0") && (this.GetParmValue("Pricing.fInstrumentCharge")!=""))
				{
					itm.szComponent="Instrument";
					itm.nComponentSort=1;
					itm.nSubSort=1;
					itm.szSubComponent="(+) Instrument Charge";
					if(this.GetParmValue("Pricing.fInstrumentCharge")=="-1")
						itm.szSubComponentCharge="CF";
					else
						itm.szSubComponentCharge=GetParmValue("Pricing.fInstrumentCharge");
					itm.szCNPrice="";
					itm.szDiscount="";
					itm.szNet="0";
					m_CurrentComponentPrices.Add(itm);
				}
				// Output connection charge is shown as its own sub row 2 so it stays apart from
				// the general instrument charge.
				if((this.GetParmValue("Pricing.fOutputConnectionCharge")!="0") && (this.GetParmValue("Pricing.fOutputConnectionCharge")!=""))
				{
					itm.szComponent="Instrument";
					itm.nComponentSort=1;
					itm.nSubSort=2;
					itm.szSubComponent="(+) Output Connection Adder";
					if(this.GetParmValue("Pricing.fOutputConnectionCharge")=="-1")
						itm.szSubComponentCharge="CF";
					else
						itm.szSubComponentCharge=GetParmValue("Pricing.fOutputConnectionCharge");
					itm.szCNPrice="";
					itm.szDiscount="";
					itm.szNet="0";
					m_CurrentComponentPrices.Add(itm);
				}	
				
				//Torque Tube
				if((this.GetParmValue("Pricing.Levels.fTorqueTubeListPrice")!="0") && (this.GetParmValue("Pricing.Levels.fTorqueTubeListPrice")!=""))
				{
					// Torque tube is component 2, with the same list, consumer net, discount,
					// final price and multiplier layout as the other level components.
					itm.szComponent="Torque Tube";
					itm.nComponentSort=2;
					itm.nSubSort=0;
					itm.szSubComponent="";
					if(this.GetParmValue("Pricing.Levels.fTorqueTubeListPrice")=="-1")
						itm.szListPrice="CF";
					else
						itm.szListPrice=this.GetParmValue("Pricing.Levels.fTorqueTubeListPrice");
					itm.szSubComponentCharge="";
					itm.szCNPrice=GetParmValuef("Pricing.Levels.fTorqueTubeConsumerNet").ToString();
					itm.szDiscount=GetParmValue("Pricing.Levels.fTorqueTubeDiscount");
					itm.szNet=GetParmValuef("Pricing.Levels.fTorqueTubeFinalPrice").ToString();
					itm.szCNMultiplier=GetParmValuef("Parameters.Pricing.Base.fTorqueTubeMultiplier").ToString();
					m_CurrentComponentPrices.Add(itm);
				}	
				
				// Torque tube charge is sub row 1 of component 2 and only appears when its charge
				// parameter is neither "0" nor empty.
				if((this.GetParmValue("Pricing.fTorqueTubeCharge")!="0") && (this.GetParmValue("Pricing.fTorqueTubeCharge")!=""))
				{
					itm.szComponent="Torque Tube";
					itm.nComponentSort=2;
					itm.nSubSort=1;
					itm.szSubComponent="(+) Torque Tube Charge";
					if(this.GetParmValue("Pricing.fTorqueTubeCharge")=="-1")
						itm.szSubComponentCharge="CF";
					else
						itm.szSubComponentCharge=GetParmValue("Pricing.fTorqueTubeCharge");
					itm.szCNPrice="";
					itm.szDiscount="";
					itm.szNet="0";
					m_CurrentComponentPrices.Add(itm);
				}	

				//Drain Connection
				if((this.GetParmValue("Pricing.Levels.fDrainConnListPrice")!="0") && (this.GetParmValue("Pricing.Levels.fDrainConnListPrice")!=""))
				{
					// Drain connection is component 3, and its prices come from the DrainConn keys
					// under Pricing.Levels.
					itm.szComponent="Drain Connection";
					itm.nComponentSort=3;
					itm.nSubSort=0;
					itm.szSubComponent="";
					if(this.GetParmValue("Pricing.Levels.fDrainConnListPrice")=="-1")
						itm.szListPrice="CF";
					else
						itm.szListPrice=this.GetParmValue("Pricing.Levels.fDrainConnListPrice");
					itm.szSubComponentCharge="";
					itm.szCNPrice=GetParmValuef("Pricing.Levels.fDrainConnConsumerNet").ToString();
					itm.szDiscount=GetParmValue("Pricing.Levels.fDrainConnDiscount");
					itm.szNet=GetParmValuef("Pricing.Levels.fDrainConnFinalPrice").ToString();
					itm.szCNMultiplier=GetParmValuef("Parameters.Pricing.Base.fDrainConnMultiplier").ToString();
					m_CurrentComponentPrices.Add(itm);
				}	
				// Drain charge is read from Pricing.fDrainCharge, a different key family from the
				// DrainConn list price above, and is shown as sub row 1.
				if((this.GetParmValue("Pricing.fDrainCharge")!="0") && (this.GetParmValue("Pricing.fDrainCharge")!=""))
				{
					itm.szComponent="Drain Connection";
					itm.nComponentSort=3;
					itm.nSubSort=1;
					itm.szSubComponent="(+) Drain Connection Adder";
					if(this.GetParmValue("Pricing.fDrainCharge")=="-1")
						itm.szSubComponentCharge="CF";
					else
						itm.szSubComponentCharge=GetParmValue("Pricing.fDrainCharge");
					itm.szCNPrice="";
					itm.szDiscount="";
					itm.szNet="0";
					m_CurrentComponentPrices.Add(itm);
				}	

				//Vent Connection
				if((this.GetParmValue("Pricing.Levels.fVentConnListPrice")!="0") && (this.GetParmValue("Pricing.Levels.fVentConnListPrice")!=""))
				{
					// Vent connection is component 4, built the same way as the drain connection.
					itm.szComponent="Vent Connection";
					itm.nComponentSort=4;
					itm.nSubSort=0;
					itm.szSubComponent="";
					if(this.GetParmValue("Pricing.Levels.fVentConnListPrice")=="-1")
						itm.szListPrice="CF";
					else
						itm.szListPrice=this.GetParmValue("Pricing.Levels.fVentConnListPrice");
					itm.szSubComponentCharge="";
					itm.szCNPrice=GetParmValuef("Pricing.Levels.fVentConnConsumerNet").ToString();
					itm.szDiscount=GetParmValue("Pricing.Levels.fVentConnDiscount");
					itm.szNet=GetParmValuef("Pricing.Levels.fVentConnFinalPrice").ToString();
					itm.szCNMultiplier=GetParmValuef("Parameters.Pricing.Base.fVentConnMultiplier").ToString();
					m_CurrentComponentPrices.Add(itm);
				}	
				// Vent charge is sub row 1 under component 4.
				if((this.GetParmValue("Pricing.fVentCharge")!="0") && (this.GetParmValue("Pricing.fVentCharge")!=""))
				{
					itm.szComponent="Vent Connection";
					itm.nComponentSort=4;
					itm.nSubSort=1;
					itm.szSubComponent="(+)Vent Connection Adder";
					if(this.GetParmValue("Pricing.fVentCharge")=="-1")
						itm.szSubComponentCharge="CF";
					else
						itm.szSubComponentCharge=GetParmValue("Pricing.fVentCharge");
					itm.szCNPrice="";
					itm.szDiscount="";
					itm.szNet="0";
					m_CurrentComponentPrices.Add(itm);
				}

				//Protection
				if((this.GetParmValue("Pricing.Base.Protection.fListPrice")!="0") && (this.GetParmValue("Pricing.Base.Protection.fListPrice")!=""))
				{
					// Protection is component 5, and its prices are read from the
					// Pricing.Base.Protection keys, not from Pricing.Levels.
					itm.szComponent="Protection";
					itm.nComponentSort=5;
					itm.nSubSort=0;
					itm.szSubComponent="";
					if(this.GetParmValue("Pricing.Base.Protection.fListPrice")=="-1")
						itm.szListPrice="CF";
					else
						itm.szListPrice=this.GetParmValue("Pricing.Base.Protection.fListPrice");
					itm.szSubComponentCharge="";
					itm.szCNPrice=GetParmValuef("Pricing.Base.Protection.fConsumerNet").ToString();
					itm.szDiscount=GetParmValue("Pricing.Base.Protection.fDiscount");
					itm.szNet=GetParmValuef("Pricing.Base.Protection.fFinalPrice").ToString();
					itm.szCNMultiplier=GetParmValuef("Parameters.Pricing.Base.fProtectionMultiplier").ToString();
					m_CurrentComponentPrices.Add(itm);
				}	
				// Protection charge is sub row 1 under component 5.
				if((this.GetParmValue("Pricing.fProtectionCharge")!="0") && (this.GetParmValue("Pricing.fProtectionCharge")!=""))
				{
					itm.szComponent="Protection";
					itm.nComponentSort=5;
					itm.nSubSort=1;
					itm.szSubComponent="(+)Protection Adder";
					if(this.GetParmValue("Pricing.fProtectionCharge")=="-1")
						itm.szSubComponentCharge="CF";
					else
						itm.szSubComponentCharge=GetParmValue("Pricing.fProtectionCharge");
					itm.szCNPrice="";
					itm.szDiscount="";
					itm.szNet="0";
					m_CurrentComponentPrices.Add(itm);
				}	
				//Compliance
				if((this.GetParmValue("Pricing.Base.Compliance.fListPrice")!="0") && (this.GetParmValue("Pricing.Base.Compliance.fListPrice")!=""))
				{
					// Compliance is component 6, read from the Pricing.Base.Compliance keys.
					itm.szComponent="Compliance";
					itm.nComponentSort=6;
					itm.nSubSort=0;
					itm.szSubComponent="";
					if(this.GetParmValue("Pricing.Base.Compliance.fListPrice")=="-1")
						itm.szListPrice="CF";
					else
						itm.szListPrice=this.GetParmValue("Pricing.Base.Compliance.fListPrice");
					itm.szSubComponentCharge="";
					itm.szCNPrice=GetParmValuef("Pricing.Base.Compliance.fConsumerNet").ToString();
					itm.szDiscount=GetParmValue("Pricing.Base.Compliance.fDiscount");
					itm.szNet=GetParmValuef("Pricing.Base.Compliance.fFinalPrice").ToString();
					itm.szCNMultiplier=GetParmValuef("Parameters.Pricing.Base.fComplianceMultiplier").ToString();
					m_CurrentComponentPrices.Add(itm);
				}	
				// Compliance charge is sub row 1 under component 6.
				if((this.GetParmValue("Pricing.fComplianceCharge")!="0") && (this.GetParmValue("Pricing.fComplianceCharge")!=""))
				{
					itm.szComponent="Compliance";
					itm.nComponentSort=6;
					itm.nSubSort=1;
					itm.szSubComponent="(+)Compliance Adder";
					if(this.GetParmValue("Pricing.fComplianceCharge")=="-1")
						itm.szSubComponentCharge="CF";
					else
						itm.szSubComponentCharge=GetParmValue("Pricing.fComplianceCharge");
					itm.szCNPrice="";
					itm.szDiscount="";
					itm.szNet="0";
					m_CurrentComponentPrices.Add(itm);
				}	

				//ITP
				if((this.GetParmValue("Parameters.Pricing.Base.QualityPlans.fQPTotalFinalPrice")!="0") && (this.GetParmValue("Parameters.Pricing.Base.QualityPlans.fQPTotalFinalPrice")!=""))
				{
					// The ITP row is gated on the total final price, not on the list price, so a
					// nonzero final price adds the row even when the list price is "0".
					itm.szComponent="ITP";
					
					itm.nComponentSort=7;
					itm.nSubSort=0;
					itm.szSubComponent="";
					// The "CF" check here looks at fQPTotalListPrice, the value that is displayed,
					// not at the final price used by the gate above.
					if(this.GetParmValue("Parameters.Pricing.Base.QualityPlans.fQPTotalListPrice")=="-1")
						itm.szListPrice="CF";
					else
						itm.szListPrice=this.GetParmValue("Parameters.Pricing.Base.QualityPlans.fQPTotalListPrice");
					itm.szSubComponentCharge="";
					itm.szCNPrice=GetParmValuef("Parameters.Pricing.Base.QualityPlans.fQPTotalConsumerNet").ToString();
					itm.szDiscount=GetParmValue("Parameters.Pricing.Base.QualityPlans.fQPDiscount");
					itm.szNet=GetParmValuef("Parameters.Pricing.Base.QualityPlans.fQPTotalFinalPrice").ToString();
					itm.szCNMultiplier=GetParmValuef("Parameters.Pricing.Base.fITPMultiplier").ToString();
					m_CurrentComponentPrices.Add(itm);
				}	
				// ITP charge is sub row 1 under component 7.
				if((this.GetParmValue("Pricing.fITPCharge")!="0") && (this.GetParmValue("Pricing.fITPCharge")!=""))
				{
					itm.szComponent="ITP";
					itm.nComponentSort=7;
					itm.nSubSort=1;
					itm.szSubComponent="(+)ITP Adder";
					if(this.GetParmValue("Pricing.fITPCharge")=="-1")
						itm.szSubComponentCharge="CF";
					else
						itm.szSubComponentCharge=GetParmValue("Pricing.fITPCharge");
					itm.szCNPrice="";
					itm.szDiscount="";
					itm.szNet="0";
					m_CurrentComponentPrices.Add(itm);
				}	

				//Tubing
				if((this.GetParmValue("Parameters.Pricing.Base.Accessories.fTUBListPrice")!="0") && (this.GetParmValue("Parameters.Pricing.Base.Accessories.fTUBListPrice")!=""))
				{
					// The tubing label adds material and fitting type in brackets, so material M
					// with fitting F gives "Tubing - [M, F]".
					itm.szComponent="Tubing";
					itm.szComponent+=" - [";
					// This three argument overload of GetParmValue takes the same key twice
					// together with m_bFactory, unlike the single key reads used elsewhere.
					itm.szComponent+=this.GetParmValue("Parameters.Configuration.Accessories.Tubing.sTubingMaterial","Parameters.Configuration.Accessories.Tubing.sTubingMaterial",m_bFactory);
					itm.szComponent+=", ";
					itm.szComponent+=this.GetParmValue("Parameters.Configuration.Accessories.Tubing.sFittingType","Parameters.Configuration.Accessories.Tubing.sFittingType",m_bFactory);
					itm.szComponent+="]";
					
					itm.nComponentSort=8;
					itm.nSubSort=0;
					itm.szSubComponent="";
					if(GetParmValue("Parameters.Pricing.Base.Accessories.fTUBListPrice")=="-1")
						itm.szListPrice="CF";
					else
						itm.szListPrice=this.GetParmValue("Parameters.Pricing.Base.Accessories.fTUBListPrice");
					// Tubing does not assign szCNMultiplier, so the row keeps whatever multiplier
					// itm held from the last block that set one.
					itm.szSubComponentCharge="";
					itm.szCNPrice=GetParmValuef("Parameters.Pricing.Base.Accessories.fTUBConsumerNet").ToString();
					itm.szDiscount=GetParmValue("Parameters.Pricing.Base.Accessories.fTUBDiscount");
					itm.szNet=GetParmValuef("Parameters.Pricing.Base.Accessories.fTUBFinalPrice").ToString();
					m_CurrentComponentPrices.Add(itm);
				}
				//General Adders
				if((GetParmValue("Pricing.Base.General.fListPrice")!="0") && (GetParmValue("Pricing.Base.General.fListPrice")!=""))
				{
					// General adders is component 9 and holds the paint and packing charges as sub
					// rows 1 and 2.
					itm.szComponent="General Adders";
					itm.nComponentSort=9;
					itm.nSubSort=0;
					itm.szSubComponent="";
					if(GetParmValue("Pricing.Base.General.fListPrice")=="-1")
						itm.szListPrice="CF";
					else
						itm.szListPrice=this.GetParmValue("Pricing.Base.General.fListPrice");
					itm.szSubComponentCharge="";
					itm.szCNPrice=GetParmValuef("Pricing.Base.General.fConsumerNet").ToString();
					itm.szDiscount=GetParmValue("Pricing.Base.General.fDiscount");
					itm.szNet=GetParmValuef("Pricing.Base.General.fFinalPrice").ToString();
					itm.szCNMultiplier=GetParmValuef("Parameters.Pricing.Base.fGeneralAdderMultiplier").ToString();
					m_CurrentComponentPrices.Add(itm);
				}	
				// Painting charge is sub row 1 under general adders.
				if((GetParmValue("Pricing.fPaintCharge")!="0") && (this.GetParmValue("Pricing.fPaintCharge")!=""))
				{
					itm.szComponent="General Adders";
					itm.nComponentSort=9;
					itm.nSubSort=1;
					itm.szSubComponent="(+) Painting Adder";
					if(this.GetParmValue("Pricing.fPaintCharge")=="-1")
						itm.szSubComponentCharge="CF";
					else
						itm.szSubComponentCharge=GetParmValue("Pricing.fPaintCharge");
					itm.szCNPrice="";
					itm.szDiscount="";
					itm.szNet="0";
					m_CurrentComponentPrices.Add(itm);
				}	
				// Packing charge is sub row 2 under general adders, the last row of the level
				// configuration category.
				if((this.GetParmValue("Pricing.fPackingCharge")!="0") && (this.GetParmValue("Pricing.fPackingCharge")!=""))
				{
					itm.szComponent="General Adders";
					itm.nComponentSort=9;
					itm.nSubSort=2;
					itm.szSubComponent="(+) Packaging Adder";
					if(this.GetParmValue("Pricing.fPackingCharge")=="-1")
						itm.szSubComponentCharge="CF";
					else
						itm.szSubComponentCharge=GetParmValue("Pricing.fPackingCharge");
					itm.szCNPrice="";
					itm.szDiscount="";
					itm.szNet="0";
					m_CurrentComponentPrices.Add(itm);
				}	
                // This call comes after all level rows and before the category switches to User
                // Accessories, so anything it adds to the list lands between those two groups.
                LoadItemFactoryNotePrices(sitem);
                //User Accessories
                itm.nSort=3;
				// From here on every row carries nSort 3 until the Net Adders section changes it.
				itm.szCateogory="User Accessories";
				// When the user accessory total is "-1" a single "CF" summary row replaces the per
				// accessory rows; any other total, including "0" or empty, lists accessories 1 to
				// 6 one by one.
				if(GetParmValue("Pricing.fUserAccyTotalFinalListPrice")!="-1")
				{
					// Each accessory slot is tested on its own, so empty slots are skipped without
					// stopping the later ones; slots 1 to 6 get nComponentSort 13 to 18.
					if((GetParmValue("Accessory1.iNetPrice")!="0") &&(this.GetParmValue("Accessory1.iNetPrice")!=""))
					{
						itm.szComponent=this.GetParmValue("Accessory1.sModel");
						itm.nComponentSort=13;
						itm.nSubSort=0;
						itm.szSubComponent="";
						itm.szSubComponentCharge="";
						// A single space is used as the list price, not an empty string, so the
						// column shows blank for accessories.
						itm.szListPrice=" ";
						itm.szCNPrice=GetParmValuef("Accessory1.iNetPrice").ToString();
						// All six accessories use the same Pricing.fuserAccyDiscount discount.
						itm.szDiscount=GetParmValuef("Pricing.fuserAccyDiscount").ToString();
						// The net is worked out here by getNetPrice from the consumer net and
						// discount strings just assigned, so those two lines must come before this
						// one.
						itm.szNet=getNetPrice(itm.szCNPrice,itm.szDiscount).ToString();
						m_CurrentComponentPrices.Add(itm);
					}
					if((GetParmValue("Accessory2.iNetPrice")!="0") &&(this.GetParmValue("Accessory2.iNetPrice")!=""))
					{
						itm.szComponent=this.GetParmValue("Accessory2.sModel");
						itm.nComponentSort=14;
						itm.nSubSort=0;
						itm.szSubComponent="";
						itm.szSubComponentCharge="";
						itm.szListPrice=" ";
						itm.szCNPrice=GetParmValuef("Accessory2.iNetPrice").ToString();
						itm.szDiscount=GetParmValuef("Pricing.fuserAccyDiscount").ToString();
						itm.szNet=getNetPrice(itm.szCNPrice,itm.szDiscount).ToString();
						m_CurrentComponentPrices.Add(itm);
					}
					if((GetParmValue("Accessory3.iNetPrice")!="0") &&(this.GetParmValue("Accessory3.iNetPrice")!=""))
					{
						itm.szComponent=this.GetParmValue("Accessory3.sModel");
						itm.nComponentSort=15;
						itm.nSubSort=0;
						itm.szSubComponent="";
						itm.szSubComponentCharge="";
						itm.szListPrice=" ";
						itm.szCNPrice=GetParmValuef("Accessory3.iNetPrice").ToString();
						itm.szDiscount=GetParmValuef("Pricing.fuserAccyDiscount").ToString();
						itm.szNet=getNetPrice(itm.szCNPrice,itm.szDiscount).ToString();
						m_CurrentComponentPrices.Add(itm);
					}
					if((GetParmValue("Accessory4.iNetPrice")!="0") &&(this.GetParmValue("Accessory4.iNetPrice")!=""))
					{
						itm.szComponent=this.GetParmValue("Accessory4.sModel");
						itm.nComponentSort=16;
						itm.nSubSort=0;
						itm.szSubComponent="";
						itm.szSubComponentCharge="";
						itm.szListPrice=" ";
						itm.szCNPrice=GetParmValuef("Accessory4.iNetPrice").ToString();
						itm.szDiscount=GetParmValuef("Pricing.fuserAccyDiscount").ToString();
						itm.szNet=getNetPrice(itm.szCNPrice,itm.szDiscount).ToString();
						m_CurrentComponentPrices.Add(itm);
					}
					if((GetParmValue("Accessory5.iNetPrice")!="0") &&(this.GetParmValue("Accessory5.iNetPrice")!=""))
					{
						itm.szComponent=this.GetParmValue("Accessory5.sModel");
						itm.nComponentSort=17;
						itm.nSubSort=0;
						itm.szSubComponent="";
						itm.szSubComponentCharge="";
						itm.szListPrice=" ";
						itm.szCNPrice=GetParmValuef("Accessory5.iNetPrice").ToString();
						itm.szDiscount=GetParmValuef("Pricing.fuserAccyDiscount").ToString();
						itm.szNet=getNetPrice(itm.szCNPrice,itm.szDiscount).ToString();
						m_CurrentComponentPrices.Add(itm);
					}
					if((GetParmValue("Accessory6.iNetPrice")!="0") &&(this.GetParmValue("Accessory6.iNetPrice")!=""))
					{
						itm.szComponent=this.GetParmValue("Accessory6.sModel");
						itm.nComponentSort=18;
						itm.nSubSort=0;
						itm.szSubComponent="";
						itm.szSubComponentCharge="";
						itm.szListPrice=" ";
						itm.szCNPrice=GetParmValuef("Accessory6.iNetPrice").ToString();
						itm.szDiscount=GetParmValuef("Pricing.fuserAccyDiscount").ToString();
						itm.szNet=getNetPrice(itm.szCNPrice,itm.szDiscount).ToString();
						m_CurrentComponentPrices.Add(itm);
					}
				}				
				else
				{
					// The summary row takes nComponentSort 19, after the last per accessory slot,
					// 18, so it sorts after them in a sorted display.
					itm.szComponent="User Accessories";
					itm.nComponentSort=19;
					itm.nSubSort=0;
					itm.szSubComponent="";
					itm.szSubComponentCharge="";
					// The list price is forced to "CF" in this branch, and the consumer net comes
					// from the accessory total, not from any single slot.
					itm.szListPrice="CF";
					itm.szCNPrice=GetParmValuef("Pricing.fUserAccyTotalConsumerNet").ToString();
					itm.szDiscount=GetParmValuef("Pricing.fuserAccyDiscount").ToString();
					itm.szNet=getNetPrice(itm.szCNPrice,itm.szDiscount).ToString();
					m_CurrentComponentPrices.Add(itm);
				}
				//Net Adders
				itm.nSort=4;
				// Net adders are category 4, the last group added.
				itm.szCateogory="Net Adders";
				// Each of the five adder slots is shown only when its consumer net is neither "0"
				// nor empty, and slots 1 to 5 take nComponentSort 20 to 24.
				if(GetParmValue("Parameters.Pricing.Base.Adders.fAdder1ConsumerNet")!="0" && GetParmValue("Parameters.Pricing.Base.Adders.fAdder1ConsumerNet")!="")
				{
					// The adder's label is read from its sAdder parameter, so the row name is
					// whatever text was stored for that slot.
					itm.szComponent=this.GetParmValue("Parameters.Pricing.Base.Adders.sAdder1");
					itm.nComponentSort=20;
					itm.nSubSort=0;
					itm.szSubComponent="";
					itm.szSubComponentCharge="";
					itm.szListPrice=" ";
					itm.szCNPrice=GetParmValuef("Parameters.Pricing.Base.Adders.fAdder1ConsumerNet").ToString();
					itm.szDiscount=GetParmValuef("Parameters.Pricing.Base.Adders.fAdder1Discount").ToString();
					// Unlike accessories, the adder net is read from a stored final price under
					// Pricing, not computed with getNetPrice.
					itm.szNet=GetParmValuef("Pricing.fAdder1FinalPrice").ToString();
					m_CurrentComponentPrices.Add(itm);
				}
				if(GetParmValue("Parameters.Pricing.Base.Adders.fAdder2ConsumerNet")!="0" && GetParmValue("Parameters.Pricing.Base.Adders.fAdder2ConsumerNet")!="")
				{
					itm.szComponent=this.GetParmValue("Parameters.Pricing.Base.Adders.sAdder2");
					itm.nComponentSort=21;
					itm.nSubSort=0;
					itm.szSubComponent="";
					itm.szSubComponentCharge="";
					itm.szListPrice=" ";
					itm.szCNPrice=GetParmValuef("Parameters.Pricing.Base.Adders.fAdder2ConsumerNet").ToString();
					itm.szDiscount=GetParmValuef("Parameters.Pricing.Base.Adders.fAdder2Discount").ToString();
					itm.szNet=GetParmValuef("Pricing.fAdder2FinalPrice").ToString();
					m_CurrentComponentPrices.Add(itm);
				}
				if(GetParmValue("Parameters.Pricing.Base.Adders.fAdder3ConsumerNet")!="0" && GetParmValue("Parameters.Pricing.Base.Adders.fAdder3ConsumerNet")!="")
				{
					itm.szComponent=this.GetParmValue("Parameters.Pricing.Base.Adders.sAdder3");
					itm.nComponentSort=22;
					itm.nSubSort=0;
					itm.szSubComponent="";
					itm.szSubComponentCharge="";
					itm.szListPrice=" ";
					itm.szCNPrice=GetParmValuef("Parameters.Pricing.Base.Adders.fAdder3ConsumerNet").ToString();
					itm.szDiscount=GetParmValuef("Parameters.Pricing.Base.Adders.fAdder3Discount").ToString();
					itm.szNet=GetParmValuef("Pricing.fAdder3FinalPrice").ToString();
					m_CurrentComponentPrices.Add(itm);
				}
				if(GetParmValue("Parameters.Pricing.Base.Adders.fAdder4ConsumerNet")!="0" && GetParmValue("Parameters.Pricing.Base.Adders.fAdder4ConsumerNet")!="")
				{
					itm.szComponent=this.GetParmValue("Parameters.Pricing.Base.Adders.sAdder4");
					itm.nComponentSort=23;
					itm.nSubSort=0;
					itm.szSubComponent="";
					itm.szSubComponentCharge="";
					itm.szListPrice=" ";
					itm.szCNPrice=GetParmValuef("Parameters.Pricing.Base.Adders.fAdder4ConsumerNet").ToString();
					itm.szDiscount=GetParmValuef("Parameters.Pricing.Base.Adders.fAdder4Discount").ToString();
					itm.szNet=GetParmValuef("Pricing.fAdder4FinalPrice").ToString();
					m_CurrentComponentPrices.Add(itm);
				}
				if(GetParmValue("Parameters.Pricing.Base.Adders.fAdder5ConsumerNet")!="0" && GetParmValue("Parameters.Pricing.Base.Adders.fAdder5ConsumerNet")!="")
				{
					itm.szComponent=this.GetParmValue("Parameters.Pricing.Base.Adders.sAdder5");
					itm.nComponentSort=24;
					itm.nSubSort=0;
					itm.szSubComponent="";
					itm.szSubComponentCharge="";
					itm.szListPrice=" ";
					itm.szCNPrice=GetParmValuef("Parameters.Pricing.Base.Adders.fAdder5ConsumerNet").ToString();
					itm.szDiscount=GetParmValuef("Parameters.Pricing.Base.Adders.fAdder5Discount").ToString();
					itm.szNet=GetParmValuef("Pricing.fAdder5FinalPrice").ToString();
					m_CurrentComponentPrices.Add(itm);
				}
				
			}
			catch(Exception ex)
			{
				// In mode 0 the exception is passed to the handler and the method returns, leaving
				// in the list whatever rows were added before the failure.
				if(this.iAppMode==0)
					ExceptionHandler.HandleException(this.iAppMode,ex,"LoadLvComponentCharges","QSRC");
				else
				{
					//LogException...
					ExceptionHandler.WriteLog(ex.Message,"LoadLvComponentCharges","QSRC",ref this.notifyIcon1,this.sVNXFile,this.sPrintStartTime);
					// In any other mode the message is logged and the process ends with exit code
					// 7, so no caller code runs after a failure.
					System.Environment.Exit(7);
				}
			}

		}
	}
}
