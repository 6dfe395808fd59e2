/*
 * Checks that QSRC.LoadLine fills the current line with its parameter values and its revision
 * lists, and that LoadCOREV keeps one value per parameter. Parameter values are translated through
 * PARM_LANGUAGE_L and the _LNG tables of the master database. Each test seeds rows as SQL through
 * Mnss, Line and Quote, opens the quote with Open, and runs the loaders inside
 * MessageBoxes.Closed, whose returned list must be empty.
 */
using Xunit;
using ZalvaRia;

public class LineTests
{
    /// <summary>
    /// FluidName is the parameter the PARM_LANGUAGE_L rows decode, FluidID holds the id looked up
    /// in FLUID_LNG, and InletSize is the parameter given revisions through CONFIG and
    /// CO_LINE_REV_DETAIL.
    /// </summary>
    const string FluidName = "Parameters.Sizing.ServiceData.ServiceConditions.sFluidName";
    const string FluidID = "Parameters.Sizing.ServiceData.ServiceConditions.iFluidID";
    const string InletSize = "Parameters.Sizing.ServiceData.PipeData.fInletSize";

    [Fact]
    public void LoadLineFillsTheTranslatedConfigTheRevisionsAndTheUserRevisionOfAParameter()
    {
        using (QuoteFiles files = QuoteFiles.WithQuote())
        {
            // The mapping row decodes FluidName from the value of FluidID through FLUID_LNG. Fluid
            // 7 has two rows, and the one whose last column is 2, matching the 2 passed to Open,
            // must win.
            files.Mnss("INSERT INTO PARM_LANGUAGE_L (PARMNAME, ENCODEDPARMNAME, ENCODEDTABLE, ENCODEDFIELD, DECODEDFIELD, USEGENERICBOOL) VALUES ('" + FluidName + "', '" + FluidID + "', 'FLUID_LNG', 'FLUID_ID', 'FLUID_NAME', 0);" +
                       "INSERT INTO FLUID_LNG VALUES (7, 1, 'Water', 1); INSERT INTO FLUID_LNG VALUES (7, 1, 'Eau', 2);");
            // The line stores the English Water, yet the loaded value must be Eau, so the stored
            // text is replaced by the decoded one.
            files.Line(1, 1, FluidName, "Water", FluidID, "7");
            // INTE2 2 and PARAMTAG 5 tie InletSize to revision 2 and to the detail row with tag 5.
            // Revision 2 has REV_INDEX 11, the user revision that GetParmRev and m_Last5Revs[0]
            // must report.
            files.Quote("INSERT INTO CONFIG (LINE, PARAMNAME, PARAMVALUE, DECI1, INTE2, PARAMTAG) VALUES (1, '" + InletSize + "', '2', 2.5, 2, 5);" +
                        "INSERT INTO CO_LINE_REV_HEADER (LINE, LINESUF, REVISION, REV_INDEX, REV_INDEX_DATE, REV_USER, REV_DESC) VALUES (1, 0, 1, 10, '2024-03-01 00:00:00', 'ann', 'Issued');" +
                        "INSERT INTO CO_LINE_REV_HEADER (LINE, LINESUF, REVISION, REV_INDEX, REV_INDEX_DATE, REV_USER, REV_DESC) VALUES (1, 0, 2, 11, '2024-04-01 00:00:00', 'bob', 'Resized');" +
                        "INSERT INTO CO_LINE_REV_DETAIL (LINE, LINESUF, REVISION, REVISION_SEQ, PARAMTAG, PROPERTY_NAME, OLD_VALUE, NEW_VALUE) VALUES (1, 0, 2, 1, 5, 'Inlet Size', '2', '2.5');");
            QSRC qsrc = files.Open(2);
            string sFluid = null;

            Assert.Empty(MessageBoxes.Closed(() => { qsrc.LoadLine("1"); sFluid = qsrc.GetFulidName(7, 1, 2); }));

            Assert.Equal("Eau", sFluid);
            Assert.Equal("1", qsrc.m_currentline.lineno);
            Assert.Equal("Eau", qsrc.GetParmValue(FluidName));
            // Expected 2.5, not the CONFIG row's text 2.
            Assert.Equal("2.5", qsrc.GetParmValue(InletSize));
            Assert.Equal("11", qsrc.GetParmRev(InletSize));
            // Both header rows are listed, and index 0 holds revision 2, so the higher revision
            // comes first.
            Assert.Equal(2, qsrc.m_Last5Revs.Count);
            Assert.Equal("11", ((QSRC.typeRevision)qsrc.m_Last5Revs[0]).szUserRevision);
            QSRC.typeRevision rev = (QSRC.typeRevision)Assert.Single(qsrc.m_Revisions);
            Assert.Equal("bob", rev.szRevUser);
            Assert.Equal("2.5", rev.szNewValue);
            // The detail row is joined to CONFIG through PARAMTAG 5, which gives the parameter
            // name, the new value and the revision number 2 rather than its REV_INDEX 11.
            QSRC.typeCOREV corev = (QSRC.typeCOREV)qsrc.m_CO_Revision[0];
            Assert.Equal(InletSize, corev.paramname);
            Assert.Equal("2.5", corev.paramvalue);
            Assert.Equal(2, corev.userrev);
        }
    }

