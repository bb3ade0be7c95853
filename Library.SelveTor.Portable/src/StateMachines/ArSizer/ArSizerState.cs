/*
 * Lists six sizer states in sequence, with Initial at zero as the default.
 */
namespace Library.SelveTor.Portable.StateMachines.ArSizer
{
    public enum ArSizerState
    {
        Initial,
        Started,
        FindingPlane,
        FindingSurface,
        SurfaceFound,
        BoxAnchored
    }
}
