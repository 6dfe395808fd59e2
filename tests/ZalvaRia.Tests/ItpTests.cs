/*
 * Checks how QSRC reads a quote's ITPs: which ITP the selected lines name, its header and
 * translated type, its options with their witness and hold values, custom options, the translated
 * hydrostatic comment and sampling plans, and whether lines carry a usable ITP. Option seeds the
 * MNSS reference tables for one option; each test then writes quote tables through QuoteFiles,
 * opens a QSRC and runs its calls inside MessageBoxes.Closed, expecting no message box. Setting
 * m_bFactory before a load switches options to their factory form.
 */
using System.Collections.Generic;
using Xunit;
using ZalvaRia;

public class ItpTests
{
    /// <summary>
    /// A comment that starts with this text comes back in German under language 3, with the part
    /// after œ kept; other comments stay as they are.
    /// </summary>
    const string sHydroNote = "Solreria conducts all hydrostatic testing in the unpainted/uncoated condition. In accordance with the requirement of ASME B16-34 §7.4 the witness of a hydrostatic operation on a previously tested value may be painted or coated at this witness/hold point.";

    // one ITP option in every MNSS table the ITP queries join, in language 1: its requirement, standard, criteria,
    // sampling plan and procedure are numbered as the option ("Requirement 10"...), categories and subcategories
    // by their id ("Category 1", "Subcategory 11"), each ranked by its number
    internal static void Option(QuoteFiles files, int iOption, int iCategory, int iSub, int iSubSub, bool bBom, bool bRouting, int iTest = 0)
    {
        string sSql = string.Format("INSERT INTO ITP_L VALUES ({0}, {1}, {2}, {3}, {0}, {0}, {0}, {0}, {0}, {4}, {5}, {6});",
                                    iOption, iCategory, iSub, iSubSub, bBom ? 1 : 0, bRouting ? 1 : 0, iTest);
        sSql += string.Format("INSERT INTO ITP_REQUIREMENT_LNG VALUES ({0}, 'Requirement {0}', 1); INSERT INTO ITP_STANDARDS_LNG VALUES ({0}, 'Standard {0}', 1);" +
                              "INSERT INTO ITP_ACCEPT_LNG VALUES ({0}, 'Accept {0}', 1); INSERT INTO ITP_SAMPLING_PLAN_LNG VALUES ({0}, 'Sampling {0}', 1);" +
                              "INSERT INTO ITP_PROCEDURES_LNG VALUES ({0}, 'Procedure {0}', 1);", iOption);
        sSql += string.Format("INSERT INTO ITP_REQUIREMENT_M VALUES ({0}, {0}); INSERT INTO ITP_STANDARDS_M VALUES ({0}, {0});", iOption);
        // A category or subcategory is written only when its id is not there yet, so options that
        // share one add no duplicate rows.
        sSql += string.Format("INSERT INTO ITP_CATEGORY_LNG SELECT {0}, 'Category {0}', 1 WHERE NOT EXISTS (SELECT * FROM ITP_CATEGORY_LNG WHERE ITP_CATEGORY_ID = {0});" +
                              "INSERT INTO ITP_CATEGORY_M SELECT {0}, {0} WHERE NOT EXISTS (SELECT * FROM ITP_CATEGORY_M WHERE ITP_CATEGORY_ID = {0});", iCategory);
        // The subcategory and the sub-subcategory both go into the subcategory tables.
        foreach (int iId in new[] { iSub, iSubSub })
            sSql += string.Format("INSERT INTO ITP_SUBCATEGORY_LNG SELECT {0}, 'Subcategory {0}', 1 WHERE NOT EXISTS (SELECT * FROM ITP_SUBCATEGORY_LNG WHERE ITP_SUBCATEGORY_ID = {0});" +
                                  "INSERT INTO ITP_SUBCATEGORY_M SELECT {0}, {0} WHERE NOT EXISTS (SELECT * FROM ITP_SUBCATEGORY_M WHERE ITP_SUBCATEGORY_ID = {0});", iId);
        files.Mnss(sSql);
    }

