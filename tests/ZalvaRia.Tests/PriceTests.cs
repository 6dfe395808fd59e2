/*
 * Checks the price rows that QSRC.LoadLine puts in m_CurrentComponentPrices for lines of several
 * PRODUCT numbers, and the discount templates LoadDiscInfo reads. Each test seeds pricing
 * parameters with Line, and factory notes or discount tables with Quote. It then loads each line
 * in turn on one QSRC, snapshots its rows with Rows and expects no message box. The expected
 * strings show the effects of the product on names and sorts. They also show a list price of -1
 * printed as CF, and adder sub rows with only their charge and a net of 0.
 */
using System.Collections.Generic;
using Xunit;
using ZalvaRia;

public class PriceTests
{
    [Fact]
    public void LoadLinePricesTheLineWithTheLoaderOfItsProduct()
    {
        using (QuoteFiles files = QuoteFiles.WithQuote())
        {
            // The second argument is PRODUCT, which picks what is priced. Product 1 and 10 read
            // the BOD prices under the model number, product 2 the ServiceLevel base prices, and
            // product 5 the actuator prices with model and size.
            files.Line(1, 1, "Parameters.Sizing.ValveActuator.ValveSelection.sModelNum", "ED",
                             "Parameters.Pricing.Base.SubAssemblies.fBODListPrice", "1000",
                             "Parameters.Pricing.Base.SubAssemblies.fBODConsumerNet", "800",
                             "Parameters.Pricing.Base.SubAssemblies.fBODDiscount", "25",
                             "Parameters.Pricing.Base.SubAssemblies.fBODFinalPrice", "600");
            files.Line(2, 2, "ServiceLevel.sModel", "249",
                             "Pricing.Levels.fBaseListPrice", "-1",
                             "Pricing.Levels.fBaseConsumerNet", "500",
                             "Pricing.Levels.fBaseDiscount", "10",
                             "Pricing.Levels.fBaseFinalPrice", "450");
            files.Line(3, 10, "Parameters.Sizing.ValveActuator.ValveSelection.sModelNum", "MR95",
                              "Parameters.Pricing.Base.SubAssemblies.fBODListPrice", "300",
                              "Parameters.Pricing.Base.SubAssemblies.fBODConsumerNet", "240",
                              "Parameters.Pricing.Base.SubAssemblies.fBODDiscount", "50",
                              "Parameters.Pricing.Base.SubAssemblies.fBODFinalPrice", "120",
                              "Pricing.fBasePriceCharge", "35");
            files.Line(4, 5, "Parameters.Sizing.ValveActuator.Actuator.sModel", "667",
                             "Parameters.Sizing.ValveActuator.Actuator.sSize", "30",
                             "Parameters.Pricing.Base.SubAssemblies.fACTListPrice", "700",
                             "Parameters.Pricing.Base.SubAssemblies.fACTConsumerNet", "560",
                             "Parameters.Pricing.Base.SubAssemblies.fACTDiscount", "20",
                             "Parameters.Pricing.Base.SubAssemblies.fACTFinalPrice", "448");
            QSRC qsrc = files.Open();
            List<List<string>> aLines = new List<List<string>>();

            List<string> aBoxes = MessageBoxes.Closed(() =>
            {
                for (int i = 1; i <= 4; i++)
                {
                    qsrc.LoadLine(i.ToString());
                    aLines.Add(Rows(qsrc));
                }
            });

            Assert.Empty(aBoxes);
            // Product 1 gives one row at 0.0 named Body S/A with the model in brackets and the
            // four BOD values as stored.
            Assert.Equal(new[] { "0.0|Body S/A - [ED]||1000|800|25|600" }, aLines[0]);
            // The base list price of -1 prints as CF, and the other three values pass through.
            Assert.Equal(new[] { "0.0|Base S/A - [249]||CF|500|10|450" }, aLines[1]);
            // Product 10 adds the base charge of 35 as sub row 0.1 under Body S/A, with blank CN
            // price and discount and a net of 0.
            Assert.Equal(new[] { "0.0|Body S/A - [MR95]||300|240|50|120", "0.1|Body S/A|(+) Base Charge|35|||0" }, aLines[2]);
            // Product 5 sorts at 1.0 and names both model and size in the row.
            Assert.Equal(new[] { "1.0|Actuation - [Model:667 Size:30]||700|560|20|448" }, aLines[3]);
        }
    }

