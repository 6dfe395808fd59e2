using System.Collections.Generic;
using Xunit;
using ZalvaRia;

public class QualityPlanTests
{
    // ITP 7 'ITP-A' on line 1, with the given type and inspection organisations
    private static QuoteFiles WithItp(int iType, string sTypeDesc)
    {
        QuoteFiles files = QuoteFiles.WithQuote();
        files.Line(1, 1, "QualityPlans.sITP", "ITP-A");
        // The three header organisation names are what the plans report as sORG1 to sORG3, such as
        // 'Solreria' and 'TPI' in the factory plan; the per-option letters come from Points
        // instead.
        files.Quote(string.Format("INSERT INTO QUOTE_ITP_HEADER (ITP_ID, ITP_TYPE_ID, ITP_DESIGNATION, ITP_ORG1_NAME, ITP_ORG2_NAME, ITP_ORG3_NAME) VALUES (7, {0}, 'ITP-A', 'Solreria', 'Client', 'TPI');", iType));
        // The type description goes into MNSS under language 1, the language Open uses by default,
        // and it is what FactoryQPlan.sITP_Type shows: 'Standard' or 'Special'.
        files.Mnss(string.Format("INSERT INTO ITP_TYPE_LNG VALUES ({0}, '{1}', 1);", iType, sTypeDesc));
        return files;
    }

    // the option in the ITP's detail and its inspection points (ORG1..3, to document)
    private static void Points(QuoteFiles files, int iOption, string sOrg1, string sOrg2, string sOrg3, int iDoc)
    {
        // Procedure and acceptance are named after the option number n as 'PRC-n' and 'OK-n', so
        // option 10 is expected back as PRC-10 and OK-10. iDoc fills the column that the plans
        // read as their document flag (bHydroTest_Doc, bDoc).
        files.Quote(string.Format("INSERT INTO QUOTE_ITP_DETAIL VALUES (7, {0});" +
                                  "INSERT INTO QUOTE_ITP_OPTIONWH VALUES (7, {0}, '{1}', '{2}', '{3}', {4}, 0, 100, 'PRC-{0}', 'OK-{0}', '', 'A');",
                                  iOption, sOrg1, sOrg2, sOrg3, iDoc));
    }