    [Fact]
    public void TheItpOfTheSelectedLinesLoadsWithItsTypeTitleHeaderAndValidForInTheCallersOrder()
    {
        using (QuoteFiles files = QuoteFiles.WithQuote())
        {
            files.Line(1, 1, "QualityPlans.sITP", "ITP-A", "Parameters.ItemData.sItem", "ITEM-1", "Parameters.ItemData.sValveTag", "");
            files.Line(2, 1, "QualityPlans.sITP", "ITP-A", "Parameters.ItemData.sItem", "", "Parameters.ItemData.sValveTag", "TV-2");
            files.Line(3, 1, "QualityPlans.sITP", "ITP-A", "Parameters.ItemData.sItem", "", "Parameters.ItemData.sValveTag", "");
            files.Line(4, 1, "QualityPlans.sITP", "ITP-B", "Parameters.ItemData.sItem", "ITEM-4", "Parameters.ItemData.sValveTag", "");
            // The second line's TAG row stores TV-2 with TAG_NUM 1; only ITP-A's header has a
            // title, organisation, contact and revision.
            files.Quote("INSERT INTO TAG (LINE_NO, SERIAL_NUM, TAG_NUM) VALUES (2, 'TV-2', '1');" +
                        "INSERT INTO QUOTE_ITP_HEADER (ITP_ID, ITP_TYPE_ID, ITP_DESIGNATION, CONFIGURATOR_ID, ITP_TITLE, ITP_ORG1_NAME, ITP_ORG3_CONTACT, ITP_REVISION) " +
                        "VALUES (7, 2, 'ITP-A', 1, 'Control valves', 'Solreria', 'J. Doe', 'B');" +
                        "INSERT INTO QUOTE_ITP_HEADER (ITP_ID, ITP_TYPE_ID, ITP_DESIGNATION, CONFIGURATOR_ID) VALUES (8, 1, 'ITP-B', 1);");
            // Type 2's name in language 2, the language this QSRC opens in, becomes sITP_Title.
            files.Mnss("INSERT INTO ITP_TYPE_LNG VALUES (2, 'Special', 1); INSERT INTO ITP_TYPE_LNG VALUES (2, 'Spécial', 2);");
            QSRC qsrc = files.Open(2);
            bool bHasItp = false;
            string sItemFirst = "", sTagFirst = "";

            List<string> aBoxes = MessageBoxes.Closed(() =>
            {
                qsrc.LoadLine("1");
                bHasItp = qsrc.checkITP();
                // Three lines share ITP-A, and m_ITP holds it once.
                qsrc.LoadITP("1, 2, 3");
                qsrc.sValidForOrder = new[] { "Item No", "Tag No", "Line No" };
                // The selection takes in the fourth line, but only ITP-A lines are named. With
                // Item No first this gives ITEM-1, then the second line's valve tag TV-2, then 3,
                // the line number, where both are empty; the entries are joined by a comma and a
                // space.
                sItemFirst = qsrc.getITPValidFor("ITP-A", "1,2,3,4", 1);
                qsrc.sValidForOrder = new[] { "Tag No", "Line No" };
                // With Tag No first, the first line has no valve tag and falls back to its line
                // number 1.
                sTagFirst = qsrc.getITPValidFor("ITP-A", "1,2,3,4", 1);
                qsrc.LoadITPHeadersInfo(7);
            });

            Assert.Empty(aBoxes);
            Assert.True(bHasItp);
            QSRC.typeITP itp = (QSRC.typeITP)Assert.Single(qsrc.m_ITP);
            // sITP_Title is the translated type name; the header's own ITP_TITLE appears as
            // sITitle after LoadITPHeadersInfo(7).
            Assert.Equal(new object[] { 7, "ITP-A", 2, 1, "Spécial" }, new object[] { itp.nITP_ID, itp.sDesignation, itp.nITypeID, itp.iConfigratorID, itp.sITP_Title });
            Assert.Equal("ITEM-1, TV-2, 3", sItemFirst);
            Assert.Equal("1, TV-2, 3", sTagFirst);
            Assert.Equal("Control valves", qsrc.m_ITPHeaders.sITitle);
            Assert.Equal("Solreria", qsrc.m_ITPHeaders.sORG1name);
            Assert.Equal("J. Doe", qsrc.m_ITPHeaders.sORG3Contact);
            Assert.Equal("B", qsrc.m_ITPHeaders.sRev);
        }
    }

