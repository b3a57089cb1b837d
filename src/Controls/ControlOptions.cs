namespace VellaNo.Presentation.Windows.Controls
{
    /// <summary>
    /// Help that a control gives in the status strip.
    /// </summary>
    public class CMStatusStripHelp
    {
        public object Source { get; set; }

        public string Text { get; set; }
    }

    /// <summary>
    /// Settings of a text box that generates its code.
    /// </summary>
    public class CMAutoGenerateCode
    {
        public string Condition { get; set; }
    }

    /// <summary>
    /// Settings of a text box that searches.
    /// </summary>
    public class CMSearch
    {
        public bool CompulsorySelection { get; set; }

        public string Condition { get; set; }

        public bool IsMultiSelect { get; set; }
    }

    /// <summary>
    /// What a text box accepts.
    /// </summary>
    public class ValidationOptions
    {
        public int Precision { get; set; }

        public int Scale { get; set; }
    }

    /// <summary>
    /// Enumerations of the presentation layer.
    /// </summary>
    public static class PresentationRepository
    {
        /// <summary>
        /// What a button searches for; the dialogs here search for nothing.
        /// </summary>
        public enum SearchFor
        {
        }
    }
}
