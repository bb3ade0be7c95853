/*
 * Exposes which TorvarelViewType a view should report when it renders.
 */
using Library.SelveTor.Portable.Torvarel;

namespace Library.SelveTor.Shared.Interface
{
    public interface ITorvarelViewTrackable
    {
        TorvarelViewType ViewToTrackOnRender { get; }
    }
}