    [Fact]
    public void OptionsComeInRankOrderWithTheirValuesAndFactoryCopiesMarkTheNonDefaultOnes()
    {
        using (QuoteFiles files = QuoteFiles.WithQuote())
        {
            // Option 20 is written first, yet the options load as 10 and then 20, following the
            // ranks.
            Option(files, 20, 2, 21, 211, false, false);
            Option(files, 10, 1, 11, 111, false, false);
            // ITP_DEFAULT_L marks option 10 as a default, so only option 20 gets the "** " prefix
            // in the factory copy.
            files.Mnss("INSERT INTO ITP_DEFAULT_L VALUES (10, 1);");
            // Each QUOTE_ITP_OPTIONWH row holds, for an ITP and option, the three witness or hold
            // letters and the document flag, where 1 shows as "True". Further values follow, then
            // the procedure, criteria, sampling plan and revision.
            files.Quote("INSERT INTO QUOTE_ITP_DETAIL VALUES (7, 20); INSERT INTO QUOTE_ITP_DETAIL VALUES (7, 10);" +
                        "INSERT INTO QUOTE_ITP_OPTIONWH VALUES (7, 20, 'H', '', '', 0, 1, 10, '', '', 'Each lot', 'A');" +
                        "INSERT INTO QUOTE_ITP_OPTIONWH VALUES (7, 10, 'W', 'H', 'R', 1, 0, 100, 'PRC-10', 'No leak', 'Each valve', 'B');");
            QSRC qsrc = files.Open();
            QSRC.typeITPOptions[] aPlain = null, aFactory = null;

            List<string> aBoxes = MessageBoxes.Closed(() =>
            {
                qsrc.LoadITPOptionsInfo(7, 2);
                aPlain = (QSRC.typeITPOptions[])qsrc.m_ITPOptions.ToArray(typeof(QSRC.typeITPOptions));
                qsrc.m_bFactory = true;
                // A second load replaces m_ITPOptions instead of adding to it, so the factory copy
                // holds two entries.
                qsrc.LoadITPOptionsInfo(7, 2);
                aFactory = (QSRC.typeITPOptions[])qsrc.m_ITPOptions.ToArray(typeof(QSRC.typeITPOptions));
                qsrc.getITPAcceptanceCriteria("7");
            });

            Assert.Empty(aBoxes);
            Assert.Equal(new[] { 10, 20 }, new[] { aPlain[0].nIOptionID, aPlain[1].nIOptionID });
            Assert.Equal(new[] { "Category 1", "Subcategory 11", "Standard 10", "Requirement 10", "W", "H", "R", "True", "No leak", "Each valve", "B" },
                         new[] { aPlain[0].sCategory, aPlain[0].sSubCategory, aPlain[0].sIStandard, aPlain[0].sRequirment, aPlain[0].sORG1WH, aPlain[0].sORG2WH,
                                 aPlain[0].sORG3WH, aPlain[0].sDoc, aPlain[0].sCritria, aPlain[0].sSamplePlan, aPlain[0].sRev });
            Assert.Equal("Requirement 20", aPlain[1].sRequirment);
            // In the factory copy the criteria get the procedure in front, as "PRC-10[No leak]",
            // while the plain copy shows "No leak" alone.
            Assert.Equal(new[] { "Requirement 10", "PRC-10[No leak]" }, new[] { aFactory[0].sRequirment, aFactory[0].sCritria });
            Assert.Equal("** Requirement 20", aFactory[1].sRequirment);
            // Option 20's empty criteria are left out, and the list holds the plain criteria
            // although m_bFactory is set.
            Assert.Equal(new object[] { "No leak" }, qsrc.m_ITPAcceptanceCrertia.ToArray());
        }
    }

