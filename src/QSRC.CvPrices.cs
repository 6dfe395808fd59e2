/*
 * Builds the itemized price breakdown for a control valve configuration. It reads pricing
 * parameters through GetParmValue and GetParmValuef and appends one typeComponentPrice row to
 * m_CurrentComponentPrices for each priced part. The list is cleared first and then filled in a
 * fixed order: the valve configuration groups (body, bonnet, trim, packing, actuation, the
 * accessories, reducers, restrictors, desuperheater and the quality plan row), then whatever
 * LoadItemFactoryNotePrices contributes, then user accessories and net adders. Most groups have an
 * optional header row, which carries list, consumer-net, discount, net and multiplier values, and
 * optional adder rows, which carry only a surcharge amount. A single row variable is refilled and
 * added again for every row, so any field a block does not assign keeps its earlier value. Any
 * exception goes to ExceptionHandler, and outside application mode 0 the process then exits.
 */
#region Imports

using System;
using System.Windows.Forms;
using System.ComponentModel;

#endregion

namespace ZalvaRia
{
    public partial class QSRC : Component
    {
		/// <summary>
		/// Rebuilds m_CurrentComponentPrices from the current parameter values and returns nothing;
		/// the list is its only output. The szline argument is not read in this method except to be
		/// passed on to LoadItemFactoryNotePrices. Every amount is read from parameters rather than
		/// calculated here, except the user accessory nets, which come from getNetPrice. The
		/// parameters therefore need to hold the current pricing before this method is called, or
		/// the breakdown shows stale figures.
		/// </summary>
		public void LoadCvComponentCharges(string szline)
		{
            // One row buffer serves every entry in the list. Each block overwrites only the fields
            // it needs and then calls Add. Fields that a block never assigns still hold whatever
            // the most recent earlier block stored when Add runs. For example, adder rows never
            // set szListPrice or szCNMultiplier, so at Add those fields hold the values from the
            // last header row that set them.
            typeComponentPrice stObject;

			// All lookups and adds share one try block. If a lookup throws part-way through, the
			// rows added before the failure stay in m_CurrentComponentPrices, because the list was
			// already cleared and nothing restores it.
			try
			{
				// The row object is created once, before any block runs. Later blocks refill it
				// instead of creating new rows. Only the very first row added can therefore see
				// the type's default values in fields that its own block leaves unassigned.
				stObject = new typeComponentPrice();

				// Clearing first makes each call replace any breakdown from an earlier call
				// instead of appending to it. Because the clear comes before any lookup, a failing
				// lookup still leaves only rows from this run in the list.
				m_CurrentComponentPrices.Clear();

				// nSort and szCateogory are set once here and stay the same for every row down to
				// the quality plan row. They change only when the user accessories section sets
				// nSort to 3 and when the net adders section sets it to 4.
				stObject.nSort = 0;
				stObject.szCateogory = "Valve Configuration";

				#region Body

                // The body header row is added only when the body list price text is neither "0"
                // nor empty. The test compares text, not numbers, so "0.00" passes and so does
                // "-1"; "-1" is then shown as CF instead of a figure. For example, a list price of
                // "1520" gives szListPrice "1520", and the other columns come from their own keys.
                if ((GetParmValue("Parameters.Pricing.Base.SubAssemblies.fBODListPrice") != "0") && (GetParmValue("Parameters.Pricing.Base.SubAssemblies.fBODListPrice") != ""))
                {
                    // The label is built in four steps: the group name, " - [", the model text,
                    // then "]". For example, a model text of 21000 gives "Body S/A - [21000]".
                    stObject.szComponent = "Body S/A";
                    stObject.szComponent += " - [";
                    // The model lookup receives a primary key, an alternate svs key and
                    // m_bFactory. Which key supplies the text is decided inside GetParmValue, not
                    // here.
                    stObject.szComponent += GetParmValue("Parameters.Sizing.ValveActuator.ValveSelection.sModelNum", "Parameters.Sizing.ValveActuator.ValveSelection.svsModelNum", m_bFactory);
                    stObject.szComponent += "]";
                    // Group number 0 with sub-position 0 marks the head of the body group. The
                    // body adder rows below reuse group 0 and take sub-positions 1 through 15.
                    stObject.nComponentSort = 0;
                    stObject.nSubSort = 0;
                    // Header rows blank szSubComponent and szSubComponentCharge. Without this,
                    // text left in the buffer by an earlier adder row would appear on the header.
                    stObject.szSubComponent = "";
                    // "-1" in the list price is the marker for CF. Any other text is copied
                    // unchanged, so the list price column keeps the parameter's own formatting
                    // instead of the reformatted numbers used in the other columns.
                    if (GetParmValue("Parameters.Pricing.Base.SubAssemblies.fBODListPrice") == "-1") stObject.szListPrice = "CF";
                    else stObject.szListPrice = GetParmValue("Parameters.Pricing.Base.SubAssemblies.fBODListPrice");
                    stObject.szSubComponentCharge = "";
                    // Consumer net, net and multiplier go through GetParmValuef and then ToString,
                    // so they show the numeric form the lookup returns. The discount on the next
                    // line is taken as raw text from GetParmValue.
                    stObject.szCNPrice = GetParmValuef("Parameters.Pricing.Base.SubAssemblies.fBODConsumerNet").ToString();
                    stObject.szDiscount = GetParmValue("Parameters.Pricing.Base.SubAssemblies.fBODDiscount");
                    // Net is read from the final price key rather than derived from the consumer
                    // net and discount above. The columns therefore show exactly what the
                    // parameters hold, whether or not those values agree with each other.
                    stObject.szNet = GetParmValuef("Parameters.Pricing.Base.SubAssemblies.fBODFinalPrice").ToString();
                    // The multiplier key sits under Parameters.Pricing.Base, not under
                    // SubAssemblies where the other body values are.
                    stObject.szCNMultiplier = GetParmValuef("Parameters.Pricing.Base.fBODMultiplier").ToString();
                    m_CurrentComponentPrices.Add(stObject);
                }

                // Every adder block follows one pattern. It adds a row when the charge text is
                // neither "0" nor empty, shows CF for "-1" and otherwise copies the text into
                // szSubComponentCharge. It also blanks the consumer net and discount and sets net
                // to "0". For example, fBasePriceCharge "340" gives a row "(+) Valve Base Charge"
                // with charge "340", while "0" gives no row. A null result would pass both tests
                // and be stored as the charge.
                if ((GetParmValue("Pricing.fBasePriceCharge") != "0") && (GetParmValue("Pricing.fBasePriceCharge") != ""))
				{
					// Adder rows use the plain group name without the bracketed model. They are
					// tied to their header by the shared group number rather than by identical
					// label text.
					stObject.szComponent = "Body S/A";
					stObject.nComponentSort = 0;
					// Sub-position 1 places the base charge directly after the body header, which
					// takes sub-position 0.
					stObject.nSubSort = 1;
					stObject.szSubComponent = "(+) Valve Base Charge";
					// The charge key is read again for the "-1" test and again for the copy. The
					// three reads of one key rely on the lookup returning the same text each time.
					if (GetParmValue("Pricing.fBasePriceCharge") == "-1") stObject.szSubComponentCharge = "CF";
					else stObject.szSubComponentCharge = GetParmValue("Pricing.fBasePriceCharge");
					// The consumer net and discount must be blanked here because the buffer may
					// still hold a header's values from an earlier block.
					stObject.szCNPrice = "";
					stObject.szDiscount = "";
					// Net is "0" on adder rows, so an adder's amount appears only in
					// szSubComponentCharge and never in the net column of its own row.
					stObject.szNet = "0";
					m_CurrentComponentPrices.Add(stObject);
				}

                // The oversized ends adder takes sub-position 2 of the body group. A stored "-1"
                // produces a row whose charge reads CF instead of a number.
                if ((GetParmValue("Pricing.fOversizeEndCharge") != "0") && (GetParmValue("Pricing.fOversizeEndCharge") != ""))
				{
					stObject.szComponent = "Body S/A";
					stObject.nComponentSort = 0;
					stObject.nSubSort = 2;
					stObject.szSubComponent = "(+) Oversized Ends Adder";
					if (GetParmValue("Pricing.fOversizeEndCharge") == "-1") stObject.szSubComponentCharge = "CF";
					else stObject.szSubComponentCharge = GetParmValue("Pricing.fOversizeEndCharge");
					stObject.szCNPrice = "";
					stObject.szDiscount = "";
					stObject.szNet = "0";
					m_CurrentComponentPrices.Add(stObject);
				}

                // The undersized ends adder, at sub-position 3, is tested separately from the
                // oversized one. Both end adders appear together when both keys hold charges.
                if ((GetParmValue("Pricing.fUndersizeEndCharge") != "0") && (GetParmValue("Pricing.fUndersizeEndCharge") != ""))
				{
					stObject.szComponent = "Body S/A";
					stObject.nComponentSort = 0;
					stObject.nSubSort = 3;
					stObject.szSubComponent = "(+) Undersized Ends Adder";
					if (GetParmValue("Pricing.fUndersizeEndCharge") == "-1") stObject.szSubComponentCharge = "CF";
					else stObject.szSubComponentCharge = GetParmValue("Pricing.fUndersizeEndCharge");
					stObject.szCNPrice = "";
					stObject.szDiscount = "";
					stObject.szNet = "0";
					m_CurrentComponentPrices.Add(stObject);
				}

                // The key here is fFlangeFinishCharge, but the row is labelled "(+) Flange Profile
                // Adder" at sub-position 4. Searching by the visible label will not find the key
                // name.
                if ((GetParmValue("Pricing.fFlangeFinishCharge") != "0") && (GetParmValue("Pricing.fFlangeFinishCharge") != ""))
				{
					stObject.szComponent = "Body S/A";
					stObject.nComponentSort = 0;
					stObject.nSubSort = 4;
					stObject.szSubComponent = "(+) Flange Profile Adder";
					if (GetParmValue("Pricing.fFlangeFinishCharge") == "-1") stObject.szSubComponentCharge = "CF";
					else stObject.szSubComponentCharge = GetParmValue("Pricing.fFlangeFinishCharge");
					stObject.szCNPrice = "";
					stObject.szDiscount = "";
					stObject.szNet = "0";
					m_CurrentComponentPrices.Add(stObject);
				}

                // Body bolting is sub-position 5 and line bolting is sub-position 6. They use
                // separate keys, so each produces its own row when set.
                if ((GetParmValue("Pricing.fBodyBoltingCharge") != "0") && (GetParmValue("Pricing.fBodyBoltingCharge") != ""))
				{
					stObject.szComponent = "Body S/A";
					stObject.nComponentSort = 0;
					stObject.nSubSort = 5;
					stObject.szSubComponent = "(+) Body Bolting Material Adder";
					if (GetParmValue("Pricing.fBodyBoltingCharge") == "-1") stObject.szSubComponentCharge = "CF";
					else stObject.szSubComponentCharge = GetParmValue("Pricing.fBodyBoltingCharge");
					stObject.szCNPrice = "";
					stObject.szDiscount = "";
					stObject.szNet = "0";
					m_CurrentComponentPrices.Add(stObject);
				}

                // The line bolting kit charge becomes the row labelled line bolting material, at
                // sub-position 6. For example, "75.5" is shown as "75.5" exactly as stored.
                if ((GetParmValue("Pricing.fLineBoltingKitCharge") != "0") && (GetParmValue("Pricing.fLineBoltingKitCharge") != ""))
				{
					stObject.szComponent = "Body S/A";
					stObject.nComponentSort = 0;
					stObject.nSubSort = 6;
					stObject.szSubComponent = "(+) Line Bolting Material Adder";
					if (GetParmValue("Pricing.fLineBoltingKitCharge") == "-1") stObject.szSubComponentCharge = "CF";
					else stObject.szSubComponentCharge = GetParmValue("Pricing.fLineBoltingKitCharge");
					stObject.szCNPrice = "";
					stObject.szDiscount = "";
					stObject.szNet = "0";
					m_CurrentComponentPrices.Add(stObject);
				}

                // The multi-stage adder takes sub-position 7. An empty value means the option is
                // absent, and no row is added.
                if ((GetParmValue("Pricing.fMultistageCharge") != "0") && (GetParmValue("Pricing.fMultistageCharge") != ""))
				{
					stObject.szComponent = "Body S/A";
					stObject.nComponentSort = 0;
					stObject.nSubSort = 7;
					stObject.szSubComponent = "(+) Multi-Stage Adder";
					if (GetParmValue("Pricing.fMultistageCharge") == "-1") stObject.szSubComponentCharge = "CF";
					else stObject.szSubComponentCharge = GetParmValue("Pricing.fMultistageCharge");
					stObject.szCNPrice = "";
					stObject.szDiscount = "";
					stObject.szNet = "0";
					m_CurrentComponentPrices.Add(stObject);
				}

                // The steam jacket adder takes sub-position 8. Only "0", "" and "-1" are treated
                // specially; any other text is copied as the charge.
                if ((GetParmValue("Pricing.fSteamJacketCharge") != "0") && (GetParmValue("Pricing.fSteamJacketCharge") != ""))
				{
					stObject.szComponent = "Body S/A";
					stObject.nComponentSort = 0;
					stObject.nSubSort = 8;
					stObject.szSubComponent = "(+) Steam Jacket Adder";
					if (GetParmValue("Pricing.fSteamJacketCharge") == "-1") stObject.szSubComponentCharge = "CF";
					else stObject.szSubComponentCharge = GetParmValue("Pricing.fSteamJacketCharge");
					stObject.szCNPrice = "";
					stObject.szDiscount = "";
					stObject.szNet = "0";
					m_CurrentComponentPrices.Add(stObject);
				}

                // The bore liner material adder takes sub-position 9. Its value reaches only the
                // charge column, and net stays "0".
                if ((GetParmValue("Pricing.fBoreLinerCharge") != "0") && (GetParmValue("Pricing.fBoreLinerCharge") != ""))
				{
					stObject.szComponent = "Body S/A";
					stObject.nComponentSort = 0;
					stObject.nSubSort = 9;
					stObject.szSubComponent = "(+) Bore Liner Material Adder";
					if (GetParmValue("Pricing.fBoreLinerCharge") == "-1") stObject.szSubComponentCharge = "CF";
					else stObject.szSubComponentCharge = GetParmValue("Pricing.fBoreLinerCharge");
					stObject.szCNPrice = "";
					stObject.szDiscount = "";
					stObject.szNet = "0";
					m_CurrentComponentPrices.Add(stObject);
				}

				// The drain plug adder takes sub-position 10. Like every body adder, it reuses the
				// buffer and overwrites only label, sort, charge, consumer net, discount and net.
				if ((GetParmValue("Pricing.fDrainPlugCharge") != "0") && (GetParmValue("Pricing.fDrainPlugCharge") != ""))
				{
					stObject.szComponent = "Body S/A";
					stObject.nComponentSort = 0;
					stObject.nSubSort = 10;
					stObject.szSubComponent = "(+) Drain Plug Adder";
					if (GetParmValue("Pricing.fDrainPlugCharge") == "-1") stObject.szSubComponentCharge = "CF";
					else stObject.szSubComponentCharge = GetParmValue("Pricing.fDrainPlugCharge");
					stObject.szCNPrice = "";
					stObject.szDiscount = "";
					stObject.szNet = "0";
					m_CurrentComponentPrices.Add(stObject);
				}

				// The key fEndTypeCharge feeds the row labelled "(+) Special Ends Adder" at
				// sub-position 11.
				if ((GetParmValue("Pricing.fEndTypeCharge") != "0") && (GetParmValue("Pricing.fEndTypeCharge") != ""))
				{
					stObject.szComponent = "Body S/A";
					stObject.nComponentSort = 0;
					stObject.nSubSort = 11;
					stObject.szSubComponent = "(+) Special Ends Adder";
					if (GetParmValue("Pricing.fEndTypeCharge") == "-1") stObject.szSubComponentCharge = "CF";
					else stObject.szSubComponentCharge = GetParmValue("Pricing.fEndTypeCharge");
					stObject.szCNPrice = "";
					stObject.szDiscount = "";
					stObject.szNet = "0";
					m_CurrentComponentPrices.Add(stObject);
				}

				// The lifting lug adder takes sub-position 12, and its label text has no space
				// after "(+)".
				if ((GetParmValue("Pricing.fLiftingLugCharge") != "0") && (GetParmValue("Pricing.fLiftingLugCharge") != ""))
				{
					stObject.szComponent = "Body S/A";
					stObject.nComponentSort = 0;
					stObject.nSubSort = 12;
					stObject.szSubComponent = "(+)Lifting Lug Adder";
					if (GetParmValue("Pricing.fLiftingLugCharge") == "-1") stObject.szSubComponentCharge = "CF";
					else stObject.szSubComponentCharge = GetParmValue("Pricing.fLiftingLugCharge");
					stObject.szCNPrice = "";
					stObject.szDiscount = "";
					stObject.szNet = "0";
					m_CurrentComponentPrices.Add(stObject);
				}

				// The valve protection adder takes sub-position 13 in the body group. It is a
				// different key from the actuator and positioner protection adders further down.
				if ((GetParmValue("Pricing.fProtectionCharge") != "0") && (GetParmValue("Pricing.fProtectionCharge") != ""))
				{
					stObject.szComponent = "Body S/A";
					stObject.nComponentSort = 0;
					stObject.nSubSort = 13;
					stObject.szSubComponent = "(+) Valve Protection Adder";
					if (GetParmValue("Pricing.fProtectionCharge") == "-1") stObject.szSubComponentCharge = "CF";
					else stObject.szSubComponentCharge = GetParmValue("Pricing.fProtectionCharge");
					stObject.szCNPrice = "";
					stObject.szDiscount = "";
					stObject.szNet = "0";
					m_CurrentComponentPrices.Add(stObject);
				}

                // The outlet flange charge takes sub-position 14 and is labelled as a charge
                // rather than an adder.
                if ((GetParmValue("Pricing.fOutletFlangeCharge") != "0") && (GetParmValue("Pricing.fOutletFlangeCharge") != ""))
                {
                    stObject.szComponent = "Body S/A";
                    stObject.nComponentSort = 0;
                    stObject.nSubSort = 14;
                    stObject.szSubComponent = "(+) Outlet Flange Charge";
                    if (GetParmValue("Pricing.fOutletFlangeCharge") == "-1") stObject.szSubComponentCharge = "CF";
                    else stObject.szSubComponentCharge = GetParmValue("Pricing.fOutletFlangeCharge");
                    stObject.szCNPrice = "";
                    stObject.szDiscount = "";
                    stObject.szNet = "0";
                    m_CurrentComponentPrices.Add(stObject);
                }

                // The oversized inlet charge at sub-position 15 is the last body row. The bonnet
                // rows that follow start group 1.
                if ((GetParmValue("Pricing.fOversizedInletCharge") != "0") && (GetParmValue("Pricing.fOversizedInletCharge") != ""))
                {
                    stObject.szComponent = "Body S/A";
                    stObject.nComponentSort = 0;
                    stObject.nSubSort = 15;
                    stObject.szSubComponent = "(+) Oversized Inlet Charge";
                    if (GetParmValue("Pricing.fOversizedInletCharge") == "-1") stObject.szSubComponentCharge = "CF";
                    else stObject.szSubComponentCharge = GetParmValue("Pricing.fOversizedInletCharge");
                    stObject.szCNPrice = "";
                    stObject.szDiscount = "";
                    stObject.szNet = "0";
                    m_CurrentComponentPrices.Add(stObject);
                }
				#endregion

				#region Bonnet

                // The bonnet header uses the same layout as the body header but in group 1, with
                // its label built from the bonnet type. For example, a type text of Standard gives
                // "Bonnet - [Standard]". All of its values come from the BON keys.
                if ((GetParmValue("Parameters.Pricing.Base.SubAssemblies.fBONListPrice") != "0") && (GetParmValue("Parameters.Pricing.Base.SubAssemblies.fBONListPrice") != ""))
                {
                    stObject.szComponent = "Bonnet";
                    stObject.szComponent += " - [";
                    // The bonnet type lookup, like the body model lookup, receives a primary key,
                    // an svs alternate and m_bFactory.
                    stObject.szComponent += GetParmValue("Parameters.Sizing.ValveActuator.ValveSelection.sBonnetType", "Parameters.Sizing.ValveActuator.ValveSelection.svsBonnetType", m_bFactory);
                    stObject.szComponent += "]";
                    stObject.nComponentSort = 1;
                    stObject.nSubSort = 0;
                    stObject.szSubComponent = "";
                    if (GetParmValue("Parameters.Pricing.Base.SubAssemblies.fBONListPrice") == "-1") stObject.szListPrice = "CF";
                    else stObject.szListPrice = GetParmValue("Parameters.Pricing.Base.SubAssemblies.fBONListPrice");
                    stObject.szSubComponentCharge = "";
                    stObject.szCNPrice = GetParmValuef("Parameters.Pricing.Base.SubAssemblies.fBONConsumerNet").ToString();
                    stObject.szDiscount = GetParmValue("Parameters.Pricing.Base.SubAssemblies.fBONDiscount");
                    stObject.szNet = GetParmValuef("Parameters.Pricing.Base.SubAssemblies.fBONFinalPrice").ToString();
                    stObject.szCNMultiplier = GetParmValuef("Parameters.Pricing.Base.fBONMultiplier").ToString();
                    m_CurrentComponentPrices.Add(stObject);
                }

				// The key fBonnetCharge is shown as "(+) Bonnet Extension Adder", the first adder
				// in group 1.
				if ((GetParmValue("Pricing.fBonnetCharge") != "0") && (GetParmValue("Pricing.fBonnetCharge") != ""))
				{
					stObject.szComponent = "Bonnet";
					stObject.nComponentSort = 1;
					stObject.nSubSort = 1;
					stObject.szSubComponent = "(+) Bonnet Extension Adder";
					if (GetParmValue("Pricing.fBonnetCharge") == "-1") stObject.szSubComponentCharge = "CF";
					else stObject.szSubComponentCharge = GetParmValue("Pricing.fBonnetCharge");
					stObject.szCNPrice = "";
					stObject.szDiscount = "";
					stObject.szNet = "0";
					m_CurrentComponentPrices.Add(stObject);
				}

				// The bellows adder takes sub-position 2 of the bonnet group. A value of "-1"
				// displays as CF.
				if ((GetParmValue("Pricing.fBellowsCharge") != "0") && (GetParmValue("Pricing.fBellowsCharge") != ""))
				{
					stObject.szComponent = "Bonnet";
					stObject.nComponentSort = 1;
					stObject.nSubSort = 2;
					stObject.szSubComponent = "(+) Bellows Adder";
					if (GetParmValue("Pricing.fBellowsCharge") == "-1") stObject.szSubComponentCharge = "CF";
					else stObject.szSubComponentCharge = GetParmValue("Pricing.fBellowsCharge");
					stObject.szCNPrice = "";
					stObject.szDiscount = "";
					stObject.szNet = "0";
					m_CurrentComponentPrices.Add(stObject);
				}

				// The key fBearingCharge feeds the row labelled guide bushing / bearing material,
				// at sub-position 3.
				if ((GetParmValue("Pricing.fBearingCharge") != "0") && (GetParmValue("Pricing.fBearingCharge") != ""))
				{
					stObject.szComponent = "Bonnet";
					stObject.nComponentSort = 1;
					stObject.nSubSort = 3;
					stObject.szSubComponent = "(+) Guide Bushing / Bearing Material Adder";
					if (GetParmValue("Pricing.fBearingCharge") == "-1") stObject.szSubComponentCharge = "CF";
					else stObject.szSubComponentCharge = GetParmValue("Pricing.fBearingCharge");
					stObject.szCNPrice = "";
					stObject.szDiscount = "";
					stObject.szNet = "0";
					m_CurrentComponentPrices.Add(stObject);
				}

                // The lubricator adder at sub-position 4 is the last bonnet row.
                if ((GetParmValue("Pricing.fLubricatorCharge") != "0") && (GetParmValue("Pricing.fLubricatorCharge") != ""))
                {
                    stObject.szComponent = "Bonnet";
                    stObject.nComponentSort = 1;
                    stObject.nSubSort = 4;
                    stObject.szSubComponent = "(+) Lubricator Adder";
                    if (GetParmValue("Pricing.fLubricatorCharge") == "-1") stObject.szSubComponentCharge = "CF";
                    else stObject.szSubComponentCharge = GetParmValue("Pricing.fLubricatorCharge");
                    stObject.szCNPrice = "";
                    stObject.szDiscount = "";
                    stObject.szNet = "0";
                    m_CurrentComponentPrices.Add(stObject);
                }
				#endregion

				#region Trim

                // The trim header is group 2, labelled with the trim type in brackets. Its list
                // price, consumer net, discount, net and multiplier come from the TRM keys, using
                // the same "0"/empty skip and "-1" CF rule as the other headers.
                if ((GetParmValue("Parameters.Pricing.Base.SubAssemblies.fTRMListPrice") != "0") && (GetParmValue("Parameters.Pricing.Base.SubAssemblies.fTRMListPrice") != ""))
                {
                    stObject.szComponent = "Trim";
                    stObject.szComponent += " - [";
                    stObject.szComponent += GetParmValue("Parameters.Sizing.ValveActuator.ValveSelection.sTrimType", "Parameters.Sizing.ValveActuator.ValveSelection.svsTrimType", m_bFactory);
                    stObject.szComponent += "]";
                    stObject.nComponentSort = 2;
                    stObject.nSubSort = 0;
                    stObject.szSubComponent = "";
                    if (GetParmValue("Parameters.Pricing.Base.SubAssemblies.fTRMListPrice") == "-1") stObject.szListPrice = "CF";
                    else stObject.szListPrice = GetParmValue("Parameters.Pricing.Base.SubAssemblies.fTRMListPrice");
                    stObject.szSubComponentCharge = "";
                    stObject.szCNPrice = GetParmValuef("Parameters.Pricing.Base.SubAssemblies.fTRMConsumerNet").ToString();
                    stObject.szDiscount = GetParmValue("Parameters.Pricing.Base.SubAssemblies.fTRMDiscount");
                    stObject.szNet = GetParmValuef("Parameters.Pricing.Base.SubAssemblies.fTRMFinalPrice").ToString();
                    stObject.szCNMultiplier = GetParmValuef("Parameters.Pricing.Base.fTRMMultiplier").ToString();
                    m_CurrentComponentPrices.Add(stObject);
                }

                // The trim type adder takes sub-position 1. It reads fTrimPriceCharge, which is a
                // separate key from the stroke-dependent charge checked next.
                if ((GetParmValue("Pricing.fTrimPriceCharge") != "0") && (GetParmValue("Pricing.fTrimPriceCharge") != ""))
				{
					stObject.szComponent = "Trim";
					stObject.nComponentSort = 2;
					stObject.nSubSort = 1;
					stObject.szSubComponent = "(+) Trim Type Adder";
					if (GetParmValue("Pricing.fTrimPriceCharge") == "-1") stObject.szSubComponentCharge = "CF";
					else stObject.szSubComponentCharge = GetParmValue("Pricing.fTrimPriceCharge");
					stObject.szCNPrice = "";
					stObject.szDiscount = "";
					stObject.szNet = "0";
					m_CurrentComponentPrices.Add(stObject);
				}

                // The stroke-dependent trim type charge reads fTrimTypeTravelCharge at
                // sub-position 2. It can appear alongside the plain trim type adder.
                if ((GetParmValue("Pricing.fTrimTypeTravelCharge") != "0") && (GetParmValue("Pricing.fTrimTypeTravelCharge") != ""))
				{
					stObject.szComponent = "Trim";
					stObject.nComponentSort = 2;
					stObject.nSubSort = 2;
					stObject.szSubComponent = "(+) Trim Type Adder (with stroke)";
					if (GetParmValue("Pricing.fTrimTypeTravelCharge") == "-1") stObject.szSubComponentCharge = "CF";
					else stObject.szSubComponentCharge = GetParmValue("Pricing.fTrimTypeTravelCharge");
					stObject.szCNPrice = "";
					stObject.szDiscount = "";
					stObject.szNet = "0";
					m_CurrentComponentPrices.Add(stObject);
				}

				// The trim material adder takes sub-position 3. For example, "210" is copied as
				// the charge, and net stays "0".
				if ((GetParmValue("Pricing.fTrimMaterialCharge") != "0") && (GetParmValue("Pricing.fTrimMaterialCharge") != ""))
				{
					stObject.szComponent = "Trim";
					stObject.nComponentSort = 2;
					stObject.nSubSort = 3;
					stObject.szSubComponent = "(+) Trim Material Adder";
					if (GetParmValue("Pricing.fTrimMaterialCharge") == "-1") stObject.szSubComponentCharge = "CF";
					else stObject.szSubComponentCharge = GetParmValue("Pricing.fTrimMaterialCharge");
					stObject.szCNPrice = "";
					stObject.szDiscount = "";
					stObject.szNet = "0";
					m_CurrentComponentPrices.Add(stObject);
				}

				// The plug material adder takes sub-position 4. The stroke-dependent variant
				// follows at sub-position 5 under its own key.
				if ((GetParmValue("Pricing.fPlugMaterialCharge") != "0") && (GetParmValue("Pricing.fPlugMaterialCharge") != ""))
				{
					stObject.szComponent = "Trim";
					stObject.nComponentSort = 2;
					stObject.nSubSort = 4;
					stObject.szSubComponent = "(+) Plug Material Adder";
					if (GetParmValue("Pricing.fPlugMaterialCharge") == "-1") stObject.szSubComponentCharge = "CF";
					else stObject.szSubComponentCharge = GetParmValue("Pricing.fPlugMaterialCharge");
					stObject.szCNPrice = "";
					stObject.szDiscount = "";
					stObject.szNet = "0";
					m_CurrentComponentPrices.Add(stObject);
				}

                // The key fPlugMaterialTravelCharge gives the "(with stroke)" plug material row at
                // sub-position 5.
                if ((GetParmValue("Pricing.fPlugMaterialTravelCharge") != "0") && (GetParmValue("Pricing.fPlugMaterialTravelCharge") != ""))
                {
                    stObject.szComponent = "Trim";
                    stObject.nComponentSort = 2;
                    stObject.nSubSort = 5;
                    stObject.szSubComponent = "(+) Plug Material Adder (with stroke)";
                    if (GetParmValue("Pricing.fPlugMaterialTravelCharge") == "-1") stObject.szSubComponentCharge = "CF";
                    else stObject.szSubComponentCharge = GetParmValue("Pricing.fPlugMaterialTravelCharge");
                    stObject.szCNPrice = "";
                    stObject.szDiscount = "";
                    stObject.szNet = "0";
                    m_CurrentComponentPrices.Add(stObject);
                }

				// The seat ring material adder takes sub-position 6 of the trim group.
				if ((GetParmValue("Pricing.fSeatRingMaterialCharge") != "0") && (GetParmValue("Pricing.fSeatRingMaterialCharge") != ""))
				{
					stObject.szComponent = "Trim";
					stObject.nComponentSort = 2;
					stObject.nSubSort = 6;
					stObject.szSubComponent = "(+) Seat Ring Material Adder";
					if (GetParmValue("Pricing.fSeatRingMaterialCharge") == "-1") stObject.szSubComponentCharge = "CF";
					else stObject.szSubComponentCharge = GetParmValue("Pricing.fSeatRingMaterialCharge");
					stObject.szCNPrice = "";
					stObject.szDiscount = "";
					stObject.szNet = "0";
					m_CurrentComponentPrices.Add(stObject);
				}

				// The key fStackMaterialCharge is shown as "(+) Cage Material Adder" at
				// sub-position 7.
				if ((GetParmValue("Pricing.fStackMaterialCharge") != "0") && (GetParmValue("Pricing.fStackMaterialCharge") != ""))
				{
					stObject.szComponent = "Trim";
					stObject.nComponentSort = 2;
					stObject.nSubSort = 7;
					stObject.szSubComponent = "(+) Cage Material Adder";
					if (GetParmValue("Pricing.fStackMaterialCharge") == "-1") stObject.szSubComponentCharge = "CF";
					else stObject.szSubComponentCharge = GetParmValue("Pricing.fStackMaterialCharge");
					stObject.szCNPrice = "";
					stObject.szDiscount = "";
					stObject.szNet = "0";
					m_CurrentComponentPrices.Add(stObject);
				}

                // The reduced capacity adder takes sub-position 8. Empty or "0" text means no row
                // is added.
                if ((GetParmValue("Pricing.fReducedCapacityCharge") != "0") && (GetParmValue("Pricing.fReducedCapacityCharge") != ""))
				{
					stObject.szComponent = "Trim";
					stObject.nComponentSort = 2;
					stObject.nSubSort = 8;
					stObject.szSubComponent = "(+) Reduced Capacity Adder";
					if (GetParmValue("Pricing.fReducedCapacityCharge") == "-1") stObject.szSubComponentCharge = "CF";
					else stObject.szSubComponentCharge = GetParmValue("Pricing.fReducedCapacityCharge");
					stObject.szCNPrice = "";
					stObject.szDiscount = "";
					stObject.szNet = "0";
					m_CurrentComponentPrices.Add(stObject);
				}

				// The key fClassVLeakageCharge is shown under the general label "(+) Leakage Class
				// Adder" at sub-position 9.
				if ((GetParmValue("Pricing.fClassVLeakageCharge") != "0") && (GetParmValue("Pricing.fClassVLeakageCharge") != ""))
				{
					stObject.szComponent = "Trim";
					stObject.nComponentSort = 2;
					stObject.nSubSort = 9;
					stObject.szSubComponent = "(+) Leakage Class Adder";
					if (GetParmValue("Pricing.fClassVLeakageCharge") == "-1") stObject.szSubComponentCharge = "CF";
					else stObject.szSubComponentCharge = GetParmValue("Pricing.fClassVLeakageCharge");
					stObject.szCNPrice = "";
					stObject.szDiscount = "";
					stObject.szNet = "0";
					m_CurrentComponentPrices.Add(stObject);
				}

				// The stem/shaft material adder takes sub-position 10 of the trim group.
				if ((GetParmValue("Pricing.fStemShaftCharge") != "0") && (GetParmValue("Pricing.fStemShaftCharge") != ""))
				{
					stObject.szComponent = "Trim";
					stObject.nComponentSort = 2;
					stObject.nSubSort = 10;
					stObject.szSubComponent = "(+) Stem/Shaft Material Adder";
					if (GetParmValue("Pricing.fStemShaftCharge") == "-1") stObject.szSubComponentCharge = "CF";
					else stObject.szSubComponentCharge = GetParmValue("Pricing.fStemShaftCharge");
					stObject.szCNPrice = "";
					stObject.szDiscount = "";
					stObject.szNet = "0";
					m_CurrentComponentPrices.Add(stObject);
				}

				if ((GetParmValue("Pricing.fStemProtectionCharge") != "0") && (GetParmValue("Pricing.fStemProtectionCharge") != ""))
				{
					stObject.szComponent = "Protection";
					stObject.nComponentSort = 15;
					stObject.nSubSort = 2;
					stObject.szSubComponent = "(+) Stem Protection Adder";
					if (GetParmValue("Pricing.fStemProtectionCharge") == "-1") stObject.szSubComponentCharge = "CF";
					else stObject.szSubComponentCharge = GetParmValue("Pricing.fStemProtectionCharge");
					stObject.szCNPrice = "";
					stObject.szDiscount = "";
					stObject.szNet = "0";
					m_CurrentComponentPrices.Add(stObject);
				}

				// The plug type adder takes sub-position 11. It reads fPlugCharge, which is a
				// different key from the plug material keys above.
				if ((GetParmValue("Pricing.fPlugCharge") != "0") && (GetParmValue("Pricing.fPlugCharge") != ""))
				{
					stObject.szComponent = "Trim";
					stObject.nComponentSort = 2;
					stObject.nSubSort = 11;
					stObject.szSubComponent = "(+) Plug Type Adder";
					if (GetParmValue("Pricing.fPlugCharge") == "-1") stObject.szSubComponentCharge = "CF";
					else stObject.szSubComponentCharge = GetParmValue("Pricing.fPlugCharge");
					stObject.szCNPrice = "";
					stObject.szDiscount = "";
					stObject.szNet = "0";
					m_CurrentComponentPrices.Add(stObject);
				}

                // The conical spring material adder takes sub-position 12.
                if ((GetParmValue("Pricing.fConicalSpringCharge") != "0") && (GetParmValue("Pricing.fConicalSpringCharge") != ""))
                {
                    stObject.szComponent = "Trim";
                    stObject.nComponentSort = 2;
                    stObject.nSubSort = 12;
                    stObject.szSubComponent = "(+) Conical Spring Material Adder";
                    if (GetParmValue("Pricing.fConicalSpringCharge") == "-1") stObject.szSubComponentCharge = "CF";
                    else stObject.szSubComponentCharge = GetParmValue("Pricing.fConicalSpringCharge");
                    stObject.szCNPrice = "";
                    stObject.szDiscount = "";
                    stObject.szNet = "0";
                    m_CurrentComponentPrices.Add(stObject);
                }

                // The seal ring set material adder takes sub-position 13.
                if ((GetParmValue("Pricing.fSealRingCharge") != "0") && (GetParmValue("Pricing.fSealRingCharge") != ""))
                {
                    stObject.szComponent = "Trim";
                    stObject.nComponentSort = 2;
                    stObject.nSubSort = 13;
                    stObject.szSubComponent = "(+) Seal Ring Set Material Adder";
                    if (GetParmValue("Pricing.fSealRingCharge") == "-1") stObject.szSubComponentCharge = "CF";
                    else stObject.szSubComponentCharge = GetParmValue("Pricing.fSealRingCharge");
                    stObject.szCNPrice = "";
                    stObject.szDiscount = "";
                    stObject.szNet = "0";
                    m_CurrentComponentPrices.Add(stObject);
                }

                // The liner material adder takes sub-position 14. It reads fLinerCharge, not the
                // body's fBoreLinerCharge.
                if ((GetParmValue("Pricing.fLinerCharge") != "0") && (GetParmValue("Pricing.fLinerCharge") != ""))
                {
                    stObject.szComponent = "Trim";
                    stObject.nComponentSort = 2;
                    stObject.nSubSort = 14;
                    stObject.szSubComponent = "(+) Liner Material Adder";
                    if (GetParmValue("Pricing.fLinerCharge") == "-1") stObject.szSubComponentCharge = "CF";
                    else stObject.szSubComponentCharge = GetParmValue("Pricing.fLinerCharge");
                    stObject.szCNPrice = "";
                    stObject.szDiscount = "";
                    stObject.szNet = "0";
                    m_CurrentComponentPrices.Add(stObject);
                }

				// The TrimType material charge takes sub-position 15 and reads its own key,
				// separate from fTrimMaterialCharge.
				if ((GetParmValue("Pricing.fTrimTypeMaterialCharge") != "0") && (GetParmValue("Pricing.fTrimTypeMaterialCharge") != ""))
				{
					stObject.szComponent = "Trim";
					stObject.nComponentSort = 2;
					stObject.nSubSort = 15;
					stObject.szSubComponent = "(+) TrimType Material Charge";
					if (GetParmValue("Pricing.fTrimTypeMaterialCharge") == "-1") stObject.szSubComponentCharge = "CF";
					else stObject.szSubComponentCharge = GetParmValue("Pricing.fTrimTypeMaterialCharge");
					stObject.szCNPrice = "";
					stObject.szDiscount = "";
					stObject.szNet = "0";
					m_CurrentComponentPrices.Add(stObject);
				}

				// The PlugType material charge at sub-position 16 is the last trim row.
				if ((GetParmValue("Pricing.fPlugTypeMaterialCharge") != "0") && (GetParmValue("Pricing.fPlugTypeMaterialCharge") != ""))
				{
					stObject.szComponent = "Trim";
					stObject.nComponentSort = 2;
					stObject.nSubSort = 16;
					stObject.szSubComponent = "(+) PlugType Material Charge";
					if (GetParmValue("Pricing.fPlugTypeMaterialCharge") == "-1") stObject.szSubComponentCharge = "CF";
					else stObject.szSubComponentCharge = GetParmValue("Pricing.fPlugTypeMaterialCharge");
					stObject.szCNPrice = "";
					stObject.szDiscount = "";
					stObject.szNet = "0";
					m_CurrentComponentPrices.Add(stObject);
				}
				#endregion

				#region Packing

                // The packing header is group 3, labelled with the packing text. It uses the PAK
                // keys and follows the same rules as the other sub-assembly headers.
                if ((GetParmValue("Parameters.Pricing.Base.SubAssemblies.fPAKListPrice") != "0") && (GetParmValue("Parameters.Pricing.Base.SubAssemblies.fPAKListPrice") != ""))
                {
                    stObject.szComponent = "Packing";
                    stObject.szComponent += " - [";
                    stObject.szComponent += GetParmValue("Parameters.Sizing.ValveActuator.ValveSelection.sPacking", "Parameters.Sizing.ValveActuator.ValveSelection.svsPacking", m_bFactory);
                    stObject.szComponent += "]";
                    stObject.nComponentSort = 3;
                    stObject.nSubSort = 0;
                    stObject.szSubComponent = "";
                    if (GetParmValue("Parameters.Pricing.Base.SubAssemblies.fPAKListPrice") == "-1") stObject.szListPrice = "CF";
                    else stObject.szListPrice = GetParmValue("Parameters.Pricing.Base.SubAssemblies.fPAKListPrice");
                    stObject.szSubComponentCharge = "";
                    stObject.szCNPrice = GetParmValuef("Parameters.Pricing.Base.SubAssemblies.fPAKConsumerNet").ToString();
                    stObject.szDiscount = GetParmValue("Parameters.Pricing.Base.SubAssemblies.fPAKDiscount");
                    stObject.szNet = GetParmValuef("Parameters.Pricing.Base.SubAssemblies.fPAKFinalPrice").ToString();
                    stObject.szCNMultiplier = GetParmValuef("Parameters.Pricing.Base.fPAKMultiplier").ToString();
                    m_CurrentComponentPrices.Add(stObject);
                }

				// The packing material adder takes sub-position 1 of the packing group.
				if ((GetParmValue("Pricing.fPackingCharge") != "0") && (GetParmValue("Pricing.fPackingCharge") != ""))
				{
					stObject.szComponent = "Packing";
					stObject.nComponentSort = 3;
					stObject.nSubSort = 1;
					stObject.szSubComponent = "(+) Packing Material Adder";
					if (GetParmValue("Pricing.fPackingCharge") == "-1") stObject.szSubComponentCharge = "CF";
					else stObject.szSubComponentCharge = GetParmValue("Pricing.fPackingCharge");
					stObject.szCNPrice = "";
					stObject.szDiscount = "";
					stObject.szNet = "0";
					m_CurrentComponentPrices.Add(stObject);
				}

                // The packing box O-ring material adder takes sub-position 2 and is the last
                // packing row.
                if ((GetParmValue("Pricing.fPackingBoxORingCharge") != "0") && (GetParmValue("Pricing.fPackingBoxORingCharge") != ""))
                {
                    stObject.szComponent = "Packing";
                    stObject.nComponentSort = 3;
                    stObject.nSubSort = 2;
                    stObject.szSubComponent = "(+) Packing Box O-Ring Material Adder";
                    if (GetParmValue("Pricing.fPackingBoxORingCharge") == "-1") stObject.szSubComponentCharge = "CF";
                    else stObject.szSubComponentCharge = GetParmValue("Pricing.fPackingBoxORingCharge");
                    stObject.szCNPrice = "";
                    stObject.szDiscount = "";
                    stObject.szNet = "0";
                    m_CurrentComponentPrices.Add(stObject);
                }
				#endregion

				#region Actuator

                // The actuation header is group 5, and its label carries both the model and the
                // size. For example, model "87" and size "40" give "Actuation - [Model:87
                // Size:40]". Its values come from the ACT keys.
                if ((GetParmValue("Parameters.Pricing.Base.SubAssemblies.fACTListPrice") != "0") && (GetParmValue("Parameters.Pricing.Base.SubAssemblies.fACTListPrice") != ""))
                {
                    stObject.szComponent = "Actuation";
                    stObject.szComponent += " - [Model:";
                    // Model and size are two separate lookups, each given a primary key, an svs
                    // alternate and m_bFactory. Each value is appended after its own literal
                    // prefix.
                    stObject.szComponent += GetParmValue("Parameters.Sizing.ValveActuator.Actuator.sModel", "Parameters.Sizing.ValveActuator.Actuator.svsModel", m_bFactory);
                    stObject.szComponent += " Size:";
                    stObject.szComponent += GetParmValue("Parameters.Sizing.ValveActuator.Actuator.sSize", "Parameters.Sizing.ValveActuator.Actuator.svsSize", m_bFactory);
                    stObject.szComponent += "]";
                    stObject.nComponentSort = 5;
                    stObject.nSubSort = 0;
                    stObject.szSubComponent = "";
                    if (GetParmValue("Parameters.Pricing.Base.SubAssemblies.fACTListPrice") == "-1") stObject.szListPrice = "CF";
                    else stObject.szListPrice = GetParmValue("Parameters.Pricing.Base.SubAssemblies.fACTListPrice");
                    stObject.szSubComponentCharge = "";
                    stObject.szCNPrice = GetParmValuef("Parameters.Pricing.Base.SubAssemblies.fACTConsumerNet").ToString();
                    stObject.szDiscount = GetParmValue("Parameters.Pricing.Base.SubAssemblies.fACTDiscount");
                    stObject.szNet = GetParmValuef("Parameters.Pricing.Base.SubAssemblies.fACTFinalPrice").ToString();
                    stObject.szCNMultiplier = GetParmValuef("Parameters.Pricing.Base.fACTMultiplier").ToString();
                    m_CurrentComponentPrices.Add(stObject);
                }

                // The actuator base charge takes sub-position 1 of group 5. Its label is "(+) Base
                // Charge", without the word actuator.
                if ((GetParmValue("Pricing.fActuatorCharge") != "0") && (GetParmValue("Pricing.fActuatorCharge") != ""))
				{	
					stObject.szComponent = "Actuation";
					stObject.nComponentSort = 5;
					stObject.nSubSort = 1;
					stObject.szSubComponent = "(+) Base Charge";
					if (GetParmValue("Pricing.fActuatorCharge") == "-1") stObject.szSubComponentCharge = "CF";
					else stObject.szSubComponentCharge = GetParmValue("Pricing.fActuatorCharge");
					stObject.szCNPrice = "";
					stObject.szDiscount = "";
					stObject.szNet = "0";
					m_CurrentComponentPrices.Add(stObject);
				}

                // The mounting charge takes sub-position 2. A "-1" value gives CF in the charge
                // column.
                if ((GetParmValue("Pricing.fActuatorMountCharge") != "0") && (GetParmValue("Pricing.fActuatorMountCharge") != ""))
                {
                    stObject.szComponent = "Actuation";
                    stObject.nComponentSort = 5;
                    stObject.nSubSort = 2;
                    stObject.szSubComponent = "(+) Mounting Charge";
                    if (GetParmValue("Pricing.fActuatorMountCharge") == "-1") stObject.szSubComponentCharge = "CF";
                    else stObject.szSubComponentCharge = GetParmValue("Pricing.fActuatorMountCharge");
                    stObject.szCNPrice = "";
                    stObject.szDiscount = "";
                    stObject.szNet = "0";
                    m_CurrentComponentPrices.Add(stObject);
                }

				// The diaphragm material adder takes sub-position 3.
				if ((GetParmValue("Pricing.fDiaphragmMaterialCharge") != "0") && (GetParmValue("Pricing.fDiaphragmMaterialCharge") != ""))
				{
					stObject.szComponent = "Actuation";
					stObject.nComponentSort = 5;
					stObject.nSubSort = 3;
					stObject.szSubComponent = "(+) Diaphragm Material Adder";
					if (GetParmValue("Pricing.fDiaphragmMaterialCharge") == "-1") stObject.szSubComponentCharge = "CF";
					else stObject.szSubComponentCharge = GetParmValue("Pricing.fDiaphragmMaterialCharge");
					stObject.szCNPrice = "";
					stObject.szDiscount = "";
					stObject.szNet = "0";
					m_CurrentComponentPrices.Add(stObject);
				}

                // The yoke material adder takes sub-position 4.
                if ((GetParmValue("Pricing.fYokeMaterialCharge") != "0") && (GetParmValue("Pricing.fYokeMaterialCharge") != ""))
                {
                    stObject.szComponent = "Actuation";
                    stObject.nComponentSort = 5;
                    stObject.nSubSort = 4;
                    stObject.szSubComponent = "(+) Yoke Material Adder";
                    if (GetParmValue("Pricing.fYokeMaterialCharge") == "-1") stObject.szSubComponentCharge = "CF";
                    else stObject.szSubComponentCharge = GetParmValue("Pricing.fYokeMaterialCharge");
                    stObject.szCNPrice = "";
                    stObject.szDiscount = "";
                    stObject.szNet = "0";
                    m_CurrentComponentPrices.Add(stObject);
                }

                // The handwheel adder takes sub-position 5. The key spelling is fHandWheelCharge.
                if ((GetParmValue("Pricing.fHandWheelCharge") != "0") && (GetParmValue("Pricing.fHandWheelCharge") != ""))
                {
                    stObject.szComponent = "Actuation";
                    stObject.nComponentSort = 5;
                    stObject.nSubSort = 5;
                    stObject.szSubComponent = "(+) Handwheel Adder";
                    if (GetParmValue("Pricing.fHandWheelCharge") == "-1") stObject.szSubComponentCharge = "CF";
                    else stObject.szSubComponentCharge = GetParmValue("Pricing.fHandWheelCharge");
                    stObject.szCNPrice = "";
                    stObject.szDiscount = "";
                    stObject.szNet = "0";
                    m_CurrentComponentPrices.Add(stObject);
                }

                // The limit stops adder takes sub-position 6.
                if ((GetParmValue("Pricing.fLimitStopCharge") != "0") && (GetParmValue("Pricing.fLimitStopCharge") != ""))
                {
                    stObject.szComponent = "Actuation";
                    stObject.nComponentSort = 5;
                    stObject.nSubSort = 6;
                    stObject.szSubComponent = "(+) Limit Stops Adder";
                    if (GetParmValue("Pricing.fLimitStopCharge") == "-1") stObject.szSubComponentCharge = "CF";
                    else stObject.szSubComponentCharge = GetParmValue("Pricing.fLimitStopCharge");
                    stObject.szCNPrice = "";
                    stObject.szDiscount = "";
                    stObject.szNet = "0";
                    m_CurrentComponentPrices.Add(stObject);
                }

                // The adjustment adder takes sub-position 7 and reads fActuatorAdjustCharge.
                if ((GetParmValue("Pricing.fActuatorAdjustCharge") != "0") && (GetParmValue("Pricing.fActuatorAdjustCharge") != ""))
                {
                    stObject.szComponent = "Actuation";
                    stObject.nComponentSort = 5;
                    stObject.nSubSort = 7;
                    stObject.szSubComponent = "(+) Adjustment Adder";
                    if (GetParmValue("Pricing.fActuatorAdjustCharge") == "-1") stObject.szSubComponentCharge = "CF";
                    else stObject.szSubComponentCharge = GetParmValue("Pricing.fActuatorAdjustCharge");
                    stObject.szCNPrice = "";
                    stObject.szDiscount = "";
                    stObject.szNet = "0";
                    m_CurrentComponentPrices.Add(stObject);
                }

                // The cylinder tube material adder takes sub-position 8.
                if ((GetParmValue("Pricing.fCylinderMaterialCharge") != "0") && (GetParmValue("Pricing.fCylinderMaterialCharge") != ""))
                {
                    stObject.szComponent = "Actuation";
                    stObject.nComponentSort = 5;
                    stObject.nSubSort = 8;
                    stObject.szSubComponent = "(+) Cylinder Tube Material Adder";
                    if (GetParmValue("Pricing.fCylinderMaterialCharge") == "-1") stObject.szSubComponentCharge = "CF";
                    else stObject.szSubComponentCharge = GetParmValue("Pricing.fCylinderMaterialCharge");
                    stObject.szCNPrice = "";
                    stObject.szDiscount = "";
                    stObject.szNet = "0";
                    m_CurrentComponentPrices.Add(stObject);
                }

                // The low temperature adder takes sub-position 9. Its key carries no actuator
                // prefix.
                if ((GetParmValue("Pricing.fLowTemperatureCharge") != "0") && (GetParmValue("Pricing.fLowTemperatureCharge") != ""))
                {
                    stObject.szComponent = "Actuation";
                    stObject.nComponentSort = 5;
                    stObject.nSubSort = 9;
                    stObject.szSubComponent = "(+) Low Temperature Adder";
                    if (GetParmValue("Pricing.fLowTemperatureCharge") == "-1") stObject.szSubComponentCharge = "CF";
                    else stObject.szSubComponentCharge = GetParmValue("Pricing.fLowTemperatureCharge");
                    stObject.szCNPrice = "";
                    stObject.szDiscount = "";
                    stObject.szNet = "0";
                    m_CurrentComponentPrices.Add(stObject);
                }

                // The key fBoltingMaterialCharge feeds the actuation group's bolting row at
                // sub-position 10. It is separate from the body bolting keys.
                if ((GetParmValue("Pricing.fBoltingMaterialCharge") != "0") && (GetParmValue("Pricing.fBoltingMaterialCharge") != ""))
                {
                    stObject.szComponent = "Actuation";
                    stObject.nComponentSort = 5;
                    stObject.nSubSort = 10;
                    stObject.szSubComponent = "(+) Bolting Material Adder";
                    if (GetParmValue("Pricing.fBoltingMaterialCharge") == "-1") stObject.szSubComponentCharge = "CF";
                    else stObject.szSubComponentCharge = GetParmValue("Pricing.fBoltingMaterialCharge");
                    stObject.szCNPrice = "";
                    stObject.szDiscount = "";
                    stObject.szNet = "0";
                    m_CurrentComponentPrices.Add(stObject);
                }

                // The key fAirConnectionCharge is labelled "(+) Pneumatic Connection Adder" at
                // sub-position 11. The positioner group uses the same label text under group 7.
                if ((GetParmValue("Pricing.fAirConnectionCharge") != "0") && (GetParmValue("Pricing.fAirConnectionCharge") != ""))
                {
                    stObject.szComponent = "Actuation";
                    stObject.nComponentSort = 5;
                    stObject.nSubSort = 11;
                    stObject.szSubComponent = "(+) Pneumatic Connection Adder";
                    if (GetParmValue("Pricing.fAirConnectionCharge") == "-1") stObject.szSubComponentCharge = "CF";
                    else stObject.szSubComponentCharge = GetParmValue("Pricing.fAirConnectionCharge");
                    stObject.szCNPrice = "";
                    stObject.szDiscount = "";
                    stObject.szNet = "0";
                    m_CurrentComponentPrices.Add(stObject);
                }

                // The actuator protection adder takes sub-position 12. Its label matches the
                // positioner's protection row, and only the group number tells them apart.
                if ((GetParmValue("Pricing.fActuatorProtectCharge") != "0") && (GetParmValue("Pricing.fActuatorProtectCharge") != ""))
                {
                    stObject.szComponent = "Actuation";
                    stObject.nComponentSort = 5;
                    stObject.nSubSort = 12;
                    stObject.szSubComponent = "(+) Protection Adder";
                    if (GetParmValue("Pricing.fActuatorProtectCharge") == "-1") stObject.szSubComponentCharge = "CF";
                    else stObject.szSubComponentCharge = GetParmValue("Pricing.fActuatorProtectCharge");
                    stObject.szCNPrice = "";
                    stObject.szDiscount = "";
                    stObject.szNet = "0";
                    m_CurrentComponentPrices.Add(stObject);
                }

                // The compliance adder takes sub-position 13.
                if ((GetParmValue("Pricing.fActuatorComplianceCharge") != "0") && (GetParmValue("Pricing.fActuatorComplianceCharge") != ""))
                {
                    stObject.szComponent = "Actuation";
                    stObject.nComponentSort = 5;
                    stObject.nSubSort = 13;
                    stObject.szSubComponent = "(+) Compliance Adder";
                    if (GetParmValue("Pricing.fActuatorComplianceCharge") == "-1") stObject.szSubComponentCharge = "CF";
                    else stObject.szSubComponentCharge = GetParmValue("Pricing.fActuatorComplianceCharge");
                    stObject.szCNPrice = "";
                    stObject.szDiscount = "";
                    stObject.szNet = "0";
                    m_CurrentComponentPrices.Add(stObject);
                }

                // The actuator ITP adder takes sub-position 14 inside the actuation group.
                if ((GetParmValue("Pricing.fActuatorITPCharge") != "0") && (GetParmValue("Pricing.fActuatorITPCharge") != ""))
                {
                    stObject.szComponent = "Actuation";
                    stObject.nComponentSort = 5;
                    stObject.nSubSort = 14;
                    stObject.szSubComponent = "(+) ITP Adder";
                    if (GetParmValue("Pricing.fActuatorITPCharge") == "-1") stObject.szSubComponentCharge = "CF";
                    else stObject.szSubComponentCharge = GetParmValue("Pricing.fActuatorITPCharge");
                    stObject.szCNPrice = "";
                    stObject.szDiscount = "";
                    stObject.szNet = "0";
                    m_CurrentComponentPrices.Add(stObject);
                }

                // The painting adder takes sub-position 15.
                if ((GetParmValue("Pricing.fActuatorPaintCharge") != "0") && (GetParmValue("Pricing.fActuatorPaintCharge") != ""))
                {
                    stObject.szComponent = "Actuation";
                    stObject.nComponentSort = 5;
                    stObject.nSubSort = 15;
                    stObject.szSubComponent = "(+) Painting Adder";
                    if (GetParmValue("Pricing.fActuatorPaintCharge") == "-1") stObject.szSubComponentCharge = "CF";
                    else stObject.szSubComponentCharge = GetParmValue("Pricing.fActuatorPaintCharge");
                    stObject.szCNPrice = "";
                    stObject.szDiscount = "";
                    stObject.szNet = "0";
                    m_CurrentComponentPrices.Add(stObject);
                }

                // The volume chamber adder at sub-position 16 is the last actuation row.
                if ((GetParmValue("Pricing.fVolumeChamberCharge") != "0") && (GetParmValue("Pricing.fVolumeChamberCharge") != ""))
                {
                    stObject.szComponent = "Actuation";
                    stObject.nComponentSort = 5;
                    stObject.nSubSort = 16;
                    stObject.szSubComponent = "(+) Volume Chamber Adder";
                    if (GetParmValue("Pricing.fVolumeChamberCharge") == "-1") stObject.szSubComponentCharge = "CF";
                    else stObject.szSubComponentCharge = GetParmValue("Pricing.fVolumeChamberCharge");
                    stObject.szCNPrice = "";
                    stObject.szDiscount = "";
                    stObject.szNet = "0";
                    m_CurrentComponentPrices.Add(stObject);
                }
				#endregion

				#region Volume Tank

                // The volume tank header is group 6. Its values come from the Pricing.VolumeTank
                // keys, while the multiplier is read from the Parameters.Pricing.Base path.
                if ((GetParmValue("Pricing.VolumeTank.fListPrice") != "0") && (GetParmValue("Pricing.VolumeTank.fListPrice") != ""))
                {
                    stObject.szComponent = "Volume Tank";
                    stObject.szComponent += " - [";
                    stObject.szComponent += GetPositionerModel();
                    stObject.szComponent += "]";
                    stObject.nComponentSort = 6;
                    stObject.nSubSort = 0;
                    stObject.szSubComponent = "";
                    if (GetParmValue("Pricing.VolumeTank.fListPrice") == "-1") stObject.szListPrice = "CF";
                    else stObject.szListPrice = GetParmValue("Pricing.VolumeTank.fListPrice");
                    stObject.szSubComponentCharge = "";
                    stObject.szCNPrice = GetParmValuef("Pricing.VolumeTank.fConsumerNet").ToString();
                    stObject.szDiscount = GetParmValue("Pricing.VolumeTank.fDiscount");
                    stObject.szNet = GetParmValuef("Pricing.VolumeTank.fFinalPrice").ToString();
                    stObject.szCNMultiplier = GetParmValuef("Parameters.Pricing.Base.fVolumeTankMultiplier").ToString();
                    m_CurrentComponentPrices.Add(stObject);
                }

                // The volume tank base charge takes sub-position 1 of group 6.
                if ((GetParmValue("Pricing.fVolumeTankCharge") != "0") && (GetParmValue("Pricing.fVolumeTankCharge") != ""))
                {
                    stObject.szComponent = "Volume Tank";
                    stObject.nComponentSort = 6;
                    stObject.nSubSort = 1;
                    stObject.szSubComponent = "(+) Volume Tank Base Charge";
                    if (GetParmValue("Pricing.fVolumeTankCharge") == "-1") stObject.szSubComponentCharge = "CF";
                    else stObject.szSubComponentCharge = GetParmValue("Pricing.fVolumeTankCharge");
                    stObject.szCNPrice = "";
                    stObject.szDiscount = "";
                    stObject.szNet = "0";
                    m_CurrentComponentPrices.Add(stObject);
                }
				#endregion

                // The positioner header is group 7. It is gated on the accessory list price
                // fPOSListPrice, and its label uses GetPositionerModel instead of a parameter
                // lookup. For example, a returned model "DVC" gives "Positioner - [DVC]".
                if ((GetParmValue("Parameters.Pricing.Base.Accessories.fPOSListPrice") != "0") && (GetParmValue("Parameters.Pricing.Base.Accessories.fPOSListPrice") != ""))
				{
					stObject.szComponent = "Positioner";
					stObject.szComponent += " - [";
					stObject.szComponent += GetPositionerModel();
					stObject.szComponent += "]";
					stObject.nComponentSort = 7;
					stObject.nSubSort = 0;
					stObject.szSubComponent = "";
					if (GetParmValue("Parameters.Pricing.Base.Accessories.fPOSListPrice") == "-1") stObject.szListPrice = "CF";
                    else stObject.szListPrice = GetParmValue("Parameters.Pricing.Base.Accessories.fPOSListPrice");
					stObject.szSubComponentCharge = "";
					stObject.szCNPrice = GetParmValuef("Parameters.Pricing.Base.Accessories.fPOSConsumerNet").ToString();
					stObject.szDiscount = GetParmValue("Parameters.Pricing.Base.Accessories.fPOSDiscount");
					stObject.szNet = GetParmValuef("Parameters.Pricing.Base.Accessories.fPOSFinalPrice").ToString();
					stObject.szCNMultiplier = GetParmValuef("Parameters.Pricing.Base.fPOSMultiplier").ToString();
					m_CurrentComponentPrices.Add(stObject);
				}

                if ((GetParmValue("Parameters.Pricing.Base.Accessories.fPOSListPrice") != "0") && (GetParmValue("Parameters.Pricing.Base.Accessories.fPOSListPrice") != ""))
				{
					stObject.szComponent = "Positioner";
					stObject.nComponentSort = 7;
                    stObject.nSubSort = 1;
                    stObject.szSubComponent = "(+) Positioner Base Charge";
					if (GetParmValue("Pricing.fPositionerCharge") == "-1") stObject.szSubComponentCharge = "CF";
					else stObject.szSubComponentCharge = GetParmValue("Pricing.fPositionerCharge");
					stObject.szCNPrice = "";
					stObject.szDiscount = "";
					stObject.szNet = "0";
					m_CurrentComponentPrices.Add(stObject);
				}

                // The remote mount charge takes sub-position 2 of the positioner group.
                if ((GetParmValue("Pricing.fPositionerRemoteMountCharge") != "0") && (GetParmValue("Pricing.fPositionerRemoteMountCharge") != ""))
                {
                    stObject.szComponent = "Positioner";
                    stObject.nComponentSort = 7;
                    stObject.nSubSort = 2;
                    stObject.szSubComponent = "(+) Positioner Remote Mount Charge";
                    if (GetParmValue("Pricing.fPositionerRemoteMountCharge") == "-1") stObject.szSubComponentCharge = "CF";
                    else stObject.szSubComponentCharge = GetParmValue("Pricing.fPositionerRemoteMountCharge");
                    stObject.szCNPrice = "";
                    stObject.szDiscount = "";
                    stObject.szNet = "0";
                    m_CurrentComponentPrices.Add(stObject);
                }

				// The diagnostic level adder takes sub-position 3.
				if ((GetParmValue("Pricing.fPositionerDiagnosticLevelCharge") != "0") && (GetParmValue("Pricing.fPositionerDiagnosticLevelCharge") != ""))
				{
					stObject.szComponent = "Positioner";
					stObject.nComponentSort = 7;
					stObject.nSubSort = 3;
					stObject.szSubComponent = "(+) Diagnostic Level Adder";
					if (GetParmValue("Pricing.fPositionerDiagnosticLevelCharge") == "-1") stObject.szSubComponentCharge = "CF";
					else stObject.szSubComponentCharge = GetParmValue("Pricing.fPositionerDiagnosticLevelCharge");
					stObject.szCNPrice = "";
					stObject.szDiscount = "";
					stObject.szNet = "0";
					m_CurrentComponentPrices.Add(stObject);
				}

				// The pneumatic train adder takes sub-position 4.
				if ((GetParmValue("Pricing.fPositionerPneumaticTrainCharge") != "0") && (GetParmValue("Pricing.fPositionerPneumaticTrainCharge") != ""))
				{
					stObject.szComponent = "Positioner";
					stObject.nComponentSort = 7;
					stObject.nSubSort = 4;
					stObject.szSubComponent = "(+) Pneumatic Train Adder";
					if (GetParmValue("Pricing.fPositionerPneumaticTrainCharge") == "-1") stObject.szSubComponentCharge = "CF";
					else stObject.szSubComponentCharge = GetParmValue("Pricing.fPositionerPneumaticTrainCharge");
					stObject.szCNPrice = "";
					stObject.szDiscount = "";
					stObject.szNet = "0";
					m_CurrentComponentPrices.Add(stObject);
				}

				// The display adder takes sub-position 5.
				if ((GetParmValue("Pricing.fPositionerDisplayCharge") != "0") && (GetParmValue("Pricing.fPositionerDisplayCharge") != ""))
				{
					stObject.szComponent = "Positioner";
					stObject.nComponentSort = 7;
					stObject.nSubSort = 5;
					stObject.szSubComponent = "(+) Positioner Display Adder";
					if (GetParmValue("Pricing.fPositionerDisplayCharge") == "-1") stObject.szSubComponentCharge = "CF";
					else stObject.szSubComponentCharge = GetParmValue("Pricing.fPositionerDisplayCharge");
					stObject.szCNPrice = "";
					stObject.szDiscount = "";
					stObject.szNet = "0";
					m_CurrentComponentPrices.Add(stObject);
				}

                // The key fPositionerOptionBoardCharge is labelled "(+) Transmit/Switches Adder"
                // at sub-position 6.
                if ((GetParmValue("Pricing.fPositionerOptionBoardCharge") != "0") && (GetParmValue("Pricing.fPositionerOptionBoardCharge") != ""))
                {
                    stObject.szComponent = "Positioner";
                    stObject.nComponentSort = 7;
                    stObject.nSubSort = 6;
                    stObject.szSubComponent = "(+) Transmit/Switches Adder";
                    if (GetParmValue("Pricing.fPositionerOptionBoardCharge") == "-1") stObject.szSubComponentCharge = "CF";
                    else stObject.szSubComponentCharge = GetParmValue("Pricing.fPositionerOptionBoardCharge");
                    stObject.szCNPrice = "";
                    stObject.szDiscount = "";
                    stObject.szNet = "0";
                    m_CurrentComponentPrices.Add(stObject);
                }

                // The firmware download adder takes sub-position 7.
                if ((GetParmValue("Pricing.fPositionerFirmwareDownloadCharge") != "0") && (GetParmValue("Pricing.fPositionerFirmwareDownloadCharge") != ""))
                {
                    stObject.szComponent = "Positioner";
                    stObject.nComponentSort = 7;
                    stObject.nSubSort = 7;
                    stObject.szSubComponent = "(+) Firmware Download Adder";
                    if (GetParmValue("Pricing.fPositionerFirmwareDownloadCharge") == "-1") stObject.szSubComponentCharge = "CF";
                    else stObject.szSubComponentCharge = GetParmValue("Pricing.fPositionerFirmwareDownloadCharge");
                    stObject.szCNPrice = "";
                    stObject.szDiscount = "";
                    stObject.szNet = "0";
                    m_CurrentComponentPrices.Add(stObject);
                }

                // The electrical connection adder takes sub-position 8.
                if ((GetParmValue("Pricing.fPositionerElectConnectionCharge") != "0") && (GetParmValue("Pricing.fPositionerElectConnectionCharge") != ""))
                {
                    stObject.szComponent = "Positioner";
                    stObject.nComponentSort = 7;
                    stObject.nSubSort = 8;
                    stObject.szSubComponent = "(+) Electrical Connection Adder";
                    if (GetParmValue("Pricing.fPositionerElectConnectionCharge") == "-1") stObject.szSubComponentCharge = "CF";
                    else stObject.szSubComponentCharge = GetParmValue("Pricing.fPositionerElectConnectionCharge");
                    stObject.szCNPrice = "";
                    stObject.szDiscount = "";
                    stObject.szNet = "0";
                    m_CurrentComponentPrices.Add(stObject);
                }

                // The positioner's pneumatic connection row takes sub-position 9. It reads
                // fPositionerAirConnectionCharge, not the actuator's fAirConnectionCharge.
                if ((GetParmValue("Pricing.fPositionerAirConnectionCharge") != "0") && (GetParmValue("Pricing.fPositionerAirConnectionCharge") != ""))
                {
                    stObject.szComponent = "Positioner";
                    stObject.nComponentSort = 7;
                    stObject.nSubSort = 9;
                    stObject.szSubComponent = "(+) Pneumatic Connection Adder";
                    if (GetParmValue("Pricing.fPositionerAirConnectionCharge") == "-1") stObject.szSubComponentCharge = "CF";
                    else stObject.szSubComponentCharge = GetParmValue("Pricing.fPositionerAirConnectionCharge");
                    stObject.szCNPrice = "";
                    stObject.szDiscount = "";
                    stObject.szNet = "0";
                    m_CurrentComponentPrices.Add(stObject);
                }

                // The pneumatic capacity adder takes sub-position 10. Its key,
                // fPneumaticCapacityCharge, has no positioner prefix.
                if ((GetParmValue("Pricing.fPneumaticCapacityCharge") != "0") && (GetParmValue("Pricing.fPneumaticCapacityCharge") != ""))
                {
                    stObject.szComponent = "Positioner";
                    stObject.nComponentSort = 7;
                    stObject.nSubSort = 10;
                    stObject.szSubComponent = "(+) Pneumatic Capacity Adder";
                    if (GetParmValue("Pricing.fPneumaticCapacityCharge") == "-1") stObject.szSubComponentCharge = "CF";
                    else stObject.szSubComponentCharge = GetParmValue("Pricing.fPneumaticCapacityCharge");
                    stObject.szCNPrice = "";
                    stObject.szDiscount = "";
                    stObject.szNet = "0";
                    m_CurrentComponentPrices.Add(stObject);
                }

                // The modular bypass adder takes sub-position 11.
                if ((GetParmValue("Pricing.fPositionerModularBypassCharge") != "0") && (GetParmValue("Pricing.fPositionerModularBypassCharge") != ""))
                {
                    stObject.szComponent = "Positioner";
                    stObject.nComponentSort = 7;
                    stObject.nSubSort = 11;
                    stObject.szSubComponent = "(+) Modular Bypass Adder";
                    if (GetParmValue("Pricing.fPositionerModularBypassCharge") == "-1") stObject.szSubComponentCharge = "CF";
                    else stObject.szSubComponentCharge = GetParmValue("Pricing.fPositionerModularBypassCharge");
                    stObject.szCNPrice = "";
                    stObject.szDiscount = "";
                    stObject.szNet = "0";
                    m_CurrentComponentPrices.Add(stObject);
                }

                // The cam characteristic adder takes sub-position 12.
                if ((GetParmValue("Pricing.fPositionerCamCharacterCharge") != "0") && (GetParmValue("Pricing.fPositionerCamCharacterCharge") != ""))
                {
                    stObject.szComponent = "Positioner";
                    stObject.nComponentSort = 7;
                    stObject.nSubSort = 12;
                    stObject.szSubComponent = "(+) Cam Characteristic Adder";
                    if (GetParmValue("Pricing.fPositionerCamCharacterCharge") == "-1") stObject.szSubComponentCharge = "CF";
                    else stObject.szSubComponentCharge = GetParmValue("Pricing.fPositionerCamCharacterCharge");
                    stObject.szCNPrice = "";
                    stObject.szDiscount = "";
                    stObject.szNet = "0";
                    m_CurrentComponentPrices.Add(stObject);
                }

                // The key fGaugesCharge gives the positioner gauges row. The airset gauge rows
                // further down use their own keys.
                if ((GetParmValue("Pricing.fGaugesCharge") != "0") && (GetParmValue("Pricing.fGaugesCharge") != ""))
                {
                    stObject.szComponent = "Positioner";
                    stObject.nComponentSort = 7;
                    stObject.nSubSort = 13;
                    stObject.szSubComponent = "(+) Gauges Adder";
                    if (GetParmValue("Pricing.fGaugesCharge") == "-1") stObject.szSubComponentCharge = "CF";
                    else stObject.szSubComponentCharge = GetParmValue("Pricing.fGaugesCharge");
                    stObject.szCNPrice = "";
                    stObject.szDiscount = "";
                    stObject.szNet = "0";
                    m_CurrentComponentPrices.Add(stObject);
                }

                // The mount kit charge is separate from the mount charge checked below, so both
                // rows can appear together.
                if ((GetParmValue("Pricing.fPositionerMountKitCharge") != "0") && (GetParmValue("Pricing.fPositionerMountKitCharge") != ""))
                {
                    stObject.szComponent = "Positioner";
                    stObject.nComponentSort = 7;
                    stObject.nSubSort = 15;
                    stObject.szSubComponent = "(+)Positioner Mount Kit Charge";
                    if (GetParmValue("Pricing.fPositionerMountKitCharge") == "-1") stObject.szSubComponentCharge = "CF";
                    else stObject.szSubComponentCharge = GetParmValue("Pricing.fPositionerMountKitCharge");
                    stObject.szCNPrice = "";
                    stObject.szDiscount = "";
                    stObject.szNet = "0";
                    m_CurrentComponentPrices.Add(stObject);
                }

                // The integrated magnet adder takes sub-position 16.
                if ((GetParmValue("Pricing.fIntegratedMagnetCharge") != "0") && (GetParmValue("Pricing.fIntegratedMagnetCharge") != ""))
                {
                    stObject.szComponent = "Positioner";
                    stObject.nComponentSort = 7;
                    stObject.nSubSort = 16;
                    stObject.szSubComponent = "(+) Integrated Magnet Adder";
                    if (GetParmValue("Pricing.fIntegratedMagnetCharge") == "-1") stObject.szSubComponentCharge = "CF";
                    else stObject.szSubComponentCharge = GetParmValue("Pricing.fIntegratedMagnetCharge");
                    stObject.szCNPrice = "";
                    stObject.szDiscount = "";
                    stObject.szNet = "0";
                    m_CurrentComponentPrices.Add(stObject);
                }

				// The positioner mount charge reads fPositionerMountCharge at sub-position 17.
				if ((GetParmValue("Pricing.fPositionerMountCharge") != "0") && (GetParmValue("Pricing.fPositionerMountCharge") != ""))
				{
					stObject.szComponent = "Positioner";
					stObject.nComponentSort = 7;
					stObject.nSubSort = 17;
					stObject.szSubComponent = "(+) Positioner Mount Charge";
					if (GetParmValue("Pricing.fPositionerMountCharge") == "-1") stObject.szSubComponentCharge = "CF";
					else stObject.szSubComponentCharge = GetParmValue("Pricing.fPositionerMountCharge");
					stObject.szCNPrice = "";
					stObject.szDiscount = "";
					stObject.szNet = "0";
					m_CurrentComponentPrices.Add(stObject);
				}

                // The positioner protection adder takes sub-position 18.
                if ((GetParmValue("Pricing.fPositionerProtectionCharge") != "0") && (GetParmValue("Pricing.fPositionerProtectionCharge") != ""))
                {
                    stObject.szComponent = "Positioner";
                    stObject.nComponentSort = 7;
                    stObject.nSubSort = 18;
                    stObject.szSubComponent = "(+) Protection Adder";
                    if (GetParmValue("Pricing.fPositionerProtectionCharge") == "-1") stObject.szSubComponentCharge = "CF";
                    else stObject.szSubComponentCharge = GetParmValue("Pricing.fPositionerProtectionCharge");
                    stObject.szCNPrice = "";
                    stObject.szDiscount = "";
                    stObject.szNet = "0";
                    m_CurrentComponentPrices.Add(stObject);
                }

                // The positioner compliance adder takes sub-position 19.
                if ((GetParmValue("Pricing.fPositionerComplianceCharge") != "0") && (GetParmValue("Pricing.fPositionerComplianceCharge") != ""))
                {
                    stObject.szComponent = "Positioner";
                    stObject.nComponentSort = 7;
                    stObject.nSubSort = 19;
                    stObject.szSubComponent = "(+) Compliance Adder";
                    if (GetParmValue("Pricing.fPositionerComplianceCharge") == "-1") stObject.szSubComponentCharge = "CF";
                    else stObject.szSubComponentCharge = GetParmValue("Pricing.fPositionerComplianceCharge");
                    stObject.szCNPrice = "";
                    stObject.szDiscount = "";
                    stObject.szNet = "0";
                    m_CurrentComponentPrices.Add(stObject);
                }

                if ((GetParmValue("Pricing.fPositionerITPCharge") != "0") && (GetParmValue("Pricing.fPositionerITPCharge") != ""))
                {
                    stObject.szComponent = "ITP";
                    stObject.nComponentSort = 7;
                    stObject.nSubSort = 20;
                    stObject.szSubComponent = "(+) ITP Adder";
                    if (GetParmValue("Pricing.fPositionerITPCharge") == "-1") stObject.szSubComponentCharge = "CF";
                    else stObject.szSubComponentCharge = GetParmValue("Pricing.fPositionerITPCharge");
                    stObject.szCNPrice = "";
                    stObject.szDiscount = "";
                    stObject.szNet = "0";
                    m_CurrentComponentPrices.Add(stObject);
                }

                if ((GetParmValue("Pricing.fPositionerPaintCharge") != "0") && (GetParmValue("Pricing.fPositionerPaintCharge") != ""))
                {
                    stObject.szComponent = "ITP";
                    stObject.nComponentSort = 7;
                    stObject.nSubSort = 21;
                    stObject.szSubComponent = "(+) Painting Adder";
                    if (GetParmValue("Pricing.fPositionerPaintCharge") == "-1") stObject.szSubComponentCharge = "CF";
                    else stObject.szSubComponentCharge = GetParmValue("Pricing.fPositionerPaintCharge");
                    stObject.szCNPrice = "";
                    stObject.szDiscount = "";
                    stObject.szNet = "0";
                    m_CurrentComponentPrices.Add(stObject);
                }

                // The positioner airset header is group 8. Unlike the positioner header, its label
                // has no bracketed model. It reads the Pricing.Base.Accessories POSAirset keys.
                if ((GetParmValue("Pricing.Base.Accessories.fPOSAirsetListPrice") != "0") && (GetParmValue("Pricing.Base.Accessories.fPOSAirsetListPrice") != ""))
                {
                    stObject.szComponent = "Positioner Airset";
                    stObject.nComponentSort = 8;
                    stObject.nSubSort = 0;
                    stObject.szSubComponent = "";
                    if (GetParmValue("Pricing.Base.Accessories.fPOSAirsetListPrice") == "-1") stObject.szListPrice = "CF";
                    else stObject.szListPrice = GetParmValue("Pricing.Base.Accessories.fPOSAirsetListPrice");
                    stObject.szSubComponentCharge = "";
                    stObject.szCNPrice = GetParmValuef("Pricing.Base.Accessories.fPOSAirsetConsumerNet").ToString();
                    stObject.szDiscount = GetParmValue("Pricing.Base.Accessories.fPOSAirsetDiscount");
                    stObject.szNet = GetParmValuef("Pricing.Base.Accessories.fPOSAirsetFinalPrice").ToString();
                    stObject.szCNMultiplier = GetParmValuef("Parameters.Pricing.Base.fPOSAirsetMultiplier").ToString();
                    m_CurrentComponentPrices.Add(stObject);
                }

                // The airset base charge takes sub-position 1 of group 8.
                if ((GetParmValue("Pricing.fPositionerAirsetCharge") != "0") && (GetParmValue("Pricing.fPositionerAirsetCharge") != ""))
				{
					stObject.szComponent = "Positioner Airset";
					stObject.nComponentSort = 8;
					stObject.nSubSort = 1;
					stObject.szSubComponent = "(+) Airset Base Charge";
					if (GetParmValue("Pricing.fPositionerAirsetCharge") == "-1") stObject.szSubComponentCharge = "CF";
					else stObject.szSubComponentCharge = GetParmValue("Pricing.fPositionerAirsetCharge");
					stObject.szCNPrice = "";
					stObject.szDiscount = "";
					stObject.szNet = "0";
					m_CurrentComponentPrices.Add(stObject);
				}

				// The airset gauge adder takes sub-position 2.
				if ((GetParmValue("Pricing.fPositionerAirsetGaugeCharge") != "0") && (GetParmValue("Pricing.fPositionerAirsetGaugeCharge") != ""))
				{
					stObject.szComponent = "Positioner Airset";
					stObject.nComponentSort = 8;
					stObject.nSubSort = 2;
					stObject.szSubComponent = "(+) Airset Gauge Adder";
					if (GetParmValue("Pricing.fPositionerAirsetGaugeCharge") == "-1") stObject.szSubComponentCharge = "CF";
					else stObject.szSubComponentCharge = GetParmValue("Pricing.fPositionerAirsetGaugeCharge");
					stObject.szCNPrice = "";
					stObject.szDiscount = "";
					stObject.szNet = "0";
					m_CurrentComponentPrices.Add(stObject);
				}

				// The airset mounting charge takes sub-position 3.
				if ((GetParmValue("Pricing.fPositionerAirsetMountCharge") != "0") && (GetParmValue("Pricing.fPositionerAirsetMountCharge") != ""))
				{
					stObject.szComponent = "Positioner Airset";
					stObject.nComponentSort = 8;
					stObject.nSubSort = 3;
					stObject.szSubComponent = "(+) Airset Mounting Charge";
					if (GetParmValue("Pricing.fPositionerAirsetMountCharge") == "-1") stObject.szSubComponentCharge = "CF";
					else stObject.szSubComponentCharge = GetParmValue("Pricing.fPositionerAirsetMountCharge");
					stObject.szCNPrice = "";
					stObject.szDiscount = "";
					stObject.szNet = "0";
					m_CurrentComponentPrices.Add(stObject);
				}

                // The transducer header is group 9, labelled with the transducer model in
                // brackets. It uses the TRN accessory keys for list price, consumer net, discount,
                // net and multiplier.
                if ((GetParmValue("Parameters.Pricing.Base.Accessories.fTRNListPrice") != "0") && (GetParmValue("Parameters.Pricing.Base.Accessories.fTRNListPrice") != ""))
                {
                    stObject.szComponent = "Transducer";
                    stObject.szComponent += " - [";
                    // This model lookup passes a configuration key and a short alternate key,
                    // Transducer.svsModel, together with m_bFactory.
                    stObject.szComponent += GetParmValue("Parameters.Configuration.Accessories.Transducer.sModel", "Transducer.svsModel", m_bFactory);
                    stObject.szComponent += "]";
                    stObject.nComponentSort = 9;
                    stObject.nSubSort = 0;
                    stObject.szSubComponent = "";
                    if (GetParmValue("Parameters.Pricing.Base.Accessories.fTRNListPrice") == "-1") stObject.szListPrice = "CF";
                    else stObject.szListPrice = GetParmValue("Parameters.Pricing.Base.Accessories.fTRNListPrice");
                    stObject.szSubComponentCharge = "";
                    stObject.szCNPrice = GetParmValuef("Parameters.Pricing.Base.Accessories.fTRNConsumerNet").ToString();
                    stObject.szDiscount = GetParmValue("Parameters.Pricing.Base.Accessories.fTRNDiscount");
                    stObject.szNet = GetParmValuef("Parameters.Pricing.Base.Accessories.fTRNFinalPrice").ToString();
                    stObject.szCNMultiplier = GetParmValuef("Parameters.Pricing.Base.fTRNMultiplier").ToString();
                    m_CurrentComponentPrices.Add(stObject);
                }

                // The transducer base charge takes sub-position 1.
                if ((GetParmValue("Pricing.fTransducerCharge") != "0") && (GetParmValue("Pricing.fTransducerCharge") != ""))
                {
                    stObject.szComponent = "Transducer";
                    stObject.nComponentSort = 9;
                    stObject.nSubSort = 1;
                    stObject.szSubComponent = "(+) Transducer Base Charge";
                    if (GetParmValue("Pricing.fTransducerCharge") == "-1") stObject.szSubComponentCharge = "CF";
                    else stObject.szSubComponentCharge = GetParmValue("Pricing.fTransducerCharge");
                    stObject.szCNPrice = "";
                    stObject.szDiscount = "";
                    stObject.szNet = "0";
                    m_CurrentComponentPrices.Add(stObject);
                }

				// The transducer mounting charge takes sub-position 2.
				if ((GetParmValue("Pricing.fTransducerMountCharge") != "0") && (GetParmValue("Pricing.fTransducerMountCharge") != ""))
				{
					stObject.szComponent = "Transducer";
					stObject.nComponentSort = 9;
					stObject.nSubSort = 2;
					stObject.szSubComponent = "(+) Transducer Mounting Charge";
					if (GetParmValue("Pricing.fTransducerMountCharge") == "-1") stObject.szSubComponentCharge = "CF";
					else stObject.szSubComponentCharge = GetParmValue("Pricing.fTransducerMountCharge");
					stObject.szCNPrice = "";
					stObject.szDiscount = "";
					stObject.szNet = "0";
					m_CurrentComponentPrices.Add(stObject);
				}

                // The remote mount charge takes sub-position 3. It reads
                // fTransducerRemMountCharge, which is separate from the mounting charge.
                if ((GetParmValue("Pricing.fTransducerRemMountCharge") != "0") && (GetParmValue("Pricing.fTransducerRemMountCharge") != ""))
                {
                    stObject.szComponent = "Transducer";
                    stObject.nComponentSort = 9;
                    stObject.nSubSort = 3;
                    stObject.szSubComponent = "(+) Transducer Remote Mount Charge";
                    if (GetParmValue("Pricing.fTransducerRemMountCharge") == "-1") stObject.szSubComponentCharge = "CF";
                    else stObject.szSubComponentCharge = GetParmValue("Pricing.fTransducerRemMountCharge");
                    stObject.szCNPrice = "";
                    stObject.szDiscount = "";
                    stObject.szNet = "0";
                    m_CurrentComponentPrices.Add(stObject);
                }

                // The transducer airset header is group 10, with no model in its label. It reads
                // the TRNAirset keys.
                if ((GetParmValue("Pricing.Base.Accessories.fTRNAirsetListPrice") != "0") && (GetParmValue("Pricing.Base.Accessories.fTRNAirsetListPrice") != ""))
                {
                    stObject.szComponent = "Transducer Airset";
                    stObject.nComponentSort = 10;
                    stObject.nSubSort = 0;
                    stObject.szSubComponent = "";
                    if (GetParmValue("Pricing.Base.Accessories.fTRNAirsetListPrice") == "-1") stObject.szListPrice = "CF";
                    else stObject.szListPrice = GetParmValue("Pricing.Base.Accessories.fTRNAirsetListPrice");
                    stObject.szSubComponentCharge = "";
                    stObject.szCNPrice = GetParmValuef("Pricing.Base.Accessories.fTRNAirsetConsumerNet").ToString();
                    stObject.szDiscount = GetParmValue("Pricing.Base.Accessories.fTRNAirsetDiscount");
                    stObject.szNet = GetParmValuef("Pricing.Base.Accessories.fTRNAirsetFinalPrice").ToString();
                    stObject.szCNMultiplier = GetParmValuef("Parameters.Pricing.Base.fTRNAirsetMultiplier").ToString();
                    m_CurrentComponentPrices.Add(stObject);
                }

				// The transducer airset base charge takes sub-position 1. Its label is shared with
				// the other airset groups.
				if ((GetParmValue("Pricing.fTransducerAirsetCharge") != "0") && (GetParmValue("Pricing.fTransducerAirsetCharge") != ""))
				{
					stObject.szComponent = "Transducer Airset";
					stObject.nComponentSort = 10;
					stObject.nSubSort = 1;
					stObject.szSubComponent = "(+) Airset Base Charge";
					if (GetParmValue("Pricing.fTransducerAirsetCharge") == "-1") stObject.szSubComponentCharge = "CF";
					else stObject.szSubComponentCharge = GetParmValue("Pricing.fTransducerAirsetCharge");
					stObject.szCNPrice = "";
					stObject.szDiscount = "";
					stObject.szNet = "0";
					m_CurrentComponentPrices.Add(stObject);
				}

				// The transducer airset gauge adder takes sub-position 2.
				if ((GetParmValue("Pricing.fTransducerAirsetGaugeCharge") != "0") && (GetParmValue("Pricing.fTransducerAirsetGaugeCharge") != ""))
				{
					stObject.szComponent = "Transducer Airset";
					stObject.nComponentSort = 10;
					stObject.nSubSort = 2;
					stObject.szSubComponent = "(+) Airset Gauge Adder";
					if (GetParmValue("Pricing.fTransducerAirsetGaugeCharge") == "-1") stObject.szSubComponentCharge = "CF";
					else stObject.szSubComponentCharge = GetParmValue("Pricing.fTransducerAirsetGaugeCharge");
					stObject.szCNPrice = "";
					stObject.szDiscount = "";
					stObject.szNet = "0";
					m_CurrentComponentPrices.Add(stObject);
				}

				// The transducer airset mounting charge takes sub-position 3.
				if ((GetParmValue("Pricing.fTransducerAirsetMountCharge") != "0") && (GetParmValue("Pricing.fTransducerAirsetMountCharge") != ""))
				{
					stObject.szComponent = "Transducer Airset";
					stObject.nComponentSort = 10;
					stObject.nSubSort = 3;
					stObject.szSubComponent = "(+) Airset Mounting Charge";
					if (GetParmValue("Pricing.fTransducerAirsetMountCharge") == "-1") stObject.szSubComponentCharge = "CF";
					else stObject.szSubComponentCharge = GetParmValue("Pricing.fTransducerAirsetMountCharge");
					stObject.szCNPrice = "";
					stObject.szDiscount = "";
					stObject.szNet = "0";
					m_CurrentComponentPrices.Add(stObject);
				}

                // The switch header is group 11, labelled with the switch model. Its values come
                // from the SWT accessory keys.
                if ((GetParmValue("Parameters.Pricing.Base.Accessories.fSWTListPrice") != "0") && (GetParmValue("Parameters.Pricing.Base.Accessories.fSWTListPrice") != ""))
                {
                    stObject.szComponent = "Switch";
                    stObject.szComponent += " - [";
                    stObject.szComponent += GetParmValue("Parameters.Configuration.Accessories.Switch.sModel", "Switch.svsModel", m_bFactory);
                    stObject.szComponent += "]";
                    stObject.nComponentSort = 11;
                    stObject.nSubSort = 0;
                    stObject.szSubComponent = "";
                    if (GetParmValue("Parameters.Pricing.Base.Accessories.fSWTListPrice") == "-1") stObject.szListPrice = "CF";
                    else stObject.szListPrice = GetParmValue("Parameters.Pricing.Base.Accessories.fSWTListPrice");
                    stObject.szSubComponentCharge = "";
                    stObject.szCNPrice = GetParmValuef("Parameters.Pricing.Base.Accessories.fSWTConsumerNet").ToString();
                    stObject.szDiscount = GetParmValue("Parameters.Pricing.Base.Accessories.fSWTDiscount");
                    stObject.szNet = GetParmValuef("Parameters.Pricing.Base.Accessories.fSWTFinalPrice").ToString();
                    stObject.szCNMultiplier = GetParmValuef("Parameters.Pricing.Base.fSWTMultiplier").ToString();
                    m_CurrentComponentPrices.Add(stObject);
                }

                // The position switch base charge takes sub-position 1.
                if ((GetParmValue("Pricing.fSwitchCharge") != "0") && (GetParmValue("Pricing.fSwitchCharge") != ""))
                {
                    stObject.szComponent = "Switch";
                    stObject.nComponentSort = 11;
                    stObject.nSubSort = 1;
                    stObject.szSubComponent = "(+) Position Switch Base Charge";
                    if (GetParmValue("Pricing.fSwitchCharge") == "-1") stObject.szSubComponentCharge = "CF";
                    else stObject.szSubComponentCharge = GetParmValue("Pricing.fSwitchCharge");
                    stObject.szCNPrice = "";
                    stObject.szDiscount = "";
                    stObject.szNet = "0";
                    m_CurrentComponentPrices.Add(stObject);
                }

                // The reverse action adder takes sub-position 2.
                if ((GetParmValue("Pricing.fSwitchReverseActionCharge") != "0") && (GetParmValue("Pricing.fSwitchReverseActionCharge") != ""))
                {
                    stObject.szComponent = "Switch";
                    stObject.nComponentSort = 11;
                    stObject.nSubSort = 2;
                    stObject.szSubComponent = "(+) Position Switch Reverse Action Adder";
                    if (GetParmValue("Pricing.fSwitchReverseActionCharge") == "-1") stObject.szSubComponentCharge = "CF";
                    else stObject.szSubComponentCharge = GetParmValue("Pricing.fSwitchReverseActionCharge");
                    stObject.szCNPrice = "";
                    stObject.szDiscount = "";
                    stObject.szNet = "0";
                    m_CurrentComponentPrices.Add(stObject);
                }

                // The additional switch adder takes sub-position 3. It is a single row, whatever
                // the number of extra switches.
                if ((GetParmValue("Pricing.fSwitchAdditionalSwitchCharge") != "0") && (GetParmValue("Pricing.fSwitchAdditionalSwitchCharge") != ""))
                {
                    stObject.szComponent = "Switch";
                    stObject.nComponentSort = 11;
                    stObject.nSubSort = 3;
                    stObject.szSubComponent = "(+) Position Switch Additional Switch Adder";
                    if (GetParmValue("Pricing.fSwitchAdditionalSwitchCharge") == "-1") stObject.szSubComponentCharge = "CF";
                    else stObject.szSubComponentCharge = GetParmValue("Pricing.fSwitchAdditionalSwitchCharge");
                    stObject.szCNPrice = "";
                    stObject.szDiscount = "";
                    stObject.szNet = "0";
                    m_CurrentComponentPrices.Add(stObject);
                }

				// The switch mounting charge takes sub-position 4.
				if ((GetParmValue("Pricing.fSwitchMountCharge") != "0") && (GetParmValue("Pricing.fSwitchMountCharge") != ""))
				{
					stObject.szComponent = "Switch";
					stObject.nComponentSort = 11;
					stObject.nSubSort = 4;
					stObject.szSubComponent = "(+) Position Switch Mounting Charge";
					if (GetParmValue("Pricing.fSwitchMountCharge") == "-1") stObject.szSubComponentCharge = "CF";
					else stObject.szSubComponentCharge = GetParmValue("Pricing.fSwitchMountCharge");
					stObject.szCNPrice = "";
					stObject.szDiscount = "";
					stObject.szNet = "0";
					m_CurrentComponentPrices.Add(stObject);
				}

                // The switch mounting kit charge takes sub-position 5. It is separate from the
                // mounting charge.
                if ((GetParmValue("Pricing.fSwitchMountKitCharge") != "0") && (GetParmValue("Pricing.fSwitchMountKitCharge") != ""))
                {
                    stObject.szComponent = "Switch";
                    stObject.nComponentSort = 11;
                    stObject.nSubSort = 5;
                    stObject.szSubComponent = "(+) Position Switch Mounting Kit Charge";
                    if (GetParmValue("Pricing.fSwitchMountKitCharge") == "-1") stObject.szSubComponentCharge = "CF";
                    else stObject.szSubComponentCharge = GetParmValue("Pricing.fSwitchMountKitCharge");
                    stObject.szCNPrice = "";
                    stObject.szDiscount = "";
                    stObject.szNet = "0";
                    m_CurrentComponentPrices.Add(stObject);
                }

                // The solenoid header is group 12, labelled with the solenoid model. It uses the
                // SOL keys.
                if ((GetParmValue("Parameters.Pricing.Base.Accessories.fSOLListPrice") != "0") && (GetParmValue("Parameters.Pricing.Base.Accessories.fSOLListPrice") != ""))
                {
                    stObject.szComponent = "Solenoid";
                    stObject.szComponent += " - [";
                    stObject.szComponent += GetParmValue("Parameters.Configuration.Accessories.Solenoid.sModel", "Solenoid.svsModel", m_bFactory);
                    stObject.szComponent += "]";
                    stObject.nComponentSort = 12;
                    stObject.nSubSort = 0;
                    stObject.szSubComponent = "";
                    if (GetParmValue("Parameters.Pricing.Base.Accessories.fSOLListPrice") == "-1") stObject.szListPrice = "CF";
                    else stObject.szListPrice = GetParmValue("Parameters.Pricing.Base.Accessories.fSOLListPrice");
                    stObject.szSubComponentCharge = "";
                    stObject.szCNPrice = GetParmValuef("Parameters.Pricing.Base.Accessories.fSOLConsumerNet").ToString();
                    stObject.szDiscount = GetParmValue("Parameters.Pricing.Base.Accessories.fSOLDiscount");
                    stObject.szNet = GetParmValuef("Parameters.Pricing.Base.Accessories.fSOLFinalPrice").ToString();
                    stObject.szCNMultiplier = GetParmValuef("Parameters.Pricing.Base.fSOLMultiplier").ToString();
                    m_CurrentComponentPrices.Add(stObject);
                }

                // The solenoid base charge takes sub-position 1.
                if ((GetParmValue("Pricing.fSolenoidCharge") != "0") && (GetParmValue("Pricing.fSolenoidCharge") != ""))
                {
                    stObject.szComponent = "Solenoid";
                    stObject.nComponentSort = 12;
                    stObject.nSubSort = 1;
                    stObject.szSubComponent = "(+) Solenoid Base Charge";
                    if (GetParmValue("Pricing.fSolenoidCharge") == "-1") stObject.szSubComponentCharge = "CF";
                    else stObject.szSubComponentCharge = GetParmValue("Pricing.fSolenoidCharge");
                    stObject.szCNPrice = "";
                    stObject.szDiscount = "";
                    stObject.szNet = "0";
                    m_CurrentComponentPrices.Add(stObject);
                }

				// The solenoid mounting charge takes sub-position 2.
				if ((GetParmValue("Pricing.fSolenoidMountCharge") != "0") && (GetParmValue("Pricing.fSolenoidMountCharge") != ""))
				{
					stObject.szComponent = "Solenoid";
					stObject.nComponentSort = 12;
					stObject.nSubSort = 2;
					stObject.szSubComponent = "(+) Solenoid Mounting Charge";
					if (GetParmValue("Pricing.fSolenoidMountCharge") == "-1") stObject.szSubComponentCharge = "CF";
					else stObject.szSubComponentCharge = GetParmValue("Pricing.fSolenoidMountCharge");
					stObject.szCNPrice = "";
					stObject.szDiscount = "";
					stObject.szNet = "0";
					m_CurrentComponentPrices.Add(stObject);
				}

                // The solenoid mounting kit charge takes sub-position 3.
                if ((GetParmValue("Pricing.fSolenoidMountKitCharge") != "0") && (GetParmValue("Pricing.fSolenoidMountKitCharge") != ""))
                {
                    stObject.szComponent = "Solenoid";
                    stObject.nComponentSort = 12;
                    stObject.nSubSort = 3;
                    stObject.szSubComponent = "(+) Solenoid Mounting Kit Charge";
                    if (GetParmValue("Pricing.fSolenoidMountKitCharge") == "-1") stObject.szSubComponentCharge = "CF";
                    else stObject.szSubComponentCharge = GetParmValue("Pricing.fSolenoidMountKitCharge");
                    stObject.szCNPrice = "";
                    stObject.szDiscount = "";
                    stObject.szNet = "0";
                    m_CurrentComponentPrices.Add(stObject);
                }

                // The solenoid airset header is group 13, with no model in its label. It reads the
                // SOLAirset keys.
                if ((GetParmValue("Pricing.Base.Accessories.fSOLAirsetListPrice") != "0") && (GetParmValue("Pricing.Base.Accessories.fSOLAirsetListPrice") != ""))
                {
                    stObject.szComponent = "Solenoid Airset";
                    stObject.nComponentSort = 13;
                    stObject.nSubSort = 0;
                    stObject.szSubComponent = "";
                    if (GetParmValue("Pricing.Base.Accessories.fSOLAirsetListPrice") == "-1") stObject.szListPrice = "CF";
                    else stObject.szListPrice = GetParmValue("Pricing.Base.Accessories.fSOLAirsetListPrice");
                    stObject.szSubComponentCharge = "";
                    stObject.szCNPrice = GetParmValuef("Pricing.Base.Accessories.fSOLAirsetConsumerNet").ToString();
                    stObject.szDiscount = GetParmValue("Pricing.Base.Accessories.fSOLAirsetDiscount");
                    stObject.szNet = GetParmValuef("Pricing.Base.Accessories.fSOLAirsetFinalPrice").ToString();
                    stObject.szCNMultiplier = GetParmValuef("Parameters.Pricing.Base.fSOLAirsetMultiplier").ToString();
                    m_CurrentComponentPrices.Add(stObject);
                }

				// The solenoid airset base charge takes sub-position 1.
				if ((GetParmValue("Pricing.fSolenoidAirsetCharge") != "0") && (GetParmValue("Pricing.fSolenoidAirsetCharge") != ""))
				{
					stObject.szComponent = "Solenoid Airset";
					stObject.nComponentSort = 13;
					stObject.nSubSort = 1;
					stObject.szSubComponent = "(+) Airset Base Charge";
					if (GetParmValue("Pricing.fSolenoidAirsetCharge") == "-1") stObject.szSubComponentCharge = "CF";
					else stObject.szSubComponentCharge = GetParmValue("Pricing.fSolenoidAirsetCharge");
					stObject.szCNPrice = "";
					stObject.szDiscount = "";
					stObject.szNet = "0";
					m_CurrentComponentPrices.Add(stObject);
				}

				// The solenoid airset gauge adder takes sub-position 2.
				if ((GetParmValue("Pricing.fSolenoidAirsetGaugeCharge") != "0") && (GetParmValue("Pricing.fSolenoidAirsetGaugeCharge") != ""))
				{
					stObject.szComponent = "Solenoid Airset";
					stObject.nComponentSort = 13;
					stObject.nSubSort = 2;
					stObject.szSubComponent = "(+) Airset Gauge Adder";
					if (GetParmValue("Pricing.fSolenoidAirsetGaugeCharge") == "-1") stObject.szSubComponentCharge = "CF";
					else stObject.szSubComponentCharge = GetParmValue("Pricing.fSolenoidAirsetGaugeCharge");
					stObject.szCNPrice = "";
					stObject.szDiscount = "";
					stObject.szNet = "0";
					m_CurrentComponentPrices.Add(stObject);
				}

				// The solenoid airset mounting charge takes sub-position 3.
				if ((GetParmValue("Pricing.fSolenoidAirsetMountCharge") != "0") && (GetParmValue("Pricing.fSolenoidAirsetMountCharge") != ""))
				{
					stObject.szComponent = "Solenoid Airset";
					stObject.nComponentSort = 13;
					stObject.nSubSort = 3;
					stObject.szSubComponent = "(+) Airset Mounting Charge";
					if (GetParmValue("Pricing.fSolenoidAirsetMountCharge") == "-1") stObject.szSubComponentCharge = "CF";
					else stObject.szSubComponentCharge = GetParmValue("Pricing.fSolenoidAirsetMountCharge");
					stObject.szCNPrice = "";
					stObject.szDiscount = "";
					stObject.szNet = "0";
					m_CurrentComponentPrices.Add(stObject);
				}

                // The booster header is group 14, labelled with the booster model. It reads the
                // BOS accessory keys.
                if ((GetParmValue("Parameters.Pricing.Base.Accessories.fBOSListPrice") != "0") && (GetParmValue("Parameters.Pricing.Base.Accessories.fBOSListPrice") != ""))
                {
                    stObject.szComponent = "Booster";
                    stObject.szComponent += " - [";
                    stObject.szComponent += GetParmValue("Parameters.Configuration.Accessories.Booster.sModel", "Booster.svsModel", m_bFactory);
                    stObject.szComponent += "]";
                    stObject.nComponentSort = 14;
                    stObject.nSubSort = 0;
                    stObject.szSubComponent = "";
                    if (GetParmValue("Parameters.Pricing.Base.Accessories.fBOSListPrice") == "-1") stObject.szListPrice = "CF";
                    else stObject.szListPrice = GetParmValue("Parameters.Pricing.Base.Accessories.fBOSListPrice");
                    stObject.szSubComponentCharge = "";
                    stObject.szCNPrice = GetParmValuef("Parameters.Pricing.Base.Accessories.fBOSConsumerNet").ToString();
                    stObject.szDiscount = GetParmValue("Parameters.Pricing.Base.Accessories.fBOSDiscount");
                    stObject.szNet = GetParmValuef("Parameters.Pricing.Base.Accessories.fBOSFinalPrice").ToString();
                    stObject.szCNMultiplier = GetParmValuef("Parameters.Pricing.Base.BOSMultiplier").ToString();
                    m_CurrentComponentPrices.Add(stObject);
                }

				// The booster base charge takes sub-position 1.
				if ((GetParmValue("Pricing.fBoosterCharge") != "0") && (GetParmValue("Pricing.fBoosterCharge") != ""))
				{
					stObject.szComponent = "Booster";
					stObject.nComponentSort = 14;
					stObject.nSubSort = 1;
					stObject.szSubComponent = "(+) Booster Base Charge";
					if (GetParmValue("Pricing.fBoosterCharge") == "-1") stObject.szSubComponentCharge = "CF";
					else stObject.szSubComponentCharge = GetParmValue("Pricing.fBoosterCharge");
					stObject.szCNPrice = "";
					stObject.szDiscount = "";
					stObject.szNet = "0";
					m_CurrentComponentPrices.Add(stObject);
				}

				// The booster mounting charge takes sub-position 2.
				if ((GetParmValue("Pricing.fBoosterMountCharge") != "0") && (GetParmValue("Pricing.fBoosterMountCharge") != ""))
				{
					stObject.szComponent = "Booster";
					stObject.nComponentSort = 14;
					stObject.nSubSort = 2;
					stObject.szSubComponent = "(+) Booster Mounting Charge";
					if (GetParmValue("Pricing.fBoosterMountCharge") == "-1") stObject.szSubComponentCharge = "CF";
					else stObject.szSubComponentCharge = GetParmValue("Pricing.fBoosterMountCharge");
					stObject.szCNPrice = "";
					stObject.szDiscount = "";
					stObject.szNet = "0";
					m_CurrentComponentPrices.Add(stObject);
				}

                // The booster airset header uses group 15 and the BOSAirset keys. Its label has no
                // model.
                if ((GetParmValue("Pricing.Base.Accessories.fBOSAirsetListPrice") != "0") && (GetParmValue("Pricing.Base.Accessories.fBOSAirsetListPrice") != ""))
                {
                    stObject.szComponent = "Booster Airset";
                    stObject.nComponentSort = 15;
                    stObject.nSubSort = 0;
                    stObject.szSubComponent = "";
                    if (GetParmValue("Pricing.Base.Accessories.fBOSAirsetListPrice") == "-1") stObject.szListPrice = "CF";
                    else stObject.szListPrice = GetParmValue("Pricing.Base.Accessories.fBOSAirsetListPrice");
                    stObject.szSubComponentCharge = "";
                    stObject.szCNPrice = GetParmValuef("Pricing.Base.Accessories.fBOSAirsetConsumerNet").ToString();
                    stObject.szDiscount = GetParmValue("Pricing.Base.Accessories.fBOSAirsetDiscount");
                    stObject.szNet = GetParmValuef("Pricing.Base.Accessories.fBOSAirsetFinalPrice").ToString();
                    stObject.szCNMultiplier = GetParmValuef("Parameters.Pricing.Base.fBOSAirsetMultiplier").ToString();
                    m_CurrentComponentPrices.Add(stObject);
                }

				// The booster airset base charge takes sub-position 1.
				if ((GetParmValue("Pricing.fBoosterAirsetCharge") != "0") && (GetParmValue("Pricing.fBoosterAirsetCharge") != ""))
				{
					stObject.szComponent = "Booster Airset";
					stObject.nComponentSort = 15;
					stObject.nSubSort = 1;
					stObject.szSubComponent = "(+) Airset Base Charge";
					if (GetParmValue("Pricing.fBoosterAirsetCharge") == "-1") stObject.szSubComponentCharge = "CF";
					else stObject.szSubComponentCharge = GetParmValue("Pricing.fBoosterAirsetCharge");
					stObject.szCNPrice = "";
					stObject.szDiscount = "";
					stObject.szNet = "0";
					m_CurrentComponentPrices.Add(stObject);
				}

				// The booster airset gauge adder takes sub-position 2.
				if ((GetParmValue("Pricing.fBoosterAirsetGaugeCharge") != "0") && (GetParmValue("Pricing.fBoosterAirsetGaugeCharge") != ""))
				{
					stObject.szComponent = "Booster Airset";
					stObject.nComponentSort = 15;
					stObject.nSubSort = 2;
					stObject.szSubComponent = "(+) Airset Gauge Adder";
					if (GetParmValue("Pricing.fBoosterAirsetGaugeCharge") == "-1") stObject.szSubComponentCharge = "CF";
					else stObject.szSubComponentCharge = GetParmValue("Pricing.fBoosterAirsetGaugeCharge");
					stObject.szCNPrice = "";
					stObject.szDiscount = "";
					stObject.szNet = "0";
					m_CurrentComponentPrices.Add(stObject);
				}

				// The booster airset mounting charge takes sub-position 3.
				if ((GetParmValue("Pricing.fBoosterAirsetMountCharge") != "0") && (GetParmValue("Pricing.fBoosterAirsetMountCharge") != ""))
				{
					stObject.szComponent = "Booster Airset";
					stObject.nComponentSort = 15;
					stObject.nSubSort = 3;
					stObject.szSubComponent = "(+) Airset Mounting Charge";
					if (GetParmValue("Pricing.fBoosterAirsetMountCharge") == "-1") stObject.szSubComponentCharge = "CF";
					else stObject.szSubComponentCharge = GetParmValue("Pricing.fBoosterAirsetMountCharge");
					stObject.szCNPrice = "";
					stObject.szDiscount = "";
					stObject.szNet = "0";
					m_CurrentComponentPrices.Add(stObject);
				}

                // The additional airset header is group 16, labelled with the airset text. It
                // reads the AIR accessory keys.
                if ((GetParmValue("Parameters.Pricing.Base.Accessories.fAIRListPrice") != "0") && (GetParmValue("Parameters.Pricing.Base.Accessories.fAIRListPrice") != ""))
                {
                    stObject.szComponent = "Additional Airset";
                    stObject.szComponent += " - [";
                    stObject.szComponent += GetParmValue("Parameters.Configuration.Accessories.Airset.sAirset", "Parameters.Configuration.Accessories.Airset.sAirset", m_bFactory);
                    stObject.szComponent += "]";
                    stObject.nComponentSort = 16;
                    stObject.nSubSort = 0;
                    stObject.szSubComponent = "";
                    if (GetParmValue("Parameters.Pricing.Base.Accessories.fAIRListPrice") == "-1") stObject.szListPrice = "CF";
                    else stObject.szListPrice = GetParmValue("Parameters.Pricing.Base.Accessories.fAIRListPrice");
                    stObject.szSubComponentCharge = "";
                    stObject.szCNPrice = GetParmValuef("Parameters.Pricing.Base.Accessories.fAIRConsumerNet").ToString();
                    stObject.szDiscount = GetParmValue("Parameters.Pricing.Base.Accessories.fAIRDiscount");
                    stObject.szNet = GetParmValuef("Parameters.Pricing.Base.Accessories.fAIRFinalPrice").ToString();
                    stObject.szCNMultiplier = GetParmValuef("Parameters.Pricing.Base.fAIRMultiplier").ToString();
                    m_CurrentComponentPrices.Add(stObject);
                }

				// The additional airset base charge takes sub-position 1.
				if ((GetParmValue("Pricing.fAdditionalAirsetCharge") != "0") && (GetParmValue("Pricing.fAdditionalAirsetCharge") != ""))
				{
					stObject.szComponent = "Additional Airset";
					stObject.nComponentSort = 16;
					stObject.nSubSort = 1;
					stObject.szSubComponent = "(+) Airset Base Charge";
					if (GetParmValue("Pricing.fAdditionalAirsetCharge") == "-1") stObject.szSubComponentCharge = "CF";
					else stObject.szSubComponentCharge = GetParmValue("Pricing.fAdditionalAirsetCharge");
					stObject.szCNPrice = "";
					stObject.szDiscount = "";
					stObject.szNet = "0";
					m_CurrentComponentPrices.Add(stObject);
				}

				// The additional airset gauge adder takes sub-position 2.
				if ((GetParmValue("Pricing.fAdditionalAirsetGaugeCharge") != "0") && (GetParmValue("Pricing.fAdditionalAirsetGaugeCharge") != ""))
				{
					stObject.szComponent = "Additional Airset";
					stObject.nComponentSort = 16;
					stObject.nSubSort = 2;
					stObject.szSubComponent = "(+) Airset Gauge Adder";
					if (GetParmValue("Pricing.fAdditionalAirsetGaugeCharge") == "-1") stObject.szSubComponentCharge = "CF";
					else stObject.szSubComponentCharge = GetParmValue("Pricing.fAdditionalAirsetGaugeCharge");
					stObject.szCNPrice = "";
					stObject.szDiscount = "";
					stObject.szNet = "0";
					m_CurrentComponentPrices.Add(stObject);
				}

				// The additional airset mounting charge takes sub-position 3.
				if ((GetParmValue("Pricing.fAdditionalAirsetMountCharge") != "0") && (GetParmValue("Pricing.fAdditionalAirsetMountCharge") != ""))
				{
					stObject.szComponent = "Additional Airset";
					stObject.nComponentSort = 16;
					stObject.nSubSort = 3;
					stObject.szSubComponent = "(+) Airset Mounting Charge";
					if (GetParmValue("Pricing.fAdditionalAirsetMountCharge") == "-1") stObject.szSubComponentCharge = "CF";
					else stObject.szSubComponentCharge = GetParmValue("Pricing.fAdditionalAirsetMountCharge");
					stObject.szCNPrice = "";
					stObject.szDiscount = "";
					stObject.szNet = "0";
					m_CurrentComponentPrices.Add(stObject);
				}

                // There are three transfer valve slots, each with its own key set and group:
                // TransferValves is group 17, TransferValves2 is group 18 and TransferValves3 is
                // group 19. This header covers the first slot.
                if ((GetParmValue("Pricing.TransferValves.fListPrice") != "0") && (GetParmValue("Pricing.TransferValves.fListPrice") != ""))
                {
                    stObject.szComponent = "Transfer / Lockups 1";
                    stObject.nComponentSort = 17;
                    stObject.nSubSort = 0;
                    stObject.szSubComponent = "";
                    if (GetParmValue("Pricing.TransferValves.fListPrice") == "-1") stObject.szListPrice = "CF";
                    else stObject.szListPrice = GetParmValue("Pricing.TransferValves.fListPrice");
                    stObject.szSubComponentCharge = "";
                    stObject.szCNPrice = GetParmValuef("Pricing.TransferValves.fConsumerNet").ToString();
                    stObject.szDiscount = GetParmValue("Pricing.TransferValves.fDiscount");
                    stObject.szNet = GetParmValuef("Pricing.TransferValves.fFinalPrice").ToString();
                    stObject.szCNMultiplier = GetParmValuef("Parameters.Pricing.Base.fTransferValvesMultiplier").ToString();
                    m_CurrentComponentPrices.Add(stObject);
                }

                // The first lockup charge becomes the regulator base charge row at sub-position 1
                // of group 17. For example, "-1" shows as CF.
                if ((GetParmValue("Pricing.fTransferLockup1Charge") != "0") && (GetParmValue("Pricing.fTransferLockup1Charge") != ""))
                {
                    stObject.szComponent = "Transfer / Lockups";
                    stObject.nComponentSort = 17;
                    stObject.nSubSort = 1;
                    stObject.szSubComponent = "(+) Air Pressure Regulator Base Charge 1";
                    if (GetParmValue("Pricing.fTransferLockup1Charge") == "-1") stObject.szSubComponentCharge = "CF";
                    else stObject.szSubComponentCharge = GetParmValue("Pricing.fTransferLockup1Charge");
                    stObject.szCNPrice = "";
                    stObject.szDiscount = "";
                    stObject.szNet = "0";
                    m_CurrentComponentPrices.Add(stObject);
                }

                // The second transfer valve slot takes group 18 and reads the TransferValves2
                // keys. It is independent of the first slot, so either slot can appear alone.
                if ((GetParmValue("Pricing.TransferValves2.fListPrice") != "0") && (GetParmValue("Pricing.TransferValves2.fListPrice") != ""))
                {
                    stObject.szComponent = "Transfer / Lockups 2";
                    stObject.nComponentSort = 18;
                    stObject.nSubSort = 0;
                    stObject.szSubComponent = "";
                    if (GetParmValue("Pricing.TransferValves2.fListPrice") == "-1") stObject.szListPrice = "CF";
                    else stObject.szListPrice = GetParmValue("Pricing.TransferValves2.fListPrice");
                    stObject.szSubComponentCharge = "";
                    stObject.szCNPrice = GetParmValuef("Pricing.TransferValves2.fConsumerNet").ToString();
                    stObject.szDiscount = GetParmValue("Pricing.TransferValves2.fDiscount");
                    stObject.szNet = GetParmValuef("Pricing.TransferValves2.fFinalPrice").ToString();
                    stObject.szCNMultiplier = GetParmValuef("Parameters.Pricing.Base.fTransferValves2Multiplier").ToString();
                    m_CurrentComponentPrices.Add(stObject);
                }

                // The second lockup charge is sub-position 1 of group 18.
                if ((GetParmValue("Pricing.fTransferLockup2Charge") != "0") && (GetParmValue("Pricing.fTransferLockup2Charge") != ""))
                {
                    stObject.szComponent = "Transfer / Lockups";
                    stObject.nComponentSort = 18;
                    stObject.nSubSort = 1;
                    stObject.szSubComponent = "(+) Air Pressure Regulator Base Charge 2";
                    if (GetParmValue("Pricing.fTransferLockup2Charge") == "-1") stObject.szSubComponentCharge = "CF";
                    else stObject.szSubComponentCharge = GetParmValue("Pricing.fTransferLockup2Charge");
                    stObject.szCNPrice = "";
                    stObject.szDiscount = "";
                    stObject.szNet = "0";
                    m_CurrentComponentPrices.Add(stObject);
                }

                // The third transfer valve slot takes group 19 and reads the TransferValves3 keys.
                if ((GetParmValue("Pricing.TransferValves3.fListPrice") != "0") && (GetParmValue("Pricing.TransferValves3.fListPrice") != ""))
                {
                    stObject.szComponent = "Transfer / Lockups 3";
                    stObject.nComponentSort = 19;
                    stObject.nSubSort = 0;
                    stObject.szSubComponent = "";
                    if (GetParmValue("Pricing.TransferValves3.fListPrice") == "-1") stObject.szListPrice = "CF";
                    else stObject.szListPrice = GetParmValue("Pricing.TransferValves3.fListPrice");
                    stObject.szSubComponentCharge = "";
                    stObject.szCNPrice = GetParmValuef("Pricing.TransferValves3.fConsumerNet").ToString();
                    stObject.szDiscount = GetParmValue("Pricing.TransferValves3.fDiscount");
                    stObject.szNet = GetParmValuef("Pricing.TransferValves3.fFinalPrice").ToString();
                    stObject.szCNMultiplier = GetParmValuef("Parameters.Pricing.Base.fTransferValves3Multiplier").ToString();
                    m_CurrentComponentPrices.Add(stObject);
                }

                // The third lockup charge is sub-position 1 of group 19.
                if ((GetParmValue("Pricing.fTransferLockup3Charge") != "0") && (GetParmValue("Pricing.fTransferLockup3Charge") != ""))
                {
                    stObject.szComponent = "Transfer / Lockups";
                    stObject.nComponentSort = 19;
                    stObject.nSubSort = 1;
                    stObject.szSubComponent = "(+) Air Pressure Regulator Base Charge 3";
                    if (GetParmValue("Pricing.fTransferLockup3Charge") == "-1") stObject.szSubComponentCharge = "CF";
                    else stObject.szSubComponentCharge = GetParmValue("Pricing.fTransferLockup3Charge");
                    stObject.szCNPrice = "";
                    stObject.szDiscount = "";
                    stObject.szNet = "0";
                    m_CurrentComponentPrices.Add(stObject);
                }

                // The transfer/lockup airset header is group 20. It reads the keys under
                // Pricing.TransferValves.Airset.
                if ((GetParmValue("Pricing.TransferValves.Airset.fListPrice") != "0") && (GetParmValue("Pricing.TransferValves.Airset.fListPrice") != ""))
                {
                    stObject.szComponent = "Transfer / Lockups Airset";
                    stObject.nComponentSort = 20;
                    stObject.nSubSort = 0;
                    stObject.szSubComponent = "";
                    if (GetParmValue("Pricing.TransferValves.Airset.fListPrice") == "-1") stObject.szListPrice = "CF";
                    else stObject.szListPrice = GetParmValue("Pricing.TransferValves.Airset.fListPrice");
                    stObject.szSubComponentCharge = "";
                    stObject.szCNPrice = GetParmValuef("Pricing.TransferValves.Airset.fConsumerNet").ToString();
                    stObject.szDiscount = GetParmValue("Pricing.TransferValves.Airset.fDiscount");
                    stObject.szNet = GetParmValuef("Pricing.TransferValves.Airset.fFinalPrice").ToString();
                    stObject.szCNMultiplier = GetParmValuef("Parameters.Pricing.Base.fTransferValvesAirsetMultiplier").ToString();
                    m_CurrentComponentPrices.Add(stObject);
                }

                // The transfer airset base charge takes sub-position 1.
                if ((GetParmValue("Pricing.fTransferLockupAirsetCharge") != "0") && (GetParmValue("Pricing.fTransferLockupAirsetCharge") != ""))
				{
					stObject.szComponent = "Transfer / Lockups Airset";
					stObject.nComponentSort = 20;
					stObject.nSubSort = 1;
					stObject.szSubComponent = "(+) Airset Base Charge";
					if (GetParmValue("Pricing.fTransferLockupAirsetCharge") == "-1") stObject.szSubComponentCharge = "CF";
					else stObject.szSubComponentCharge = GetParmValue("Pricing.fTransferLockupAirsetCharge");
					stObject.szCNPrice = "";
					stObject.szDiscount = "";
					stObject.szNet = "0";
					m_CurrentComponentPrices.Add(stObject);
				}

				// The transfer airset gauge adder takes sub-position 2.
				if ((GetParmValue("Pricing.fTransferLockupAirsetGaugeCharge") != "0") && (GetParmValue("Pricing.fTransferLockupAirsetGaugeCharge") != ""))
				{
					stObject.szComponent = "Transfer / Lockups Airset";
					stObject.nComponentSort = 20;
					stObject.nSubSort = 2;
					stObject.szSubComponent = "(+) Airset Gauge Adder";
					if (GetParmValue("Pricing.fTransferLockupAirsetGaugeCharge") == "-1") stObject.szSubComponentCharge = "CF";
					else stObject.szSubComponentCharge = GetParmValue("Pricing.fTransferLockupAirsetGaugeCharge");
					stObject.szCNPrice = "";
					stObject.szDiscount = "";
					stObject.szNet = "0";
					m_CurrentComponentPrices.Add(stObject);
				}

				// The transfer airset mounting charge takes sub-position 3.
				if ((GetParmValue("Pricing.fTransferLockupAirsetMountCharge") != "0") && (GetParmValue("Pricing.fTransferLockupAirsetMountCharge") != ""))
				{
					stObject.szComponent = "Transfer / Lockups Airset";
					stObject.nComponentSort = 20;
					stObject.nSubSort = 3;
					stObject.szSubComponent = "(+) Airset Mounting Charge";
					if (GetParmValue("Pricing.fTransferLockupAirsetMountCharge") == "-1") stObject.szSubComponentCharge = "CF";
					else stObject.szSubComponentCharge = GetParmValue("Pricing.fTransferLockupAirsetMountCharge");
					stObject.szCNPrice = "";
					stObject.szDiscount = "";
					stObject.szNet = "0";
					m_CurrentComponentPrices.Add(stObject);
				}

                // The inlet reducer header is group 21, with no model in its label. It reads the
                // RED accessory keys.
                if ((GetParmValue("Parameters.Pricing.Base.Accessories.fREDListPrice") != "0") && (GetParmValue("Parameters.Pricing.Base.Accessories.fREDListPrice") != ""))
				{
					stObject.szComponent = "Inlet Reducer / Nipple";
					stObject.nComponentSort = 21;
					stObject.nSubSort = 0;
					stObject.szSubComponent = "";
					if (GetParmValue("Parameters.Pricing.Base.Accessories.fREDListPrice") == "-1") stObject.szListPrice = "CF";
					else stObject.szListPrice = GetParmValue("Parameters.Pricing.Base.Accessories.fREDListPrice");
					stObject.szSubComponentCharge = "";
					stObject.szCNPrice = GetParmValuef("Parameters.Pricing.Base.Accessories.fREDConsumerNet").ToString();
					stObject.szDiscount = GetParmValue("Parameters.Pricing.Base.Accessories.fREDDiscount");
					stObject.szNet = GetParmValuef("Parameters.Pricing.Base.Accessories.fREDFinalPrice").ToString();
					stObject.szCNMultiplier = GetParmValuef("Parameters.Pricing.Base.fREDMultiplier").ToString();
					m_CurrentComponentPrices.Add(stObject);
				}

                // The key fInletPipeWeldCharge becomes "(+) Reducer Nipple Charge" at sub-position
                // 1.
                if ((GetParmValue("Pricing.fInletPipeWeldCharge") != "0") && (GetParmValue("Pricing.fInletPipeWeldCharge") != ""))
				{
					stObject.szComponent = "Inlet Reducer / Nipple";
					stObject.nComponentSort = 21;
					stObject.nSubSort = 1;
					stObject.szSubComponent = "(+) Reducer Nipple Charge";
					if (GetParmValue("Pricing.fInletPipeWeldCharge") == "-1") stObject.szSubComponentCharge = "CF";
					else stObject.szSubComponentCharge = GetParmValue("Pricing.fInletPipeWeldCharge");
					stObject.szCNPrice = "";
					stObject.szDiscount = "";
					stObject.szNet = "0";
					m_CurrentComponentPrices.Add(stObject);
				}

				// The key fInletPipePWHTCharge feeds the row labelled "(+) Pre-Weld Heat
				// Treatment" at sub-position 2.
				if ((GetParmValue("Pricing.fInletPipePWHTCharge") != "0") && (GetParmValue("Pricing.fInletPipePWHTCharge") != ""))
				{
					stObject.szComponent = "Inlet Reducer / Nipple";
					stObject.nComponentSort = 21;
					stObject.nSubSort = 2;
					stObject.szSubComponent = "(+) Pre-Weld Heat Treatment";
					if (GetParmValue("Pricing.fInletPipePWHTCharge") == "-1") stObject.szSubComponentCharge = "CF";
					else stObject.szSubComponentCharge = GetParmValue("Pricing.fInletPipePWHTCharge");
					stObject.szCNPrice = "";
					stObject.szDiscount = "";
					stObject.szNet = "0";
					m_CurrentComponentPrices.Add(stObject);
				}

                // The outlet reducer header is group 22 and reads the OutletRED keys. The inlet
                // and outlet reducers are handled independently.
                if ((GetParmValue("Parameters.Pricing.Base.Accessories.fOutletREDListPrice") != "0") && (GetParmValue("Parameters.Pricing.Base.Accessories.fOutletREDListPrice") != ""))
                {
                    stObject.szComponent = "Oulet Reducer / Nipple";
                    stObject.nComponentSort = 22;
                    stObject.nSubSort = 0;
                    stObject.szSubComponent = "";
                    if (GetParmValue("Parameters.Pricing.Base.Accessories.fOutletREDListPrice") == "-1") stObject.szListPrice = "CF";
                    else stObject.szListPrice = GetParmValue("Parameters.Pricing.Base.Accessories.fOutletREDListPrice");
                    stObject.szSubComponentCharge = "";
                    stObject.szCNPrice = GetParmValuef("Parameters.Pricing.Base.Accessories.fOutletREDConsumerNet").ToString();
                    stObject.szDiscount = GetParmValue("Parameters.Pricing.Base.Accessories.fOutletREDDiscount");
                    stObject.szNet = GetParmValuef("Parameters.Pricing.Base.Accessories.fOutletREDFinalPrice").ToString();
                    stObject.szCNMultiplier = GetParmValuef("Parameters.Pricing.Base.fOutletREDMultiplier").ToString();
                    m_CurrentComponentPrices.Add(stObject);
                }

                // The outlet pipe weld charge becomes the reducer nipple row at sub-position 1 of
                // group 22.
                if ((GetParmValue("Pricing.fOutletPipeWeldCharge") != "0") && (GetParmValue("Pricing.fOutletPipeWeldCharge") != ""))
                {
                    stObject.szComponent = "Oulet Reducer / Nipple";
                    stObject.nComponentSort = 22;
                    stObject.nSubSort = 1;
                    stObject.szSubComponent = "(+) Reducer Nipple Charge";
                    if (GetParmValue("Pricing.fOutletPipeWeldCharge") == "-1") stObject.szSubComponentCharge = "CF";
                    else stObject.szSubComponentCharge = GetParmValue("Pricing.fOutletPipeWeldCharge");
                    stObject.szCNPrice = "";
                    stObject.szDiscount = "";
                    stObject.szNet = "0";
                    m_CurrentComponentPrices.Add(stObject);
                }

                // The outlet heat treatment charge takes sub-position 2 of group 22.
                if ((GetParmValue("Pricing.fOutletPipePWHTCharge") != "0") && (GetParmValue("Pricing.fOutletPipePWHTCharge") != ""))
                {
                    stObject.szComponent = "Oulet Reducer / Nipple";
                    stObject.nComponentSort = 22;
                    stObject.nSubSort = 2;
                    stObject.szSubComponent = "(+) Pre-Weld Heat Treatment";
                    if (GetParmValue("Pricing.fOutletPipePWHTCharge") == "-1") stObject.szSubComponentCharge = "CF";
                    else stObject.szSubComponentCharge = GetParmValue("Pricing.fOutletPipePWHTCharge");
                    stObject.szCNPrice = "";
                    stObject.szDiscount = "";
                    stObject.szNet = "0";
                    m_CurrentComponentPrices.Add(stObject);
                }

                // The restrictor header is group 23. Its values come from Pricing.fRestrictors
                // keys, and its multiplier comes from Parameters.Pricing.Base.
                if ((GetParmValue("Pricing.fRestrictorsListPrice") != "0") && (GetParmValue("Pricing.fRestrictorsListPrice") != ""))
                {
                    stObject.szComponent = "LODB Restrictors and Plates";
                    stObject.nComponentSort = 23;
                    stObject.nSubSort = 0;
                    stObject.szSubComponent = "";
                    if (GetParmValue("Pricing.fRestrictorsListPrice") == "-1") stObject.szListPrice = "CF";
                    else stObject.szListPrice = GetParmValue("Pricing.fRestrictorsListPrice");
                    stObject.szSubComponentCharge = "";
                    stObject.szCNPrice = GetParmValuef("Pricing.fRestrictorsConsumerNet").ToString();
                    stObject.szDiscount = GetParmValue("Pricing.fRestrictorsDiscount");
                    stObject.szNet = GetParmValuef("Pricing.fRestrictorsFinalPrice").ToString();
                    stObject.szCNMultiplier = GetParmValuef("Parameters.Pricing.Base.fRestrictorsMultiplier").ToString();
                    m_CurrentComponentPrices.Add(stObject);
                }

                // Three restrictor charges follow as sub-positions 1 to 3, each shown only when
                // its own key holds a charge.
                if ((GetParmValue("Pricing.fLODBRestrictor1Charge") != "0") && (GetParmValue("Pricing.fLODBRestrictor1Charge") != ""))
                {
                    stObject.szComponent = "LODB Restrictors and Plates";
                    stObject.nComponentSort = 23;
                    stObject.nSubSort = 1;
                    stObject.szSubComponent = "(+) Restrictor Base Charge 1";
                    if (GetParmValue("Pricing.fLODBRestrictor1Charge") == "-1") stObject.szSubComponentCharge = "CF";
                    else stObject.szSubComponentCharge = GetParmValue("Pricing.fLODBRestrictor1Charge");
                    stObject.szCNPrice = "";
                    stObject.szDiscount = "";
                    stObject.szNet = "0";
                    m_CurrentComponentPrices.Add(stObject);
                }

                // The second restrictor charge takes sub-position 2. It does not depend on the
                // first restrictor's value.
                if ((GetParmValue("Pricing.fLODBRestrictor2Charge") != "0") && (GetParmValue("Pricing.fLODBRestrictor2Charge") != ""))
                {
                    stObject.szComponent = "LODB Restrictors and Plates";
                    stObject.nComponentSort = 23;
                    stObject.nSubSort = 2;
                    stObject.szSubComponent = "(+) Restrictor Base Charge 2";
                    if (GetParmValue("Pricing.fLODBRestrictor2Charge") == "-1") stObject.szSubComponentCharge = "CF";
                    else stObject.szSubComponentCharge = GetParmValue("Pricing.fLODBRestrictor2Charge");
                    stObject.szCNPrice = "";
                    stObject.szDiscount = "";
                    stObject.szNet = "0";
                    m_CurrentComponentPrices.Add(stObject);
                }

                // The third restrictor charge takes sub-position 3.
                if ((GetParmValue("Pricing.fLODBRestrictor3Charge") != "0") && (GetParmValue("Pricing.fLODBRestrictor3Charge") != ""))
                {
                    stObject.szComponent = "LODB Restrictors and Plates";
                    stObject.nComponentSort = 23;
                    stObject.nSubSort = 3;
                    stObject.szSubComponent = "(+) Restrictor Base Charge 3";
                    if (GetParmValue("Pricing.fLODBRestrictor3Charge") == "-1") stObject.szSubComponentCharge = "CF";
                    else stObject.szSubComponentCharge = GetParmValue("Pricing.fLODBRestrictor3Charge");
                    stObject.szCNPrice = "";
                    stObject.szDiscount = "";
                    stObject.szNet = "0";
                    m_CurrentComponentPrices.Add(stObject);
                }

                // The desuperheater header reads the SubAssemblies DSH keys, and its label carries
                // no model.
                if ((GetParmValue("Parameters.Pricing.Base.SubAssemblies.fDSHListPrice") != "0") && (GetParmValue("Parameters.Pricing.Base.SubAssemblies.fDSHListPrice") != ""))
				{
					stObject.szComponent = "Desuperheater";
					stObject.nComponentSort = 32;
					stObject.nSubSort = 0;
					stObject.szSubComponent = "";
					if (GetParmValue("Parameters.Pricing.Base.SubAssemblies.fDSHListPrice") == "-1") stObject.szListPrice = "CF";
					else stObject.szListPrice = GetParmValue("Parameters.Pricing.Base.SubAssemblies.fDSHListPrice");
					stObject.szSubComponentCharge = "";
					stObject.szCNPrice = GetParmValuef("Parameters.Pricing.Base.SubAssemblies.fDSHConsumerNet").ToString();
					stObject.szDiscount = GetParmValue("Parameters.Pricing.Base.SubAssemblies.fDSHDiscount");
					stObject.szNet = GetParmValuef("Parameters.Pricing.Base.SubAssemblies.fDSHFinalPrice").ToString();
					stObject.szCNMultiplier = GetParmValuef("Parameters.Pricing.Base.fDSHMultiplier").ToString();
					m_CurrentComponentPrices.Add(stObject);
				}

                // The desuperheater base charge is the first of four desuperheater adders.
                if ((GetParmValue("Pricing.fDesuperheaterBaseCharge") != "0") && (GetParmValue("Pricing.fDesuperheaterBaseCharge") != ""))
				{
					stObject.szComponent = "Desuperheater";
					stObject.nComponentSort = 29;
					stObject.nSubSort = 1;
					stObject.szSubComponent = "(+) Desuperheater Base Charge";
					if (GetParmValue("Pricing.fDesuperheaterBaseCharge") == "-1") stObject.szSubComponentCharge = "CF";
					else stObject.szSubComponentCharge = GetParmValue("Pricing.fDesuperheaterBaseCharge");
					stObject.szCNPrice = "";
					stObject.szDiscount = "";
					stObject.szNet = "0";
					m_CurrentComponentPrices.Add(stObject);
				}

				// The expander charge is the second desuperheater adder.
				if ((GetParmValue("Pricing.fDesuperheaterExpanderCharge") != "0") && (GetParmValue("Pricing.fDesuperheaterExpanderCharge") != ""))
				{
					stObject.szComponent = "Desuperheater";
					stObject.nComponentSort = 29;
					stObject.nSubSort = 2;
					stObject.szSubComponent = "(+) Desuperheater Expander Charge";
					if (GetParmValue("Pricing.fDesuperheaterExpanderCharge") == "-1") stObject.szSubComponentCharge = "CF";
					else stObject.szSubComponentCharge = GetParmValue("Pricing.fDesuperheaterExpanderCharge");
					stObject.szCNPrice = "";
					stObject.szDiscount = "";
					stObject.szNet = "0";
					m_CurrentComponentPrices.Add(stObject);
				}

				// The nozzle charge is the third desuperheater adder.
				if ((GetParmValue("Pricing.fDesuperheaterNozzleCharge") != "0") && (GetParmValue("Pricing.fDesuperheaterNozzleCharge") != ""))
				{
					stObject.szComponent = "Desuperheater";
					stObject.nComponentSort = 29;
					stObject.nSubSort = 3;
					stObject.szSubComponent = "(+) Desuperheater Nozzle Charge";
					if (GetParmValue("Pricing.fDesuperheaterNozzleCharge") == "-1") stObject.szSubComponentCharge = "CF";
					else stObject.szSubComponentCharge = GetParmValue("Pricing.fDesuperheaterNozzleCharge");
					stObject.szCNPrice = "";
					stObject.szDiscount = "";
					stObject.szNet = "0";
					m_CurrentComponentPrices.Add(stObject);
				}

                // The nozzle bolting charge is the fourth desuperheater adder. It reads its own
                // key, separate from the nozzle charge.
                if ((GetParmValue("Pricing.fDesuperheaterNozzleBoltingCharge") != "0") && (GetParmValue("Pricing.fDesuperheaterNozzleBoltingCharge") != ""))
                {
                    stObject.szComponent = "Desuperheater";
                    stObject.nComponentSort = 29;
                    stObject.nSubSort = 4;
                    stObject.szSubComponent = "(+) Desuperheater Nozzle Bolting Charge";
                    if (GetParmValue("Pricing.fDesuperheaterNozzleBoltingCharge") == "-1") stObject.szSubComponentCharge = "CF";
                    else stObject.szSubComponentCharge = GetParmValue("Pricing.fDesuperheaterNozzleBoltingCharge");
                    stObject.szCNPrice = "";
                    stObject.szDiscount = "";
                    stObject.szNet = "0";
                    m_CurrentComponentPrices.Add(stObject);
                }

                // The quality plan totals form an ITP row in group 24. It is the last row in the
                // valve configuration category, and its multiplier comes from fITPMultiplier.
                if ((GetParmValue("Parameters.Pricing.Base.QualityPlans.fQPTotalFinalPrice") != "0") && (GetParmValue("Parameters.Pricing.Base.QualityPlans.fQPTotalFinalPrice") != ""))
                {
                    stObject.szComponent = "ITP";
                    stObject.nComponentSort = 24;
                    stObject.nSubSort = 0;
                    stObject.szSubComponent = "";
                    if (GetParmValue("Parameters.Pricing.Base.QualityPlans.fQPTotalListPrice") == "-1") stObject.szListPrice = "CF";
                    else stObject.szListPrice = GetParmValue("Parameters.Pricing.Base.QualityPlans.fQPTotalListPrice");
                    stObject.szSubComponentCharge = "";
                    stObject.szCNPrice = GetParmValuef("Parameters.Pricing.Base.QualityPlans.fQPTotalConsumerNet").ToString();
                    stObject.szDiscount = GetParmValue("Parameters.Pricing.Base.QualityPlans.fQPDiscount");
                    stObject.szNet = GetParmValuef("Parameters.Pricing.Base.QualityPlans.fQPTotalFinalPrice").ToString();
                    stObject.szCNMultiplier = GetParmValuef("Parameters.Pricing.Base.fITPMultiplier").ToString();
                    m_CurrentComponentPrices.Add(stObject);
                }

				// This call runs after every valve configuration row and before the category
				// changes. stObject is a local that is not passed to the call, so the nSort and
				// category set next are unaffected by it.
				LoadItemFactoryNotePrices(szline);

				// The rows from here on use nSort 3 and the user accessories category, until the
				// net adders section changes them again.
				stObject.nSort = 3;
				stObject.szCateogory = "User Accessories";
				// A total list price of "-1" selects the single CF summary row in the else branch.
				// Any other text, including "0" or empty, leads to itemizing up to six accessory
				// slots.
				if (GetParmValue("Pricing.fUserAccyTotalFinalListPrice") != "-1")
				{
					// Each accessory slot is listed only when its net price text is neither "0"
					// nor empty. The row label is the accessory's model text. szCNMultiplier is
					// not assigned for these rows, so at Add it holds the value from the last
					// header row that set it.
					if ((GetParmValue("Accessory1.iNetPrice") != "0") && (GetParmValue("Accessory1.iNetPrice") != ""))
					{
						stObject.szComponent = GetParmValue("Accessory1.sModel");
						stObject.nComponentSort = 20;
						stObject.nSubSort = 0;
						stObject.szSubComponent = "(+) Accessory 1";
						stObject.szSubComponentCharge = "";
						// Accessory rows store a single space as the list price, not an empty
						// string. This also overwrites any list price left in the buffer by a
						// header row.
						stObject.szListPrice = " ";
						stObject.szCNPrice = GetParmValuef("Accessory1.iNetPrice").ToString();
						// All six slots share the one discount key, fuserAccyDiscount. The
						// discount goes through GetParmValuef, unlike header discounts, which are
						// read as raw text.
						stObject.szDiscount = GetParmValuef("Pricing.fuserAccyDiscount").ToString();
						// Net is computed by getNetPrice from the text just stored in szCNPrice
						// and szDiscount. Those two fields must be assigned first, or the
						// calculation would use the previous row's values.
						stObject.szNet = getNetPrice(stObject.szCNPrice,stObject.szDiscount).ToString(); 
						m_CurrentComponentPrices.Add(stObject);
					}
					// Each slot is tested on its own, so an empty accessory 2 does not stop
					// accessory 3 from being listed.
					if ((GetParmValue("Accessory2.iNetPrice") != "0") && (GetParmValue("Accessory2.iNetPrice") != ""))
					{
						stObject.szComponent = GetParmValue("Accessory2.sModel");
						stObject.nComponentSort = 21;
						stObject.nSubSort = 0;
						stObject.szSubComponent = "(+) Accessory 2";
						stObject.szSubComponentCharge = "";
						stObject.szListPrice = " ";
						stObject.szCNPrice = GetParmValuef("Accessory2.iNetPrice").ToString();
						stObject.szDiscount = GetParmValuef("Pricing.fuserAccyDiscount").ToString();
                        stObject.szNet = getNetPrice(stObject.szCNPrice, stObject.szDiscount).ToString(); 
						m_CurrentComponentPrices.Add(stObject);
					}
					// Accessory 3 follows the same pattern, using its own model and net price
					// keys.
					if ((GetParmValue("Accessory3.iNetPrice") != "0") && (GetParmValue("Accessory3.iNetPrice") != ""))
					{
						stObject.szComponent = GetParmValue("Accessory3.sModel");
						stObject.nComponentSort = 22;
						stObject.nSubSort = 0;
						stObject.szSubComponent = "(+) Accessory 3";
						stObject.szSubComponentCharge = "";
						stObject.szListPrice = " ";
						stObject.szCNPrice = GetParmValuef("Accessory3.iNetPrice").ToString();
						stObject.szDiscount = GetParmValuef("Pricing.fuserAccyDiscount").ToString();
                        stObject.szNet = getNetPrice(stObject.szCNPrice, stObject.szDiscount).ToString(); 
						m_CurrentComponentPrices.Add(stObject);
					}
					// Accessory 4 uses the same shared discount and the same getNetPrice step.
					if((GetParmValue("Accessory4.iNetPrice") != "0") && (GetParmValue("Accessory4.iNetPrice") != ""))
					{
						stObject.szComponent = GetParmValue("Accessory4.sModel");
						stObject.nComponentSort = 23;
						stObject.nSubSort = 0;
						stObject.szSubComponent = "(+) Accessory 4";
						stObject.szSubComponentCharge = "";
						stObject.szListPrice = " ";
						stObject.szCNPrice = GetParmValuef("Accessory4.iNetPrice").ToString();
						stObject.szDiscount = GetParmValuef("Pricing.fuserAccyDiscount").ToString();
                        stObject.szNet = getNetPrice(stObject.szCNPrice, stObject.szDiscount).ToString(); 
						m_CurrentComponentPrices.Add(stObject);
					}
					// Accessory 5 follows the same pattern as the other slots.
					if((GetParmValue("Accessory5.iNetPrice") != "0") && (GetParmValue("Accessory5.iNetPrice") != ""))
					{
						stObject.szComponent = GetParmValue("Accessory5.sModel");
						stObject.nComponentSort = 24;
						stObject.nSubSort = 0;
						stObject.szSubComponent = "(+) Accessory 5";
						stObject.szSubComponentCharge = "";
						stObject.szListPrice = " ";
						stObject.szCNPrice = GetParmValuef("Accessory5.iNetPrice").ToString();
						stObject.szDiscount = GetParmValuef("Pricing.fuserAccyDiscount").ToString();
                        stObject.szNet = getNetPrice(stObject.szCNPrice, stObject.szDiscount).ToString(); 
						m_CurrentComponentPrices.Add(stObject);
					}
					// Accessory 6 is the last slot checked. Values beyond six slots are not read
					// here.
					if((GetParmValue("Accessory6.iNetPrice") != "0") && (GetParmValue("Accessory6.iNetPrice") != ""))
					{
						stObject.szComponent = GetParmValue("Accessory6.sModel");
						stObject.nComponentSort = 25;
						stObject.nSubSort = 0;
						stObject.szSubComponent = "(+) Accessory 6";
						stObject.szSubComponentCharge = "";
						stObject.szListPrice = " ";
						stObject.szCNPrice = GetParmValuef("Accessory6.iNetPrice").ToString();
						stObject.szDiscount = GetParmValuef("Pricing.fuserAccyDiscount").ToString();
                        stObject.szNet = getNetPrice(stObject.szCNPrice, stObject.szDiscount).ToString(); 
						m_CurrentComponentPrices.Add(stObject);
					}	 
				}
				else
				{
					// In the summary case the six slot keys are not read. One "User Accessories"
					// row stands for all of them.
					stObject.szComponent = "User Accessories";
					stObject.nComponentSort = 26;
					stObject.nSubSort = 0;
					stObject.szSubComponent = "";
					stObject.szSubComponentCharge = "";
					// The list price is fixed to CF here, because this branch runs only when the
					// total list price is "-1".
					stObject.szListPrice = "CF";
					// The consumer net comes from the accessory total, fUserAccyTotalConsumerNet,
					// rather than from any single slot.
					stObject.szCNPrice = GetParmValuef("Pricing.fUserAccyTotalConsumerNet").ToString();
					stObject.szDiscount = GetParmValuef("Pricing.fuserAccyDiscount").ToString();
                    // Net is derived by getNetPrice from the total consumer net and the shared
                    // discount, both stored just above.
                    stObject.szNet = getNetPrice(stObject.szCNPrice, stObject.szDiscount).ToString();
					m_CurrentComponentPrices.Add(stObject);
				}

				// Net adder rows use nSort 4. They are processed last, so they follow every
				// accessory row in insertion order.
				stObject.nSort = 4;
				stObject.szCateogory = "Net Adders";

                // Each of the five adders is listed when its consumer net text is neither "0" nor
                // empty. Its label is the free text stored in sAdderN.
                if ((GetParmValue("Parameters.Pricing.Base.Adders.fAdder1ConsumerNet") != "0") && (GetParmValue("Parameters.Pricing.Base.Adders.fAdder1ConsumerNet") != ""))
				{
					stObject.szComponent = GetParmValue("Parameters.Pricing.Base.Adders.sAdder1");
					stObject.nComponentSort = 27;
					stObject.nSubSort = 0;
					stObject.szSubComponent = "";
					stObject.szSubComponentCharge = "";
					stObject.szListPrice = " ";
					stObject.szCNPrice = GetParmValuef("Parameters.Pricing.Base.Adders.fAdder1ConsumerNet").ToString();
					stObject.szDiscount = GetParmValuef("Parameters.Pricing.Base.Adders.fAdder1Discount").ToString();
					// The adder's net is read from Pricing.fAdder1FinalPrice, which has a
					// different key prefix from the consumer net and discount keys above. It is
					// not computed through getNetPrice.
					stObject.szNet = GetParmValuef("Pricing.fAdder1FinalPrice").ToString();
					m_CurrentComponentPrices.Add(stObject);
				}

                // Adder 2 is gated and filled from its own keys and does not depend on adder 1.
                if ((GetParmValue("Parameters.Pricing.Base.Adders.fAdder2ConsumerNet") != "0") && (GetParmValue("Parameters.Pricing.Base.Adders.fAdder2ConsumerNet") != ""))
				{
					stObject.szComponent = GetParmValue("Parameters.Pricing.Base.Adders.sAdder2");
					stObject.nComponentSort = 28;
					stObject.nSubSort = 0;
					stObject.szSubComponent = "";
					stObject.szSubComponentCharge = "";
					stObject.szListPrice = " ";
					stObject.szCNPrice = GetParmValuef("Parameters.Pricing.Base.Adders.fAdder2ConsumerNet").ToString();
					stObject.szDiscount = GetParmValuef("Parameters.Pricing.Base.Adders.fAdder2Discount").ToString();
					stObject.szNet = GetParmValuef("Pricing.fAdder2FinalPrice").ToString();
					m_CurrentComponentPrices.Add(stObject);
				}

                // Adder 3 uses the same layout, with a blank sub-component and a list price of a
                // single space.
                if ((GetParmValue("Parameters.Pricing.Base.Adders.fAdder3ConsumerNet") != "0") && (GetParmValue("Parameters.Pricing.Base.Adders.fAdder3ConsumerNet") != ""))
				{
					stObject.szComponent = GetParmValue("Parameters.Pricing.Base.Adders.sAdder3");
					stObject.nComponentSort = 29;
					stObject.nSubSort = 0;
					stObject.szSubComponent = "";
					stObject.szSubComponentCharge = "";
					stObject.szListPrice = " ";
					stObject.szCNPrice = GetParmValuef("Parameters.Pricing.Base.Adders.fAdder3ConsumerNet").ToString();
					stObject.szDiscount = GetParmValuef("Parameters.Pricing.Base.Adders.fAdder3Discount").ToString();
					stObject.szNet = GetParmValuef("Pricing.fAdder3FinalPrice").ToString();
					m_CurrentComponentPrices.Add(stObject);
				}

                // Adder 4 reads its own consumer net, discount, label and final price keys.
                if ((GetParmValue("Parameters.Pricing.Base.Adders.fAdder4ConsumerNet") != "0") && (GetParmValue("Parameters.Pricing.Base.Adders.fAdder4ConsumerNet") != ""))
				{
					stObject.szComponent = GetParmValue("Parameters.Pricing.Base.Adders.sAdder4");
					stObject.nComponentSort = 30;
					stObject.nSubSort = 0;
					stObject.szSubComponent = "";
					stObject.szSubComponentCharge = "";
					stObject.szListPrice = " ";
					stObject.szCNPrice = GetParmValuef("Parameters.Pricing.Base.Adders.fAdder4ConsumerNet").ToString();
					stObject.szDiscount = GetParmValuef("Parameters.Pricing.Base.Adders.fAdder4Discount").ToString();
					stObject.szNet = GetParmValuef("Pricing.fAdder4FinalPrice").ToString();
					m_CurrentComponentPrices.Add(stObject);
				}

                // Adder 5 is the last row this method adds to the list.
                if ((GetParmValue("Parameters.Pricing.Base.Adders.fAdder5ConsumerNet") != "0") && (GetParmValue("Parameters.Pricing.Base.Adders.fAdder5ConsumerNet") != ""))
				{
					stObject.szComponent = GetParmValue("Parameters.Pricing.Base.Adders.sAdder5");
					stObject.nComponentSort = 31;
					stObject.nSubSort = 0;
					stObject.szSubComponent = "";
					stObject.szSubComponentCharge = "";
					stObject.szListPrice = " ";
					stObject.szCNPrice = GetParmValuef("Parameters.Pricing.Base.Adders.fAdder5ConsumerNet").ToString();
					stObject.szDiscount = GetParmValuef("Parameters.Pricing.Base.Adders.fAdder5Discount").ToString();
					stObject.szNet = GetParmValuef("Pricing.fAdder5FinalPrice").ToString();
					m_CurrentComponentPrices.Add(stObject);
				}
			}
			catch(Exception oException)
			{
				// In application mode 0 the exception, the method name and the class name are
				// passed to HandleException. Execution then leaves the method with whatever rows
				// were added before the failure.
				if (iAppMode == 0) ExceptionHandler.HandleException(iAppMode, oException, "LoadCvComponentCharges", "QSRC");
				else
				{
					// In any other mode the exception message is written to the log, along with
					// notifyIcon1 passed by reference, sVNXFile and sPrintStartTime.
					ExceptionHandler.WriteLog(oException.Message, "LoadCvComponentCharges", "QSRC", ref notifyIcon1, sVNXFile, sPrintStartTime);
					// Environment.Exit ends the whole process with exit code 7, so no caller code
					// runs after this handler in that mode.
					Environment.Exit(7);
				}
			}
		}
    }
}
