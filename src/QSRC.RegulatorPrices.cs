/*
 * Builds the price breakdown list m_CurrentComponentPrices for the current regulator quote. It
 * reads pricing parameters through GetParmValue and GetParmValuef and appends one row per non-zero
 * charge. The method clears the list, then walks fixed sections in order: body, trim, actuation,
 * compliance, ITP and general adders. Each section can have a base row and "(+)" adder rows, all
 * under the "Valve Configuration" category. It then hands szline to LoadItemFactoryNotePrices and
 * ends with up to five "Net Adders" rows, reusing and changing one local record for every row, so
 * the order of assignments decides what each appended row holds.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace ZalvaRia
{
	/// <summary>
	/// This module contains the following functions 
	/// Load Regulator selection and pricing formatting functions.
	/// </summary>
	public partial class QSRC : System.ComponentModel.Component
	{
        /// <summary>
        /// This function fills in the m_CurrentComponentPrices variable
        /// </summary>
        /// <param name="szline">Returns varirous Adder component price details like Factory note adders, Net adders</param>
        private void LoadReguComponentCharges(string szline)
        {
            // The try covers the whole build, so an exception at any step stops the remaining
            // rows. Rows already added stay in m_CurrentComponentPrices because the catch does not
            // clear the list.
            try
            {
                // One record is filled and passed to Add for every row. Each block sets only some
                // fields, so any field it leaves alone still holds what an earlier block set. For
                // example, a "(+)" adder row never sets szListPrice or szCNMultiplier and so
                // carries the values from the last base row that set them.
                typeComponentPrice tempComponentPrice = new typeComponentPrice();

                // Clearing first makes each call rebuild the breakdown from scratch rather than
                // adding to the rows left by a previous call.
                m_CurrentComponentPrices.Clear();

                // nSort and szCateogory are set once here and stay the same for every row until
                // the factory note call. The Net Adders rows later switch nSort to 4, which keeps
                // them apart from these rows.
                tempComponentPrice.nSort = 0;
                tempComponentPrice.szCateogory = "Valve Configuration";
                // Every block below follows this pattern, comparing the raw text value as a
                // string. "0" or an empty string hides the row, while any other text, even "0.00",
                // shows it. For example, "1250" gives a list price of "1250", "-1" gives "CF", and
                // "0" gives no row at all.
                if (GetParmValue("Parameters.Pricing.Base.SubAssemblies.fBODListPrice") != "0" && GetParmValue("Parameters.Pricing.Base.SubAssemblies.fBODListPrice") != "")
                {
                    // The label and its bracketed suffix are built in steps, e.g. "Body S/A - ["
                    // plus the model number plus "]".
                    tempComponentPrice.szComponent = "Body S/A";
                    tempComponentPrice.szComponent += " - [";
                    // The model number is read through the three-argument overload, which is given
                    // two parameter paths and m_bFactory.
                    tempComponentPrice.szComponent += this.GetParmValue("Parameters.Sizing.ValveActuator.ValveSelection.sModelNum", "Parameters.Sizing.ValveActuator.ValveSelection.svsModelNum", m_bFactory);
                    tempComponentPrice.szComponent += "]";
                    // nComponentSort picks the section: 0 body, 1 trim, 2 actuation, 3 compliance,
                    // 4 ITP and 5 general. nSubSort 0 marks the section's base row, which comes
                    // ahead of its adders numbered from 1.
                    tempComponentPrice.nComponentSort = 0;
                    tempComponentPrice.nSubSort = 0;
                    tempComponentPrice.szSubComponent = "";
                    // "-1" passes the skip test above, and only that value is turned into "CF"
                    // here. Any other text is copied as given.
                    if (GetParmValue("Parameters.Pricing.Base.SubAssemblies.fBODListPrice") == "-1")
                        tempComponentPrice.szListPrice = "CF";
                    else
                        tempComponentPrice.szListPrice = GetParmValue("Parameters.Pricing.Base.SubAssemblies.fBODListPrice");

                    // Base rows carry their amount in szListPrice and leave szSubComponentCharge
                    // empty, while adder rows do the reverse.
                    tempComponentPrice.szSubComponentCharge = "";
                    // Consumer net, net and multiplier come from GetParmValuef and are formatted
                    // with ToString, while the discount stays the raw text from GetParmValue.
                    tempComponentPrice.szCNPrice = this.GetParmValuef("Parameters.Pricing.Base.SubAssemblies.fBODConsumerNet").ToString();
                    tempComponentPrice.szDiscount = this.GetParmValue("Parameters.Pricing.Base.SubAssemblies.fBODDiscount");
                    tempComponentPrice.szNet = this.GetParmValuef("Parameters.Pricing.Base.SubAssemblies.fBODFinalPrice").ToString();
                    tempComponentPrice.szCNMultiplier = this.GetParmValuef("Parameters.Pricing.Base.fBODMultiplier").ToString();
                    // Add is reached only when the list price text passed the test. Consumer net
                    // and net are not checked, so a shown row may hold zero in those fields.
                    m_CurrentComponentPrices.Add(tempComponentPrice);
                }

                // The base charge adder belongs to the body section. It is tested on its own key,
                // so it can appear even when the body base row above was skipped.
                if (GetParmValue("Pricing.fBasePriceCharge") != "0" && GetParmValue("Pricing.fBasePriceCharge") != "")
                {
                    // szComponent is reset to plain "Body S/A" without the model suffix, because
                    // an adder row takes its label from szSubComponent.
                    tempComponentPrice.szComponent = "Body S/A";
                    tempComponentPrice.nComponentSort = 0;
                    tempComponentPrice.nSubSort = 1;
                    tempComponentPrice.szSubComponent = "(+) Base Charge";
                    // The same "-1" to "CF" mapping applies here, but to szSubComponentCharge
                    // because this is an adder row.
                    if (GetParmValue("Pricing.fBasePriceCharge") == "-1")
                        tempComponentPrice.szSubComponentCharge = "CF";
                    else
                        tempComponentPrice.szSubComponentCharge = GetParmValue("Pricing.fBasePriceCharge");
                    // Adder rows blank the consumer net and discount and set the net to the text
                    // "0", so the adder amount lives only in szSubComponentCharge.
                    tempComponentPrice.szCNPrice = "";
                    tempComponentPrice.szDiscount = "";
                    tempComponentPrice.szNet = "0";
                    m_CurrentComponentPrices.Add(tempComponentPrice);
                }

                // The trim base row follows the body pattern, keyed on the TRM prices, with the
                // trim type as its bracketed suffix and section 1.
                if (GetParmValue("Parameters.Pricing.Base.SubAssemblies.fTRMListPrice") != "0" && GetParmValue("Parameters.Pricing.Base.SubAssemblies.fTRMListPrice") != "")
                {
                    tempComponentPrice.szComponent = "Trim";
                    tempComponentPrice.szComponent += " - [";
                    tempComponentPrice.szComponent += this.GetParmValue("Parameters.Sizing.ValveActuator.ValveSelection.sTrimType", "Parameters.Sizing.ValveActuator.ValveSelection.svsTrimType", m_bFactory);
                    tempComponentPrice.szComponent += "]";
                    tempComponentPrice.nComponentSort = 1;
                    tempComponentPrice.nSubSort = 0;
                    tempComponentPrice.szSubComponent = "";
                    if (GetParmValue("Parameters.Pricing.Base.SubAssemblies.fTRMListPrice") == "-1")
                        tempComponentPrice.szListPrice = "CF";
                    else
                        tempComponentPrice.szListPrice = GetParmValue("Parameters.Pricing.Base.SubAssemblies.fTRMListPrice");

                    tempComponentPrice.szSubComponentCharge = "";
                    tempComponentPrice.szCNPrice = this.GetParmValuef("Parameters.Pricing.Base.SubAssemblies.fTRMConsumerNet").ToString();
                    tempComponentPrice.szDiscount = this.GetParmValue("Parameters.Pricing.Base.SubAssemblies.fTRMDiscount");
                    tempComponentPrice.szNet = this.GetParmValuef("Parameters.Pricing.Base.SubAssemblies.fTRMFinalPrice").ToString();
                    tempComponentPrice.szCNMultiplier = this.GetParmValuef("Parameters.Pricing.Base.fTRMMultiplier").ToString();
                    m_CurrentComponentPrices.Add(tempComponentPrice);
                }

                // The plug material adder is sub row 1 of the trim section and is shown whether or
                // not the trim base row was added.
                if (GetParmValue("Pricing.fPlugMaterialCharge") != "0" && GetParmValue("Pricing.fPlugMaterialCharge") != "")
                {
                    tempComponentPrice.szComponent = "Trim";
                    tempComponentPrice.nComponentSort = 1;
                    tempComponentPrice.nSubSort = 1;
                    tempComponentPrice.szSubComponent = "(+) Plug Material Adder";
                    if (GetParmValue("Pricing.fPlugMaterialCharge") == "-1")
                        tempComponentPrice.szSubComponentCharge = "CF";
                    else
                        tempComponentPrice.szSubComponentCharge = GetParmValue("Pricing.fPlugMaterialCharge");
                    tempComponentPrice.szCNPrice = "";
                    tempComponentPrice.szDiscount = "";
                    tempComponentPrice.szNet = "0";
                    m_CurrentComponentPrices.Add(tempComponentPrice);
                }

                // The disc material adder is sub row 2 of the trim section and is tested
                // independently of the plug material adder.
                if (GetParmValue("Pricing.fDiscMaterialCharge") != "0" && GetParmValue("Pricing.fDiscMaterialCharge") != "")
                {
                    tempComponentPrice.szComponent = "Trim";
                    tempComponentPrice.nComponentSort = 1;
                    tempComponentPrice.nSubSort = 2;
                    tempComponentPrice.szSubComponent = "(+) Disc Material Adder";
                    if (GetParmValue("Pricing.fDiscMaterialCharge") == "-1")
                        tempComponentPrice.szSubComponentCharge = "CF";
                    else
                        tempComponentPrice.szSubComponentCharge = GetParmValue("Pricing.fDiscMaterialCharge");
                    tempComponentPrice.szCNPrice = "";
                    tempComponentPrice.szDiscount = "";
                    tempComponentPrice.szNet = "0";
                    m_CurrentComponentPrices.Add(tempComponentPrice);
                }

                // For the actuation base row, the suffix combines two values, e.g. "Actuation -
                // [Model:X Size:Y]", with X and Y each read through the three-argument overload.
                if (GetParmValue("Parameters.Pricing.Base.SubAssemblies.fACTListPrice") != "0" && GetParmValue("Parameters.Pricing.Base.SubAssemblies.fACTListPrice") != "")
                {
                    tempComponentPrice.szComponent = "Actuation";
                    tempComponentPrice.szComponent += " - [Model:";
                    tempComponentPrice.szComponent += this.GetParmValue("Parameters.Sizing.ValveActuator.Actuator.sModel", "Parameters.Sizing.ValveActuator.Actuator.svsModel", m_bFactory);
                    tempComponentPrice.szComponent += " Size:";
                    tempComponentPrice.szComponent += this.GetParmValue("Parameters.Sizing.ValveActuator.Actuator.sSize", "Parameters.Sizing.ValveActuator.Actuator.svsSize", m_bFactory);
                    tempComponentPrice.szComponent += "]";
                    tempComponentPrice.nComponentSort = 2;
                    tempComponentPrice.nSubSort = 0;
                    tempComponentPrice.szSubComponent = "";
                    if (GetParmValue("Parameters.Pricing.Base.SubAssemblies.fACTListPrice") == "-1")
                        tempComponentPrice.szListPrice = "CF";
                    else
                        tempComponentPrice.szListPrice = GetParmValue("Parameters.Pricing.Base.SubAssemblies.fACTListPrice");

                    tempComponentPrice.szSubComponentCharge = "";
                    tempComponentPrice.szCNPrice = this.GetParmValuef("Parameters.Pricing.Base.SubAssemblies.fACTConsumerNet").ToString();
                    tempComponentPrice.szDiscount = this.GetParmValue("Parameters.Pricing.Base.SubAssemblies.fACTDiscount");
                    tempComponentPrice.szNet = this.GetParmValuef("Parameters.Pricing.Base.SubAssemblies.fACTFinalPrice").ToString();
                    tempComponentPrice.szCNMultiplier = this.GetParmValuef("Parameters.Pricing.Base.fACTMultiplier").ToString();
                    m_CurrentComponentPrices.Add(tempComponentPrice);
                }
                // Spring case, diaphragm material, diaphragm protection and set screw adders
                // follow as sub rows 1 to 4 of section 2. Each is shown only when its own key is
                // non-zero.
                if (GetParmValue("Pricing.fSpringCaseMaterialCharge") != "0" && GetParmValue("Pricing.fSpringCaseMaterialCharge") != "")
                {
                    tempComponentPrice.szComponent = "Actuation";
                    tempComponentPrice.nComponentSort = 2;
                    tempComponentPrice.nSubSort = 1;
                    tempComponentPrice.szSubComponent = "(+) Spring Case Adder";
                    if (GetParmValue("Pricing.fSpringCaseMaterialCharge") == "-1")
                        tempComponentPrice.szSubComponentCharge = "CF";
                    else
                        tempComponentPrice.szSubComponentCharge = GetParmValue("Pricing.fSpringCaseMaterialCharge");
                    tempComponentPrice.szCNPrice = "";
                    tempComponentPrice.szDiscount = "";
                    tempComponentPrice.szNet = "0";
                    m_CurrentComponentPrices.Add(tempComponentPrice);
                }

                if (GetParmValue("Pricing.fDiaphragmMaterialCharge") != "0" && GetParmValue("Pricing.fDiaphragmMaterialCharge") != "")
                {
                    tempComponentPrice.szComponent = "Actuation";
                    tempComponentPrice.nComponentSort = 2;
                    tempComponentPrice.nSubSort = 2;
                    tempComponentPrice.szSubComponent = "(+) Diaphragm Material Adder";
                    if (GetParmValue("Pricing.fDiaphragmMaterialCharge") == "-1")
                        tempComponentPrice.szSubComponentCharge = "CF";
                    else
                        tempComponentPrice.szSubComponentCharge = GetParmValue("Pricing.fDiaphragmMaterialCharge");
                    tempComponentPrice.szCNPrice = "";
                    tempComponentPrice.szDiscount = "";
                    tempComponentPrice.szNet = "0";
                    m_CurrentComponentPrices.Add(tempComponentPrice);
                }

                if (GetParmValue("Pricing.fDiaphragmProtectionCharge") != "0" && GetParmValue("Pricing.fDiaphragmProtectionCharge") != "")
                {
                    tempComponentPrice.szComponent = "Actuation";
                    tempComponentPrice.nComponentSort = 2;
                    tempComponentPrice.nSubSort = 3;
                    tempComponentPrice.szSubComponent = "(+) Diaphragm Protector Adder";
                    if (GetParmValue("Pricing.fDiaphragmProtectionCharge") == "-1")
                        tempComponentPrice.szSubComponentCharge = "CF";
                    else
                        tempComponentPrice.szSubComponentCharge = GetParmValue("Pricing.fDiaphragmProtectionCharge");
                    tempComponentPrice.szCNPrice = "";
                    tempComponentPrice.szDiscount = "";
                    tempComponentPrice.szNet = "0";
                    m_CurrentComponentPrices.Add(tempComponentPrice);
                }

                if (GetParmValue("Pricing.fSetScrewCharge") != "0" && GetParmValue("Pricing.fSetScrewCharge") != "")
                {
                    tempComponentPrice.szComponent = "Actuation";
                    tempComponentPrice.nComponentSort = 2;
                    tempComponentPrice.nSubSort = 4;
                    tempComponentPrice.szSubComponent = "(+) Set Screw Adder";
                    if (GetParmValue("Pricing.fSetScrewCharge") == "-1")
                        tempComponentPrice.szSubComponentCharge = "CF";
                    else
                        tempComponentPrice.szSubComponentCharge = GetParmValue("Pricing.fSetScrewCharge");
                    tempComponentPrice.szCNPrice = "";
                    tempComponentPrice.szDiscount = "";
                    tempComponentPrice.szNet = "0";
                    m_CurrentComponentPrices.Add(tempComponentPrice);
                }

                // For the compliance base row, the suffix comes from GetPositionerModel rather
                // than a parameter read. Its prices use keys without the "Parameters." prefix,
                // while its multiplier key has it.
                if (GetParmValue("Pricing.Base.Compliance.fListPrice") != "0" && GetParmValue("Pricing.Base.Compliance.fListPrice") != "")
                {
                    tempComponentPrice.szComponent = "Compliance";
                    tempComponentPrice.szComponent = tempComponentPrice.szComponent + " - [";
                    // GetPositionerModel is called only when this row is shown, i.e. after the
                    // compliance list price passed the test.
                    tempComponentPrice.szComponent = tempComponentPrice.szComponent + GetPositionerModel();
                    tempComponentPrice.szComponent = tempComponentPrice.szComponent + "]";
                    tempComponentPrice.nComponentSort = 3;
                    tempComponentPrice.nSubSort = 0;
                    tempComponentPrice.szSubComponent = "";
                    if (GetParmValue("Pricing.Base.Compliance.fListPrice") == "-1")
                        tempComponentPrice.szListPrice = "CF";
                    else
                        tempComponentPrice.szListPrice = GetParmValue("Pricing.Base.Compliance.fListPrice");

                    tempComponentPrice.szSubComponentCharge = "";
                    tempComponentPrice.szCNPrice = GetParmValuef("Pricing.Base.Compliance.fConsumerNet").ToString();
                    tempComponentPrice.szDiscount = this.GetParmValue("Pricing.Base.Compliance.fDiscount");
                    tempComponentPrice.szNet = GetParmValuef("Pricing.Base.Compliance.fFinalPrice").ToString();
                    tempComponentPrice.szCNMultiplier = this.GetParmValuef("Parameters.Pricing.Base.fComplianceMultiplier").ToString();
                    m_CurrentComponentPrices.Add(tempComponentPrice);
                }
                // The compliance adder is sub row 1 of section 3, tested on its own charge key.
                if (GetParmValue("Pricing.fComplianceCharge") != "0" && GetParmValue("Pricing.fComplianceCharge") != "")
                {
                    tempComponentPrice.szComponent = "Compliance";
                    tempComponentPrice.nComponentSort = 3;
                    tempComponentPrice.nSubSort = 1;
                    tempComponentPrice.szSubComponent = "(+) Compliance Adder";
                    if (GetParmValue("Pricing.fComplianceCharge") == "-1")
                        tempComponentPrice.szSubComponentCharge = "CF";
                    else
                        tempComponentPrice.szSubComponentCharge = GetParmValue("Pricing.fComplianceCharge");
                    tempComponentPrice.szCNPrice = "";
                    tempComponentPrice.szDiscount = "";
                    tempComponentPrice.szNet = "0";
                    m_CurrentComponentPrices.Add(tempComponentPrice);
                }

                // The ITP row is shown when the total final price is non-zero, but its list price
                // is read from the total list price key. A list price of "0" can therefore appear
                // on a shown row, and "-1" there still becomes "CF".
                if (GetParmValue("Parameters.Pricing.Base.QualityPlans.fQPTotalFinalPrice") != "0" && GetParmValue("Parameters.Pricing.Base.QualityPlans.fQPTotalFinalPrice") != "")
                {
                    tempComponentPrice.szComponent = "ITP";
                    tempComponentPrice.nComponentSort = 4;
                    tempComponentPrice.nSubSort = 0;
                    tempComponentPrice.szSubComponent = "";
                    if (GetParmValue("Parameters.Pricing.Base.QualityPlans.fQPTotalListPrice") == "-1")
                        tempComponentPrice.szListPrice = "CF";
                    else
                        tempComponentPrice.szListPrice = GetParmValue("Parameters.Pricing.Base.QualityPlans.fQPTotalListPrice");

                    tempComponentPrice.szSubComponentCharge = "";
                    tempComponentPrice.szCNPrice = GetParmValuef("Parameters.Pricing.Base.QualityPlans.fQPTotalConsumerNet").ToString();
                    tempComponentPrice.szDiscount = this.GetParmValue("Parameters.Pricing.Base.QualityPlans.fQPDiscount");
                    tempComponentPrice.szNet = GetParmValuef("Parameters.Pricing.Base.QualityPlans.fQPTotalFinalPrice").ToString();
                    tempComponentPrice.szCNMultiplier = this.GetParmValuef("Parameters.Pricing.Base.fITPMultiplier").ToString();
                    m_CurrentComponentPrices.Add(tempComponentPrice);
                }
                // The ITP adder is sub row 1 of section 4, keyed on its own charge independently
                // of the ITP base row.
                if (GetParmValue("Pricing.fITPCharge") != "0" && GetParmValue("Pricing.fITPCharge") != "")
                {
                    tempComponentPrice.szComponent = "ITP";
                    tempComponentPrice.nComponentSort = 4;
                    tempComponentPrice.nSubSort = 1;
                    tempComponentPrice.szSubComponent = "(+) ITP Adder";
                    if (GetParmValue("Pricing.fITPCharge") == "-1")
                        tempComponentPrice.szSubComponentCharge = "CF";
                    else
                        tempComponentPrice.szSubComponentCharge = GetParmValue("Pricing.fITPCharge");
                    tempComponentPrice.szCNPrice = "";
                    tempComponentPrice.szDiscount = "";
                    tempComponentPrice.szNet = "0";
                    m_CurrentComponentPrices.Add(tempComponentPrice);
                }

                // The general adders base row belongs to section 5 and has no bracketed suffix.
                if (GetParmValue("Pricing.Base.General.fListPrice") != "0" && GetParmValue("Pricing.Base.General.fListPrice") != "")
                {
                    tempComponentPrice.szComponent = "General Adders";
                    tempComponentPrice.nComponentSort = 5;
                    tempComponentPrice.nSubSort = 0;
                    tempComponentPrice.szSubComponent = "";
                    if (GetParmValue("Pricing.Base.General.fListPrice") == "-1")
                        tempComponentPrice.szListPrice = "CF";
                    else
                        tempComponentPrice.szListPrice = GetParmValue("Pricing.Base.General.fListPrice");

                    tempComponentPrice.szSubComponentCharge = "";
                    // The general prices come from the "Pricing.Base.General" keys, while the
                    // multiplier comes from the "Parameters.Pricing.Base" group.
                    tempComponentPrice.szCNPrice = GetParmValuef("Pricing.Base.General.fConsumerNet").ToString();
                    tempComponentPrice.szDiscount = this.GetParmValue("Pricing.Base.General.fDiscount");
                    tempComponentPrice.szNet = GetParmValuef("Pricing.Base.General.fFinalPrice").ToString();
                    tempComponentPrice.szCNMultiplier = this.GetParmValuef("Parameters.Pricing.Base.fGeneralAdderMultiplier").ToString();
                    m_CurrentComponentPrices.Add(tempComponentPrice);
                }
                // Painting and packaging adders follow as sub rows 1 and 2 of the general section.
                if (GetParmValue("Pricing.fPaintCharge") != "0" && GetParmValue("Pricing.fPaintCharge") != "")
                {
                    tempComponentPrice.szComponent = "General Adders";
                    tempComponentPrice.nComponentSort = 5;
                    tempComponentPrice.nSubSort = 1;
                    tempComponentPrice.szSubComponent = "(+) Painting Adder";
                    if (GetParmValue("Pricing.fPaintCharge") == "-1")
                        tempComponentPrice.szSubComponentCharge = "CF";
                    else
                        tempComponentPrice.szSubComponentCharge = GetParmValue("Pricing.fPaintCharge");
                    tempComponentPrice.szCNPrice = "";
                    tempComponentPrice.szDiscount = "";
                    tempComponentPrice.szNet = "0";
                    m_CurrentComponentPrices.Add(tempComponentPrice);
                }
                if (GetParmValue("Pricing.fPackingCharge") != "0" && GetParmValue("Pricing.fPackingCharge") != "")
                {
                    tempComponentPrice.szComponent = "General Adders";
                    tempComponentPrice.nComponentSort = 5;
                    tempComponentPrice.nSubSort = 2;
                    tempComponentPrice.szSubComponent = "(+) Packaging Adder";
                    if (GetParmValue("Pricing.fPackingCharge") == "-1")
                        tempComponentPrice.szSubComponentCharge = "CF";
                    else
                        tempComponentPrice.szSubComponentCharge = GetParmValue("Pricing.fPackingCharge");
                    tempComponentPrice.szCNPrice = "";
                    tempComponentPrice.szDiscount = "";
                    tempComponentPrice.szNet = "0";
                    m_CurrentComponentPrices.Add(tempComponentPrice);
                }
                // Factory note prices are loaded after the valve configuration rows and before the
                // net adder rows. They receive szline unchanged, and szline has no other use here.
                LoadItemFactoryNotePrices(szline);

                // From here the rows go under "Net Adders" with nSort 4 rather than 0, which
                // separates them from the valve configuration rows.
                tempComponentPrice.nSort = 4;
                tempComponentPrice.szCateogory = "Net Adders";
                // Net adders 1 to 5 use the same block with sort keys 24 to 28. Each is shown when
                // its consumer net text is neither "0" nor empty, and no "-1" to "CF" mapping
                // applies. The component name is the adder's own text parameter, such as the
                // sAdder1 value.
                if (GetParmValue("Parameters.Pricing.Base.Adders.fAdder1ConsumerNet") != "0" && GetParmValue("Parameters.Pricing.Base.Adders.fAdder1ConsumerNet") != "")
                {
                    tempComponentPrice.szComponent = GetParmValue("Parameters.Pricing.Base.Adders.sAdder1");
                    tempComponentPrice.nComponentSort = 24;
                    tempComponentPrice.nSubSort = 0;
                    tempComponentPrice.szSubComponent = "";
                    tempComponentPrice.szSubComponentCharge = "";
                    // The list price is a single space rather than an empty string. szCNMultiplier
                    // is not set, so it keeps the last value assigned by a base row above.
                    tempComponentPrice.szListPrice = " ";
                    tempComponentPrice.szCNPrice = GetParmValuef("Parameters.Pricing.Base.Adders.fAdder1ConsumerNet").ToString();
                    // Unlike the base rows, the discount here goes through GetParmValuef, so it
                    // holds the formatted number rather than the raw text.
                    tempComponentPrice.szDiscount = GetParmValuef("Parameters.Pricing.Base.Adders.fAdder1Discount").ToString();
                    // The net is read from the "Pricing." key for this adder, not from the
                    // "Parameters.Pricing.Base.Adders" group that supplies the test, name,
                    // consumer net and discount.
                    tempComponentPrice.szNet = GetParmValuef("Pricing.fAdder1FinalPrice").ToString();
                    m_CurrentComponentPrices.Add(tempComponentPrice);
                }
                // Adder 2 repeats the pattern with sort key 25.
                if (GetParmValue("Parameters.Pricing.Base.Adders.fAdder2ConsumerNet") != "0" && GetParmValue("Parameters.Pricing.Base.Adders.fAdder2ConsumerNet") != "")
                {
                    tempComponentPrice.szComponent = GetParmValue("Parameters.Pricing.Base.Adders.sAdder2");
                    tempComponentPrice.nComponentSort = 25;
                    tempComponentPrice.nSubSort = 0;
                    tempComponentPrice.szSubComponent = "";
                    tempComponentPrice.szSubComponentCharge = "";
                    tempComponentPrice.szListPrice = " ";
                    tempComponentPrice.szCNPrice = GetParmValuef("Parameters.Pricing.Base.Adders.fAdder2ConsumerNet").ToString();
                    tempComponentPrice.szDiscount = GetParmValuef("Parameters.Pricing.Base.Adders.fAdder2Discount").ToString();
                    tempComponentPrice.szNet = GetParmValuef("Pricing.fAdder2FinalPrice").ToString();
                    m_CurrentComponentPrices.Add(tempComponentPrice);
                }
                // Adder 3 repeats the pattern with sort key 26.
                if (GetParmValue("Parameters.Pricing.Base.Adders.fAdder3ConsumerNet") != "0" && GetParmValue("Parameters.Pricing.Base.Adders.fAdder3ConsumerNet") != "")
                {
                    tempComponentPrice.szComponent = GetParmValue("Parameters.Pricing.Base.Adders.sAdder3");
                    tempComponentPrice.nComponentSort = 26;
                    tempComponentPrice.nSubSort = 0;
                    tempComponentPrice.szSubComponent = "";
                    tempComponentPrice.szSubComponentCharge = "";
                    tempComponentPrice.szListPrice = " ";
                    tempComponentPrice.szCNPrice = GetParmValuef("Parameters.Pricing.Base.Adders.fAdder3ConsumerNet").ToString();
                    tempComponentPrice.szDiscount = GetParmValuef("Parameters.Pricing.Base.Adders.fAdder3Discount").ToString();
                    tempComponentPrice.szNet = GetParmValuef("Pricing.fAdder3FinalPrice").ToString();
                    m_CurrentComponentPrices.Add(tempComponentPrice);
                }
                // Adder 4 repeats the pattern with sort key 27.
                if (GetParmValue("Parameters.Pricing.Base.Adders.fAdder4ConsumerNet") != "0" && GetParmValue("Parameters.Pricing.Base.Adders.fAdder4ConsumerNet") != "")
                {
                    tempComponentPrice.szComponent = GetParmValue("Parameters.Pricing.Base.Adders.sAdder4");
                    tempComponentPrice.nComponentSort = 27;
                    tempComponentPrice.nSubSort = 0;
                    tempComponentPrice.szSubComponent = "";
                    tempComponentPrice.szSubComponentCharge = "";
                    tempComponentPrice.szListPrice = " ";
                    tempComponentPrice.szCNPrice = GetParmValuef("Parameters.Pricing.Base.Adders.fAdder4ConsumerNet").ToString();
                    tempComponentPrice.szDiscount = GetParmValuef("Parameters.Pricing.Base.Adders.fAdder4Discount").ToString();
                    tempComponentPrice.szNet = GetParmValuef("Pricing.fAdder4FinalPrice").ToString();
                    m_CurrentComponentPrices.Add(tempComponentPrice);
                }
                // Adder 5 is the last block, with sort key 28, and the method then leaves the try.
                if (GetParmValue("Parameters.Pricing.Base.Adders.fAdder5ConsumerNet") != "0" && GetParmValue("Parameters.Pricing.Base.Adders.fAdder5ConsumerNet") != "")
                {
                    tempComponentPrice.szComponent = GetParmValue("Parameters.Pricing.Base.Adders.sAdder5");
                    tempComponentPrice.nComponentSort = 28;
                    tempComponentPrice.nSubSort = 0;
                    tempComponentPrice.szSubComponent = "";
                    tempComponentPrice.szSubComponentCharge = "";
                    tempComponentPrice.szListPrice = " ";
                    tempComponentPrice.szCNPrice = GetParmValuef("Parameters.Pricing.Base.Adders.fAdder5ConsumerNet").ToString();
                    tempComponentPrice.szDiscount = GetParmValuef("Parameters.Pricing.Base.Adders.fAdder5Discount").ToString();
                    tempComponentPrice.szNet = GetParmValuef("Pricing.fAdder5FinalPrice").ToString();
                    m_CurrentComponentPrices.Add(tempComponentPrice);
                }
            }
            catch (Exception e)
            {
                // In iAppMode 0 the exception goes to ExceptionHandler.HandleException, and the
                // method returns with whatever rows were already added.
                if (iAppMode == 0)
                    // Handling c# exceptions here
                    ExceptionHandler.HandleException(iAppMode, e, "LoadCvComponentCharges", "QSRC");
                else
                {
                    // In any other mode the message is written to the log, with notifyIcon1,
                    // sVNXFile and sPrintStartTime passed along. The process then ends with exit
                    // code 7, so no caller code runs after this.
                    ExceptionHandler.WriteLog(e.Message, "LoadCvComponentCharges", "QSRC", ref notifyIcon1, sVNXFile, sPrintStartTime);
                    Environment.Exit(7);
                }
            }
        }
    }
}