    [Fact]
    public void ACustomOptionIsFoundAndTakesItsPlaceInItsCategory()
    {
        using (QuoteFiles files = QuoteFiles.WithQuote())
        {
            Option(files, 10, 1, 11, 111, false, false);
            Option(files, 20, 2, 21, 211, false, false);
            // Custom option 1000 sits in category 1 and subcategory 11, with its requirement and
            // standard texts in the row itself; ITP 8 has only the standard option 10.
            files.Quote("INSERT INTO QUOTE_ITP_DETAIL VALUES (7, 10); INSERT INTO QUOTE_ITP_DETAIL VALUES (7, 20);" +
                        "INSERT INTO QUOTE_ITP_CUSTOM_OPTION VALUES (7, 1000, 1, 11, 112, 0, 'Fire test', 'API 607');" +
                        "INSERT INTO QUOTE_ITP_OPTIONWH VALUES (7, 1000, 'H', 'W', '', 1, 1, 100, 'PRC-F', 'No flame', 'Each valve', 'A');" +
                        "INSERT INTO QUOTE_ITP_OPTIONWH VALUES (8, 10, 'H', '', '', 0, 0, 100, '', '', '', 'A');");
            QSRC qsrc = files.Open();
            qsrc.m_bFactory = true;
            bool bCustom = false, bStandardOnly = true;

            List<string> aBoxes = MessageBoxes.Closed(() =>
            {
                bCustom = qsrc.checkCustomITP(7);
                // ITP 8 has an option row but no custom option, so the result is false.
                bStandardOnly = qsrc.checkCustomITP(8);
                qsrc.LoadITPOptionsInfo(7, 1);
                // Called after LoadITPOptionsInfo, it puts option 1000 into the loaded list,
                // behind option 10 of its own category and ahead of category 2's option 20.
                qsrc.LoadCustomITPOption(7);
            });

            Assert.Empty(aBoxes);
            Assert.True(bCustom);
            Assert.False(bStandardOnly);
            QSRC.typeITPOptions[] aOptions = (QSRC.typeITPOptions[])qsrc.m_ITPOptions.ToArray(typeof(QSRC.typeITPOptions));
            Assert.Equal(new[] { 10, 1000, 20 }, new[] { aOptions[0].nIOptionID, aOptions[1].nIOptionID, aOptions[2].nIOptionID });
            QSRC.typeITPOptions custom = aOptions[1];
            // In factory mode the custom requirement also gets the "** " prefix, and the criteria
            // are also bracketed.
            Assert.Equal(new[] { "Category 1", "Subcategory 11", "** Fire test", "API 607", "H", "W", "PRC-F[No flame]" },
                         new[] { custom.sCategory, custom.sSubCategory, custom.sRequirment, custom.sIStandard, custom.sORG1WH, custom.sORG2WH, custom.sCritria });
        }
    }

