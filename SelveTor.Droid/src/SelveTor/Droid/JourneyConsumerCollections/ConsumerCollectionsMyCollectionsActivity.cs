/*
 * Lists the user's collections fetched from the server and lets them be sorted and opened.
 * OnCreate styles the screen, leaves both sort tabs unselected, hides both the list and the empty
 * panel, attaches the adapter with NavigateToConfirmation as its item callback, and then makes one
 * list request. The activity implements the response interface for two model types. The list
 * response either shows the list in server order or shows the empty panel, and the details
 * response, started by tapping an item, loads the shared progress model and opens the confirmation
 * screen. The sort tabs toggle, so tapping the active tab returns the list to server order.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Widget;
using AndroidX.RecyclerView.Widget;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Interfaces;
using Library.SelveTor.Portable.Models.ConsumerCollection;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.Models.WebService.ConsumerCollection;
using Library.SelveTor.Portable.Network.HttpClientRequest;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Torvarel;
using Library.SelveTor.Portable.Utils;
using Library.SelveTor.Shared.Encryption;
using Library.SelveTor.Shared.Helper;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.Dialogs;
using SelveTor.Droid.Enums;
using SelveTor.Droid.General;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.RecycleView.Adapter;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SelveTor.Droid.JourneyConsumerCollections;

[Activity(WindowSoftInputMode = SoftInput.AdjustResize, ScreenOrientation = ScreenOrientation.Portrait)]
public class ConsumerCollectionsMyCollectionsActivity : ConsumerCollectionsBaseActivity, INetworkAndHttpClient<ConsumerCollectionsMyCollectionsResponseModel>, INetworkAndHttpClient<ConsumerCollectionsResponseModel>
{
    /// <summary>
    /// Holds the last list in server order, and sorting never reorders it: Date builds a new list,
    /// and Status passes the helper a copy made by ToList.
    /// </summary>
    private IList<ConsumerCollectionsMyCollection> myCollections = new List<ConsumerCollectionsMyCollection>();
    private ConsumerCollectionsMyCollectionsViewAdapter myCollectionsAdapter;
    private ButtonTab buttonSortByDate;
    private ButtonTab buttonSortByStatus;
    private NestedScrollView svMyCollections;
    private LinearLayout llNoCollections;
    /// <summary>
    /// Holds the enum's default value until the first list response sets it to Default, and
    /// ToggleSort compares against it to decide whether a tap selects or deselects a tab.
    /// </summary>
    private MyCollectionsSortType sortType;

    protected override bool DisplayWarningOnNavigateAway => false;

    protected override int ContentViewId => Resource.Layout.consumer_collections_my_collections;

    public override TorvarelViewType ViewToTrackOnRender => null;

    protected override void OnCreate(Bundle savedInstanceState)
    {
        base.OnCreate(savedInstanceState);
        // ShowTooltip is handed to the toolbar, which is the only place it is wired up.
        new CustomToolbar(this, StringResource.my_collections, null, ShowTooltip, false);
        FindViewById<LinearLayout>(Resource.Id.llRoot).SetBackgroundColor(ColorHelper.LightGreyHexDCDCDE);
        FindViewById<LinearLayout>(Resource.Id.include_layout_sorting_view).SetBackgroundColor(ColorHelper.WhiteHexFFFFFF);
        FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.tvSortByTitle), StringResource.sort_by, FontSizeType.L2, FontFaceType.Regular, ColorHelper.BlackHex2A2A2D);

        buttonSortByDate = FindViewById<ButtonTab>(Resource.Id.buttonSortByDate);
        buttonSortByDate.Text = StringResource.collection_date;
        buttonSortByDate.SetRoundedCorners(ButtonTabType.Single, ButtonTabColor.Grey);
        buttonSortByDate.UpdateSelectedMode(false);
        buttonSortByDate.Click += (_, _) => { ToggleSort(MyCollectionsSortType.Date); };

        buttonSortByStatus = FindViewById<ButtonTab>(Resource.Id.buttonSortByStatus);
        buttonSortByStatus.Text = StringResource.stat_;
        buttonSortByStatus.SetRoundedCorners(ButtonTabType.Single, ButtonTabColor.Grey);
        buttonSortByStatus.UpdateSelectedMode(false);
        buttonSortByStatus.Click += (_, _) => { ToggleSort(MyCollectionsSortType.Status); };

        llNoCollections = FindViewById<LinearLayout>(Resource.Id.llNoCollections);
        llNoCollections.SetBackgroundColor(ColorHelper.WhiteHexFFFFFF);
        // Both the empty panel and the list start hidden, and only a successful list response
        // makes one of them visible, so neither shows while the request is pending or after it
        // fails.
        llNoCollections.Visibility = ViewStates.Gone;
        FontHelper.SetStyle(this, FindViewById<TextviewPrimary>(Resource.Id.tvNoCollectionsMessage), StringResource.there_are_currently_no_items_in_your_collection_history, FontSizeType.L1, FontFaceType.Regular, ColorHelper.BlackHex2A2A2D);

        svMyCollections = FindViewById<NestedScrollView>(Resource.Id.svMyCollections);
        svMyCollections.SetBackgroundColor(ColorHelper.WhiteHexFFFFFF);
        svMyCollections.Visibility = ViewStates.Gone;

        var collectionsRecyclerview = FindViewById<RecyclerView>(Resource.Id.rcvMyCollections);
        // Tapping an item leads to NavigateToConfirmation, which fetches that collection's full
        // details rather than using the list entry directly.
        myCollectionsAdapter = new(NavigateToConfirmation);
        collectionsRecyclerview.SetLayoutManager(new LinearLayoutManager(this));
        collectionsRecyclerview.SetAdapter(myCollectionsAdapter);

        GetPendingCollections();
    }

    private void GetPendingCollections()
    {
        // Runs once from OnCreate, and this screen has no other path that refreshes the list.
        new HttpClientRequestConsumerCollectionsMyCollections(this, BaseHelper.CreateHttpHelperModel(this, new KeyChainHelper().GetKeyChainValue("Consumer Collections").Key)).StartGetMyCollections(1);
    }

    private void NavigateToConfirmation(ConsumerCollectionsMyCollection collection)
    {
        // Uses the same keychain entry as the list request, and the result arrives in the
        // ConsumerCollectionsResponseModel Success below.
        new HttpClientRequestConsumerCollectionsDetails(this, BaseHelper.CreateHttpHelperModel(this, new KeyChainHelper().GetKeyChainValue("Consumer Collections").Key)).StartRequest_GetById(collection.CollectionId);
    }

    private void ShowTooltip()
    {
        TooltipDialog.Show(this, StringResource.my_collections, StringResource.your_items_will_be_);
    }

    /// <summary>
    /// The two explicit implementations let one activity receive both response types, each routed
    /// by its model type.
    /// </summary>
    void INetworkAndHttpClient<ConsumerCollectionsMyCollectionsResponseModel>.Success(ConsumerCollectionsMyCollectionsResponseModel model)
    {
        // An empty list shows the empty panel and leaves the previous list and sort state
        // untouched.
        if (model.Collections.Count > 0)
        {
            llNoCollections.Visibility = ViewStates.Gone;
            svMyCollections.Visibility = ViewStates.Visible;
            myCollections = model.Collections;
            // A new list always starts in server order, with both tabs deselected.
            UpdateMyCollectionsList(MyCollectionsSortType.Default);
        }
        else
        {
            svMyCollections.Visibility = ViewStates.Gone;
            llNoCollections.Visibility = ViewStates.Visible;
        }
    }

    void INetworkAndHttpClient<ConsumerCollectionsMyCollectionsResponseModel>.FailedNetwork(NetworkError model)
    {
        AlertHelper.ShowOkDialog(this, model.Title, model.Message);
    }

    void INetworkAndHttpClient<ConsumerCollectionsResponseModel>.Success(ConsumerCollectionsResponseModel model)
    {
        ConsumerCollectionProgressModel.Pack();
        ConsumerCollectionProgressModel.Instance.PrepareCollectionEdit(model);
        // LastCallerName is set before the confirmation screen starts so that it records which
        // screen opened it.
        LastCallerName = nameof(ConsumerCollectionsMyCollectionsActivity);
        TransitionHelper.StartActivity<ConsumerCollectionsConfirmationActivity>(this, thisViewType);
    }

    void INetworkAndHttpClient<ConsumerCollectionsResponseModel>.FailedNetwork(NetworkError model)
    {
        AlertHelper.ShowOkDialog(this, model.Title, model.Message);
    }

    /// <summary>
    /// Sets sortType, updates both tabs' selected look, and hands the adapter the list in the
    /// chosen order.
    /// </summary>
    private void UpdateMyCollectionsList(MyCollectionsSortType newSortType)
    {
        IList<ConsumerCollectionsMyCollection> sortedCollections = new List<ConsumerCollectionsMyCollection>();

        sortType = newSortType;
        switch (newSortType)
        {
            case MyCollectionsSortType.Default:
                buttonSortByDate.UpdateSelectedMode(false);
                buttonSortByStatus.UpdateSelectedMode(false);
                sortedCollections = myCollections;
                break;
            case MyCollectionsSortType.Date:
                buttonSortByDate.UpdateSelectedMode(true);
                buttonSortByStatus.UpdateSelectedMode(false);
                // Earliest collection first. OrderBy is stable, so collections with equal times
                // keep their server order.
                sortedCollections = myCollections.OrderBy(c => c.CollectionDateTimeUTC).ToList();
                break;
            case MyCollectionsSortType.Status:
                buttonSortByDate.UpdateSelectedMode(false);
                buttonSortByStatus.UpdateSelectedMode(true);
                sortedCollections = ConsumerCollectionsHelper.SortMyCollectionsByStatus(myCollections.ToList());
                break;
        }
        myCollectionsAdapter.UpdateList(sortedCollections);
    }

    /// <summary>
    /// For example, with Date active, tapping Date returns to Default and tapping Status switches
    /// to Status. With Default active, either tap selects that tab.
    /// </summary>
    private void ToggleSort(MyCollectionsSortType newSortType)
    {
        if (newSortType == sortType)
        {
            UpdateMyCollectionsList(MyCollectionsSortType.Default);
        }
        else
        {
            UpdateMyCollectionsList(newSortType);
        }
    }
}
