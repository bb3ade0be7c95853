/*
 * Binds a list of accessibility preferences in which each row is a knock-louder or a wait-longer
 * preference, chosen by DeliveryPreferenceHelper from the row's Subtype. Each row's switch is
 * loaded from isKnockPreferenceSet or isWaitPreferenceSet when bound, and writes back to the same
 * property when toggled, so these two public properties carry the user's choice in and out of the
 * list. A caller should set them before UpdateTable triggers binding. Each row also has a "how it
 * works" link that opens MyAccountBottomSheetFragment with a flag naming the preference, and a
 * fragment-tag check keeps it to one sheet at a time.
 */
using Android.App;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.Core.View;
using AndroidX.RecyclerView.Widget;
using Google.Android.Material.MaterialSwitch;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Models.MyAccount;
using Library.SelveTor.Portable.Models.MyAccount.DeliveryPreferenceModels;
using Library.SelveTor.Portable.MyPermissions;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Utils;
using Library.SelveTor.Shared.Helper;
using Library.SelveTor.Shared.RmAppGateway;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.FragmentBottomSheetDialogs;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.RecycleView.Adapter.Base;
using SelveTor.Droid.RecycleView.ViewHolder;
using System.Collections.Generic;
using AndroidX.AppCompat.App;
using System;
using SelveTor.Droid.JourneyMyAccount;
using System;
using Library.SelveTor.Portable.Services.ModernHttpClientInternet;

namespace SelveTor.Droid.RecycleView.Adapter
{
    public class MyAccountAccessibilityPreferencesAdapter : RecyclerViewAdapterBase
    {
        List<DeliveryPreferenceModel>? _list;
        /// <summary>
        /// Source of ItemCount and of every row bound; only UpdateTable replaces it, and only with
        /// a non-empty list.
        /// </summary>
        List<DeliveryPreferencesModel>? _preference_list;
        /// <summary>
        /// These public view fields are overwritten on every bind, so they point at the views of
        /// whichever row was bound last, not at a fixed row.
        /// </summary>
        public TextviewPrimary? tv_accessibility_preference_how_it_works, tv_title, tv_value;
        public MaterialSwitch? sw_preference;
        /// <summary>
        /// Holds the knock-louder switch state: binding copies it into the switch and
        /// Knock_preference_switch_CheckedChange copies the switch back into it.
        /// </summary>
        public bool isKnockPreferenceSet { get; set; }

        public bool isWaitPreferenceSet { get; set; }

        int _onCreateViewHolderRowIndex = -1;

        public MyAccountAccessibilityPreferencesAdapter(Activity activity)
        {
            this.activity = activity;
            _list = new List<DeliveryPreferenceModel>();
            _preference_list = new List<DeliveryPreferencesModel>();
        }

        /// <summary>
        /// Counts the preference rows from _preference_list, which the constructor creates empty,
        /// so the list shows nothing until UpdateTable supplies rows.
        /// </summary>
        public override int ItemCount => _preference_list.Count;

        /// <summary>
        /// Every row uses one layout, and its resource id doubles as the view type so
        /// OnCreateViewHolder can inflate it directly.
        /// </summary>
        public override int GetItemViewType(int position) => Resource.Layout.view_cell_accessibility_preferences;

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            _onCreateViewHolderRowIndex++;
            // viewType is the layout id returned by GetItemViewType; attachToRoot is false because
            // the RecyclerView attaches the row itself.
            View itemView = LayoutInflater.From(parent?.Context)?.Inflate(viewType, parent, false);

            return new MyAccountAccessibilityPreferencesViewHolder(itemView);
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // Holders of another type and positions outside the list are left untouched rather
            // than throwing.
            if (holder is MyAccountAccessibilityPreferencesViewHolder accessbility_preference_row && _preference_list.Count > 0 && position >= 0 && position < _preference_list.Count)
            {
                var row = _preference_list[position];

                LinearLayout? childlayout = holder.ItemView.FindViewById<LinearLayout>(Resource.Id.childlayout);

                // The two checks are independent ifs on row.Subtype; the helper decides which kind
                // a row is.
                if (DeliveryPreferenceHelper.IsKnockLouderPreference(row.Subtype))
                {
                    ImageviewHelper.SetImageResource(accessbility_preference_row.iv_accessibility_preference, Resource.Drawable.svg_knocking_icon_fill_black);
                    tv_title = accessbility_preference_row.tv_accessibility_preference_title;
                    FontHelper.SetStyle(activity, tv_title, StringResource.knock_louder, FontSizeType.M, FontFaceType.Bold, ColorHelper.BlackHex2A2A2D);
                    tv_value = accessbility_preference_row.tv_accessibility_preference_description;
                    FontHelper.SetStyle(activity, tv_value, StringResource.need_us_to_knock_louder_at_the_door, FontSizeType.M, FontFaceType.Regular, ColorHelper.RMGreyHex404044);
                    tv_accessibility_preference_how_it_works = accessbility_preference_row.tv_accessibility_preference_how_it_works;
                    // Handlers from an earlier bind are removed before this bind's handler is added,
                    // so a recycled view keeps a single subscription.
                    tv_accessibility_preference_how_it_works.Click -= knock_louder_accessibility_preference_how_it_works_Click;
                    tv_accessibility_preference_how_it_works.Click -= wait_longer_accessibility_preference_how_it_works_Click;
                    tv_accessibility_preference_how_it_works.Click += knock_louder_accessibility_preference_how_it_works_Click;
                    sw_preference = accessbility_preference_row.preference_switch;
                    // Both switch handlers are removed before Checked is set. Setting Checked
                    // raises CheckedChange, so an attached handler would copy the restored value
                    // into a flag, possibly the other row's flag on a recycled view. The correct
                    // handler is attached only afterwards.
                    sw_preference.CheckedChange -= Knock_preference_switch_CheckedChange;
                    sw_preference.CheckedChange -= Wait_preference_switch_CheckedChange;
                    sw_preference.Checked = isKnockPreferenceSet;
                    sw_preference.CheckedChange += Knock_preference_switch_CheckedChange;
                }
                if (DeliveryPreferenceHelper.IsWaitLongerPreference(row.Subtype))
                {                    
                    ImageviewHelper.SetImageResource(accessbility_preference_row.iv_accessibility_preference, Resource.Drawable.svg_required_time_icon);
                    tv_title = accessbility_preference_row.tv_accessibility_preference_title;
                    FontHelper.SetStyle(activity, tv_title, StringResource.more_time_required, FontSizeType.M, FontFaceType.Bold, ColorHelper.BlackHex2A2A2D);                    
                    tv_value = accessbility_preference_row.tv_accessibility_preference_description;
                    FontHelper.SetStyle(activity, tv_value, StringResource.need_more_time_to_answer_the_door, FontSizeType.M, FontFaceType.Regular, ColorHelper.RMGreyHex404044);                    
                    tv_accessibility_preference_how_it_works = accessbility_preference_row.tv_accessibility_preference_how_it_works;
                    // Same detach-then-attach order as the knock row, so a view recycled from a
                    // knock row loses that row's link handler.
                    tv_accessibility_preference_how_it_works.Click -= knock_louder_accessibility_preference_how_it_works_Click;
                    tv_accessibility_preference_how_it_works.Click -= wait_longer_accessibility_preference_how_it_works_Click;
                    tv_accessibility_preference_how_it_works.Click += wait_longer_accessibility_preference_how_it_works_Click;
                    sw_preference = accessbility_preference_row.preference_switch;
                    sw_preference.CheckedChange -= Knock_preference_switch_CheckedChange;
                    sw_preference.CheckedChange -= Wait_preference_switch_CheckedChange;
                    // Restored with no handler attached, so loading the stored wait value does not
                    // write back into either flag.
                    sw_preference.Checked = isWaitPreferenceSet;
                    sw_preference.CheckedChange += Wait_preference_switch_CheckedChange;
                }
            }
        }

