namespace Library.SelveTor.Portable.StateMachines.ArSizer
{
    /// <summary>
    /// Triggers that move the sizer between states.
    /// </summary>
    public enum ArSizerTrigger
    {
        Startup,
        PlaneDetection,
        FindASurface,
        SurfaceFound,
        SelectABox,
        AnchorBox,
        UnAnchorBox
    }
}
