/*
 * Checks how LoadQuoteNotes builds m_QuoteNotes from the loaded lines. The notes are paint notes
 * made from each line's painting parameters, quality plans of the line's factory taken from MNSS,
 * and factory notes taken from the quote. Lines go through LoadLine before LoadQuoteNotes, and the
 * tests show one paint note kept per distinct procedure-prep-paint set until ResetPaintNoteMap is
 * called. Setting m_bFactory gives the factory copy, which drops the standard plans.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Xunit;
using ZalvaRia;

public class QuoteNoteTests
{
    [Fact]
    public void LoadQuoteNotesHoldsAPaintNotePerProcedureTheFactoryQualityPlansAndTheFactoryNotes()
    {
        using (QuoteFiles files = QuoteFiles.WithQuote())
        {
            // QPLANS_LNG holds paint procedures 12 and 13, whose description and 'FP-' value feed
            // the paint note, and quality plan 31, referenced as 'Q31'. All rows are in language
            // 1, the default of Open.
            files.Mnss("INSERT INTO QPLANS_LNG VALUES (12, 1, 'Epoxy', 'Epoxy system', 'FP-12', '', 'P12'), (13, 1, 'Zinc', 'Zinc system', 'FP-13', '', 'P13');" +
                       "INSERT INTO QPLANS_LNG VALUES (31, 1, 'Oxygen cleaning', 'Clean for O2', 'FP-31', 'ASTM G93', 'Q31');" +
                       "INSERT INTO FACTORY_QPLANS_L VALUES (3, 31, 1, 1, 0);" +
                       "INSERT INTO NOTETYPE_LNG VALUES (1, 'Cleaning', 1); INSERT INTO SUBNOTETYPE_LNG VALUES (1, 'General', 1);" +
                       "INSERT INTO FLUID_LNG VALUES (7, 1, 'Water', 1);");
            // Both lines are in factory 3, so Q31 is expected once, not once per line.
            files.Line(1, 1, "Parameters.Pricing.iFactory", "3");
            files.Line(2, 1, "Parameters.Pricing.iFactory", "3");
            Paint(files, 1, "12", "2", "7");
            Paint(files, 2, "13", "2", "7");
            files.Quote("INSERT INTO FACTORY_NOTES (FACTORY_NOTE_ID, REFERENCE, TITLE, DESCRIPTION, CATEGORY_ID) VALUES (1, 'N01', 'Tag plate', 'Steel plate', 1);");
            QSRC qsrc = files.Open();
            string sFluid = null;

            // GetFulidName(7, 1, 1) reads the FLUID_LNG row inserted above and returns its
            // 'Water'.
            Assert.Empty(MessageBoxes.Closed(() => { qsrc.LoadLine("1"); qsrc.LoadLine("2"); qsrc.LoadQuoteNotes(); sFluid = qsrc.GetFulidName(7, 1, 1); }));

            Assert.Equal("Water", sFluid);
            List<QSRC.typeNote> aNotes = qsrc.m_QuoteNotes.Cast<QSRC.typeNote>().ToList();
            // Notes come in type order A, B, C: paint procedures, then quality plans, then user
            // notes from FACTORY_NOTES.
            Assert.Equal(new[] { "A - Paint Procedures", "A - Paint Procedures", "B - Quality Plans", "C - User Note" }, aNotes.ConvertAll(n => n.szNoteType));
            // A paint note's reference joins the procedure, prep and paint ids with dashes, a
            // plan's reference is its QPREF, and a factory note's is its REFERENCE.
            Assert.Equal(new[] { "12-2-7", "13-2-7", "Q31", "N01" }, aNotes.ConvertAll(n => n.szNoteReference));
            Assert.Equal("Procedure : Procedure 12\nPaint Prep: Prep 2\nPaint     : Paint 7\n\nEpoxy system\n\nFP-12", aNotes[0].szNoteText);
            Assert.Equal("Oxygen cleaning", aNotes[2].szNoteSubject);
            // szNoteSubject is the plan's title, and szNoteRef comes from the column holding 'ASTM
            // G93'.
            Assert.Equal("ASTM G93", aNotes[2].szNoteRef);
            Assert.Equal("Steel plate", aNotes[3].szNoteText);
        }
    }

    // plans of note type 3 and of other factories are left out; factory copies leave out the standard plans too
    [Fact]
    public void FactoryCopiesLeaveOutTheStandardQualityPlans()
    {
        using (QuoteFiles files = QuoteFiles.WithQuote())
        {
            // Plan 31 has 1 in the last column, 33 is of note type 3, and 34 belongs to factory 4.
            // Only 31 and 32 are expected in the quote notes, and only 32 in the factory copy.
            files.Mnss("INSERT INTO QPLANS_LNG (QUALITY_PLAN_ID, LANGUAGE_ID, QPREF) VALUES (31, 1, 'Q31'), (32, 1, 'Q32'), (33, 1, 'Q33'), (34, 1, 'Q34');" +
                       "INSERT INTO FACTORY_QPLANS_L VALUES (3, 31, 1, 1, 1), (3, 32, 1, 1, 0), (3, 33, 3, 1, 0), (4, 34, 1, 1, 0);" +
                       "INSERT INTO NOTETYPE_LNG VALUES (1, 'Cleaning', 1), (3, 'Paint', 1); INSERT INTO SUBNOTETYPE_LNG VALUES (1, 'General', 1);");
            files.Line(1, 1, "Parameters.Pricing.iFactory", "3");
            Paint(files, 1, "12", "2", "7");
            QSRC qsrc = files.Open();
            List<QSRC.typeNote> aQuote = null, aFactory = null;

            List<string> aBoxes = MessageBoxes.Closed(() =>
            {
                qsrc.LoadLine("1");
                qsrc.LoadQuoteNotes(); aQuote = qsrc.m_QuoteNotes.Cast<QSRC.typeNote>().ToList();
                // Changing m_bFactory between two loads shows that the list is rebuilt, not
                // appended to: the second result holds two notes, not five.
                qsrc.m_bFactory = true;
                qsrc.LoadQuoteNotes(); aFactory = qsrc.m_QuoteNotes.Cast<QSRC.typeNote>().ToList();
            });

            Assert.Empty(aBoxes);
            Assert.Equal(new[] { "12-2-7", "Q31", "Q32" }, aQuote.ConvertAll(n => n.szNoteReference));
            // The paint note survives the second load because the paint map built by LoadLine is
            // kept between loads.
            Assert.Equal(new[] { "12-2-7", "Q32" }, aFactory.ConvertAll(n => n.szNoteReference));
        }
    }

    // lines painted alike share one note, a line without paint (an accessory with no factory) gives none, and
    // ResetPaintNoteMap forgets them
    [Fact]
    public void LinesPaintedAlikeShareOneNoteUntilResetPaintNoteMap()
    {
        using (QuoteFiles files = QuoteFiles.WithQuote())
        {
            files.Line(1, 1, "Parameters.Pricing.iFactory", "3");
            files.Line(2, 2, "Parameters.Pricing.iFactory", "3");
            files.Line(3, 5);
            Paint(files, 1, "12", "2", "7");
            Paint(files, 2, "12", "2", "7");
            QSRC qsrc = files.Open();
            List<QSRC.typeNote> aLoaded = null, aReset = null;

            List<string> aBoxes = MessageBoxes.Closed(() =>
            {
                qsrc.LoadLine("1");
                qsrc.LoadLine("2");
                qsrc.LoadLine("3");
                qsrc.LoadQuoteNotes(); aLoaded = qsrc.m_QuoteNotes.Cast<QSRC.typeNote>().ToList();
                qsrc.ResetPaintNoteMap();
                qsrc.LoadQuoteNotes(); aReset = qsrc.m_QuoteNotes.Cast<QSRC.typeNote>().ToList();
            });

            Assert.Empty(aBoxes);
            Assert.Equal("12-2-7", Assert.Single(aLoaded).szNoteReference);
            // After ResetPaintNoteMap nothing is left, since the paint notes came only from that
            // map.
            Assert.Empty(aReset);
        }
    }

    // the paint parameters of a line, as the configurator tags them
    private static void Paint(QuoteFiles files, int line, string sProcedure, string sPrep, string sPaint)
    {
        // Each of the six parameters carries its own PARAMTAG. The i values are the ids that make
        // up the note reference, and the s values are the labels in the note text. Values are
        // formatted into the SQL without escaping.
        const string sSql = "INSERT INTO CONFIG (LINE, PARAMNAME, PARAMVALUE, PARAMTAG) VALUES ({0}, 'Parameters.FactoryData.QualityPlans.General.Painting.{1}', '{2}', {3});";
        files.Quote(string.Format(sSql, line, "iPainting", sProcedure, 51974) + string.Format(sSql, line, "sPainting", "Procedure " + sProcedure, 965218) +
                    string.Format(sSql, line, "iPrep", sPrep, 965219) + string.Format(sSql, line, "sPrep", "Prep " + sPrep, 965220) +
                    string.Format(sSql, line, "iPaint", sPaint, 965221) + string.Format(sSql, line, "sPaint", "Paint " + sPaint, 965222));
    }
}
