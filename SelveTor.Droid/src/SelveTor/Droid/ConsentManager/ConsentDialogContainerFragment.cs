/*
 * Shows the consent pages inside a fixed, centred dialog and saves the user's choice through
 * TorvarelConsentHelper. The first page is prepared in the constructor and placed into the
 * container when the view is created; Select swaps in the second page at once. Saving either
 * records every second-page category with consentedToAll set, or records only the categories whose
 * preference is true, and then closes the dialog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Application = Android.App.Application;
using SelveTor.Droid.HelperGeneral;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.Utils;
using Library.SelveTor.Shared.Torvarel;
using Android.OS;
using Android.Views;
using AndroidX.Fragment.App;

namespace SelveTor.Droid.ConsentManager
{
    /// <summary>
    /// Dialog that hosts the consent pages as child fragments and calls Torvarel to save the final
    /// choice; the user cannot dismiss it without choosing.
    /// </summary>
    public class ConsentDialogContainerFragment : DialogFragment, IConsentManagerActions
    {
        private ConsentManagerModel _model;
        private Application _application;
        private Fragment _fragment;

        public ConsentDialogContainerFragment(ConsentManagerModel model, Application application)
        {
            _model = model;
            _application = application;
            SetStartFragment(new ConsentChildFragmentOne(), _model.FirstPage);
        }
        
        public override void OnCreate(Bundle? savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            Cancelable = false;
        }

        public override void OnResume()
        {
            base.OnResume();
            // Width is the device width from DeviceHelper minus 60, so a width of 1080 gives 1020;
            // the height follows the content.
            Dialog.Window.SetLayout(DeviceHelper.GetWidth(Activity) - 60, WindowManagerLayoutParams.WrapContent);
            Dialog.Window.SetGravity(GravityFlags.Center);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup? container, Bundle? savedInstanceState)
        {
            Dialog.SetCanceledOnTouchOutside(false);
            return inflater.Inflate(Resource.Layout.dialog_consent, container, false);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            var childFragmentManager = ChildFragmentManager.BeginTransaction();
            // Shows whichever fragment SetStartFragment last stored; ConfigureConsentCategories
            // only changes that field, so its page appears when the view is next created.
            childFragmentManager.Replace(Resource.Id.containerFragment, _fragment);
            childFragmentManager.Commit();
        }

        private void SetStartFragment(Fragment fragment, Page modelPage)
        {
            _fragment = fragment;
            var childBundle = new Bundle();
            // The child page reads its content from this serialized argument under PageKey.
            childBundle.PutString(ConsentChildFragmentBase.PageKey, modelPage.Serialize());
            fragment.Arguments = childBundle;
        }

        public void ConfigureConsentCategories()
        {
            SetStartFragment(new ConsentChildFragmentTwo(), _model.SecondPage);
        }

        public void SaveConsentedToAll()
        {
            // Every second-page category id is saved with consentedToAll true, whatever the child
            // page recorded.
            TorvarelConsentHelper.SaveUserConsentCategories(_application, _model.SecondPage.Categories.Select(x => x.ConsentManagerCategoryId).ToList(), consentedToAll: true);
            Dismiss();
        }

        public void Select()
        {
            var childFragmentManager = ChildFragmentManager.BeginTransaction();
            var fragment = new ConsentChildFragmentTwo();
            var childBundle = new Bundle();
            childBundle.PutString(ConsentChildFragmentBase.PageKey, _model.SecondPage.Serialize());
            fragment.Arguments = childBundle;
            childFragmentManager.Replace(Resource.Id.containerFragment, fragment);
            childFragmentManager.Commit();
        }

        public void SaveConsented(Dictionary<int, bool> consentPreference)
        {
            // Only true entries are kept: {1:true, 2:false, 3:true} saves ids 1 and 3, and an
            // empty dictionary saves an empty list.
            var consentedCategories =
                consentPreference.Where(x => x.Value).Select(x => x.Key).ToList();
            TorvarelConsentHelper.SaveUserConsentCategories(_application, consentedCategories, consentedToAll: false);
            Dismiss();
        }
    }
}
