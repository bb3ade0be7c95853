/*
 * Lets the user type a collection reference, or arrive with one in the launching intent, and
 * fetches that collection's details over HTTP. OnCreate reads and clears the intent extra, wires
 * up the search bar and the Continue button, then calls SetCollectionId, which starts a lookup at
 * once when an id was passed in. Continue is enabled only for non-blank text, and both Continue
 * and the keyboard's Done or Go action dismiss the keyboard and call GetCollectionDetails. A
 * successful response loads the shared progress model and opens the confirmation screen, while a
 * failure shows an OK dialog with the error's title and message.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Interfaces;
using Library.SelveTor.Portable.Models.ConsumerCollection;
using Library.SelveTor.Portable.Models.WebService.ConsumerCollection;
using Library.SelveTor.Portable.Network.HttpClientRequest;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Torvarel;
using Library.SelveTor.Shared.Encryption;
using Library.SelveTor.Shared.Helper;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.Enums;
using SelveTor.Droid.General;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Droid.HelperUI;
using System;

namespace SelveTor.Droid.JourneyConsumerCollections;

[Activity(WindowSoftInputMode = SoftInput.AdjustResize, ScreenOrientation = ScreenOrientation.Portrait)]
public class ConsumerCollectionsMyCollectionActivity : ConsumerCollectionsBaseActivity, INetworkAndHttpClient<ConsumerCollectionsResponseModel>
{
    /// <summary>
    /// Key of the intent extra that carries a reference to look up on arrival; its value is the
    /// constant's own name.
    /// </summary>
    public const string CollectionId = nameof(CollectionId);

    /// <summary>
    /// Set only from a non-empty intent extra, so it stays null when the screen is opened without
    /// one.
    /// </summary>
    private string collectionId;
    private CustomWidgets.SearchBar etSearchCollection;
    private CustomWidgets.ButtonPrimary buttonContinue;
    private LinearLayout llRoot;

    protected override bool DisplayWarningOnNavigateAway => false;

    protected override int ContentViewId => Resource.Layout.consumer_collections_main_test;

    public override TorvarelViewType ViewToTrackOnRender => TorvarelViewType.ConsumerCollectionsYourCollectionEnterReference;

    protected override void OnCreate(Bundle savedInstanceState)
    {
        base.OnCreate(savedInstanceState);
        // The key is cleared after reading, even when its value is empty, so the intent no longer
        // carries it once it has been consumed.
        if (IntentHelper.ContainsKey(Intent, CollectionId))
        {
            string id = Intent.GetStringExtra(CollectionId);
            if (!string.IsNullOrEmpty(id))
            {
                collectionId = id;
            }
            IntentHelper.ClearKey(Intent, CollectionId);
        }
        new CustomToolbar(this, StringResource.my_collections, null, null, false);
        llRoot = FindViewById<LinearLayout>(Resource.Id.llRoot);
        llRoot.SetBackgroundColor(ColorHelper.WhiteHexFFFFFF);
        // Touching the root layout outside the input dismisses the keyboard and clears focus.
        llRoot.Touch += Ll_root_Touch;
        var tvSubTitle = FindViewById<TextviewPrimary>(Resource.Id.tvMyCollectionSlotsSubTitle);
        FontHelper.SetStyle(this, tvSubTitle, StringResource.please_provide_some_information_to_help_us_find_your_collection, FontSizeType.L2, FontFaceType.Regular, ColorHelper.BlackHex2A2A2D);
        // AccessibilityHeading is only set on Pie (API 28) and later, and only when the subtitle
        // view was found.
        if (VersionHelper.CheckSystemVersion(BuildVersionCodes.Pie) && tvSubTitle != null)
        {
            tvSubTitle.AccessibilityHeading = true;
        }

        FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.tvMyCollectionCollectionReference), StringResource.collection_reference_, FontSizeType.L2, FontFaceType.Regular, ColorHelper.BlackHex2A2A2D);
        etSearchCollection = FindViewById<CustomWidgets.SearchBar>(Resource.Id.etSearchCollection);
        etSearchCollection.Set(StringResource.e_g_cc_a111_);
        etSearchCollection.TextChanged += CollectionTextChanged;
        etSearchCollection.EditorAction += Searchbar_EditorAction;
        FontHelper.SetEditTextCapitalLetter(etSearchCollection);
        etSearchCollection.SetAccRequired();

        buttonContinue = FindViewById<CustomWidgets.ButtonPrimary>(Resource.Id.buttonContinue);
        buttonContinue.Text = StringResource.continue_;
        // Starts disabled, and CollectionTextChanged enables it once the search bar holds
        // non-blank text.
        buttonContinue.Enabled = false;
        buttonContinue.Click += NextClick;

        // Must run after the search bar is found and wired, because it writes into it and may
        // start a request immediately.
        SetCollectionId();
    }

    private void Ll_root_Touch(object sender, View.TouchEventArgs e)
    {
        ClearFocus();
    }

    private void Searchbar_EditorAction(object sender, TextView.EditorActionEventArgs e)
    {
        // Only the Done and Go keyboard actions start a lookup, and every other editor action is
        // ignored here.
        if (e.ActionId == Android.Views.InputMethods.ImeAction.Done ||
                e.ActionId == Android.Views.InputMethods.ImeAction.Go)
        {
            ClearFocus();
            GetCollectionDetails(etSearchCollection.Text);
        }
    }

    private void CollectionTextChanged(object sender, TextChangedEventArgs e)
    {
        // Whitespace counts as blank here, so "  " keeps Continue disabled while "CC1" enables it.
        if (sender is CustomWidgets.SearchBar searchbar)
        {
            if (string.IsNullOrWhiteSpace(searchbar.Text))
            {
                buttonContinue.Enabled = false;
            }
            else
            {
                buttonContinue.Enabled = true;
            }
        }
    }

    private void NextClick(object sender, System.EventArgs e)
    {
        ClearFocus();
        GetCollectionDetails(etSearchCollection.Text);
    }

    /// <summary>
    /// Does nothing unless OnCreate stored a non-empty id from the intent; otherwise it fills the
    /// search bar and looks the id up without the user pressing Continue.
    /// </summary>
    private void SetCollectionId()
    {
        if (!string.IsNullOrEmpty(collectionId))
        {
            etSearchCollection.Text = collectionId;
            GetCollectionDetails(etSearchCollection.Text);
        }
    }

    private void ClearFocus()
    {
        KeyboardHelper.DismissKeyboard(this);
        llRoot.ClearFocus();
    }

    /// <summary>
    /// Null or empty text sends nothing. Text made only of spaces passes this check and is trimmed
    /// to an empty string before it is sent.
    /// </summary>
    private void GetCollectionDetails(string collectionId)
    {
        if (!string.IsNullOrEmpty(collectionId))
        {
            // Each call builds a new request using the Key of the keychain entry named "Consumer
            // Collections", and the result comes back through the two explicit interface methods
            // below.
            new HttpClientRequestConsumerCollectionsDetails(this, BaseHelper.CreateHttpHelperModel(this, new KeyChainHelper().GetKeyChainValue("Consumer Collections").Key)).StartRequest_GetById(collectionId.Trim());
        }
    }

    void INetworkAndHttpClient<ConsumerCollectionsResponseModel>.Success(ConsumerCollectionsResponseModel model)
    {
        // Pack runs before PrepareCollectionEdit loads the response into the shared instance, and
        // LastCallerName records this screen before the confirmation activity starts.
        ConsumerCollectionProgressModel.Pack();
        ConsumerCollectionProgressModel.Instance.PrepareCollectionEdit(model);
        LastCallerName = nameof(ConsumerCollectionsMyCollectionActivity);
        TransitionHelper.StartActivity<ConsumerCollectionsConfirmationActivity>(this, thisViewType);
    }

    void INetworkAndHttpClient<ConsumerCollectionsResponseModel>.FailedNetwork(NetworkError model)
    {
        AlertHelper.ShowOkDialog(this, model.Title, model.Message);
    }
}
