namespace SelveTor.Droid.RecycleView
{
    /// <summary>
    /// Row kinds of a list with a header. Each value is the layout the row inflates, so the value
    /// serves as both the view type and the layout id.
    /// </summary>
    public enum ListType
    {
        Header = Resource.Layout.view_holder_cc_time_slot_header,
        ListItem = Resource.Layout.view_holder_cc_time_slot_row
    }
}
