namespace Library.SelveTor.Portable.StateMachines.ArSizer
{
    /// <summary>
    /// Triggers that move the sizer between states. The last four are the names the measuring
    /// screen fires for the same triggers: a plane found sends it looking for a surface.
    /// </summary>
    public enum ArSizerTrigger
    {
        Startup,
        PlaneDetection,
        FindASurface,
        SurfaceFound,
        SelectABox,
        AnchorBox,
        UnAnchorBox,
        Started = Startup,
        PlaneFound = FindASurface,
        SurfaceHit = SurfaceFound,
        BoxAnchored = AnchorBox
    }
}
