/*
 * Sets up the ARCore session for an AR fragment exposed to Java under a fixed name. An
 * augmented-image database is read from app assets, and camera, lighting, focus and plane modes
 * are set. The session is then resumed and bound to the scene view.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Media;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Google.AR.Core;
using SelveTor.Droid.ArImages.SceneForm.UX;

namespace SelveTor.Droid.ArImages.Views;

[Register("com.mosaic.selvetor.droid.ArImageFragment")]
public class ArImageFragment : ArFragment
{
    protected override Config GetSessionConfiguration(Session session)
    {
        var config = new Config(session);
        var database = new AugmentedImageDatabase(session);
        var assets = Activity!.Assets;
        try
        {
            database = AugmentedImageDatabase.Deserialize(session, assets!.Open("mynewdb32.db.imgdb"));
        }
        catch (Exception)
        {
            // If the asset cannot be opened or read, back navigation is triggered, yet execution
            // continues and the empty database created above is applied.
            Activity!.OnBackPressed();
        }
        config.SetAugmentedImageDatabase(database);
        config.SetUpdateMode(Config.UpdateMode.LatestCameraImage);
        config.SetLightEstimationMode(Config.LightEstimationMode.EnvironmentalHdr);
        config.SetFocusMode(Config.FocusMode.Auto);
        
        config.SetPlaneFindingMode(Config.PlaneFindingMode.HorizontalAndVertical);
        session.Resume();
        GetArSceneView().SetupSession(session);

        return config;
    }

    public override View OnCreateView(LayoutInflater inflater, ViewGroup container,
        Bundle savedInstanceState)
    {
        return (FrameLayout) base.OnCreateView(inflater, container, savedInstanceState);
    }
}
