/*
 * Finds, through Java reflection, a public setSource method on the Java class behind a
 * ModelRenderable.Builder, so callers can invoke an overload the binding does not expose.
 */
using System.Linq;
using Android.Net;
using Android.Runtime;
using Google.AR.Sceneform.Rendering;
using Java.Interop;
using Java.Lang;
using Java.Lang.Reflect;
using Java.Util.Concurrent;

namespace SelveTor.Droid.ArImages.SceneForm.UX;

public static class ArSceneFormExtensions
{
    /// <summary>
    /// ModelRenderable.Builder.Source(android.Uri source); is @hide but not very (call via java reflection)
    /// </summary>
    /// <param name="builder"></param>
    /// <param name="isGlbFile"></param>
    public static Method FindSetSourceMethod(this ModelRenderable.Builder builder, bool isGlbFile = false)
    {
        // The first parameter must be a Context; the second is a Callable for GLB input, otherwise
        // a Uri.
        var defaultType = isGlbFile ? "java.util.concurrent.Callable" : "android.net.Uri";
        var javaClass = Class.FromType(builder.GetType());
        var methods = javaClass.GetMethods();
        // SingleOrDefault yields null when nothing matches and throws if several methods match.
        return methods.SingleOrDefault(m =>
            m != null
            && m.Name == "setSource"
            && m.ParameterCount == 2
            && m.GetParameterTypes().Length == 2
            && m.GetParameterTypes()[0].TypeName == "android.content.Context"
            && m.GetParameterTypes()[1].TypeName == defaultType);
    }
}
