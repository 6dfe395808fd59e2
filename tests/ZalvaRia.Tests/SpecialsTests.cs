/*
 * Checks the specials that LoadLine lists in m_ExceptionArray, and IsPostionerCustom. A special is
 * listed only when its flag parameter is '-1' and it belongs to the line's product: product 1
 * lists body and actuator specials, product 2 displacer and range ones, product 10 none. Entries
 * come sorted by component order, and each LoadLine replaces the previous line's list.
 */
using Xunit;
using ZalvaRia;

public class SpecialsTests
{
    /// <summary>
    /// The body flag and material are set on all three lines, so the product alone decides whether
    /// they are listed.
    /// </summary>
    const string BodyFlag = "Parameters.Specials.bBodyMaterial";
    const string BodyMaterial = "Parameters.Sizing.ValveActuator.ValveSelection.svsBodyMaterial";

    /// <summary>
    /// The cast throws if the list holds anything other than QSRC.typeException. The checked fields
    /// are the order, the component label, the option label and the special's value.
    /// </summary>
    private static void AssertException(object item, long nOrder, string sComponent, string sOption, string sValue)
    {
        QSRC.typeException ex = (QSRC.typeException)item;
        Assert.Equal(nOrder, ex.nComponentOrder);
        Assert.Equal(sComponent, ex.szComponent);
        Assert.Equal(sOption, ex.szOption);
        Assert.Equal(sValue, ex.szException);
    }

    [Fact]
    public void CvAndLvLinesListTheirOwnSpecialsInComponentOrder()
    {
        using (QuoteFiles files = QuoteFiles.WithQuote())
        {
            // Rating has flag '0' and is expected to stay out. The actuator is given before the
            // body but is listed after it, by order 6 against 3.
            files.Line(1, 1, "Special.Actuator.bModel", "-1", "Parameters.Sizing.ValveActuator.Actuator.svsModel", "RA-90",
                             BodyFlag, "-1", BodyMaterial, "Hastelloy C",
                             "Parameters.Specials.bRating", "0", "Parameters.Sizing.ValveActuator.ValveSelection.svsValveRating", "900");
            files.Line(2, 2, "LevelMaterials.bSpecialDisplacer", "-1", "LevelMaterials.svsDisplacer", "Monel",
                             "ServiceLevel.bSpecialRange", "-1", "ServiceLevel.svsRange", "0-60 in",
                             BodyFlag, "-1", BodyMaterial, "Hastelloy C");
            files.Line(3, 10, BodyFlag, "-1", BodyMaterial, "Hastelloy C");
            QSRC qsrc = files.Open();

            qsrc.LoadLine("1");
            Assert.Equal(2, qsrc.m_ExceptionArray.Count);
            AssertException(qsrc.m_ExceptionArray[0], 3, "Valve Body", "Body Material", "Hastelloy C");
            AssertException(qsrc.m_ExceptionArray[1], 6, "Actuator", "Model", "RA-90");

            qsrc.LoadLine("2");
            Assert.Equal(2, qsrc.m_ExceptionArray.Count);
            // Product 2 ignores the body special and lists range before displacer material, by
            // orders 1 and 4.
            AssertException(qsrc.m_ExceptionArray[0], 1, "Displacer", "Range", "0-60 in");
            AssertException(qsrc.m_ExceptionArray[1], 4, "Materials of Construction", "Displacer Material", "Monel");

            qsrc.LoadLine("3");
            // Product 10 lists nothing, even with the body flag set.
            Assert.Empty(qsrc.m_ExceptionArray);
        }
    }

    [Fact]
    public void APositionerIsCustomWhenOneOfItsSpecialsIsSet()
    {
        using (QuoteFiles files = QuoteFiles.WithQuote())
        {
            files.Line(1, 1, "Special.Positioner.bModel", "-1", "Special.Positioner.bType", "0");
            files.Line(2, 1, "Special.Positioner.bType", "0");
            files.Line(3, 1, "Special.Positioner.bTropicalization", "-1");
            QSRC qsrc = files.Open();

            qsrc.LoadLine("1");
            Assert.True(qsrc.IsPostionerCustom());

            qsrc.LoadLine("2");
            Assert.False(qsrc.IsPostionerCustom());

            qsrc.LoadLine("3");
            Assert.True(qsrc.IsPostionerCustom());
        }
    }
}
