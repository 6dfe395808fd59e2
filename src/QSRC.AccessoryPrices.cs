/*
 * Builds the price breakdown for one item: LoadAccyItemComponentCharges empties
 * m_CurrentComponentPrices and refills it with one row for each priced accessory group and one for
 * each surcharge that is not zero. Every value is read through GetParmValue (a string) or
 * GetParmValuef (shown through ToString) from the parameter state the class holds. Rows carry two
 * sort keys: nComponentSort picks the group (1 actuation up to 12 additional airset, 13 to 17 for
 * the five net adders) and nSubSort orders rows inside it, with the head row at 0. A single record
 * variable is reused for every row, so a field that a block does not assign keeps the value an
 * earlier block gave it when the row is added. LoadItemFactoryNotePrices runs between the
 * accessory groups and the adders. A failure is either passed to ExceptionHandler or logged, and
 * in the second case the process ends with exit code 7.
 */
namespace ZalvaRia
{

    public partial class QSRC : System.ComponentModel.Component
    {
        /// <summary>
        /// Rebuilds m_CurrentComponentPrices and returns nothing, so callers read the list
        /// afterwards. sitem is used only as the argument to LoadItemFactoryNotePrices. None of the
        /// GetParmValue or GetParmValuef lookups take an item argument, so each row reflects
        /// whatever parameter state those calls read at the moment this method runs.
        /// </summary>
        private void LoadAccyItemComponentCharges(string sitem)
        {
                // One record is declared for the whole method and refilled block after block
                // instead of a new one being built per row.
                typeComponentPrice rec;
                // The try covers every lookup and every Add. An exception in any block therefore
                // stops all later blocks, and the list keeps only the rows added before the throw.
                try
                {
                    // The record is built once, before the loop of blocks, and is never built
                    // again. Each block overwrites only the fields it cares about. A surcharge
                    // block never sets szListPrice or szCNMultiplier, so a surcharge row is added
                    // with the values the last head row put there. nSort and szCateogory stay at
                    // the record's starting values until the net adder section sets them.
                    rec = new typeComponentPrice();
                    // Clearing first means a second call for another item does not keep rows from
                    // the first call. It also means that after an exception the list holds a
                    // partial breakdown for this item only.
                    m_CurrentComponentPrices.Clear();

                    // Actuation

                    if (GetParmValue("Parameters.Pricing.Base.SubAssemblies.fACTListPrice") != "0" && GetParmValue("Parameters.Pricing.Base.SubAssemblies.fACTListPrice") != "")
                    {
                        // Head row of group 1. It is added only when fACTListPrice is neither "0"
                        // nor "". The test compares strings, so a stored "0.00" or " " passes it
                        // and yields a row. The label is built by appending pieces: model M and
                        // size 4 give "Actuation - [Model:M Size:4]".
                        rec.szComponent = "Actuation";
                        rec.szComponent += " - [Model:";
                        // The three-argument form passes two keys and m_bFactory. Which key
                        // supplies the model is decided inside GetParmValue, so the same item can
                        // show different label text when that flag differs.
                        rec.szComponent += GetParmValue("Parameters.Sizing.ValveActuator.Actuator.sModel", "Parameters.Sizing.ValveActuator.Actuator.svsModel", m_bFactory);
                        rec.szComponent += " Size:";
                        rec.szComponent += GetParmValue("Parameters.Sizing.ValveActuator.Actuator.sSize", "Parameters.Sizing.ValveActuator.Actuator.svsSize", m_bFactory);
                        rec.szComponent += "]";
                        // Sort 1 with sub-sort 0 is the actuation head row. The actuation
                        // surcharges below keep sort 1 and use sub-sorts 1 through 15, so ordering
                        // on both keys puts them right after this row.
                        rec.nComponentSort = 1;
                        rec.nSubSort = 0;
                        // The head row has no sub-component text. The field is set explicitly
                        // because the record may still hold text from an earlier call path in this
                        // method.
                        rec.szSubComponent = "";
                        // A stored "-1" is displayed as "CF". Any other value that got past the
                        // outer test is copied as raw text. For example, "-1" becomes "CF" and
                        // "1840" stays "1840".
                        if (GetParmValue("Parameters.Pricing.Base.SubAssemblies.fACTListPrice") == "-1")
                        {
                            rec.szListPrice = "CF";
                        }
                        else
                        {
                            rec.szListPrice = GetParmValue("Parameters.Pricing.Base.SubAssemblies.fACTListPrice");
                        }
                        // The head row's amount sits in szListPrice, so the surcharge column is
                        // blanked. For later head rows this also clears the charge left by the
                        // previous group's last surcharge row.
                        rec.szSubComponentCharge = "";
                        // Consumer net, net and multiplier go through GetParmValuef and ToString,
                        // so they show the formatted value that call returns. The discount is
                        // copied as the raw stored text from GetParmValue.
                        rec.szCNPrice = GetParmValuef("Parameters.Pricing.Base.SubAssemblies.fACTConsumerNet").ToString();
                        rec.szDiscount = GetParmValue("Parameters.Pricing.Base.SubAssemblies.fACTDiscount");
                        rec.szNet = GetParmValuef("Parameters.Pricing.Base.SubAssemblies.fACTFinalPrice").ToString();
                        // szCNMultiplier is assigned only by head rows. Every surcharge row added
                        // after this one carries this multiplier, because surcharge blocks never
                        // assign it.
                        rec.szCNMultiplier = GetParmValuef("Parameters.Pricing.Base.fACTMultiplier").ToString();
                        // Appends the record as it stands now. Every later block keeps writing
                        // into the same variable.
                        m_CurrentComponentPrices.Add(rec);
                    }

                    // Actuator Charges

                    if (GetParmValue("Pricing.fActuatorCharge") != "0" && GetParmValue("Pricing.fActuatorCharge") != "")
                    {
                        // Surcharge rows set szComponent back to the bare group name, dropping the
                        // model and size suffix the head row appended.
                        rec.szComponent = "Actuation";
                        rec.nComponentSort = 1;
                        // Sub-sort 1 places the base charge directly under the actuation head row.
                        rec.nSubSort = 1;
                        // The "(+)" prefix in the sub-component text marks rows whose amount sits
                        // in szSubComponentCharge rather than szListPrice.
                        rec.szSubComponent = "(+) Base Charge";
                        // Same "-1" to "CF" rule as the head row, but the result goes into
                        // szSubComponentCharge. If fACTListPrice was "0" and this row is still
                        // added, szListPrice holds whatever the record started with, because no
                        // earlier block has set it yet.
                        if (GetParmValue("Pricing.fActuatorCharge") == "-1")
                        {
                            rec.szSubComponentCharge = "CF";
                        }
                        else
                        {
                            rec.szSubComponentCharge = GetParmValue("Pricing.fActuatorCharge");
                        }
                        // Consumer net and discount are blanked and net is the text "0". A
                        // surcharge row therefore adds nothing to szNet; its amount appears only
                        // in szSubComponentCharge.
                        rec.szCNPrice = "";
                        rec.szDiscount = "";
                        rec.szNet = "0";
                        m_CurrentComponentPrices.Add(rec);
                    }

                    // Every surcharge block follows one pattern. It skips the row when the key is
                    // "0" or "", otherwise adds a row in the current group with the next sub-sort,
                    // showing "CF" for "-1" and the raw text for anything else. The same key is
                    // looked up again for each comparison and for the copy, so one block can make
                    // up to four lookups of it.
                    if (GetParmValue("Pricing.fActuatorMountCharge") != "0" && GetParmValue("Pricing.fActuatorMountCharge") != "")
                    {
                        rec.szComponent = "Actuation";
                        rec.nComponentSort = 1;
                        // The mounting charge is sub-row 2 of actuation. It is independent of the
                        // base charge above, so it can appear even when that row was skipped.
                        rec.nSubSort = 2;
                        rec.szSubComponent = "(+) Mounting Charge";
                        if (GetParmValue("Pricing.fActuatorMountCharge") == "-1")
                        {
                            rec.szSubComponentCharge = "CF";
                        }
                        else
                        {
                            rec.szSubComponentCharge = GetParmValue("Pricing.fActuatorMountCharge");
                        }
                        rec.szCNPrice = "";
                        rec.szDiscount = "";
                        rec.szNet = "0";
                        m_CurrentComponentPrices.Add(rec);
                    }

                    // Worked case: fDiaphragmMaterialCharge "85" gives a row "Actuation / (+)
                    // Diaphragm Material Adder" with charge "85" and net "0". A value of "-1"
                    // gives charge "CF", and "0" gives no row.
                    if (GetParmValue("Pricing.fDiaphragmMaterialCharge") != "0" && GetParmValue("Pricing.fDiaphragmMaterialCharge") != "")
                    {
                        rec.szComponent = "Actuation";
                        rec.nComponentSort = 1;
                        // Sub-sort 3. The sub-sort values are fixed per block, not counted, so
                        // skipped rows leave gaps: with only rows 1 and 3 present, the list holds
                        // sub-sorts 1 and 3.
                        rec.nSubSort = 3;
                        rec.szSubComponent = "(+) Diaphragm Material Adder";
                        if (GetParmValue("Pricing.fDiaphragmMaterialCharge") == "-1")
                        {
                            rec.szSubComponentCharge = "CF";
                        }
                        else
                        {
                            rec.szSubComponentCharge = GetParmValue("Pricing.fDiaphragmMaterialCharge");
                        }
                        rec.szCNPrice = "";
                        rec.szDiscount = "";
                        rec.szNet = "0";
                        m_CurrentComponentPrices.Add(rec);
                    }

                    // Yoke material adder, actuation sub-row 4. Its szListPrice and szCNMultiplier
                    // are those left by the actuation head row, if that row was added.
                    if (GetParmValue("Pricing.fYokeMaterialCharge") != "0" && GetParmValue("Pricing.fYokeMaterialCharge") != "")
                    {
                        rec.szComponent = "Actuation";
                        rec.nComponentSort = 1;
                        // Each sub-sort value in this group is used once, so ordering by sort keys
                        // never ties between two actuation surcharges.
                        rec.nSubSort = 4;
                        rec.szSubComponent = "(+) Yoke Material Adder";
                        if (GetParmValue("Pricing.fYokeMaterialCharge") == "-1")
                        {
                            rec.szSubComponentCharge = "CF";
                        }
                        else
                        {
                            rec.szSubComponentCharge = GetParmValue("Pricing.fYokeMaterialCharge");
                        }
                        rec.szCNPrice = "";
                        rec.szDiscount = "";
                        rec.szNet = "0";
                        m_CurrentComponentPrices.Add(rec);
                    }

                    // Handwheel adder, sub-row 5. Any value other than "0", "" or "-1" is
                    // displayed as stored, including text that is not a number.
                    if (GetParmValue("Pricing.fHandWheelCharge") != "0" && GetParmValue("Pricing.fHandWheelCharge") != "")
                    {
                        rec.szComponent = "Actuation";
                        rec.nComponentSort = 1;
                        rec.nSubSort = 5;
                        rec.szSubComponent = "(+) Handwheel Adder";
                        if (GetParmValue("Pricing.fHandWheelCharge") == "-1")
                        {
                            rec.szSubComponentCharge = "CF";
                        }
                        else
                        {
                            rec.szSubComponentCharge = GetParmValue("Pricing.fHandWheelCharge");
                        }
                        rec.szCNPrice = "";
                        rec.szDiscount = "";
                        rec.szNet = "0";
                        m_CurrentComponentPrices.Add(rec);
                    }

                    // Limit stop adder, sub-row 6. A value such as "0.0" is not equal to "0", so
                    // it produces a row with charge "0.0".
                    if (GetParmValue("Pricing.fLimitStopCharge") != "0" && GetParmValue("Pricing.fLimitStopCharge") != "")
                    {
                        rec.szComponent = "Actuation";
                        rec.nComponentSort = 1;
                        rec.nSubSort = 6;
                        rec.szSubComponent = "(+) Limit Stops Adder";
                        if (GetParmValue("Pricing.fLimitStopCharge") == "-1")
                        {
                            rec.szSubComponentCharge = "CF";
                        }
                        else
                        {
                            rec.szSubComponentCharge = GetParmValue("Pricing.fLimitStopCharge");
                        }
                        rec.szCNPrice = "";
                        rec.szDiscount = "";
                        rec.szNet = "0";
                        m_CurrentComponentPrices.Add(rec);
                    }

                    // Adjustment adder, sub-row 7.
                    if (GetParmValue("Pricing.fActuatorAdjustCharge") != "0" && GetParmValue("Pricing.fActuatorAdjustCharge") != "")
                    {
                        rec.szComponent = "Actuation";
                        rec.nComponentSort = 1;
                        rec.nSubSort = 7;
                        rec.szSubComponent = "(+) Adjustment Adder";
                        if (GetParmValue("Pricing.fActuatorAdjustCharge") == "-1")
                        {
                            rec.szSubComponentCharge = "CF";
                        }
                        else
                        {
                            rec.szSubComponentCharge = GetParmValue("Pricing.fActuatorAdjustCharge");
                        }
                        rec.szCNPrice = "";
                        rec.szDiscount = "";
                        rec.szNet = "0";
                        m_CurrentComponentPrices.Add(rec);
                    }

                    // Cylinder tube material adder, sub-row 8.
                    if (GetParmValue("Pricing.fCylinderMaterialCharge") != "0" && GetParmValue("Pricing.fCylinderMaterialCharge") != "")
                    {
                        rec.szComponent = "Actuation";
                        rec.nComponentSort = 1;
                        rec.nSubSort = 8;
                        rec.szSubComponent = "(+) Cylinder Tube Material Adder";
                        if (GetParmValue("Pricing.fCylinderMaterialCharge") == "-1")
                        {
                            rec.szSubComponentCharge = "CF";
                        }
                        else
                        {
                            rec.szSubComponentCharge = GetParmValue("Pricing.fCylinderMaterialCharge");
                        }
                        rec.szCNPrice = "";
                        rec.szDiscount = "";
                        rec.szNet = "0";
                        m_CurrentComponentPrices.Add(rec);
                    }

                    // Low temperature adder, sub-row 9.
                    if (GetParmValue("Pricing.fLowTemperatureCharge") != "0" && GetParmValue("Pricing.fLowTemperatureCharge") != "")
                    {
                        rec.szComponent = "Actuation";
                        rec.nComponentSort = 1;
                        rec.nSubSort = 9;
                        rec.szSubComponent = "(+) Low Temperature Adder";
                        if (GetParmValue("Pricing.fLowTemperatureCharge") == "-1")
                        {
                            rec.szSubComponentCharge = "CF";
                        }
                        else
                        {
                            rec.szSubComponentCharge = GetParmValue("Pricing.fLowTemperatureCharge");
                        }
                        rec.szCNPrice = "";
                        rec.szDiscount = "";
                        rec.szNet = "0";
                        m_CurrentComponentPrices.Add(rec);
                    }

                    // Bolting material adder, sub-row 10.
                    if (GetParmValue("Pricing.fBoltingMaterialCharge") != "0" && GetParmValue("Pricing.fBoltingMaterialCharge") != "")
                    {
                        rec.szComponent = "Actuation";
                        rec.nComponentSort = 1;
                        rec.nSubSort = 10;
                        rec.szSubComponent = "(+) Bolting Material Adder";
                        if (GetParmValue("Pricing.fBoltingMaterialCharge") == "-1")
                        {
                            rec.szSubComponentCharge = "CF";
                        }
                        else
                        {
                            rec.szSubComponentCharge = GetParmValue("Pricing.fBoltingMaterialCharge");
                        }
                        rec.szCNPrice = "";
                        rec.szDiscount = "";
                        rec.szNet = "0";
                        m_CurrentComponentPrices.Add(rec);
                    }

                    // Pneumatic connection adder for the actuator, sub-row 11. The positioner
                    // group later uses the same sub-component text, and the two are told apart
                    // only by component name and sort.
                    if (GetParmValue("Pricing.fAirConnectionCharge") != "0" && GetParmValue("Pricing.fAirConnectionCharge") != "")
                    {
                        rec.szComponent = "Actuation";
                        rec.nComponentSort = 1;
                        rec.nSubSort = 11;
                        rec.szSubComponent = "(+) Pneumatic Connection Adder";
                        if (GetParmValue("Pricing.fAirConnectionCharge") == "-1")
                        {
                            rec.szSubComponentCharge = "CF";
                        }
                        else
                        {
                            rec.szSubComponentCharge = GetParmValue("Pricing.fAirConnectionCharge");
                        }
                        rec.szCNPrice = "";
                        rec.szDiscount = "";
                        rec.szNet = "0";
                        m_CurrentComponentPrices.Add(rec);
                    }

                    // Protection adder, sub-row 12. The same text "(+) Protection Adder" reappears
                    // in the positioner group at sub-row 14.
                    if (GetParmValue("Pricing.fActuatorProtectCharge") != "0" && GetParmValue("Pricing.fActuatorProtectCharge") != "")
                    {
                        rec.szComponent = "Actuation";
                        rec.nComponentSort = 1;
                        rec.nSubSort = 12;
                        rec.szSubComponent = "(+) Protection Adder";
                        if (GetParmValue("Pricing.fActuatorProtectCharge") == "-1")
                        {
                            rec.szSubComponentCharge = "CF";
                        }
                        else
                        {
                            rec.szSubComponentCharge = GetParmValue("Pricing.fActuatorProtectCharge");
                        }
                        rec.szCNPrice = "";
                        rec.szDiscount = "";
                        rec.szNet = "0";
                        m_CurrentComponentPrices.Add(rec);
                    }

                    // Compliance adder, sub-row 13.
                    if (GetParmValue("Pricing.fActuatorComplianceCharge") != "0" && GetParmValue("Pricing.fActuatorComplianceCharge") != "")
                    {
                        rec.szComponent = "Actuation";
                        rec.nComponentSort = 1;
                        rec.nSubSort = 13;
                        rec.szSubComponent = "(+) Compliance Adder";
                        if (GetParmValue("Pricing.fActuatorComplianceCharge") == "-1")
                        {
                            rec.szSubComponentCharge = "CF";
                        }
                        else
                        {
                            rec.szSubComponentCharge = GetParmValue("Pricing.fActuatorComplianceCharge");
                        }
                        rec.szCNPrice = "";
                        rec.szDiscount = "";
                        rec.szNet = "0";
                        m_CurrentComponentPrices.Add(rec);
                    }

                    // ITP adder for the actuation group, sub-row 14. Here the component stays
                    // "Actuation", unlike the positioner's ITP rows further down.
                    if (GetParmValue("Pricing.fActuatorITPCharge") != "0" && GetParmValue("Pricing.fActuatorITPCharge") != "")
                    {
                        rec.szComponent = "Actuation";
                        rec.nComponentSort = 1;
                        rec.nSubSort = 14;
                        rec.szSubComponent = "(+) ITP Adder";
                        if (GetParmValue("Pricing.fActuatorITPCharge") == "-1")
                        {
                            rec.szSubComponentCharge = "CF";
                        }
                        else
                        {
                            rec.szSubComponentCharge = GetParmValue("Pricing.fActuatorITPCharge");
                        }
                        rec.szCNPrice = "";
                        rec.szDiscount = "";
                        rec.szNet = "0";
                        m_CurrentComponentPrices.Add(rec);
                    }

                    // Painting adder, sub-row 15, the last actuation surcharge. After it, the
                    // record still holds actuation text that the volume tank head row overwrites.
                    if (GetParmValue("Pricing.fActuatorPaintCharge") != "0" && GetParmValue("Pricing.fActuatorPaintCharge") != "")
                    {
                        rec.szComponent = "Actuation";
                        rec.nComponentSort = 1;
                        rec.nSubSort = 15;
                        rec.szSubComponent = "(+) Painting Adder";
                        if (GetParmValue("Pricing.fActuatorPaintCharge") == "-1")
                        {
                            rec.szSubComponentCharge = "CF";
                        }
                        else
                        {
                            rec.szSubComponentCharge = GetParmValue("Pricing.fActuatorPaintCharge");
                        }
                        rec.szCNPrice = "";
                        rec.szDiscount = "";
                        rec.szNet = "0";
                        m_CurrentComponentPrices.Add(rec);
                    }

                    // Volume Tank

                    if (GetParmValue("Pricing.VolumeTank.fListPrice") != "0" && GetParmValue("Pricing.VolumeTank.fListPrice") != "")
                    {
                        // Head row of group 2. The bracketed suffix comes from
                        // GetPositionerModel(), the same call the positioner head row uses, so
                        // both rows show the same bracketed text.
                        rec.szComponent = "Volume Tank";
                        rec.szComponent += " - [";
                        rec.szComponent += GetPositionerModel();
                        rec.szComponent += "]";
                        // Group 2 sorts after every actuation row whatever the order in which rows
                        // were added.
                        rec.nComponentSort = 2;
                        rec.nSubSort = 0;
                        // The head row clears the sub-component text left by the last actuation
                        // surcharge, which would otherwise be shown on this row.
                        rec.szSubComponent = "";
                        if (GetParmValue("Pricing.VolumeTank.fListPrice") == "-1")
                        {
                            rec.szListPrice = "CF";
                        }
                        else
                        {
                            rec.szListPrice = GetParmValue("Pricing.VolumeTank.fListPrice");
                        }
                        rec.szSubComponentCharge = "";
                        // The volume tank prices are read from keys under Pricing.VolumeTank,
                        // while its multiplier comes from the Parameters.Pricing.Base path. The
                        // two are looked up independently.
                        rec.szCNPrice = GetParmValuef("Pricing.VolumeTank.fConsumerNet").ToString();
                        rec.szDiscount = GetParmValue("Pricing.VolumeTank.fDiscount");
                        rec.szNet = GetParmValuef("Pricing.VolumeTank.fFinalPrice").ToString();
                        // Replaces the actuation multiplier. Volume tank surcharge rows added
                        // after this carry this value instead.
                        rec.szCNMultiplier = GetParmValuef("Parameters.Pricing.Base.fVolumeTankMultiplier").ToString();
                        m_CurrentComponentPrices.Add(rec);
                    }

                    // Volume tank base charge, group 2 sub-row 1. It is gated on its own key, so
                    // it can be added while the volume tank head row is skipped. In that case its
                    // szListPrice still holds the actuation list price, if one was set.
                    if (GetParmValue("Pricing.fVolumeTankCharge") != "0" && GetParmValue("Pricing.fVolumeTankCharge") != "")
                    {
                        rec.szComponent = "Volume Tank";
                        rec.nComponentSort = 2;
                        rec.nSubSort = 1;
                        rec.szSubComponent = "(+) Volume Tank Base Charge";
                        if (GetParmValue("Pricing.fVolumeTankCharge") == "-1")
                        {
                            rec.szSubComponentCharge = "CF";
                        }
                        else
                        {
                            rec.szSubComponentCharge = GetParmValue("Pricing.fVolumeTankCharge");
                        }
                        rec.szCNPrice = "";
                        rec.szDiscount = "";
                        rec.szNet = "0";
                        m_CurrentComponentPrices.Add(rec);
                    }

                    // Positioner

                    if (GetParmValue("Parameters.Pricing.Base.Accessories.fPOSListPrice") != "0" && GetParmValue("Parameters.Pricing.Base.Accessories.fPOSListPrice") != "")
                    {
                        // Head row of group 3, with the suffix from GetPositionerModel(). The
                        // positioner group runs from sub-sort 0 to 17, the longest here.
                        rec.szComponent = "Positioner";
                        rec.szComponent += " - [";
                        rec.szComponent += GetPositionerModel();
                        rec.szComponent += "]";
                        // Group 3 sorts after the volume tank rows and before the positioner
                        // airset.
                        rec.nComponentSort = 3;
                        rec.nSubSort = 0;
                        rec.szSubComponent = "";
                        if (GetParmValue("Parameters.Pricing.Base.Accessories.fPOSListPrice") == "-1")
                        {
                            rec.szListPrice = "CF";
                        }
                        else
                        {
                            rec.szListPrice = GetParmValue("Parameters.Pricing.Base.Accessories.fPOSListPrice");
                        }
                        rec.szSubComponentCharge = "";
                        // Positioner consumer net, net and multiplier are each read with
                        // GetParmValuef, so each shows that call's formatted result, not the
                        // stored string.
                        rec.szCNPrice = GetParmValuef("Parameters.Pricing.Base.Accessories.fPOSConsumerNet").ToString();
                        rec.szDiscount = GetParmValue("Parameters.Pricing.Base.Accessories.fPOSDiscount");
                        rec.szNet = GetParmValuef("Parameters.Pricing.Base.Accessories.fPOSFinalPrice").ToString();
                        rec.szCNMultiplier = GetParmValuef("Parameters.Pricing.Base.fPOSMultiplier").ToString();
                        m_CurrentComponentPrices.Add(rec);
                    }

                    // This block tests fPOSListPrice again, the same key as the head row, not
                    // Pricing.fPositionerCharge. The base charge row is added exactly when the
                    // head row is. If fPositionerCharge is "0" or "", the row still appears,
                    // carrying that text as its charge.
                    if (GetParmValue("Parameters.Pricing.Base.Accessories.fPOSListPrice") != "0" && GetParmValue("Parameters.Pricing.Base.Accessories.fPOSListPrice") != "")
                    {
                        rec.szComponent = "Positioner";
                        rec.nComponentSort = 3;
                        rec.nSubSort = 1;
                        rec.szSubComponent = "(+) Positioner Base Charge";
                        // The "-1" check reads fPositionerCharge, the key named in the copy below,
                        // not the key tested above.
                        if (GetParmValue("Pricing.fPositionerCharge") == "-1")
                        {
                            rec.szSubComponentCharge = "CF";
                        }
                        else
                        {
                            rec.szSubComponentCharge = GetParmValue("Pricing.fPositionerCharge");
                        }
                        rec.szCNPrice = "";
                        rec.szDiscount = "";
                        rec.szNet = "0";
                        m_CurrentComponentPrices.Add(rec);
                    }

                    // Remote mount charge, positioner sub-row 2.
                    if (GetParmValue("Pricing.fPositionerRemoteMountCharge") != "0" && GetParmValue("Pricing.fPositionerRemoteMountCharge") != "")
                    {
                        rec.szComponent = "Positioner";
                        rec.nComponentSort = 3;
                        rec.nSubSort = 2;
                        rec.szSubComponent = "(+) Positioner Remote Mount Charge";
                        if (GetParmValue("Pricing.fPositionerRemoteMountCharge") == "-1")
                        {
                            rec.szSubComponentCharge = "CF";
                        }
                        else
                        {
                            rec.szSubComponentCharge = GetParmValue("Pricing.fPositionerRemoteMountCharge");
                        }
                        rec.szCNPrice = "";
                        rec.szDiscount = "";
                        rec.szNet = "0";
                        m_CurrentComponentPrices.Add(rec);
                    }

                    // Diagnostic level adder, sub-row 3.
                    if (GetParmValue("Pricing.fPositionerDiagnosticLevelCharge") != "0" && GetParmValue("Pricing.fPositionerDiagnosticLevelCharge") != "")
                    {
                        rec.szComponent = "Positioner";
                        rec.nComponentSort = 3;
                        rec.nSubSort = 3;
                        rec.szSubComponent = "(+) Diagnostic Level Adder";
                        if (GetParmValue("Pricing.fPositionerDiagnosticLevelCharge") == "-1")
                        {
                            rec.szSubComponentCharge = "CF";
                        }
                        else
                        {
                            rec.szSubComponentCharge = GetParmValue("Pricing.fPositionerDiagnosticLevelCharge");
                        }
                        rec.szCNPrice = "";
                        rec.szDiscount = "";
                        rec.szNet = "0";
                        m_CurrentComponentPrices.Add(rec);
                    }

                    // Pneumatic train adder, sub-row 4.
                    if (GetParmValue("Pricing.fPositionerPneumaticTrainCharge") != "0" && GetParmValue("Pricing.fPositionerPneumaticTrainCharge") != "")
                    {
                        rec.szComponent = "Positioner";
                        rec.nComponentSort = 3;
                        rec.nSubSort = 4;
                        rec.szSubComponent = "(+) Pneumatic Train Adder";
                        if (GetParmValue("Pricing.fPositionerPneumaticTrainCharge") == "-1")
                        {
                            rec.szSubComponentCharge = "CF";
                        }
                        else
                        {
                            rec.szSubComponentCharge = GetParmValue("Pricing.fPositionerPneumaticTrainCharge");
                        }
                        rec.szCNPrice = "";
                        rec.szDiscount = "";
                        rec.szNet = "0";
                        m_CurrentComponentPrices.Add(rec);
                    }

                    // Display adder, sub-row 5.
                    if (GetParmValue("Pricing.fPositionerDisplayCharge") != "0" && GetParmValue("Pricing.fPositionerDisplayCharge") != "")
                    {
                        rec.szComponent = "Positioner";
                        rec.nComponentSort = 3;
                        rec.nSubSort = 5;
                        rec.szSubComponent = "(+) Positioner Display Adder";
                        if (GetParmValue("Pricing.fPositionerDisplayCharge") == "-1")
                        {
                            rec.szSubComponentCharge = "CF";
                        }
                        else
                        {
                            rec.szSubComponentCharge = GetParmValue("Pricing.fPositionerDisplayCharge");
                        }
                        rec.szCNPrice = "";
                        rec.szDiscount = "";
                        rec.szNet = "0";
                        m_CurrentComponentPrices.Add(rec);
                    }

                    // Option board adder, sub-row 6.
                    if (GetParmValue("Pricing.fPositionerOptionBoardCharge") != "0" && GetParmValue("Pricing.fPositionerOptionBoardCharge") != "")
                    {
                        rec.szComponent = "Positioner";
                        rec.nComponentSort = 3;
                        rec.nSubSort = 6;
                        rec.szSubComponent = "(+) Option Board Adder";
                        if (GetParmValue("Pricing.fPositionerOptionBoardCharge") == "-1")
                        {
                            rec.szSubComponentCharge = "CF";
                        }
                        else
                        {
                            rec.szSubComponentCharge = GetParmValue("Pricing.fPositionerOptionBoardCharge");
                        }
                        rec.szCNPrice = "";
                        rec.szDiscount = "";
                        rec.szNet = "0";
                        m_CurrentComponentPrices.Add(rec);
                    }

                    // Firmware download adder, sub-row 7.
                    if (GetParmValue("Pricing.fPositionerFirmwareDownloadCharge") != "0" && GetParmValue("Pricing.fPositionerFirmwareDownloadCharge") != "")
                    {
                        rec.szComponent = "Positioner";
                        rec.nComponentSort = 3;
                        rec.nSubSort = 7;
                        rec.szSubComponent = "(+) Firmware Download Adder";
                        if (GetParmValue("Pricing.fPositionerFirmwareDownloadCharge") == "-1")
                        {
                            rec.szSubComponentCharge = "CF";
                        }
                        else
                        {
                            rec.szSubComponentCharge = GetParmValue("Pricing.fPositionerFirmwareDownloadCharge");
                        }
                        rec.szCNPrice = "";
                        rec.szDiscount = "";
                        rec.szNet = "0";
                        m_CurrentComponentPrices.Add(rec);
                    }

                    // Electrical connection adder, sub-row 8.
                    if (GetParmValue("Pricing.fPositionerElectConnectionCharge") != "0" && GetParmValue("Pricing.fPositionerElectConnectionCharge") != "")
                    {
                        rec.szComponent = "Positioner";
                        rec.nComponentSort = 3;
                        rec.nSubSort = 8;
                        rec.szSubComponent = "(+) Electrical Connection Adder";
                        if (GetParmValue("Pricing.fPositionerElectConnectionCharge") == "-1")
                        {
                            rec.szSubComponentCharge = "CF";
                        }
                        else
                        {
                            rec.szSubComponentCharge = GetParmValue("Pricing.fPositionerElectConnectionCharge");
                        }
                        rec.szCNPrice = "";
                        rec.szDiscount = "";
                        rec.szNet = "0";
                        m_CurrentComponentPrices.Add(rec);
                    }

                    // Pneumatic connection adder for the positioner, sub-row 9. Its text matches
                    // actuation sub-row 11, but its sort keys are 3 and 9.
                    if (GetParmValue("Pricing.fPositionerAirConnectionCharge") != "0" && GetParmValue("Pricing.fPositionerAirConnectionCharge") != "")
                    {
                        rec.szComponent = "Positioner";
                        rec.nComponentSort = 3;
                        rec.nSubSort = 9;
                        rec.szSubComponent = "(+) Pneumatic Connection Adder";
                        if (GetParmValue("Pricing.fPositionerAirConnectionCharge") == "-1")
                        {
                            rec.szSubComponentCharge = "CF";
                        }
                        else
                        {
                            rec.szSubComponentCharge = GetParmValue("Pricing.fPositionerAirConnectionCharge");
                        }
                        rec.szCNPrice = "";
                        rec.szDiscount = "";
                        rec.szNet = "0";
                        m_CurrentComponentPrices.Add(rec);
                    }

                    // Modular bypass adder, sub-row 10.
                    if (GetParmValue("Pricing.fPositionerModularBypassCharge") != "0" && GetParmValue("Pricing.fPositionerModularBypassCharge") != "")
                    {
                        rec.szComponent = "Positioner";
                        rec.nComponentSort = 3;
                        rec.nSubSort = 10;
                        rec.szSubComponent = "(+) Modular Bypass Adder";
                        if (GetParmValue("Pricing.fPositionerModularBypassCharge") == "-1")
                        {
                            rec.szSubComponentCharge = "CF";
                        }
                        else
                        {
                            rec.szSubComponentCharge = GetParmValue("Pricing.fPositionerModularBypassCharge");
                        }
                        rec.szCNPrice = "";
                        rec.szDiscount = "";
                        rec.szNet = "0";
                        m_CurrentComponentPrices.Add(rec);
                    }

                    // Cam characteristic adder, sub-row 11.
                    if (GetParmValue("Pricing.fPositionerCamCharacterCharge") != "0" && GetParmValue("Pricing.fPositionerCamCharacterCharge") != "")
                    {
                        rec.szComponent = "Positioner";
                        rec.nComponentSort = 3;
                        rec.nSubSort = 11;
                        rec.szSubComponent = "(+) Cam Characteristic Adder";
                        if (GetParmValue("Pricing.fPositionerCamCharacterCharge") == "-1")
                        {
                            rec.szSubComponentCharge = "CF";
                        }
                        else
                        {
                            rec.szSubComponentCharge = GetParmValue("Pricing.fPositionerCamCharacterCharge");
                        }
                        rec.szCNPrice = "";
                        rec.szDiscount = "";
                        rec.szNet = "0";
                        m_CurrentComponentPrices.Add(rec);
                    }

                    // Mounting kit charge, sub-row 12. It is a separate key from the mount charge
                    // at sub-row 13, so both can appear together.
                    if (GetParmValue("Pricing.fPositionerMountKitCharge") != "0" && GetParmValue("Pricing.fPositionerMountKitCharge") != "")
                    {
                        rec.szComponent = "Positioner";
                        rec.nComponentSort = 3;
                        rec.nSubSort = 12;
                        rec.szSubComponent = "(+) Positioner Mounting Kit Charge";
                        if (GetParmValue("Pricing.fPositionerMountKitCharge") == "-1")
                        {
                            rec.szSubComponentCharge = "CF";
                        }
                        else
                        {
                            rec.szSubComponentCharge = GetParmValue("Pricing.fPositionerMountKitCharge");
                        }
                        rec.szCNPrice = "";
                        rec.szDiscount = "";
                        rec.szNet = "0";
                        m_CurrentComponentPrices.Add(rec);
                    }

                    // Positioner mount charge, sub-row 13.
                    if (GetParmValue("Pricing.fPositionerMountCharge") != "0" && GetParmValue("Pricing.fPositionerMountCharge") != "")
                    {
                        rec.szComponent = "Positioner";
                        rec.nComponentSort = 3;
                        rec.nSubSort = 13;
                        rec.szSubComponent = "(+) Positioner Mount Charge";
                        if (GetParmValue("Pricing.fPositionerMountCharge") == "-1")
                        {
                            rec.szSubComponentCharge = "CF";
                        }
                        else
                        {
                            rec.szSubComponentCharge = GetParmValue("Pricing.fPositionerMountCharge");
                        }
                        rec.szCNPrice = "";
                        rec.szDiscount = "";
                        rec.szNet = "0";
                        m_CurrentComponentPrices.Add(rec);
                    }

                    // Protection adder, sub-row 14.
                    if (GetParmValue("Pricing.fPositionerProtectionCharge") != "0" && GetParmValue("Pricing.fPositionerProtectionCharge") != "")
                    {
                        rec.szComponent = "Positioner";
                        rec.nComponentSort = 3;
                        rec.nSubSort = 14;
                        rec.szSubComponent = "(+) Protection Adder";
                        if (GetParmValue("Pricing.fPositionerProtectionCharge") == "-1")
                        {
                            rec.szSubComponentCharge = "CF";
                        }
                        else
                        {
                            rec.szSubComponentCharge = GetParmValue("Pricing.fPositionerProtectionCharge");
                        }
                        rec.szCNPrice = "";
                        rec.szDiscount = "";
                        rec.szNet = "0";
                        m_CurrentComponentPrices.Add(rec);
                    }

                    // Compliance adder, sub-row 15.
                    if (GetParmValue("Pricing.fPositionerComplianceCharge") != "0" && GetParmValue("Pricing.fPositionerComplianceCharge") != "")
                    {
                        rec.szComponent = "Positioner";
                        rec.nComponentSort = 3;
                        rec.nSubSort = 15;
                        rec.szSubComponent = "(+) Compliance Adder";
                        if (GetParmValue("Pricing.fPositionerComplianceCharge") == "-1")
                        {
                            rec.szSubComponentCharge = "CF";
                        }
                        else
                        {
                            rec.szSubComponentCharge = GetParmValue("Pricing.fPositionerComplianceCharge");
                        }
                        rec.szCNPrice = "";
                        rec.szDiscount = "";
                        rec.szNet = "0";
                        m_CurrentComponentPrices.Add(rec);
                    }

                    // Rows 16 and 17 carry the component name "ITP" but keep sort 3. Ordering by
                    // sort keys places them at the end of the positioner group, though their
                    // component text differs from the other positioner rows.
                    if (GetParmValue("Pricing.fPositionerITPCharge") != "0" && GetParmValue("Pricing.fPositionerITPCharge") != "")
                    {
                        rec.szComponent = "ITP";
                        rec.nComponentSort = 3;
                        // Sub-sort 16 follows the compliance adder at 15.
                        rec.nSubSort = 16;
                        rec.szSubComponent = "(+) ITP Adder";
                        if (GetParmValue("Pricing.fPositionerITPCharge") == "-1")
                        {
                            rec.szSubComponentCharge = "CF";
                        }
                        else
                        {
                            rec.szSubComponentCharge = GetParmValue("Pricing.fPositionerITPCharge");
                        }
                        rec.szCNPrice = "";
                        rec.szDiscount = "";
                        rec.szNet = "0";
                        m_CurrentComponentPrices.Add(rec);
                    }

                    // Positioner painting adder, sub-row 17, also named "ITP". A later block sets
                    // the component name to "Positioner Airset" again.
                    if (GetParmValue("Pricing.fPositionerPaintCharge") != "0" && GetParmValue("Pricing.fPositionerPaintCharge") != "")
                    {
                        rec.szComponent = "ITP";
                        rec.nComponentSort = 3;
                        rec.nSubSort = 17;
                        rec.szSubComponent = "(+) Painting Adder";
                        if (GetParmValue("Pricing.fPositionerPaintCharge") == "-1")
                        {
                            rec.szSubComponentCharge = "CF";
                        }
                        else
                        {
                            rec.szSubComponentCharge = GetParmValue("Pricing.fPositionerPaintCharge");
                        }
                        rec.szCNPrice = "";
                        rec.szDiscount = "";
                        rec.szNet = "0";
                        m_CurrentComponentPrices.Add(rec);
                    }

                    // Positioner Airset

                    if (GetParmValue("Pricing.Base.Accessories.fPOSAirsetListPrice") != "0" && GetParmValue("Pricing.Base.Accessories.fPOSAirsetListPrice") != "")
                    {
                        // Head row of group 4. Unlike the positioner, transducer, switch,
                        // solenoid, booster and additional airset head rows, it has no bracketed
                        // model. Its keys use the Pricing.Base path, with no Parameters prefix.
                        rec.szComponent = "Positioner Airset";
                        // Group 4 sits between the positioner and the transducer.
                        rec.nComponentSort = 4;
                        rec.nSubSort = 0;
                        rec.szSubComponent = "";
                        if (GetParmValue("Pricing.Base.Accessories.fPOSAirsetListPrice") == "-1")
                        {
                            rec.szListPrice = "CF";
                        }
                        else
                        {
                            rec.szListPrice = GetParmValue("Pricing.Base.Accessories.fPOSAirsetListPrice");
                        }
                        rec.szSubComponentCharge = "";
                        rec.szCNPrice = GetParmValuef("Pricing.Base.Accessories.fPOSAirsetConsumerNet").ToString();
                        rec.szDiscount = GetParmValue("Pricing.Base.Accessories.fPOSAirsetDiscount");
                        rec.szNet = GetParmValuef("Pricing.Base.Accessories.fPOSAirsetFinalPrice").ToString();
                        // The multiplier key does carry the Parameters prefix, unlike the airset's
                        // own price keys.
                        rec.szCNMultiplier = GetParmValuef("Parameters.Pricing.Base.fPOSAirsetMultiplier").ToString();
                        m_CurrentComponentPrices.Add(rec);
                    }

                    // Positioner airset base charge, group 4 sub-row 1.
                    if (GetParmValue("Pricing.fPositionerAirsetCharge") != "0" && GetParmValue("Pricing.fPositionerAirsetCharge") != "")
                    {
                        rec.szComponent = "Positioner Airset";
                        rec.nComponentSort = 4;
                        rec.nSubSort = 1;
                        rec.szSubComponent = "(+) Airset Base Charge";
                        if (GetParmValue("Pricing.fPositionerAirsetCharge") == "-1")
                        {
                            rec.szSubComponentCharge = "CF";
                        }
                        else
                        {
                            rec.szSubComponentCharge = GetParmValue("Pricing.fPositionerAirsetCharge");
                        }
                        rec.szCNPrice = "";
                        rec.szDiscount = "";
                        rec.szNet = "0";
                        m_CurrentComponentPrices.Add(rec);
                    }

                    // Airset gauge adder, sub-row 2. The same text appears in the transducer,
                    // solenoid, booster and additional airset groups, and only the sort keys and
                    // component name separate them.
                    if (GetParmValue("Pricing.fPositionerAirsetGaugeCharge") != "0" && GetParmValue("Pricing.fPositionerAirsetGaugeCharge") != "")
                    {
                        rec.szComponent = "Positioner Airset";
                        rec.nComponentSort = 4;
                        rec.nSubSort = 2;
                        rec.szSubComponent = "(+) Airset Gauge Adder";
                        if (GetParmValue("Pricing.fPositionerAirsetGaugeCharge") == "-1")
                        {
                            rec.szSubComponentCharge = "CF";
                        }
                        else
                        {
                            rec.szSubComponentCharge = GetParmValue("Pricing.fPositionerAirsetGaugeCharge");
                        }
                        rec.szCNPrice = "";
                        rec.szDiscount = "";
                        rec.szNet = "0";
                        m_CurrentComponentPrices.Add(rec);
                    }

                    // Airset mounting charge, sub-row 3, the last positioner airset row.
                    if (GetParmValue("Pricing.fPositionerAirsetMountCharge") != "0" && GetParmValue("Pricing.fPositionerAirsetMountCharge") != "")
                    {
                        rec.szComponent = "Positioner Airset";
                        rec.nComponentSort = 4;
                        rec.nSubSort = 3;
                        rec.szSubComponent = "(+) Airset Mounting Charge";
                        if (GetParmValue("Pricing.fPositionerAirsetMountCharge") == "-1")
                        {
                            rec.szSubComponentCharge = "CF";
                        }
                        else
                        {
                            rec.szSubComponentCharge = GetParmValue("Pricing.fPositionerAirsetMountCharge");
                        }
                        rec.szCNPrice = "";
                        rec.szDiscount = "";
                        rec.szNet = "0";
                        m_CurrentComponentPrices.Add(rec);
                    }

                    // Transducer

                    if (GetParmValue("Parameters.Pricing.Base.Accessories.fTRNListPrice") != "0" && GetParmValue("Parameters.Pricing.Base.Accessories.fTRNListPrice") != "")
                    {
                        // Head row of group 5. The model comes from the three-argument lookup with
                        // the keys Parameters.Configuration.Accessories.Transducer.sModel and
                        // Transducer.svsModel, chosen inside GetParmValue by m_bFactory.
                        rec.szComponent = "Transducer";
                        rec.szComponent += " - [";
                        rec.szComponent +=
                            GetParmValue("Parameters.Configuration.Accessories.Transducer.sModel", "Transducer.svsModel", m_bFactory);
                        rec.szComponent += "]";
                        // Group 5 follows the positioner airset.
                        rec.nComponentSort = 5;
                        rec.nSubSort = 0;
                        rec.szSubComponent = "";
                        if (GetParmValue("Parameters.Pricing.Base.Accessories.fTRNListPrice") == "-1")
                        {
                            rec.szListPrice = "CF";
                        }
                        else
                        {
                            rec.szListPrice = GetParmValue("Parameters.Pricing.Base.Accessories.fTRNListPrice");
                        }
                        rec.szSubComponentCharge = "";
                        rec.szCNPrice = GetParmValuef("Parameters.Pricing.Base.Accessories.fTRNConsumerNet").ToString();
                        rec.szDiscount = GetParmValue("Parameters.Pricing.Base.Accessories.fTRNDiscount");
                        rec.szNet = GetParmValuef("Parameters.Pricing.Base.Accessories.fTRNFinalPrice").ToString();
                        // The transducer multiplier replaces the earlier multiplier for every
                        // transducer surcharge row that follows.
                        rec.szCNMultiplier = GetParmValuef("Parameters.Pricing.Base.fTRNMultiplier").ToString();
                        m_CurrentComponentPrices.Add(rec);
                    }

                    // Transducer base charge, group 5 sub-row 1.
                    if (GetParmValue("Pricing.fTransducerCharge") != "0" && GetParmValue("Pricing.fTransducerCharge") != "")
                    {
                        rec.szComponent = "Transducer";
                        rec.nComponentSort = 5;
                        rec.nSubSort = 1;
                        rec.szSubComponent = "(+) Transducer Base Charge";
                        if (GetParmValue("Pricing.fTransducerCharge") == "-1")
                        {
                            rec.szSubComponentCharge = "CF";
                        }
                        else
                        {
                            rec.szSubComponentCharge = GetParmValue("Pricing.fTransducerCharge");
                        }
                        rec.szCNPrice = "";
                        rec.szDiscount = "";
                        rec.szNet = "0";
                        m_CurrentComponentPrices.Add(rec);
                    }

                    // Transducer mounting charge, sub-row 2.
                    if (GetParmValue("Pricing.fTransducerMountCharge") != "0" && GetParmValue("Pricing.fTransducerMountCharge") != "")
                    {
                        rec.szComponent = "Transducer";
                        rec.nComponentSort = 5;
                        rec.nSubSort = 2;
                        rec.szSubComponent = "(+) Transducer Mounting Charge";
                        if (GetParmValue("Pricing.fTransducerMountCharge") == "-1")
                        {
                            rec.szSubComponentCharge = "CF";
                        }
                        else
                        {
                            rec.szSubComponentCharge = GetParmValue("Pricing.fTransducerMountCharge");
                        }
                        rec.szCNPrice = "";
                        rec.szDiscount = "";
                        rec.szNet = "0";
                        m_CurrentComponentPrices.Add(rec);
                    }

                    // Remote mount charge, sub-row 3. It is read from a key separate from the
                    // mounting charge, so both can be listed.
                    if (GetParmValue("Pricing.fTransducerRemMountCharge") != "0" && GetParmValue("Pricing.fTransducerRemMountCharge") != "")
                    {
                        rec.szComponent = "Transducer";
                        rec.nComponentSort = 5;
                        rec.nSubSort = 3;
                        rec.szSubComponent = "(+) Transducer Remote Mount Charge";
                        if (GetParmValue("Pricing.fTransducerRemMountCharge") == "-1")
                        {
                            rec.szSubComponentCharge = "CF";
                        }
                        else
                        {
                            rec.szSubComponentCharge = GetParmValue("Pricing.fTransducerRemMountCharge");
                        }
                        rec.szCNPrice = "";
                        rec.szDiscount = "";
                        rec.szNet = "0";
                        m_CurrentComponentPrices.Add(rec);
                    }

                    // Transducer Airset

                    if (GetParmValue("Pricing.Base.Accessories.fTRNAirsetListPrice") != "0" && GetParmValue("Pricing.Base.Accessories.fTRNAirsetListPrice") != "")
                    {
                        // Head row of group 6, with no model suffix and keys under Pricing.Base.
                        rec.szComponent = "Transducer Airset";
                        rec.nComponentSort = 6;
                        rec.nSubSort = 0;
                        rec.szSubComponent = "";
                        if (GetParmValue("Pricing.Base.Accessories.fTRNAirsetListPrice") == "-1")
                        {
                            rec.szListPrice = "CF";
                        }
                        else
                        {
                            rec.szListPrice = GetParmValue("Pricing.Base.Accessories.fTRNAirsetListPrice");
                        }
                        rec.szSubComponentCharge = "";
                        // If the transducer airset list price is "-1", the list column shows "CF",
                        // but consumer net and net are still formatted numbers from GetParmValuef.
                        rec.szCNPrice = GetParmValuef("Pricing.Base.Accessories.fTRNAirsetConsumerNet").ToString();
                        rec.szDiscount = GetParmValue("Pricing.Base.Accessories.fTRNAirsetDiscount");
                        rec.szNet = GetParmValuef("Pricing.Base.Accessories.fTRNAirsetFinalPrice").ToString();
                        rec.szCNMultiplier = GetParmValuef("Parameters.Pricing.Base.fTRNAirsetMultiplier").ToString();
                        m_CurrentComponentPrices.Add(rec);
                    }

                    // Transducer airset base charge, group 6 sub-row 1.
                    if (GetParmValue("Pricing.fTransducerAirsetCharge") != "0" && GetParmValue("Pricing.fTransducerAirsetCharge") != "")
                    {
                        rec.szComponent = "Transducer Airset";
                        rec.nComponentSort = 6;
                        rec.nSubSort = 1;
                        rec.szSubComponent = "(+) Airset Base Charge";
                        if (GetParmValue("Pricing.fTransducerAirsetCharge") == "-1")
                        {
                            rec.szSubComponentCharge = "CF";
                        }
                        else
                        {
                            rec.szSubComponentCharge = GetParmValue("Pricing.fTransducerAirsetCharge");
                        }
                        rec.szCNPrice = "";
                        rec.szDiscount = "";
                        rec.szNet = "0";
                        m_CurrentComponentPrices.Add(rec);
                    }

                    // Gauge adder, sub-row 2.
                    if (GetParmValue("Pricing.fTransducerAirsetGaugeCharge") != "0" && GetParmValue("Pricing.fTransducerAirsetGaugeCharge") != "")
                    {
                        rec.szComponent = "Transducer Airset";
                        rec.nComponentSort = 6;
                        rec.nSubSort = 2;
                        rec.szSubComponent = "(+) Airset Gauge Adder";
                        if (GetParmValue("Pricing.fTransducerAirsetGaugeCharge") == "-1")
                        {
                            rec.szSubComponentCharge = "CF";
                        }
                        else
                        {
                            rec.szSubComponentCharge = GetParmValue("Pricing.fTransducerAirsetGaugeCharge");
                        }
                        rec.szCNPrice = "";
                        rec.szDiscount = "";
                        rec.szNet = "0";
                        m_CurrentComponentPrices.Add(rec);
                    }

                    // Mounting charge, sub-row 3.
                    if (GetParmValue("Pricing.fTransducerAirsetMountCharge") != "0" && GetParmValue("Pricing.fTransducerAirsetMountCharge") != "")
                    {
                        rec.szComponent = "Transducer Airset";
                        rec.nComponentSort = 6;
                        rec.nSubSort = 3;
                        rec.szSubComponent = "(+) Airset Mounting Charge";
                        if (GetParmValue("Pricing.fTransducerAirsetMountCharge") == "-1")
                        {
                            rec.szSubComponentCharge = "CF";
                        }
                        else
                        {
                            rec.szSubComponentCharge = GetParmValue("Pricing.fTransducerAirsetMountCharge");
                        }
                        rec.szCNPrice = "";
                        rec.szDiscount = "";
                        rec.szNet = "0";
                        m_CurrentComponentPrices.Add(rec);
                    }

                    // Switch

                    if (GetParmValue("Parameters.Pricing.Base.Accessories.fSWTListPrice") != "0" && GetParmValue("Parameters.Pricing.Base.Accessories.fSWTListPrice") != "")
                    {
                        // Head row of group 7. The model is chosen between the Configuration key
                        // and Switch.svsModel by the three-argument lookup with m_bFactory.
                        rec.szComponent = "Switch";
                        rec.szComponent += " - [";
                        rec.szComponent +=
                            GetParmValue("Parameters.Configuration.Accessories.Switch.sModel", "Switch.svsModel", m_bFactory);
                        rec.szComponent += "]";
                        // Group 7 follows the transducer airset.
                        rec.nComponentSort = 7;
                        rec.nSubSort = 0;
                        rec.szSubComponent = "";
                        if (GetParmValue("Parameters.Pricing.Base.Accessories.fSWTListPrice") == "-1")
                        {
                            rec.szListPrice = "CF";
                        }
                        else
                        {
                            rec.szListPrice = GetParmValue("Parameters.Pricing.Base.Accessories.fSWTListPrice");
                        }
                        rec.szSubComponentCharge = "";
                        rec.szCNPrice = GetParmValuef("Parameters.Pricing.Base.Accessories.fSWTConsumerNet").ToString();
                        rec.szDiscount = GetParmValue("Parameters.Pricing.Base.Accessories.fSWTDiscount");
                        rec.szNet = GetParmValuef("Parameters.Pricing.Base.Accessories.fSWTFinalPrice").ToString();
                        rec.szCNMultiplier = GetParmValuef("Parameters.Pricing.Base.fSWTMultiplier").ToString();
                        m_CurrentComponentPrices.Add(rec);
                    }

                    // Position switch base charge, group 7 sub-row 1.
                    if (GetParmValue("Pricing.fSwitchCharge") != "0" && GetParmValue("Pricing.fSwitchCharge") != "")
                    {
                        rec.szComponent = "Switch";
                        rec.nComponentSort = 7;
                        rec.nSubSort = 1;
                        rec.szSubComponent = "(+) Position Switch Base Charge";
                        if (GetParmValue("Pricing.fSwitchCharge") == "-1")
                        {
                            rec.szSubComponentCharge = "CF";
                        }
                        else
                        {
                            rec.szSubComponentCharge = GetParmValue("Pricing.fSwitchCharge");
                        }
                        rec.szCNPrice = "";
                        rec.szDiscount = "";
                        rec.szNet = "0";
                        m_CurrentComponentPrices.Add(rec);
                    }

                    // Reverse action adder, sub-row 2.
                    if (GetParmValue("Pricing.fSwitchReverseActionCharge") != "0" && GetParmValue("Pricing.fSwitchReverseActionCharge") != "")
                    {
                        rec.szComponent = "Switch";
                        rec.nComponentSort = 7;
                        rec.nSubSort = 2;
                        rec.szSubComponent = "(+) Position Switch Reverse Action Adder";
                        if (GetParmValue("Pricing.fSwitchReverseActionCharge") == "-1")
                        {
                            rec.szSubComponentCharge = "CF";
                        }
                        else
                        {
                            rec.szSubComponentCharge = GetParmValue("Pricing.fSwitchReverseActionCharge");
                        }
                        rec.szCNPrice = "";
                        rec.szDiscount = "";
                        rec.szNet = "0";
                        m_CurrentComponentPrices.Add(rec);
                    }

                    // Additional switch adder, sub-row 3.
                    if (GetParmValue("Pricing.fSwitchAdditionalSwitchCharge") != "0" && GetParmValue("Pricing.fSwitchAdditionalSwitchCharge") != "")
                    {
                        rec.szComponent = "Switch";
                        rec.nComponentSort = 7;
                        rec.nSubSort = 3;
                        rec.szSubComponent = "(+) Position Switch Additional Switch Adder";
                        if (GetParmValue("Pricing.fSwitchAdditionalSwitchCharge") == "-1")
                        {
                            rec.szSubComponentCharge = "CF";
                        }
                        else
                        {
                            rec.szSubComponentCharge = GetParmValue("Pricing.fSwitchAdditionalSwitchCharge");
                        }
                        rec.szCNPrice = "";
                        rec.szDiscount = "";
                        rec.szNet = "0";
                        m_CurrentComponentPrices.Add(rec);
                    }

                    // Switch mounting charge, sub-row 4.
                    if (GetParmValue("Pricing.fSwitchMountCharge") != "0" && GetParmValue("Pricing.fSwitchMountCharge") != "")
                    {
                        rec.szComponent = "Switch";
                        rec.nComponentSort = 7;
                        rec.nSubSort = 4;
                        rec.szSubComponent = "(+) Position Switch Mounting Charge";
                        if (GetParmValue("Pricing.fSwitchMountCharge") == "-1")
                        {
                            rec.szSubComponentCharge = "CF";
                        }
                        else
                        {
                            rec.szSubComponentCharge = GetParmValue("Pricing.fSwitchMountCharge");
                        }
                        rec.szCNPrice = "";
                        rec.szDiscount = "";
                        rec.szNet = "0";
                        m_CurrentComponentPrices.Add(rec);
                    }

                    // Switch mounting kit charge, sub-row 5. It and the mounting charge are read
                    // from separate keys.
                    if (GetParmValue("Pricing.fSwitchMountKitCharge") != "0" && GetParmValue("Pricing.fSwitchMountKitCharge") != "")
                    {
                        rec.szComponent = "Switch";
                        rec.nComponentSort = 7;
                        rec.nSubSort = 5;
                        rec.szSubComponent = "(+) Position Switch Mounting Kit Charge";
                        if (GetParmValue("Pricing.fSwitchMountKitCharge") == "-1")
                        {
                            rec.szSubComponentCharge = "CF";
                        }
                        else
                        {
                            rec.szSubComponentCharge = GetParmValue("Pricing.fSwitchMountKitCharge");
                        }
                        rec.szCNPrice = "";
                        rec.szDiscount = "";
                        rec.szNet = "0";
                        m_CurrentComponentPrices.Add(rec);
                    }

                    // Solenoind

                    if (GetParmValue("Parameters.Pricing.Base.Accessories.fSOLListPrice") != "0" && GetParmValue("Parameters.Pricing.Base.Accessories.fSOLListPrice") != "")
                    {
                        // Head row of group 8, with the model from the Solenoid configuration key
                        // or Solenoid.svsModel, depending on m_bFactory.
                        rec.szComponent = "Solenoid";
                        rec.szComponent += " - [";
                        rec.szComponent +=
                            GetParmValue("Parameters.Configuration.Accessories.Solenoid.sModel", "Solenoid.svsModel", m_bFactory);
                        rec.szComponent += "]";
                        // Group 8 follows the switch group.
                        rec.nComponentSort = 8;
                        rec.nSubSort = 0;
                        rec.szSubComponent = "";
                        if (GetParmValue("Parameters.Pricing.Base.Accessories.fSOLListPrice") == "-1")
                        {
                            rec.szListPrice = "CF";
                        }
                        else
                        {
                            rec.szListPrice = GetParmValue("Parameters.Pricing.Base.Accessories.fSOLListPrice");
                        }
                        rec.szSubComponentCharge = "";
                        rec.szCNPrice = GetParmValuef("Parameters.Pricing.Base.Accessories.fSOLConsumerNet").ToString();
                        rec.szDiscount = GetParmValue("Parameters.Pricing.Base.Accessories.fSOLDiscount");
                        rec.szNet = GetParmValuef("Parameters.Pricing.Base.Accessories.fSOLFinalPrice").ToString();
                        rec.szCNMultiplier = GetParmValuef("Parameters.Pricing.Base.fSOLMultiplier").ToString();
                        m_CurrentComponentPrices.Add(rec);
                    }

                    // Solenoid base charge, group 8 sub-row 1.
                    if (GetParmValue("Pricing.fSolenoidCharge") != "0" && GetParmValue("Pricing.fSolenoidCharge") != "")
                    {
                        rec.szComponent = "Solenoid";
                        rec.nComponentSort = 8;
                        rec.nSubSort = 1;
                        rec.szSubComponent = "(+) Solenoid Base Charge";
                        if (GetParmValue("Pricing.fSolenoidCharge") == "-1")
                        {
                            rec.szSubComponentCharge = "CF";
                        }
                        else
                        {
                            rec.szSubComponentCharge = GetParmValue("Pricing.fSolenoidCharge");
                        }
                        rec.szCNPrice = "";
                        rec.szDiscount = "";
                        rec.szNet = "0";
                        m_CurrentComponentPrices.Add(rec);
                    }

                    // Solenoid mounting charge, sub-row 2.
                    if (GetParmValue("Pricing.fSolenoidMountCharge") != "0" && GetParmValue("Pricing.fSolenoidMountCharge") != "")
                    {
                        rec.szComponent = "Solenoid";
                        rec.nComponentSort = 8;
                        rec.nSubSort = 2;
                        rec.szSubComponent = "(+) Solenoid Mounting Charge";
                        if (GetParmValue("Pricing.fSolenoidMountCharge") == "-1")
                        {
                            rec.szSubComponentCharge = "CF";
                        }
                        else
                        {
                            rec.szSubComponentCharge = GetParmValue("Pricing.fSolenoidMountCharge");
                        }
                        rec.szCNPrice = "";
                        rec.szDiscount = "";
                        rec.szNet = "0";
                        m_CurrentComponentPrices.Add(rec);
                    }

                    // Solenoid mounting kit charge, sub-row 3.
                    if (GetParmValue("Pricing.fSolenoidMountKitCharge") != "0" && GetParmValue("Pricing.fSolenoidMountKitCharge") != "")
                    {
                        rec.szComponent = "Solenoid";
                        rec.nComponentSort = 8;
                        rec.nSubSort = 3;
                        rec.szSubComponent = "(+) Solenoid Mounting Kit Charge";
                        if (GetParmValue("Pricing.fSolenoidMountKitCharge") == "-1")
                        {
                            rec.szSubComponentCharge = "CF";
                        }
                        else
                        {
                            rec.szSubComponentCharge = GetParmValue("Pricing.fSolenoidMountKitCharge");
                        }
                        rec.szCNPrice = "";
                        rec.szDiscount = "";
                        rec.szNet = "0";
                        m_CurrentComponentPrices.Add(rec);
                    }

                    // Solenoind Airset

                    if (GetParmValue("Pricing.Base.Accessories.fSOLAirsetListPrice") != "0" && GetParmValue("Pricing.Base.Accessories.fSOLAirsetListPrice") != "")
                    {
                        // Head row of group 9, following the same airset layout as groups 4 and 6:
                        // no model suffix, price keys under Pricing.Base.
                        rec.szComponent = "Solenoid Airset";
                        rec.nComponentSort = 9;
                        rec.nSubSort = 0;
                        rec.szSubComponent = "";
                        if (GetParmValue("Pricing.Base.Accessories.fSOLAirsetListPrice") == "-1")
                        {
                            rec.szListPrice = "CF";
                        }
                        else
                        {
                            rec.szListPrice = GetParmValue("Pricing.Base.Accessories.fSOLAirsetListPrice");
                        }
                        rec.szSubComponentCharge = "";
                        rec.szCNPrice = GetParmValuef("Pricing.Base.Accessories.fSOLAirsetConsumerNet").ToString();
                        rec.szDiscount = GetParmValue("Pricing.Base.Accessories.fSOLAirsetDiscount");
                        rec.szNet = GetParmValuef("Pricing.Base.Accessories.fSOLAirsetFinalPrice").ToString();
                        rec.szCNMultiplier = GetParmValuef("Parameters.Pricing.Base.fSOLAirsetMultiplier").ToString();
                        m_CurrentComponentPrices.Add(rec);
                    }

                    // Solenoid airset base charge, group 9 sub-row 1.
                    if (GetParmValue("Pricing.fSolenoidAirsetCharge") != "0" && GetParmValue("Pricing.fSolenoidAirsetCharge") != "")
                    {
                        rec.szComponent = "Solenoid Airset";
                        rec.nComponentSort = 9;
                        rec.nSubSort = 1;
                        rec.szSubComponent = "(+) Airset Base Charge";
                        if (GetParmValue("Pricing.fSolenoidAirsetCharge") == "-1")
                        {
                            rec.szSubComponentCharge = "CF";
                        }
                        else
                        {
                            rec.szSubComponentCharge = GetParmValue("Pricing.fSolenoidAirsetCharge");
                        }
                        rec.szCNPrice = "";
                        rec.szDiscount = "";
                        rec.szNet = "0";
                        m_CurrentComponentPrices.Add(rec);
                    }

                    // Gauge adder, sub-row 2.
                    if (GetParmValue("Pricing.fSolenoidAirsetGaugeCharge") != "0" && GetParmValue("Pricing.fSolenoidAirsetGaugeCharge") != "")
                    {
                        rec.szComponent = "Solenoid Airset";
                        rec.nComponentSort = 9;
                        rec.nSubSort = 2;
                        rec.szSubComponent = "(+) Airset Gauge Adder";
                        if (GetParmValue("Pricing.fSolenoidAirsetGaugeCharge") == "-1")
                        {
                            rec.szSubComponentCharge = "CF";
                        }
                        else
                        {
                            rec.szSubComponentCharge = GetParmValue("Pricing.fSolenoidAirsetGaugeCharge");
                        }
                        rec.szCNPrice = "";
                        rec.szDiscount = "";
                        rec.szNet = "0";
                        m_CurrentComponentPrices.Add(rec);
                    }

                    // Mounting charge, sub-row 3.
                    if (GetParmValue("Pricing.fSolenoidAirsetMountCharge") != "0" && GetParmValue("Pricing.fSolenoidAirsetMountCharge") != "")
                    {
                        rec.szComponent = "Solenoid Airset";
                        rec.nComponentSort = 9;
                        rec.nSubSort = 3;
                        rec.szSubComponent = "(+) Airset Mounting Charge";
                        if (GetParmValue("Pricing.fSolenoidAirsetMountCharge") == "-1")
                        {
                            rec.szSubComponentCharge = "CF";
                        }
                        else
                        {
                            rec.szSubComponentCharge = GetParmValue("Pricing.fSolenoidAirsetMountCharge");
                        }
                        rec.szCNPrice = "";
                        rec.szDiscount = "";
                        rec.szNet = "0";
                        m_CurrentComponentPrices.Add(rec);
                    }

                    // Booster

                    if (GetParmValue("Parameters.Pricing.Base.Accessories.fBOSListPrice") != "0" && GetParmValue("Parameters.Pricing.Base.Accessories.fBOSListPrice") != "")
                    {
                        // Head row of group 10, with the model from the Booster configuration key
                        // or Booster.svsModel.
                        rec.szComponent = "Booster";
                        rec.szComponent += " - [";
                        rec.szComponent +=
                        GetParmValue("Parameters.Configuration.Accessories.Booster.sModel", "Booster.svsModel", m_bFactory);
                        rec.szComponent += "]";
                        // Group 10 follows the solenoid airset.
                        rec.nComponentSort = 10;
                        rec.nSubSort = 0;
                        rec.szSubComponent = "";
                        if (GetParmValue("Parameters.Pricing.Base.Accessories.fBOSListPrice") == "-1")
                        {
                            rec.szListPrice = "CF";
                        }
                        else
                        {
                            rec.szListPrice = GetParmValue("Parameters.Pricing.Base.Accessories.fBOSListPrice");
                        }
                        rec.szSubComponentCharge = "";
                        rec.szCNPrice = GetParmValuef("Parameters.Pricing.Base.Accessories.fBOSConsumerNet").ToString();
                        rec.szDiscount = GetParmValue("Parameters.Pricing.Base.Accessories.fBOSDiscount");
                        rec.szNet = GetParmValuef("Parameters.Pricing.Base.Accessories.fBOSFinalPrice").ToString();
                        rec.szCNMultiplier = GetParmValuef("Parameters.Pricing.Base.BOSMultiplier").ToString();
                        m_CurrentComponentPrices.Add(rec);
                    }

                    // Booster base charge, group 10 sub-row 1.
                    if (GetParmValue("Pricing.fBoosterCharge") != "0" && GetParmValue("Pricing.fBoosterCharge") != "")
                    {
                        rec.szComponent = "Booster";
                        rec.nComponentSort = 10;
                        rec.nSubSort = 1;
                        rec.szSubComponent = "(+) Booster Base Charge";
                        if (GetParmValue("Pricing.fBoosterCharge") == "-1")
                        {
                            rec.szSubComponentCharge = "CF";
                        }
                        else
                        {
                            rec.szSubComponentCharge = GetParmValue("Pricing.fBoosterCharge");
                        }
                        rec.szCNPrice = "";
                        rec.szDiscount = "";
                        rec.szNet = "0";
                        m_CurrentComponentPrices.Add(rec);
                    }

                    // Booster mounting charge, sub-row 2.
                    if (GetParmValue("Pricing.fBoosterMountCharge") != "0" && GetParmValue("Pricing.fBoosterMountCharge") != "")
                    {
                        rec.szComponent = "Booster";
                        rec.nComponentSort = 10;
                        rec.nSubSort = 2;
                        rec.szSubComponent = "(+) Booster Mounting Charge";
                        if (GetParmValue("Pricing.fBoosterMountCharge") == "-1")
                        {
                            rec.szSubComponentCharge = "CF";
                        }
                        else
                        {
                            rec.szSubComponentCharge = GetParmValue("Pricing.fBoosterMountCharge");
                        }
                        rec.szCNPrice = "";
                        rec.szDiscount = "";
                        rec.szNet = "0";
                        m_CurrentComponentPrices.Add(rec);
                    }

                    // Booster Airset

                    if (GetParmValue("Pricing.Base.Accessories.fBOSAirsetListPrice") != "0" && GetParmValue("Pricing.Base.Accessories.fBOSAirsetListPrice") != "")
                    {
                        // Head row of group 11, the booster airset, in the airset layout without a
                        // model suffix.
                        rec.szComponent = "Booster Airset";
                        rec.nComponentSort = 11;
                        rec.nSubSort = 0;
                        rec.szSubComponent = "";
                        if (GetParmValue("Pricing.Base.Accessories.fBOSAirsetListPrice") == "-1")
                        {
                            rec.szListPrice = "CF";
                        }
                        else
                        {
                            rec.szListPrice = GetParmValue("Pricing.Base.Accessories.fBOSAirsetListPrice");
                        }
                        rec.szSubComponentCharge = "";
                        rec.szCNPrice = GetParmValuef("Pricing.Base.Accessories.fBOSAirsetConsumerNet").ToString();
                        rec.szDiscount = GetParmValue("Pricing.Base.Accessories.fBOSAirsetDiscount");
                        rec.szNet = GetParmValuef("Pricing.Base.Accessories.fBOSAirsetFinalPrice").ToString();
                        rec.szCNMultiplier = GetParmValuef("Parameters.Pricing.Base.fBOSAirsetMultiplier").ToString();
                        m_CurrentComponentPrices.Add(rec);
                    }

                    // Booster airset base charge, group 11 sub-row 1.
                    if (GetParmValue("Pricing.fBoosterAirsetCharge") != "0" && GetParmValue("Pricing.fBoosterAirsetCharge") != "")
                    {
                        rec.szComponent = "Booster Airset";
                        rec.nComponentSort = 11;
                        rec.nSubSort = 1;
                        rec.szSubComponent = "(+) Airset Base Charge";
                        if (GetParmValue("Pricing.fBoosterAirsetCharge") == "-1")
                        {
                            rec.szSubComponentCharge = "CF";
                        }
                        else
                        {
                            rec.szSubComponentCharge = GetParmValue("Pricing.fBoosterAirsetCharge");
                        }
                        rec.szCNPrice = "";
                        rec.szDiscount = "";
                        rec.szNet = "0";
                        m_CurrentComponentPrices.Add(rec);
                    }

                    // Gauge adder, sub-row 2.
                    if (GetParmValue("Pricing.fBoosterAirsetGaugeCharge") != "0" && GetParmValue("Pricing.fBoosterAirsetGaugeCharge") != "")
                    {
                        rec.szComponent = "Booster Airset";
                        rec.nComponentSort = 11;
                        rec.nSubSort = 2;
                        rec.szSubComponent = "(+) Airset Gauge Adder";
                        if (GetParmValue("Pricing.fBoosterAirsetGaugeCharge") == "-1")
                        {
                            rec.szSubComponentCharge = "CF";
                        }
                        else
                        {
                            rec.szSubComponentCharge = GetParmValue("Pricing.fBoosterAirsetGaugeCharge");
                        }
                        rec.szCNPrice = "";
                        rec.szDiscount = "";
                        rec.szNet = "0";
                        m_CurrentComponentPrices.Add(rec);
                    }

                    // Mounting charge, sub-row 3.
                    if (GetParmValue("Pricing.fBoosterAirsetMountCharge") != "0" && GetParmValue("Pricing.fBoosterAirsetMountCharge") != "")
                    {
                        rec.szComponent = "Booster Airset";
                        rec.nComponentSort = 11;
                        rec.nSubSort = 3;
                        rec.szSubComponent = "(+) Airset Mounting Charge";
                        if (GetParmValue("Pricing.fBoosterAirsetMountCharge") == "-1")
                        {
                            rec.szSubComponentCharge = "CF";
                        }
                        else
                        {
                            rec.szSubComponentCharge = GetParmValue("Pricing.fBoosterAirsetMountCharge");
                        }
                        rec.szCNPrice = "";
                        rec.szDiscount = "";
                        rec.szNet = "0";
                        m_CurrentComponentPrices.Add(rec);
                    }

                    // Additional Airsets

                    if (GetParmValue("Parameters.Pricing.Base.Accessories.fAIRListPrice") != "0" && GetParmValue("Parameters.Pricing.Base.Accessories.fAIRListPrice") != "")
                    {
                        // Head row of group 12, the last accessory group.
                        rec.szComponent = "Additional Airset";
                        rec.szComponent += " - [";
                        // The same key is given in both key slots, so whichever slot m_bFactory
                        // leads GetParmValue to use, the same key is named.
                        rec.szComponent +=
                        GetParmValue("Parameters.Configuration.Accessories.Airset.sAirset", "Parameters.Configuration.Accessories.Airset.sAirset", m_bFactory);
                        rec.szComponent += "]";
                        rec.nComponentSort = 12;
                        rec.nSubSort = 0;
                        rec.szSubComponent = "";
                        if (GetParmValue("Parameters.Pricing.Base.Accessories.fAIRListPrice") == "-1")
                        {
                            rec.szListPrice = "CF";
                        }
                        else
                        {
                            rec.szListPrice = GetParmValue("Parameters.Pricing.Base.Accessories.fAIRListPrice");
                        }
                        rec.szSubComponentCharge = "";
                        rec.szCNPrice = GetParmValuef("Parameters.Pricing.Base.Accessories.fAIRConsumerNet").ToString();
                        rec.szDiscount = GetParmValue("Parameters.Pricing.Base.Accessories.fAIRDiscount");
                        rec.szNet = GetParmValuef("Parameters.Pricing.Base.Accessories.fAIRFinalPrice").ToString();
                        // This is the last multiplier assigned in the method. The net adder rows
                        // never set szCNMultiplier, so they carry it if this row was added;
                        // otherwise they carry the multiplier from the last earlier head row that
                        // was added.
                        rec.szCNMultiplier = GetParmValuef("Parameters.Pricing.Base.fAIRMultiplier").ToString();
                        m_CurrentComponentPrices.Add(rec);
                    }

                    // Additional airset base charge, group 12 sub-row 1.
                    if (GetParmValue("Pricing.fAdditionalAirsetCharge") != "0" && GetParmValue("Pricing.fAdditionalAirsetCharge") != "")
                    {
                        rec.szComponent = "Additional Airset";
                        rec.nComponentSort = 12;
                        rec.nSubSort = 1;
                        rec.szSubComponent = "(+) Airset Base Charge";
                        if (GetParmValue("Pricing.fAdditionalAirsetCharge") == "-1")
                        {
                            rec.szSubComponentCharge = "CF";
                        }
                        else
                        {
                            rec.szSubComponentCharge = GetParmValue("Pricing.fAdditionalAirsetCharge");
                        }
                        rec.szCNPrice = "";
                        rec.szDiscount = "";
                        rec.szNet = "0";
                        m_CurrentComponentPrices.Add(rec);
                    }

                    // Gauge adder, sub-row 2.
                    if (GetParmValue("Pricing.fAdditionalAirsetGaugeCharge") != "0" && GetParmValue("Pricing.fAdditionalAirsetGaugeCharge") != "")
                    {
                        rec.szComponent = "Additional Airset";
                        rec.nComponentSort = 12;
                        rec.nSubSort = 2;
                        rec.szSubComponent = "(+) Airset Gauge Adder";
                        if (GetParmValue("Pricing.fAdditionalAirsetGaugeCharge") == "-1")
                        {
                            rec.szSubComponentCharge = "CF";
                        }
                        else
                        {
                            rec.szSubComponentCharge = GetParmValue("Pricing.fAdditionalAirsetGaugeCharge");
                        }
                        rec.szCNPrice = "";
                        rec.szDiscount = "";
                        rec.szNet = "0";
                        m_CurrentComponentPrices.Add(rec);
                    }

                    // Mounting charge, sub-row 3, the last accessory surcharge.
                    if (GetParmValue("Pricing.fAdditionalAirsetMountCharge") != "0" && GetParmValue("Pricing.fAdditionalAirsetMountCharge") != "")
                    {
                        rec.szComponent = "Additional Airset";
                        rec.nComponentSort = 12;
                        rec.nSubSort = 3;
                        rec.szSubComponent = "(+) Airset Mounting Charge";
                        if (GetParmValue("Pricing.fAdditionalAirsetMountCharge") == "-1")
                        {
                            rec.szSubComponentCharge = "CF";
                        }
                        else
                        {
                            rec.szSubComponentCharge = GetParmValue("Pricing.fAdditionalAirsetMountCharge");
                        }
                        rec.szCNPrice = "";
                        rec.szDiscount = "";
                        rec.szNet = "0";
                        m_CurrentComponentPrices.Add(rec);
                    }
                    // Runs after all twelve accessory groups and before the net adders, and is the
                    // only use of sitem. The record is local and not passed in, so the adder rows
                    // below start from the fields left by the last accessory block that ran.
                    LoadItemFactoryNotePrices(sitem);

                    // Net Adders

                    rec.nSort = 3;
                    // nSort and szCateogory are set here, after every accessory row has been
                    // added. Only the net adder rows carry nSort 3 and the "Net Adders" category,
                    // and these two fields are not reset between adders.
                    rec.szCateogory = "Net Adders";

                    // Net adders are gated on their consumer net, not on a list price. There is no
                    // "-1" to "CF" step, so a stored "-1" passes the test and appears as the value
                    // GetParmValuef returns.
                    if (GetParmValue("Parameters.Pricing.Base.Adders.fAdder1ConsumerNet") != "0" && GetParmValue("Parameters.Pricing.Base.Adders.fAdder1ConsumerNet") != "")
                    {
                        // The row's label is the adder's own name from sAdder1, with no group
                        // prefix. An empty name still produces a row when the consumer net is set.
                        rec.szComponent = GetParmValue("Parameters.Pricing.Base.Adders.sAdder1");
                        // Sorts 13 to 17 put the five adders after the twelve accessory groups,
                        // each as its own group at sub-sort 0.
                        rec.nComponentSort = 13;
                        rec.nSubSort = 0;
                        rec.szSubComponent = "";
                        // Sub-component text and charge are blanked, so nothing left from the last
                        // accessory surcharge shows on the adder.
                        rec.szSubComponentCharge = "";
                        // List price is a single space, not the empty string, "CF" or a number, so
                        // String.IsNullOrEmpty on this field returns false for adder rows.
                        rec.szListPrice = " ";
                        rec.szCNPrice = GetParmValuef("Parameters.Pricing.Base.Adders.fAdder1ConsumerNet").ToString();
                        // Unlike the accessory rows, the discount here goes through GetParmValuef
                        // and ToString rather than being copied as raw text.
                        rec.szDiscount = GetParmValuef("Parameters.Pricing.Base.Adders.fAdder1Discount").ToString();
                        // Net comes from a key under Pricing, while the name, consumer net and
                        // discount come from keys under Parameters.Pricing.Base.Adders.
                        rec.szNet = GetParmValuef("Pricing.fAdder1FinalPrice").ToString();
                        // Worked case: with sAdder1 "Crating", consumer net 40 and final price 36,
                        // the row reads Crating, list " ", consumer net "40", net "36", nSort 3,
                        // category "Net Adders".
                        m_CurrentComponentPrices.Add(rec);
                    }

                    // Second adder, sort 14. It is checked independently of the first, so it can
                    // appear when adder 1 is absent.
                    if (GetParmValue("Parameters.Pricing.Base.Adders.fAdder2ConsumerNet") != "0" && GetParmValue("Parameters.Pricing.Base.Adders.fAdder2ConsumerNet") != "")
                    {
                        // An adder's label is whatever text is stored under its sAdder key, so two
                        // adders may share a label and are then told apart only by sort.
                        rec.szComponent = GetParmValue("Parameters.Pricing.Base.Adders.sAdder2");
                        rec.nComponentSort = 14;
                        rec.nSubSort = 0;
                        rec.szSubComponent = "";
                        rec.szSubComponentCharge = "";
                        rec.szListPrice = " ";
                        rec.szCNPrice = GetParmValuef("Parameters.Pricing.Base.Adders.fAdder2ConsumerNet").ToString();
                        rec.szDiscount = GetParmValuef("Parameters.Pricing.Base.Adders.fAdder2Discount").ToString();
                        rec.szNet = GetParmValuef("Pricing.fAdder2FinalPrice").ToString();
                        m_CurrentComponentPrices.Add(rec);
                    }

                    // Third adder, sort 15, built the same way as the first two.
                    if (GetParmValue("Parameters.Pricing.Base.Adders.fAdder3ConsumerNet") != "0" && GetParmValue("Parameters.Pricing.Base.Adders.fAdder3ConsumerNet") != "")
                    {
                        rec.szComponent = GetParmValue("Parameters.Pricing.Base.Adders.sAdder3");
                        rec.nComponentSort = 15;
                        rec.nSubSort = 0;
                        rec.szSubComponent = "";
                        rec.szSubComponentCharge = "";
                        rec.szListPrice = " ";
                        rec.szCNPrice = GetParmValuef("Parameters.Pricing.Base.Adders.fAdder3ConsumerNet").ToString();
                        rec.szDiscount = GetParmValuef("Parameters.Pricing.Base.Adders.fAdder3Discount").ToString();
                        rec.szNet = GetParmValuef("Pricing.fAdder3FinalPrice").ToString();
                        m_CurrentComponentPrices.Add(rec);
                    }

                    // Fourth adder, sort 16.
                    if (GetParmValue("Parameters.Pricing.Base.Adders.fAdder4ConsumerNet") != "0" && GetParmValue("Parameters.Pricing.Base.Adders.fAdder4ConsumerNet") != "")
                    {
                        rec.szComponent = GetParmValue("Parameters.Pricing.Base.Adders.sAdder4");
                        rec.nComponentSort = 16;
                        rec.nSubSort = 0;
                        rec.szSubComponent = "";
                        rec.szSubComponentCharge = "";
                        rec.szListPrice = " ";
                        rec.szCNPrice = GetParmValuef("Parameters.Pricing.Base.Adders.fAdder4ConsumerNet").ToString();
                        rec.szDiscount = GetParmValuef("Parameters.Pricing.Base.Adders.fAdder4Discount").ToString();
                        rec.szNet = GetParmValuef("Pricing.fAdder4FinalPrice").ToString();
                        m_CurrentComponentPrices.Add(rec);
                    }

                    // Fifth and last adder, sort 17. No later block runs after it, so the list is
                    // complete when it ends.
                    if (GetParmValue("Parameters.Pricing.Base.Adders.fAdder5ConsumerNet") != "0" && GetParmValue("Parameters.Pricing.Base.Adders.fAdder5ConsumerNet") != "")
                    {
                        rec.szComponent = GetParmValue("Parameters.Pricing.Base.Adders.sAdder5");
                        rec.nComponentSort = 17;
                        rec.nSubSort = 0;
                        rec.szSubComponent = "";
                        rec.szSubComponentCharge = "";
                        rec.szListPrice = " ";
                        rec.szCNPrice = GetParmValuef("Parameters.Pricing.Base.Adders.fAdder5ConsumerNet").ToString();
                        rec.szDiscount = GetParmValuef("Parameters.Pricing.Base.Adders.fAdder5Discount").ToString();
                        rec.szNet = GetParmValuef("Pricing.fAdder5FinalPrice").ToString();
                        m_CurrentComponentPrices.Add(rec);
                    }

                }
                catch (System.Exception ex)
                {
                // In mode 0 the exception goes to ExceptionHandler.HandleException. If that call
                // returns, the method returns with the partly filled list. Any other mode writes
                // ex.Message to the log and then ends the process.
                if (iAppMode == 0)
                    ExceptionHandler.HandleException(iAppMode, ex, "LoadAccyItemComponentCharges", "QSRC");
                else
                {
                    // Passes notifyIcon1 by reference together with sVNXFile and sPrintStartTime.
                    // The log entry is written before the process ends.
                    ExceptionHandler.WriteLog(ex.Message, "LoadAccyItemComponentCharges", "QSRC", ref notifyIcon1, sVNXFile, sPrintStartTime);
                    // Environment.Exit ends the process with code 7, so no code after this call
                    // runs, in this method or its callers.
                    System.Environment.Exit(7);
                }
            }
        }
    }

}
