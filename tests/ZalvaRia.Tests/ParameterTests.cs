/*
 * Checks QSRC's parameter readers on lines seeded through QuoteFiles. They cover the text, vs and
 * factory forms of GetParmValue, the numeric readers, revision lookups and NACE compliance. They
 * also cover CalcPctCv over CURVEFIT_S, master database lookups with their fallbacks, and the
 * spray water valve data of a referring line. Each test loads a line, or sets the current line and
 * loads its CONFIG rows, before it reads.
 */
using System.Collections;
using Xunit;
using ZalvaRia;

public class ParameterTests
{
    const string MaterialGroup = "Parameters.Configuration.Valve.ConstructionDetails.iMaterialGroup";

    [Fact]
    public void ParametersReadAsTextNumbersFactoryCustomValuesHighestRevisionAndNaceStandard()
    {
        using (QuoteFiles files = QuoteFiles.WithQuote())
        {
            files.Line(1, 1, "Painting.sProcedure", "P-100", "Painting.svsProcedure", "Blast SA 3",
                             "Parameters.iCount", "42", "Parameters.sWord", "abc",
                             MaterialGroup, "17", "Parameters.sNACEStandard", "NACE MR0175");
            files.Line(2, 1, MaterialGroup, "3", "Parameters.sNACEStandard", "NACE MR0175");
            // fSize has empty text and DECI1 2.5, and fTravel has text 0.75 and DECI1 0. Their
            // INTE2 of 1 and 2 point at revisions whose REV_INDEX values are 3 and 7.
            files.Quote("INSERT INTO CONFIG (LINE, PARAMNAME, PARAMVALUE, DECI1, INTE2) VALUES (1, 'Parameters.fSize', '', 2.5, 1);" +
                        "INSERT INTO CONFIG (LINE, PARAMNAME, PARAMVALUE, DECI1, INTE2) VALUES (1, 'Parameters.fTravel', '0.75', 0, 2);" +
                        "INSERT INTO CO_LINE_REV_HEADER (LINE, LINESUF, REVISION, REV_INDEX, REV_INDEX_DATE) VALUES (1, 0, 1, 3, '2024-03-01 00:00:00');" +
                        "INSERT INTO CO_LINE_REV_HEADER (LINE, LINESUF, REVISION, REV_INDEX, REV_INDEX_DATE) VALUES (1, 0, 2, 7, '2024-04-01 00:00:00');");
            QSRC qsrc = files.Open();
            qsrc.LoadLine("1");

            // With m_bFactory false, the vs value replaces the plain one. Once m_bFactory is true
            // it comes back prefixed with two asterisks. A vs name the line lacks, svsPrep, falls
            // back to the plain P-100.
            Assert.Equal("Blast SA 3", qsrc.GetParmValue("Painting.sProcedure", "Painting.svsProcedure", qsrc.m_bFactory));
            qsrc.m_bFactory = true;
            Assert.Equal("**Blast SA 3", qsrc.GetParmValue("Painting.sProcedure", "Painting.svsProcedure", qsrc.m_bFactory));
            Assert.Equal("P-100", qsrc.GetParmValue("Painting.sProcedure", "Painting.svsPrep", qsrc.m_bFactory));
            // The empty text reads as DECI1's 2.5, while the text 0.75 wins over a DECI1 of 0.
            Assert.Equal(2.5, qsrc.GetParmValuef("Parameters.fSize"));
            Assert.Equal(0.75, qsrc.GetParmValuef("Parameters.fTravel"));
            Assert.Equal(42L, qsrc.GetParmValueL("Parameters.iCount"));
            // Text that is no number, abc, reads as 0.
            Assert.Equal(0, qsrc.GetParmValueI("Parameters.sWord"));
            // Revisions 3 and 7 give 7, the higher one, while iCount alone has no revision and
            // gives empty.
            Assert.Equal("7", qsrc.GetParmRevHigh(new ArrayList { "Parameters.fSize", "Parameters.fTravel", "Parameters.iCount" }));
            Assert.Equal("", qsrc.GetParmRevHigh(new ArrayList { "Parameters.iCount" }));
            Assert.Equal("NACE MR0175", qsrc.GetNaceCompliance());

            qsrc.LoadLine("2");
            Assert.Equal("", qsrc.GetNaceCompliance());
        }
    }

    [Fact]
    public void CalcPctCvTakesTheLowCoefficientsUpToTheTransitionPointAndTheHighOnesAbove()
    {
        using (QuoteFiles files = QuoteFiles.WithQuote())
        {
            // Read as curve 4 and transition 0.5, followed by six low and six high coefficients in
            // ascending powers. The low curve is x and the high one is 0.1 + x², both scaled by
            // 100.
            files.Mnss("INSERT INTO CURVEFIT_S VALUES (4, 0.5, 0, 1, 0, 0, 0, 0, 0.1, 0, 1, 0, 0, 0);");
            QSRC qsrc = files.Open();

            // 0.25 and 0.5 follow the low curve, with 0.5 included (the high curve would give 35
            // there). 0.8 follows the high one: 0.1 + 0.64 = 0.74, so 74. Curve 5 has no row and
            // gives 0.
            Assert.Equal(25, qsrc.CalcPctCv(4, 0.25), 9);
            Assert.Equal(50, qsrc.CalcPctCv(4, 0.5), 9);
            Assert.Equal(74, qsrc.CalcPctCv(4, 0.8), 9);
            Assert.Equal(0, qsrc.CalcPctCv(5, 0.8));
        }
    }

