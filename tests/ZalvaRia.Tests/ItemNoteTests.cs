/*
 * Checks how QSRC.LoadLine turns a quote line's paint and quality-plan parameters and its factory
 * notes into typeNote entries in m_ItemNotes, and how the lookups name the lines that a note
 * applies to. Each test seeds MNSS rows, quote lines and quote tables through QuoteFiles, opens a
 * QSRC on them and makes its calls inside MessageBoxes.Closed, expecting no message box. LoadLine
 * replaces m_ItemNotes on each call, while m_AllSelectedItemNotes keeps gathering keys across the
 * lines loaded on the same QSRC.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Xunit;
using ZalvaRia;

public class ItemNoteTests
{
    /// <summary>
    /// Prefix of the paint parameter names: iPainting holds the procedure number, and sPainting and
    /// sPrep hold the texts put into the paint note.
    /// </summary>
    private const string Painting = "Parameters.FactoryData.QualityPlans.General.Painting.";

    [Fact]
    public void LoadLineFillsTheItemNotesWithThePaintNoteTheQualityPlanAndTheUserAndTechnicalNotes()
    {
        using (QuoteFiles files = QuoteFiles.WithQuote())
        {
            // QPLANS_LNG gives each plan its subject, its text and the reference added after the
            // text, so plan 31 ends as "Clean for O2\n\nFP-31". The FACTORY_QPLANS_L row ties plan
            // 31 to factory 3, which the line names through iFactory, and NOTETYPE_LNG supplies
            // its category "Cleaning".
            files.Mnss("INSERT INTO QPLANS_LNG VALUES (6, 1, 'Custom paint', 'Paint to spec', 'FP-6', '', 'P06');" +
                       "INSERT INTO QPLANS_LNG VALUES (31, 1, 'Oxygen cleaning', 'Clean for O2', 'FP-31', '', 'Q31');" +
                       "INSERT INTO FACTORY_QPLANS_L VALUES (3, 31, 1, 1, 0);" +
                       "INSERT INTO NOTETYPE_LNG VALUES (1, 'Cleaning', 1);");
            files.Line(1, 1, "Parameters.Pricing.iFactory", "3", Painting + "iPainting", "6", Painting + "sPainting", "Epoxy",
                       Painting + "sPrep", "SA 2.5", "Parameters.FactoryData.QualityPlans.General.Cleaning.iCleaning", "31");
            // Factory notes reach the line through CO_LINE_FN; N01's LIST_PRICE of 40 comes back
            // as its szNotePrice "40".
            files.Quote("INSERT INTO FACTORY_NOTES (FACTORY_NOTE_ID, REFERENCE, TITLE, DESCRIPTION, LIST_PRICE) VALUES (1, 'N01', 'Tag plate', 'Steel plate', 40), (2, 'SYS03', 'Hydro', 'Hydro test', 0);" +
                        "INSERT INTO CO_LINE_FN (FACTORY_NOTE_ID, LINE_NO, REFERENCE) VALUES (1, 1, 'N01'), (2, 1, 'SYS03');");
            QSRC qsrc = files.Open();

            Assert.Empty(MessageBoxes.Closed(() => qsrc.LoadLine("1")));

            List<QSRC.typeNote> aNotes = qsrc.m_ItemNotes.Cast<QSRC.typeNote>().ToList();
            // The paint note comes first, then the quality plan, then the two factory notes; N01
            // gets the user type and SYS03 the technical type, so the letters are not in sorted
            // order.
            Assert.Equal(new[] { "A - Paint Procedure", "B - Factory Quality Plans", "C - User Notes", "B - Technical Notes" }, aNotes.ConvertAll(n => n.szNoteType));
            Assert.Equal(new[] { "6", "31", "N01", "SYS03" }, aNotes.ConvertAll(n => n.szNoteReference));
            // sPainting gives "Epoxy" and sPrep gives "SA 2.5", followed by plan 6's text "Paint
            // to spec" and its reference FP-6 from QPLANS_LNG.
            Assert.Equal(" Procedure : Epoxy \n Paint Prep: SA 2.5 \n \nPaint to spec \n\nFP-6", aNotes[0].szNoteText);
            Assert.Equal("Cleaning", aNotes[1].szNoteCategory);
            Assert.Equal("Oxygen cleaning", aNotes[1].szNoteSubject);
            Assert.Equal("Clean for O2\n\nFP-31", aNotes[1].szNoteText);
            Assert.Equal("40", aNotes[2].szNotePrice);
            // The keys come back in sorted string order, with "31" before "6", not in the order of
            // m_ItemNotes.
            Assert.Equal(new object[] { "31", "6", "N01", "SYS03" }, new ArrayList(qsrc.m_AllSelectedItemNotes.Keys).ToArray());
        }
    }

    // only procedure 6 is an item note, and only on valves (1, 2) and regulators (10); the others are kept for the
    // quote in m_AllSelectedItemNotes; a custom paint reference names the procedure and the custom reference
    [Fact]
    public void ThePaintNoteIsAnItemNoteForProcedure6OnValvesAndRegulatorsOnly()
    {
        using (QuoteFiles files = QuoteFiles.WithQuote())
        {
            files.Line(1, 1, Painting + "iPainting", "5");
            files.Line(2, 10, Painting + "iPainting", "6");
            files.Line(3, 3, Painting + "iPainting", "7");
            files.Line(4, 1, Painting + "iPainting", "6", "QualityPlans.sCustomPaintNoteRef", "CP-9");
            QSRC qsrc = files.Open();
            List<QSRC.typeNote> aLine1 = null, aLine2 = null, aLine3 = null, aLine4 = null;

            // All four loads run on one QSRC, so each snapshot holds only its own line's notes,
            // while the keys checked at the end gather over all four lines.
            List<string> aBoxes = MessageBoxes.Closed(() =>
            {
                qsrc.LoadLine("1"); aLine1 = qsrc.m_ItemNotes.Cast<QSRC.typeNote>().ToList();
                qsrc.LoadLine("2"); aLine2 = qsrc.m_ItemNotes.Cast<QSRC.typeNote>().ToList();
                qsrc.LoadLine("3"); aLine3 = qsrc.m_ItemNotes.Cast<QSRC.typeNote>().ToList();
                qsrc.LoadLine("4"); aLine4 = qsrc.m_ItemNotes.Cast<QSRC.typeNote>().ToList();
            });

            Assert.Empty(aBoxes);
            // Procedure 5 on a valve gives no item note, yet its key "5" is still kept below.
            Assert.Empty(aLine1);
            Assert.Equal("6", Assert.Single(aLine2).szNoteReference);
            Assert.Equal("Standard Paint Procedure", aLine2[0].szNoteCategory);
            // Procedure 7 on the product 3 line appears neither here nor among the keys.
            Assert.Empty(aLine3);
            // The fourth line's custom reference CP-9 turns the reference into "P06(CP-9)", both
            // for the item note and for the key.
            Assert.Equal("P06(CP-9)", Assert.Single(aLine4).szNoteReference);
            Assert.Equal("Custom Paint Procedure (See Note Reference)", aLine4[0].szNoteCategory);
            Assert.Equal(new object[] { "5", "6", "P06(CP-9)" }, new ArrayList(qsrc.m_AllSelectedItemNotes.Keys).ToArray());
        }
    }

    [Fact]
    public void FactoryCopiesLeaveOutTheStandardQualityPlans()
    {
        using (QuoteFiles files = QuoteFiles.WithQuote())
        {
            // The last FACTORY_QPLANS_L value is 1 for plan 31 and 0 for plan 32; with m_bFactory
            // set, only plan 32 remains.
            files.Mnss("INSERT INTO QPLANS_LNG (QUALITY_PLAN_ID, LANGUAGE_ID, TITLE) VALUES (31, 1, 'Oxygen cleaning'), (32, 1, 'Export crate');" +
                       "INSERT INTO FACTORY_QPLANS_L VALUES (3, 31, 1, 1, 1), (3, 32, 1, 1, 0);");
            files.Line(1, 1, "Parameters.Pricing.iFactory", "3", "Parameters.FactoryData.QualityPlans.General.Cleaning.iCleaning", "31",
                       "Parameters.FactoryData.QualityPlans.General.Packaging.iPackaging", "32");
            // This line names no factory, yet it gets plan 31 while m_bFactory is false.
            files.Line(2, 3, "Parameters.FactoryData.QualityPlans.General.Cleaning.iCleaning", "31");
            QSRC qsrc = files.Open();
            List<QSRC.typeNote> aQuote = null, aFactory = null, aNoFactory = null;

            List<string> aBoxes = MessageBoxes.Closed(() =>
            {
                qsrc.LoadLine("2"); aNoFactory = qsrc.m_ItemNotes.Cast<QSRC.typeNote>().ToList();
                qsrc.LoadLine("1"); aQuote = qsrc.m_ItemNotes.Cast<QSRC.typeNote>().ToList();
                // LoadLine reads m_bFactory each time it runs, so the same line loads first as the
                // quote copy and then as the factory copy.
                qsrc.m_bFactory = true;
                qsrc.LoadLine("1"); aFactory = qsrc.m_ItemNotes.Cast<QSRC.typeNote>().ToList();
            });

            Assert.Empty(aBoxes);
            Assert.Equal(new[] { "Oxygen cleaning", "Export crate" }, aQuote.ConvertAll(n => n.szNoteSubject));
            Assert.Equal("32", Assert.Single(aFactory).szNoteReference);
            Assert.Equal("31", Assert.Single(aNoFactory).szNoteReference);
        }
    }

    // SYS01..SYS20 are technical notes, taken from SYSFACTORYNOTES_LNG in another language; SYS21 is a user note
    [Fact]
    public void TechnicalNotesAreSys01ToSys20AndTranslatedForAnotherLanguage()
    {
        using (QuoteFiles files = QuoteFiles.WithQuote())
        {
            // SYS03 has one row per language. Because the QSRC is opened in language 2, the French
            // title and text replace those stored in FACTORY_NOTES, while SYS21 keeps its own.
            files.Mnss("INSERT INTO SYSFACTORYNOTES_LNG VALUES ('SYS03', 'Hydro', 'Hydro test', 1), ('SYS03', 'Epreuve', 'Epreuve hydraulique', 2);");
            files.Line(1, 2);
            files.Quote("INSERT INTO FACTORY_NOTES (FACTORY_NOTE_ID, REFERENCE, TITLE, DESCRIPTION, LIST_PRICE) VALUES (1, 'SYS21', 'Weld map', 'Map of welds', 0), (2, 'SYS03', 'Hydro', 'Hydro test', 0);" +
                        "INSERT INTO CO_LINE_FN (FACTORY_NOTE_ID, LINE_NO, REFERENCE) VALUES (1, 1, 'SYS21'), (2, 1, 'SYS03');");
            QSRC qsrc = files.Open(2);
            string sRefs = null;

            List<string> aBoxes = MessageBoxes.Closed(() =>
            {
                qsrc.LoadLine("1");
                sRefs = qsrc.GetFNNoteRefs();
            });

            Assert.Empty(aBoxes);
            // Each note adds " ● ", its reference, a colon and its title, in the line's note
            // order.
            Assert.Equal(" ● SYS21:Weld map ● SYS03:Epreuve", sRefs);
            List<QSRC.typeNote> aNotes = qsrc.m_ItemNotes.Cast<QSRC.typeNote>().ToList();
            // The note types also come in the QSRC's language 2; the technical type carries a
            // trailing space.
            Assert.Equal(new[] { "B - Remarques Techniques ", "C - Commentaires techniques" }, aNotes.ConvertAll(n => n.szNoteType));
            Assert.Equal("Epreuve hydraulique", aNotes[0].szNoteText);
            Assert.Equal("Map of welds", aNotes[1].szNoteText);
        }
    }

    [Fact]
    public void ReturnQuoteNotesForItemGivesTheItemNotesOfTheGuliRevision()
    {
        using (QuoteFiles files = QuoteFiles.WithQuote())
        {
            files.Line(1, 2);
            // These CO_LINE_FN rows carry two more values, the item "G-1" and a number: 2 for N01
            // and 1 for N02, matched against the second argument.
            files.Quote("INSERT INTO FACTORY_NOTES (FACTORY_NOTE_ID, REFERENCE, TITLE, DESCRIPTION, LIST_PRICE) VALUES (1, 'N01', 'Tag plate', 'Steel plate', 0), (2, 'N02', 'Crate', 'Export crate', 0);" +
                        "INSERT INTO CO_LINE_FN VALUES (1, 1, 'N01', 'G-1', 2), (2, 1, 'N02', 'G-1', 1);");
            QSRC qsrc = files.Open();

            string[] aNotes = null;

            Assert.Empty(MessageBoxes.Closed(() =>
            {
                qsrc.LoadLine("1");
                aNotes = new[] { qsrc.ReturnQuoteNotesForItem("G-1", 2), qsrc.ReturnQuoteNotesForItem("G-2", 2) };
            }));
            // Only N01 matches "G-1" with 2, giving reference, title and description joined by " -
            // " and ending in CRLF; an item with no note gives an empty string.
            Assert.Equal(new[] { "N01 - Tag plate - Steel plate\r\n", "" }, aNotes);
        }
    }

    // each line that has the note is named by the first of item, tag and line number it has, in sValidForOrder
    [Fact]
    public void GetNoteAppliedForNamesTheSelectedLinesInTheValidForOrder()
    {
        using (QuoteFiles files = QuoteFiles.WithQuote())
        {
            files.Line(1, 1, "Parameters.ItemData.sItem", "FV-1", "Parameters.ItemData.sValveTag", "T-1");
            // The product 3 line gives its item and tag through ServiceLevel parameters, and its
            // tag T-2 is what gets named.
            files.Line(2, 3, "ServiceLevel.sItem", "", "ServiceLevel.sTag", "T-2");
            files.Line(3, 10, "Parameters.ItemData.sItem", "", "Parameters.ItemData.sValveTag", "");
            files.Line(4, 1, "Parameters.ItemData.sItem", "FV-4", "Parameters.ItemData.sValveTag", "T-4");
            files.Quote("INSERT INTO CO_LINE_FN (FACTORY_NOTE_ID, LINE_NO, REFERENCE) VALUES (1, 1, 'N01'), (1, 2, 'N01'), (1, 3, 'N01'), (1, 4, 'N01');");
            QSRC qsrc = files.Open();

            string[] aApplied = null;

            Assert.Empty(MessageBoxes.Closed(() =>
            {
                qsrc.sValidForOrder = new[] { "Item No", "Tag No", "Line No" };
                // Each selected line with the note adds the first non-empty value in
                // sValidForOrder, joined by commas without spaces: FV-1 as item, T-2 as tag, and 3
                // as line number where both are empty. The fourth line is outside the selection,
                // and a note on no line gives an empty string.
                aApplied = new[] { qsrc.getNoteAppliedFor("N01", "1,2,3"), qsrc.getNoteAppliedFor("N02", "1,2,3"), "" };
                qsrc.sValidForOrder = new[] { "Tag No", "Line No" };
                // Putting Tag No first turns the first line's entry into T-1.
                aApplied[2] = qsrc.getNoteAppliedFor("N01", "1,2,3");
            }));
            Assert.Equal(new[] { "FV-1,T-2,3", "", "T-1,T-2,3" }, aApplied);
        }
    }

    // procedure 6 is matched on the custom reference (in the brackets of a P06 reference), the others on their prep
    [Fact]
    public void GetPaintNoteAppliedForMatchesTheProcedureAndThePrepOrTheCustomReference()
    {
        using (QuoteFiles files = QuoteFiles.WithQuote())
        {
            // The first two lines both have procedure 5 but iPrep 2 and 3; the last two have
            // procedure 6 with the custom references CP-9 and CP-8.
            files.Line(1, 1, "Parameters.ItemData.sItem", "FV-1", "Parameters.ItemData.sValveTag", "T-1", Painting + "iPainting", "5", Painting + "iPrep", "2");
            files.Line(2, 1, "Parameters.ItemData.sItem", "FV-2", "Parameters.ItemData.sValveTag", "T-2", Painting + "iPainting", "5", Painting + "iPrep", "3");
            files.Line(3, 1, "Parameters.ItemData.sItem", "FV-3", "Parameters.ItemData.sValveTag", "T-3", Painting + "iPainting", "6", "QualityPlans.sCustomPaintNoteRef", "CP-9");
            files.Line(4, 1, "Parameters.ItemData.sItem", "FV-4", "Parameters.ItemData.sValveTag", "T-4", Painting + "iPainting", "6", "QualityPlans.sCustomPaintNoteRef", "CP-8");
            QSRC qsrc = files.Open();
            qsrc.sValidForOrder = new[] { "Item No", "Tag No", "Line No" };
            string[] aApplied = null;

            Assert.Empty(MessageBoxes.Closed(() => aApplied = new[]
            {
                qsrc.getPaintNoteAppliedFor("A - Paint Procedures", "5", "5-2-7", "1,2,3,4"),
                qsrc.getPaintNoteAppliedFor("A - Paint Procedures", "6", "P06(CP-9)", "1,2,3,4"),
                qsrc.getPaintNoteAppliedFor("A - Paint Procedures", "5", "5-2-7", "2,3,4"),
                qsrc.getPaintNoteAppliedFor("A - Paint Procedures", "5", "5-2-7", "")
            }));
            // Reference 5-2-7 matches only FV-1, whose iPrep is 2, and P06(CP-9) matches only
            // FV-3. Without the first line nothing matches, giving an empty string, while an empty
            // selection gives a single space.
            Assert.Equal(new[] { "FV-1", "FV-3", "", " " }, aApplied);
        }
    }
}