    [Fact]
    public void QpImpactGroupsTheOptionsByBomAndRoutingWithTheirInspectionPointsThenCustomOnesAndTechnicalNotes()
    {
        using (QuoteFiles files = WithItp(1, "Standard"))
        {
            // The two booleans line up with the groups expected below: true/true gives A (option
            // 10), true/false gives B (option 11) and false/true gives C (option 12).
            ItpTests.Option(files, 10, 1, 11, 111, true, true);
            ItpTests.Option(files, 11, 1, 12, 121, true, false);
            ItpTests.Option(files, 12, 2, 21, 211, false, true);
            ItpTests.Option(files, 14, 2, 21, 212, true, true);
            // All four options are defaults. Option 14 then gets no inspection letter and no
            // document, and is expected to drop out of m_QPImpact. Option 12, also without
            // letters, stays because its document flag is 1.
            files.Mnss("INSERT INTO ITP_DEFAULT_L VALUES (10, 1); INSERT INTO ITP_DEFAULT_L VALUES (11, 1); INSERT INTO ITP_DEFAULT_L VALUES (12, 1); INSERT INTO ITP_DEFAULT_L VALUES (14, 1);");
            Points(files, 10, "W", "", "", 0);
            Points(files, 11, "", "H", "", 0);
            Points(files, 12, "", "", "", 1);
            Points(files, 14, "", "", "", 0);
            // Option 1000 exists only through the custom test inserted next. That row's
            // subcategory 12 gives the expected '** Subcategory 12', and 'API 607' gives the
            // standard.
            Points(files, 1000, "H", "", "W", 0);
            files.Quote("INSERT INTO QUOTE_ITP_CUSTOM_OPTION VALUES (7, 1000, 1, 12, 0, 0, 'Fire test', 'API 607');" +
                        "INSERT INTO FACTORY_NOTES (FACTORY_NOTE_ID, TITLE, DESCRIPTION) VALUES (3, 'Cleaning', 'Oxygen service');" +
                        "INSERT INTO CO_LINE_FN (FACTORY_NOTE_ID, LINE_NO) VALUES (3, 1);");
            QSRC qsrc = files.Open();

            List<string> aBoxes = MessageBoxes.Closed(() =>
            {
                qsrc.SetCurrentLine("1");
                qsrc.LoadCONFIG("1");
                qsrc.LoadQp_Impact();
                qsrc.Load_Technical_notes();
            });

            Assert.Empty(aBoxes);
            // m_QPImpact is an untyped list, so ToArray with the element type gives a typed array;
            // an element of another type would throw here.
            QSRC.typeQPImpact[] aImpact = (QSRC.typeQPImpact[])qsrc.m_QPImpact.ToArray(typeof(QSRC.typeQPImpact));
            // The expected order is the three options, then the custom test, then the technical
            // note.
            Assert.Equal(new[] { "Requirement 10", "Requirement 11", "Requirement 12", "Fire test", "Cleaning\nOxygen service" },
                         System.Array.ConvertAll(aImpact, i => i.sQRequirment));
            Assert.Equal(new[] { "A", "B", "C", "A" }, new[] { aImpact[0].sGrp, aImpact[1].sGrp, aImpact[2].sGrp, aImpact[3].sGrp });
            Assert.Equal(new[] { "Subcategory 11", "Standard 10", "W", "", "PRC-10", "OK-10" },
                         new[] { aImpact[0].sCategory, aImpact[0].sStandard, aImpact[0].sORG1, aImpact[0].sORG2, aImpact[0].sProc, aImpact[0].sAcceptance });
            Assert.Equal("H", aImpact[1].sORG2);
            // A custom entry's category is prefixed with '** ', its standard comes from the custom
            // row, and its letters come from option 1000's points.
            Assert.Equal(new[] { "** Subcategory 12", "API 607", "H", "W" }, new[] { aImpact[3].sCategory, aImpact[3].sStandard, aImpact[3].sORG1, aImpact[3].sORG3 });
            // The technical note carries a fixed category instead of an ITP one.
            Assert.Equal("Technical Notes", aImpact[4].sCategory);
        }
    }

    [Fact]
    public void OptionsWithoutImpactCountAsANonStandardOneOrAsAStandardOneWithInspectionPoints()
    {
        using (QuoteFiles files = WithItp(1, "Standard"))
        {
            // None of the three options is created with an impact flag; 13 and 15 are defaults,
            // and 20 is not.
            ItpTests.Option(files, 13, 1, 11, 111, false, false);
            ItpTests.Option(files, 15, 1, 11, 112, false, false);
            ItpTests.Option(files, 20, 2, 21, 211, false, false);
            files.Mnss("INSERT INTO ITP_DEFAULT_L VALUES (13, 1); INSERT INTO ITP_DEFAULT_L VALUES (15, 1);");
            Points(files, 13, "", "", "R", 0);
            // Option 15 is a default with no letter and no document, so it is expected to drop
            // out, like option 14 above.
            Points(files, 15, "", "", "", 0);
            Points(files, 20, "", "", "", 0);
            QSRC qsrc = files.Open();

            List<string> aBoxes = MessageBoxes.Closed(() =>
            {
                qsrc.SetCurrentLine("1");
                qsrc.LoadCONFIG("1");
                qsrc.LoadQp_Impact();
            });

            Assert.Empty(aBoxes);
            QSRC.typeQPImpact[] aImpact = (QSRC.typeQPImpact[])qsrc.m_QPImpact.ToArray(typeof(QSRC.typeQPImpact));
            // Option 20, not a default, comes first in group A with both impacts set, although it
            // was created with neither. Option 13, a default with an 'R' point, follows in group C
            // with routing impact only.
            Assert.Equal(new[] { "Requirement 20", "Requirement 13" }, System.Array.ConvertAll(aImpact, i => i.sQRequirment));
            Assert.Equal(new object[] { "A", true, true }, new object[] { aImpact[0].sGrp, aImpact[0].bBOBImpact, aImpact[0].bRoutingImpact });
            Assert.Equal(new object[] { "C", false, true, "R" }, new object[] { aImpact[1].sGrp, aImpact[1].bBOBImpact, aImpact[1].bRoutingImpact, aImpact[1].sORG3 });
        }
    }

