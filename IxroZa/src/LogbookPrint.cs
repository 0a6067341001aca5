namespace IxroZa
{
    /// <summary>
    /// Common base of the journal syntheses (LogbookSynthesis_*, Logbook_SynthesisBrarovan) that
    /// the logbook page runs; the syntheses hold all their own members.
    /// </summary>
    public class LogbookPrint
    {
    }
}
