namespace SelveTor.Droid.HelperGeneral
{
    /// <summary>
    /// Texts of a confirmation dialog that holds an action until the user decides: the title and
    /// body, the button that lets the held action go ahead and the button that cancels it.
    /// </summary>
    public class DialogOptions
    {
        public string Title { get; set; }

        public string Body { get; set; }

        public string ReleaseHoldActionName { get; set; }

        public string NegativeActionName { get; set; }
    }
}