    [Fact]
    public void FactoryQualityPlansSetTheTestsOfTheItpWithTheirInspectionPoints()
    {
        using (QuoteFiles files = WithItp(1, "Standard"))
        {
            // The factory plan keys on these three names. The last argument of each
            // ItpTests.Option call below ties an option to one of them, as the assertions show: 40
            // to hydrostatic, 41 to plug-seat leakage, 28 to PMI.
            files.Mnss("INSERT INTO ITP_QUALITYPLAN VALUES (1, 'Hydrostatic Pressure Test'); INSERT INTO ITP_QUALITYPLAN VALUES (2, 'Plug-Seat Leakage Test');" +
                       "INSERT INTO ITP_QUALITYPLAN VALUES (3, 'PMI Certificate of Compliance');");
            ItpTests.Option(files, 28, 1, 11, 111, false, false, 3);
            ItpTests.Option(files, 40, 1, 11, 112, false, false, 1);
            ItpTests.Option(files, 41, 1, 11, 113, false, false, 2);
            Points(files, 28, "H", "", "", 1);
            Points(files, 40, "W", "H", "", 1);
            Points(files, 41, "", "", "R", 0);
            files.Line(2, 1);
            QSRC qsrc = files.Open();

            List<string> aBoxes = MessageBoxes.Closed(() =>
            {
                qsrc.SetCurrentLine("1");
                qsrc.LoadCONFIG("1");
                qsrc.LaodFactoryQPlans();
            });

            Assert.Empty(aBoxes);
            // Assert.Single checks that the line has exactly one plan and returns it for the cast.
            QSRC.FactoryQPlan plan = (QSRC.FactoryQPlan)Assert.Single(qsrc.m_FactoryQPlan);
            Assert.Equal(new object[] { true, "W", "H", "", true }, new object[] { plan.bHydroTest, plan.sHydroTest_ORG1, plan.sHydroTest_ORG2, plan.sHydroTest_ORG3, plan.bHydroTest_Doc });
            Assert.Equal(new object[] { true, "", "R", false }, new object[] { plan.bPlugTest, plan.sPlugTest_ORG1, plan.sPlugTest_ORG3, plan.bPlugTest_Doc });
            // Option 28's 'H' point is expected on the PMI body only, not on the trim.
            Assert.Equal(new object[] { true, true, "H", false }, new object[] { plan.bPMICOC, plan.bPMICOC_body, plan.sPMICOC_body_ORG1, plan.bPMICOC_Trim });
            // No option is tied to a packing test, so that flag stays false.
            Assert.False(plan.bPackingTest);
            // sORG1 and sORG3 come from the ITP header and sITP_Type from ITP_TYPE_LNG; type 1 is
            // not expected to be a special plan.
            Assert.Equal(new object[] { "Solreria", "TPI", "Standard", false }, new object[] { plan.sORG1, plan.sORG3, plan.sITP_Type, plan.bSpecialFQP });

            // a line without ITP has no plans, not those of the line before
            Assert.Empty(MessageBoxes.Closed(() =>
            {
                qsrc.SetCurrentLine("2");
                qsrc.LoadCONFIG("2");
                qsrc.LaodFactoryQPlans();
            }));
            Assert.Empty(qsrc.m_FactoryQPlan);
        }
    }