    [Fact]
    public void MnssLookupsFallBackToEnglishOrToTheValueGiven()
    {
        using (QuoteFiles files = QuoteFiles.WithQuote())
        {
            // Fluid 8 has only a row ending in 1, and UOM_S gives psig the text psi(g) in its last
            // column. Materials.bCustomBody is the custom flag of Materials.sBody.
            files.Mnss("INSERT INTO FLUID_LNG VALUES (7, 1, 'Water', 1); INSERT INTO FLUID_LNG VALUES (7, 1, 'Eau', 2);" +
                       "INSERT INTO FLUID_LNG VALUES (8, 1, 'Steam', 1);" +
                       "INSERT INTO UOM_S VALUES ('psig', 'psi', 'psi', 'psi(g)');" +
                       "INSERT INTO MATERIAL_LNG VALUES ('WCC', 'Carbon steel', 2);" +
                       "INSERT INTO PARM_LANGUAGE_L (PARMNAME, CUSTOMBOOLPARMNAME, USEGENERICBOOL) VALUES ('Materials.sBody', 'Materials.bCustomBody', 0);");
            files.Line(1, 1, "Materials.sBody", "WCC", "Materials.sBonnet", "CF8M", "Materials.bCustomBody", "True");
            files.Line(2, 1, "Materials.sBody", "WCC", "Materials.svsBody", "Inconel 625", "Materials.bCustomBody", "0");
            QSRC qsrc = files.Open(2);

            // Fluid 8 falls back to the English Steam. Fluid 7 with 2 as its second argument
            // matches no row at all and gives empty.
            Assert.Equal("Eau", qsrc.GetFulidName(7, 1, 2));
            Assert.Equal("Steam", qsrc.GetFulidName(8, 1, 2));
            Assert.Equal("", qsrc.GetFulidName(7, 2, 2));
            Assert.Equal("psi(g)", qsrc.GetGaugeUnit("psig"));
            // A unit missing from UOM_S comes back as given.
            Assert.Equal("bar", qsrc.GetGaugeUnit("bar"));

            qsrc.SetCurrentLine("1");
            qsrc.LoadCONFIG("1");
            Assert.Equal("Carbon steel", qsrc.GetGenaricMatl("Materials.sBody", "Materials.svsBody", 2));
            Assert.Equal("CF8M", qsrc.GetGenaricMatl("Materials.sBonnet", "Materials.svsBonnet", 2));
            // The flag read is the one PARM_LANGUAGE_L names for the parameter. sBonnet has no
            // mapping, so it gives false.
            Assert.True(qsrc.BoolParmValue("Materials.sBody"));
            Assert.False(qsrc.BoolParmValue("Materials.sBonnet"));

            qsrc.SetCurrentLine("2");
            qsrc.LoadCONFIG("2");
            Assert.Equal("Inconel 625", qsrc.GetGenaricMatl("Materials.sBody", "Materials.svsBody", 2));
            Assert.False(qsrc.BoolParmValue("Materials.sBody"));
        }
    }

    [Fact]
    public void RevisionValuesAndTheSprayWaterValveOfALineAreRead()
    {
        const string InletSize = "Parameters.Sizing.ServiceData.PipeData.fInletSize";
        using (QuoteFiles files = QuoteFiles.WithQuote())
        {
            files.Quote("INSERT INTO CO_LINE (LINE_NO, PRODUCT, INTE1) VALUES (1, 1, 1);" +
                        "INSERT INTO CO_LINE (LINE_NO, PRODUCT, INTE1, REF_LINE) VALUES (2, 5, 2, 1);" +
                        "INSERT INTO CONFIG (LINE, PARAMNAME, PARAMVALUE, PARAMTAG) VALUES (1, '" + InletSize + "', '3', 5), (2, 'SprayWater.sModel', 'SW-3', 6), (2, 'SprayWater.svsModel', 'SW-3X', 7);" +
                        "INSERT INTO CO_LINE_REV_DETAIL (LINE, LINESUF, REVISION, REVISION_SEQ, PARAMTAG, OLD_VALUE, NEW_VALUE) VALUES (1, 0, 1, 1, 5, '2', '2.5'), (1, 0, 2, 1, 5, '2.5', '3');");
            QSRC qsrc = files.Open();
            qsrc.LoadLine("1");

            // Revision 1 set the size to 2.5 and revision 2 to 3, while revision 3 has no detail
            // row and gives empty.
            Assert.Equal("2.5", qsrc.GetParmRevValue(InletSize, 1));
            Assert.Equal(3.0, qsrc.GetParmRevValuef(InletSize, 2));
            Assert.Equal("", qsrc.GetParmRevValue(InletSize, 3));
            Assert.Equal("SW-3", qsrc.GetSprayWaterValveData(1, "SprayWater.sModel"));
            Assert.Equal("SW-3X", qsrc.GetSprayWaterValveData(1, "SprayWater.sModel", "SprayWater.svsModel"));
            Assert.Equal("", qsrc.GetSprayWaterValveData(2, "SprayWater.sModel"));
        }
    }
}
