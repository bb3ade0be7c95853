using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Library.SelveTor.Portable.Models.MyAccount.DeliveryPreferenceModels;
using Library.SelveTor.Portable.Network.HelperNetwork;
using Library.SelveTor.Portable.Network.HttpClientRequest;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Torvarel.ViewTypes.MyAccount.DeliveryPreferences;
using Library.SelveTor.Portable.Utils;
using Library.SelveTor.Shared.Helper;
using Library.SelveTor.Shared.Torvarel;
using SelveTor.Droid.Base;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.Dialogs;
using SelveTor.Droid.General;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Droid.RecycleView;
using SelveTor.Droid.RecycleView.Adapter;

namespace SelveTor.Droid.JourneyMyAccount
{
    /// <summary>
    /// The account's accessibility needs: knocking louder and more time to answer the door, each
    /// switched on or off. Saving sets the needs switched on and deletes those switched off; the
    /// needs already set come in the intent's KeyPreferences.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize)]
    public class DeliveryPreferencesAccessibilityActivity : BaseActivity
    {
        public const string KeyPreferences = "key_accessibility_preferences";

        private static readonly TorvarelViewTypeDeliveryPreferencesUpdatedDialog UpdatedDialog = new TorvarelViewTypeDeliveryPreferencesUpdatedDialog();

        /// <summary>
        /// Each instance of the screen builds its own service.
        /// </summary>
        private readonly MyAccountService myAccountService = new MyAccountService(HttpClientHelper.Instance, BaseHelper.CreateHttpHelperModel(null, null, null, false));

        private List<DeliveryPreferenceModel> kept;
        private MyAccountAccessibilityPreferencesAdapter adapter;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_delivery_preferences_accessibility);

            new CustomToolbar(this, StringResource.accessibility_needs);

            // A null result starts with no needs kept.
            kept = JsonHelper.Deserialize<List<DeliveryPreferenceModel>>(Intent.GetStringExtra(KeyPreferences)) ?? new List<DeliveryPreferenceModel>();
            // Each switch starts on when that need is already kept.
            adapter = new MyAccountAccessibilityPreferencesAdapter(this)
            {
                isKnockPreferenceSet = Kept(StringResource.knock_louder) != null,
                isWaitPreferenceSet = Kept(StringResource.wait_longer) != null
            };

            var recyclerView = FindViewById<RecyclerView>(Resource.Id.recycler_view);
            recyclerView.SetLayoutManager(new LinearLayoutManager(this));
            recyclerView.SetAdapter(adapter);
            adapter.UpdatePreferenceTable(kept, recyclerView);
            adapter.UpdateTable(new List<DeliveryPreferencesModel>
            {
                new DeliveryPreferencesModel { Subtype = StringResource.knock_louder },
                new DeliveryPreferencesModel { Subtype = StringResource.wait_longer }
            }, recyclerView);

            var save = FindViewById<ButtonPrimary>(Resource.Id.btn_save);
            save.Text = StringResource.save_preferences;
            save.Click += async (s, e) => await SaveAsync();
        }

        /// <summary>
        /// The first kept preference with this subtype, ignoring case, or null. Only that one is
        /// compared, set or deleted.
        /// </summary>
        private DeliveryPreferenceModel Kept(string subtype)
        {
            return kept.FirstOrDefault(x => string.Equals(x.Subtype, subtype, StringComparison.OrdinalIgnoreCase));
        }

        private async Task SaveAsync()
        {
            // Each need is compared with what is kept. It is set when switched on and not kept,
            // and deleted when switched off and kept; otherwise no call is made. For example,
            // knock on with nothing kept and wait off but kept makes one set and one delete.
            foreach (var (subtype, switchedOn) in new[] { (StringResource.knock_louder, adapter.isKnockPreferenceSet), (StringResource.wait_longer, adapter.isWaitPreferenceSet) })
            {
                var preference = Kept(subtype);
                if (switchedOn && preference == null)
                {
                    // The value sent is the subtype itself.
                    var set = await this.CallAsync(myAccountService.SetDeliveryPreferenceAsync(new DeliveryPreferenceModel { Type = StringResource.accessibility_needs, Subtype = subtype, Value = subtype }));
                    if (set == null)
                    {
                        // A null result ends the save with no dialog. Changes already made stay
                        // recorded in kept, so saving again only sends the ones still needed.
                        return;
                    }
                    // The returned model is kept, giving a later delete its Id.
                    kept.Add(set);
                }
                else if (!switchedOn && preference != null)
                {
                    if (await this.CallAsync(myAccountService.DeleteDeliveryPreferenceAsync(preference.Id)) == null)
                    {
                        return;
                    }
                    // Removing it here keeps a second save from deleting it again.
                    kept.Remove(preference);
                }
            }

            // This is reached only when every call needed has gone through, including when none
            // was needed.
            TorvarelHelper.TrackView(Application, UpdatedDialog);
            TooltipDialog.ShowOkDialog(this, StringResource.thank_you, StringResource.your_delivery_preferences_have_been_updated, () =>
            {
                TorvarelHelper.TrackEvent(Application, UpdatedDialog.OkEvent);
                Finish();
            });
        }
    }
}