    [Fact]
    public void ASpecialItpLoadsItsNonStandardAndCustomTestsOfCategoriesThreeToSix()
    {
        // Type 3 described as 'Special' makes the factory plan special and fills m_fqp_special.
        using (QuoteFiles files = WithItp(3, "Special"))
        {
            ItpTests.Option(files, 50, 3, 22, 221, false, false);
            ItpTests.Option(files, 52, 3, 22, 222, false, false);
            ItpTests.Option(files, 94, 3, 22, 223, false, false);
            // Only option 52 is a default, and it is expected to stay out of the special list.
            // Option 94 also stays out, while option 50, not a default, is listed.
            files.Mnss("INSERT INTO ITP_DEFAULT_L VALUES (52, 1);");
            Points(files, 50, "H", "", "", 1);
            Points(files, 52, "W", "", "", 0);
            Points(files, 94, "W", "", "", 0);
            Points(files, 1000, "", "W", "", 0);
            Points(files, 1001, "", "W", "", 0);
            // Custom test 1000 is in category 4 and is expected in the list as '** Fire test'.
            // Custom test 1001 is in category 1, outside three to six, and is not listed.
            files.Quote("INSERT INTO QUOTE_ITP_CUSTOM_OPTION VALUES (7, 1000, 4, 23, 0, 0, 'Fire test', 'API 607');" +
                        "INSERT INTO QUOTE_ITP_CUSTOM_OPTION VALUES (7, 1001, 1, 11, 0, 0, 'Paint check', '');");
            QSRC qsrc = files.Open();
            // Both values are set inside the lambda, because the calls must run under
            // MessageBoxes.Closed.
            string sId = "";
            int iType = 0;

            List<string> aBoxes = MessageBoxes.Closed(() =>
            {
                // As asserted below, getITPID turns the designation into the ITP number as a
                // string, and getITPTypeID returns that ITP's type from the header.
                sId = qsrc.getITPID("ITP-A");
                iType = qsrc.getITPTypeID(7);
                qsrc.SetCurrentLine("1");
                qsrc.LoadCONFIG("1");
                qsrc.LaodFactoryQPlans();
            });

            Assert.Empty(aBoxes);
            Assert.Equal("7", sId);
            Assert.Equal(3, iType);
            QSRC.FactoryQPlan plan = (QSRC.FactoryQPlan)Assert.Single(qsrc.m_FactoryQPlan);
            Assert.Equal(new object[] { "Special", true }, new object[] { plan.sITP_Type, plan.bSpecialFQP });
            QSRC.FactoryQPlanSpecial[] aSpecial = (QSRC.FactoryQPlanSpecial[])qsrc.m_fqp_special.ToArray(typeof(QSRC.FactoryQPlanSpecial));
            Assert.Equal(new[] { "Requirement 50", "** Fire test" }, System.Array.ConvertAll(aSpecial, s => s.sRequirment));
            // The organisation name comes from the header and the letter from the points:
            // 'Solreria' with 'H' for option 50, together with PRC-50, OK-50 and its document flag
            // of 1.
            Assert.Equal(new object[] { "Solreria", "H", "PRC-50", "OK-50", true }, new object[] { aSpecial[0].sORG1, aSpecial[0].sORG1WH, aSpecial[0].sProc, aSpecial[0].sAcceptance, aSpecial[0].bDoc });
            Assert.Equal(new[] { "Client", "W" }, new[] { aSpecial[1].sORG2, aSpecial[1].sORG2WH });

            // an ITP that the quote doesn't hold is reported once, and has no type
            Assert.Equal(new[] { "VReports" }, MessageBoxes.Closed(() => iType = qsrc.getITPTypeID(99)));
            // 0 is what getITPTypeID returns after the single 'VReports' box.
            Assert.Equal(0, iType);
        }
    }
}
