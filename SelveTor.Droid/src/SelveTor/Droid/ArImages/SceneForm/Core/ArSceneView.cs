/*
 * Extends Sceneform's scene view with a nullable ARCore session, the latest AR frame and a
 * session-configuration listener, each reached through a plain getter or setter, while
 * DestroySession tears the session down.
 */
using Android.Content;
using Android.Util;
using AndroidX.Core.Content;
using Google.AR.Core;
using Google.AR.Sceneform;
using SelveTor.Droid.ArImages.SceneForm.UX;

namespace SelveTor.Droid.ArImages.SceneForm.Core;

public class ArSceneView : Google.AR.Sceneform.ArSceneView
{
    private Session? _session;
    private Google.AR.Core.Frame? currentFrame;
    private BaseArFragment.OnSessionConfigurationListener? _onSessionConfigChangeListener;

    public Session? GetSession() => this._session;

    [AndroidX.Annotations.UiThread]
    public Google.AR.Core.Frame? GetArFrame() => this.currentFrame;

    public void SetOnSessionConfigChangeListener(
        BaseArFragment.OnSessionConfigurationListener? listener)
    {
        this._onSessionConfigChangeListener = listener;
    }

    /// <summary>
    /// Pauses before closing, then clears the field so GetSession returns null afterwards; with no
    /// session, every step is a no-op.
    /// </summary>
    public void DestroySession()
    {
        this._session?.Pause();
        this._session?.Close();
        this._session = null;
    }

    /// <summary>
    /// The Android binding runtime uses this constructor to wrap an existing Java instance.
    /// </summary>
    protected ArSceneView(nint javaReference, Android.Runtime.JniHandleOwnership transfer)
        : base(javaReference, transfer)
    {
    }

    public ArSceneView(Context? p0)
        : base(p0)
    {
    }

    public ArSceneView(Context? p0, IAttributeSet? p1)
        : base(p0, p1)
    {
    }
}