    // notes without a price add no row, on any product
    [Fact]
    public void AFactoryNoteWithAListPriceAddsItsRowNetOfTheFactoryNoteDiscount()
    {
        using (QuoteFiles files = QuoteFiles.WithQuote())
        {
            files.Line(1, 2, "Pricing.fFNDiscount", "10");
            files.Line(2, 1, "Pricing.fFNDiscount", "20");
            files.Line(3, 5);
            // Note 4 has no list price and note 2 a list price of 0, and neither shows in the
            // expected rows. Notes 4 to 6 are inserted before notes 1 to 3.
            files.Quote("INSERT INTO FACTORY_NOTES (FACTORY_NOTE_ID, REFERENCE, TITLE) VALUES (4, 'FN-0', 'Text note');" +
                        "INSERT INTO FACTORY_NOTES (FACTORY_NOTE_ID, REFERENCE, TITLE, LIST_PRICE) VALUES (5, 'FN-4', 'Export crate', 12345678);" +
                        "INSERT INTO FACTORY_NOTES (FACTORY_NOTE_ID, REFERENCE, TITLE, LIST_PRICE) VALUES (6, 'FN-5', 'Crate', 100);" +
                        "INSERT INTO CO_LINE_FN (FACTORY_NOTE_ID, LINE_NO) VALUES (4, 1), (5, 2), (6, 3);");
            files.Quote("INSERT INTO FACTORY_NOTES (FACTORY_NOTE_ID, REFERENCE, TITLE, LIST_PRICE) VALUES (1, 'FN-2', 'Hydro test', 200);" +
                        "INSERT INTO FACTORY_NOTES (FACTORY_NOTE_ID, REFERENCE, TITLE, LIST_PRICE) VALUES (2, 'FN-1', 'Tag plate', 0);" +
                        "INSERT INTO FACTORY_NOTES (FACTORY_NOTE_ID, REFERENCE, TITLE, LIST_PRICE) VALUES (3, 'FN-3', 'X-ray', 50);" +
                        "INSERT INTO CO_LINE_FN (FACTORY_NOTE_ID, LINE_NO) VALUES (1, 1);" +
                        "INSERT INTO CO_LINE_FN (FACTORY_NOTE_ID, LINE_NO) VALUES (2, 1);" +
                        "INSERT INTO CO_LINE_FN (FACTORY_NOTE_ID, LINE_NO) VALUES (3, 2);");
            QSRC qsrc = files.Open();
            List<string> aLv = null, aCv = null, aAccessory = null;

            List<string> aBoxes = MessageBoxes.Closed(() =>
            {
                qsrc.LoadLine("1");
                aLv = Rows(qsrc);
                qsrc.LoadLine("2");
                aCv = Rows(qsrc);
                qsrc.LoadLine("3");
                aAccessory = Rows(qsrc);
            });

            Assert.Empty(aBoxes);
            // 200 less 10 % gives 180 at sort 16.0.
            Assert.Equal(new[] { "16.0|FN-2-Hydro test|||200|10|180" }, aLv);
            Assert.Equal(new[] { "16.0|FN-3-X-ray|||50|20|40", "17.1|FN-4-Export crate|||12345678|20|9876542.4" }, aCv);
            // With no fFNDiscount the discount prints as 0 and the net equals the list price of
            // 100.
            Assert.Equal(new[] { "16.0|FN-5-Crate|||100|0|100" }, aAccessory);
        }
    }

    [Fact]
    public void LoadDiscInfoReadsOnlyTheActiveTemplates()
    {
        using (QuoteFiles files = QuoteFiles.WithQuote())
        {
            // Template OLD has T_ACTIVE 0, so its Trim detail at 40 must not be read.
            files.Quote("INSERT INTO DISC_TEMPLATE (T_NAME, T_DESCRIPTION, T_ACTIVE) VALUES ('STD', 'Standard', 1);" +
                        "INSERT INTO DISC_TEMPLATE (T_NAME, T_DESCRIPTION, T_ACTIVE) VALUES ('OLD', 'Retired', 0);" +
                        "INSERT INTO DISC_DETAIL VALUES ('STD', 'Component', 'Body S/A', 'ED', 12.5);" +
                        "INSERT INTO DISC_DETAIL VALUES ('OLD', 'Component', 'Trim', 'ED', 40);");
            QSRC qsrc = files.Open();

            List<string> aBoxes = MessageBoxes.Closed(() => qsrc.LoadDiscInfo());

            Assert.Empty(aBoxes);
            // One typeDiscountComponent holds the template's name and description along with all
            // fields of its detail row.
            QSRC.typeDiscountComponent disc = (QSRC.typeDiscountComponent)Assert.Single(qsrc.m_DiscountComponents);
            Assert.Equal("STD", disc.szTName);
            Assert.Equal("Standard", disc.szTDescription);
            Assert.Equal("Component", disc.szTDiscountLevel);
            Assert.Equal("Body S/A", disc.szTFilterComponent);
            Assert.Equal("ED", disc.szTFilterValue);
            Assert.Equal(12.5, disc.fTDiscountPercent);
        }
    }