    [Fact]
    public void TheStandardHydrostaticNoteAndSamplingPlansAreTranslated()
    {
        using (QuoteFiles files = QuoteFiles.WithQuote())
        {
            files.Quote("INSERT INTO QUOTE_ITP_HEADER (ITP_ID, ITP_DESIGNATION, ITP_COMMENT) VALUES (7, 'ITP-A', '" + sHydroNote + "œNote française');" +
                        "INSERT INTO QUOTE_ITP_HEADER (ITP_ID, ITP_DESIGNATION, ITP_COMMENT) VALUES (8, 'ITP-B', 'Client witnessœTémoin client');");
            files.Mnss("INSERT INTO ITP_SAMPLING_PLAN_LNG VALUES (4, 'Each valve', 1); INSERT INTO ITP_SAMPLING_PLAN_LNG VALUES (4, 'Jede Armatur', 3);");
            // Opened in language 1, the comment comes back as stored; SetLanguageID(3) sets the
            // language for the later calls.
            QSRC qsrc = files.Open(1);
            string sEnglish = "", sGerman = "", sOther = "";
            string[] aPlans = null;

            List<string> aBoxes = MessageBoxes.Closed(() =>
            {
                sEnglish = qsrc.getITPComments("ITP-A");
                qsrc.SetLanguageID(3);
                sGerman = qsrc.getITPComments("ITP-A");
                sOther = qsrc.getITPComments("ITP-B");
                // A plan is looked up by its language 1 text and replaced by its language 3 text;
                // text with no match, and an empty string, come back unchanged.
                aPlans = new[] { qsrc.getTrans_SamplePlan("Each valve", 3), qsrc.getTrans_SamplePlan("Each lot", 3), qsrc.getTrans_SamplePlan("", 3) };
            });

            Assert.Empty(aBoxes);
            Assert.Equal(sHydroNote + "œNote française", sEnglish);
            Assert.StartsWith("Solreria fuehrt alle Druckproben", sGerman);
            Assert.EndsWith("erfolgen.œNote française", sGerman);
            Assert.Equal("Client witnessœTémoin client", sOther);
            Assert.Equal(new[] { "Jede Armatur", "Each lot", "" }, aPlans);
        }
    }

    [Fact]
    public void AssignmentNeedsAnItpOnEveryValveAndAValidOneOnEveryAccessory()
    {
        using (QuoteFiles files = QuoteFiles.WithQuote())
        {
            // The QSRC is opened before any line exists, so checkITP is false, and the lines and
            // headers written afterwards are still seen by the calls below.
            QSRC qsrc = files.Open();
            bool bNoItp = qsrc.checkITP();
            files.Line(1, 1, "QualityPlans.sITP", "ITP-A");
            // This valve has an empty ITP. The three accessory lines name ITP-A, valid in both
            // flags, ITP-X, with IS_RAWPARTVALID 0, and ITP-Y, with IS_REGULATIONVALID 0.
            files.Line(2, 2, "QualityPlans.sITP", "");
            files.Line(3, 5, "QualityPlans.sITP", "ITP-A");
            files.Line(4, 5, "QualityPlans.sITP", "ITP-X");
            files.Line(5, 5, "QualityPlans.sITP", "ITP-Y");
            files.Quote("INSERT INTO QUOTE_ITP_HEADER (ITP_ID, ITP_DESIGNATION, IS_REGULATIONVALID, IS_RAWPARTVALID) VALUES (7, 'ITP-A', 1, 1);" +
                        "INSERT INTO QUOTE_ITP_HEADER (ITP_ID, ITP_DESIGNATION, IS_REGULATIONVALID, IS_RAWPARTVALID) VALUES (8, 'ITP-X', 1, 0);" +
                        "INSERT INTO QUOTE_ITP_HEADER (ITP_ID, ITP_DESIGNATION, IS_REGULATIONVALID, IS_RAWPARTVALID) VALUES (9, 'ITP-Y', 0, 1);");
            bool[] aValid = null, aAssigned = null;

            List<string> aBoxes = MessageBoxes.Closed(() =>
            {
                aValid = new[] { qsrc.isITPVaild(2), qsrc.isITPVaild(3), qsrc.isITPVaild(4), qsrc.isITPVaild(5) };
                aAssigned = new[] { qsrc.CheckITPAssignment("1,3"), qsrc.CheckITPAssignment("1,2,3"), qsrc.CheckITPAssignment("3, 4") };
            });

            Assert.Empty(aBoxes);
            Assert.False(bNoItp);
            // The valve counts as valid without an ITP, while an accessory is valid only when its
            // ITP has both flags set.
            Assert.Equal(new[] { true, true, false, false }, aValid);
            // The set that includes the second line fails because that valve has no ITP, and the
            // set that includes the ITP-X line fails too.
            Assert.Equal(new[] { true, false, false }, aAssigned);
        }
    }
}