    [Fact]
    public void LoadCOREVKeepsTheLatestValueOfAParameterChangedInTwoRevisions()
    {
        using (QuoteFiles files = QuoteFiles.WithQuote())
        {
            // Tag 5 goes from 1 to 2 in revision 1 and from 2 to 3 in revision 2. m_CO_REV, keyed
            // by parameter name, must end with one entry holding 3.
            files.Quote("INSERT INTO CONFIG (LINE, PARAMNAME, PARAMVALUE, PARAMTAG) VALUES (1, '" + InletSize + "', '3', 5);" +
                        "INSERT INTO CO_LINE_REV_DETAIL (LINE, LINESUF, REVISION, REVISION_SEQ, PARAMTAG, OLD_VALUE, NEW_VALUE) VALUES (1, 0, 1, 1, 5, '1', '2');" +
                        "INSERT INTO CO_LINE_REV_DETAIL (LINE, LINESUF, REVISION, REVISION_SEQ, PARAMTAG, OLD_VALUE, NEW_VALUE) VALUES (1, 0, 2, 1, 5, '2', '3');");
            QSRC qsrc = files.Open();

            Assert.Empty(MessageBoxes.Closed(() => qsrc.LoadCOREV("1")));

            Assert.Equal("3", ((QSRC.typeCOREV)Assert.Single(qsrc.m_CO_REV.Values)).paramvalue);
            Assert.Equal(InletSize, Assert.Single(qsrc.m_CO_REV.Keys));
        }
    }

    [Fact]
    public void TranslationFallsBackToEnglishLeavesCustomValuesAndTakesTheGenericMaterialWhenAsked()
    {
        using (QuoteFiles files = QuoteFiles.WithQuote())
        {
            // FluidName has a custom flag and no FLUID_LNG row ending in 4. Materials.sBody has
            // USEGENERICBOOL 1, Materials.bGeneric as its flag and a MATERIAL_LNG row ending in 4.
            files.Mnss("INSERT INTO PARM_LANGUAGE_L (PARMNAME, CUSTOMBOOLPARMNAME, ENCODEDPARMNAME, ENCODEDTABLE, ENCODEDFIELD, DECODEDFIELD, USEGENERICBOOL) VALUES ('" + FluidName + "', 'Parameters.Specials.bcustomfluid', '" + FluidID + "', 'FLUID_LNG', 'FLUID_ID', 'FLUID_NAME', 0);" +
                       "INSERT INTO PARM_LANGUAGE_L (PARMNAME, GENERICBOOLPARMNAME, ENCODEDPARMNAME, ENCODEDTABLE, ENCODEDFIELD, DECODEDFIELD, USEGENERICBOOL) VALUES ('Materials.sBody', 'Materials.bGeneric', 'Materials.sBody', 'MATERIAL_LNG', 'MATERIAL', 'MATERIAL', 1);" +
                       "INSERT INTO FLUID_LNG VALUES (7, 1, 'Water', 1);" +
                       "INSERT INTO MATERIAL_LNG VALUES ('WCC', 'Acero al carbono', 4);");
            files.Line(1, 1, FluidName, "H2O", FluidID, "7", "Materials.sBody", "WCC", "Materials.bGeneric", "-1");
            files.Line(2, 1, FluidName, "Brine 12%", FluidID, "7", "Parameters.Specials.bcustomfluid", "-1");
            QSRC qsrc = files.Open(4);

            Assert.Empty(MessageBoxes.Closed(() => qsrc.LoadLine("1")));
            Assert.Equal("Water", qsrc.GetParmValue(FluidName));
            Assert.Equal("Acero al carbono", qsrc.GetParmValue("Materials.sBody"));

            qsrc.LoadLine("2");
            Assert.Equal("Brine 12%", qsrc.GetParmValue(FluidName));
        }
    }
}