    // Lv: Protection and Compliance each with their own discount and net, painting before packaging;
    // Cv: the gauges adder listed once; a regulator's compliance adder under Compliance; the total of the user
    // accessories named so.
    [Fact]
    public void RowsComeOutOnceEachWithTheirOwnDiscountAndSort()
    {
        using (QuoteFiles files = QuoteFiles.WithQuote())
        {
            // fuserAccyDiscount is spelt with a lower-case u, and it is the name the 10 % discount
            // below is read from.
            files.Line(1, 2, "Pricing.Base.Protection.fListPrice", "400",
                             "Pricing.Base.Protection.fConsumerNet", "320",
                             "Pricing.Base.Protection.fDiscount", "15",
                             "Pricing.Base.Protection.fFinalPrice", "272",
                             "Pricing.Base.Compliance.fListPrice", "100",
                             "Pricing.Base.Compliance.fConsumerNet", "80",
                             "Pricing.Base.Compliance.fDiscount", "5",
                             "Pricing.Base.Compliance.fFinalPrice", "76",
                             "Pricing.fPaintCharge", "30",
                             "Pricing.fPackingCharge", "20",
                             "Pricing.fUserAccyTotalFinalListPrice", "-1",
                             "Pricing.fUserAccyTotalConsumerNet", "100",
                             "Pricing.fuserAccyDiscount", "10");
            files.Line(2, 1, "Pricing.fGaugesCharge", "40",
                             "Pricing.fPositionerMountKitCharge", "60",
                             "Pricing.fUserAccyTotalFinalListPrice", "-1",
                             "Pricing.fUserAccyTotalConsumerNet", "500");
            files.Line(3, 10, "Pricing.Base.Compliance.fListPrice", "100",
                              "Pricing.Base.Compliance.fConsumerNet", "80",
                              "Pricing.Base.Compliance.fDiscount", "5",
                              "Pricing.Base.Compliance.fFinalPrice", "76",
                              "Pricing.fComplianceCharge", "15");
            QSRC qsrc = files.Open();
            List<string> aLv = null, aCv = null, aRegulator = null;

            List<string> aBoxes = MessageBoxes.Closed(() =>
            {
                qsrc.LoadLine("1");
                aLv = Rows(qsrc);
                qsrc.LoadLine("2");
                aCv = Rows(qsrc);
                qsrc.LoadLine("3");
                aRegulator = Rows(qsrc);
            });

            Assert.Empty(aBoxes);
            // Protection keeps 15 and 272 and Compliance 5 and 76, as given. The user accessory
            // total with list price -1 shows CF, and 100 less 10 % gives 90 at sort 19.0.
            Assert.Equal(new[] { "5.0|Protection||400|320|15|272",
                                 "6.0|Compliance||100|80|5|76",
                                 "9.1|General Adders|(+) Painting Adder|30|||0",
                                 "9.2|General Adders|(+) Packaging Adder|20|||0",
                                 "19.0|User Accessories||CF|100|10|90" }, aLv);
            // Product 1 files the two adders under Positioner at 7.13 and 7.15. Without a user
            // accessory discount, the 500 consumer net passes through with discount 0, at sort
            // 26.0.
            Assert.Equal(new[] { "7.13|Positioner|(+) Gauges Adder|40|||0",
                                 "7.15|Positioner|(+)Positioner Mount Kit Charge|60|||0",
                                 "26.0|User Accessories||CF|500|0|500" }, aCv);
            // Product 10 puts Compliance first at 3.0, with empty brackets as no model is set, and
            // the 15 adder under it at 3.1.
            Assert.Equal(new[] { "3.0|Compliance - []||100|80|5|76", "3.1|Compliance|(+) Compliance Adder|15|||0" }, aRegulator);
        }
    }

    // each row as "component sort.sub sort|component|sub component|list price (charge of a sub component)|CN price|discount|net"
    private static List<string> Rows(QSRC qsrc)
    {
        // Sort and sub sort are joined with a dot, so 7.13 means sub sort 13, not a decimal. Rows
        // with a sub component show their charge in the list price column.
        List<string> aRows = new List<string>();
        foreach (QSRC.typeComponentPrice itm in qsrc.m_CurrentComponentPrices)
            aRows.Add(string.Join("|", itm.nComponentSort + "." + itm.nSubSort, itm.szComponent, itm.szSubComponent,
                                  string.IsNullOrEmpty(itm.szSubComponent) ? itm.szListPrice : itm.szSubComponentCharge,
                                  itm.szCNPrice, itm.szDiscount, itm.szNet));
        return aRows;
    }
}
