namespace SelveTor.Droid.RecycleView
{
    /// <summary>
    /// One row of a checkbox list: the label and whether it is ticked.
    /// </summary>
    public class CheckBoxItem
    {
        public string Text { get; set; }
        public bool IsSelected { get; set; }
    }
}