        /// <summary>
        /// Opens the bottom sheet with key_knock_preference set to true. The tag lookup stops a
        /// second sheet from stacking when the link is tapped again while one is showing. activity
        /// must be an AppCompatActivity, or the cast throws InvalidCastException.
        /// </summary>
        void knock_louder_accessibility_preference_how_it_works_Click(object? sender, EventArgs e)
        {
            if (((AppCompatActivity)activity).SupportFragmentManager.FindFragmentByTag("AccessibilityPreferenceBottomSheetDialog") == null)
            {
                MyAccountBottomSheetFragment myAccountBottomSheetBody = new MyAccountBottomSheetFragment();
                Bundle bundle = new Bundle();
                bundle.PutBoolean("key_knock_preference", true);
                myAccountBottomSheetBody.Arguments = bundle;
                myAccountBottomSheetBody.Show(((AppCompatActivity)activity).SupportFragmentManager, "AccessibilityPreferenceBottomSheetDialog");
            }

        }

        /// <summary>
        /// Like the knock link, but passes key_time_preference. The same fragment tag is used for
        /// both, so while either sheet is open, neither link opens another.
        /// </summary>
        void wait_longer_accessibility_preference_how_it_works_Click(object? sender, EventArgs e)
        {
            if (((AppCompatActivity)activity).SupportFragmentManager.FindFragmentByTag("AccessibilityPreferenceBottomSheetDialog") == null)
            {
                MyAccountBottomSheetFragment myAccountBottomSheetBody = new MyAccountBottomSheetFragment();
                Bundle bundle = new Bundle();
                bundle.PutBoolean("key_time_preference", true);
                myAccountBottomSheetBody.Arguments = bundle;
                myAccountBottomSheetBody.Show(((AppCompatActivity)activity).SupportFragmentManager, "AccessibilityPreferenceBottomSheetDialog");
            }

        }

        /// <summary>
        /// The only place the knock flag changes from the UI. It runs only for user toggles,
        /// because binding attaches it after setting Checked.
        /// </summary>
        private void Knock_preference_switch_CheckedChange(object? sender, CompoundButton.CheckedChangeEventArgs e)
        {
            isKnockPreferenceSet = e.IsChecked;
        }

        private void Wait_preference_switch_CheckedChange(object? sender, CompoundButton.CheckedChangeEventArgs e)
        {
            isWaitPreferenceSet = e.IsChecked;
        }
        /// <summary>
        /// A null or empty model is ignored. Otherwise the list is stored in _list, every row is
        /// rebound and the RecyclerView is scrolled back to the top if one is given.
        /// </summary>
        public void UpdatePreferenceTable(List<DeliveryPreferenceModel> model, AndroidX.RecyclerView.Widget.RecyclerView? rv)
        {
            if (model != null && model.Count > 0)
            {
                _list = model;
                NotifyDataSetChanged();

                if (rv != null)
                {
                    rv.ScrollTo(0, 0);
                }
            }
        }

        /// <summary>
        /// Replaces the rows that are shown. A null or empty model keeps the current rows.
        /// Otherwise all rows are redrawn and rv, when given, is scrolled back to its origin.
        /// </summary>
        public void UpdateTable(List<DeliveryPreferencesModel> model, AndroidX.RecyclerView.Widget.RecyclerView? rv)
        {
            if (model != null && model.Count > 0)
            {
                _preference_list = model;
                NotifyDataSetChanged();

                if (rv != null)
                {
                    rv.ScrollTo(0, 0);
                }
            }
        }
    }
}
