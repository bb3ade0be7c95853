/*
 * Lists delivery preferences, styling safe-place and accessibility rows as active (red arrow, and
 * a red icon once the preference is set) and greying out all other rows. Only active rows respond
 * to taps. OnRowClicked checks the row's kind, records an analytics event and passes the model to
 * the callback given at construction. UpdateTable replaces the list and redraws every row.
 */
using Android.App;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Models.MyAccount.DeliveryPreferenceModels;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Torvarel;
using Library.SelveTor.Portable.Utils;
using Library.SelveTor.Shared.Helper;
using Library.SelveTor.Shared.Torvarel;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.RecycleView.Adapter.Base;
using SelveTor.Droid.RecycleView.ViewHolder;
using System;
using System.Collections.Generic;

namespace SelveTor.Droid.RecycleView.Adapter
{
    public class MyAccountDeliveryPreferencesAdapter : RecyclerViewAdapterBase
    {
        /// <summary>
        /// Receives the model of a tapped safe-place or accessibility row.
        /// </summary>
        readonly Action<DeliveryPreferenceModel> _selectedItem;
        List<DeliveryPreferenceModel> _list;
        
        /// <summary>
        /// Starts at -1 so the first holder created reads index 0 after the increment.
        /// </summary>
        int _onCreateViewHolderRowIndex = -1;

        public MyAccountDeliveryPreferencesAdapter(Action<DeliveryPreferenceModel> selectedItem, Activity activity)
        {
            this.activity = activity;
            _list = new List<DeliveryPreferenceModel>();
            _selectedItem = selectedItem;
        }

        public override int ItemCount => _list.Count;

        public override int GetItemViewType(int position) => Resource.Layout.view_delivery_settings;

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            _onCreateViewHolderRowIndex++;
            View itemView = LayoutInflater.From(parent?.Context)?.Inflate(viewType, parent, false);
            // Holder creation is matched to the list by how many holders have been created, not by
            // position. After recycling or a list swap the counter can point at the wrong row or
            // pass the end, so every holder gets the click handler and OnRowClicked ignores rows
            // that are not clickable.
            DeliveryPreferenceModel clicked_model = null;
            if (_onCreateViewHolderRowIndex >= 0 && _onCreateViewHolderRowIndex < _list.Count)
            {
                clicked_model = _list[_onCreateViewHolderRowIndex];
            }
            if (DeliveryPreferenceHelper.IsSafeplacePreference(clicked_model) || DeliveryPreferenceHelper.IsAccessibilityPreference(clicked_model))
            {
                return new MyAccountDeliveryPreferencesViewHolder(itemView, OnRowClicked);
            }
            return new MyAccountDeliveryPreferencesViewHolder(itemView, OnRowClicked);
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // Holders of another type and positions outside the list are skipped.
            if (holder is MyAccountDeliveryPreferencesViewHolder delivery_preference_row && _list.Count > 0 && position >= 0 && position < _list.Count)
            {
                var row = _list[position];

                // Safe place is tested first, then accessibility, and anything else falls to the
                // greyed-out branch, so each row gets exactly one style.
                if (DeliveryPreferenceHelper.IsSafeplacePreference(row))
                {
                    // The icon colour shows whether the preference has a value: red when set,
                    // black when not. The arrow is red either way, marking the row as tappable.
                    if (DeliveryPreferenceHelper.IsPreferenceSet(row))
                    {
                        ImageviewHelper.SetImageResource(delivery_preference_row.iv_delivery_preference, Resource.Drawable.svg_safe_place_icon, ColorHelper.RedHexD40918);
                    }
                    else
                    {
                        ImageviewHelper.SetImageResource(delivery_preference_row.iv_delivery_preference, Resource.Drawable.svg_safe_place_icon, ColorHelper.BlackHex2A2A2D);
                    }
                    ImageviewHelper.TintIcon(delivery_preference_row.iv_arrow, ColorHelper.RedHexD40918);
                    FontHelper.SetStyle(activity, delivery_preference_row.tv_delivery_preference_title, StringResource.safeplace, FontSizeType.M, FontFaceType.Bold, ColorHelper.BlackHex2A2A2D);                    
                    // The description shows row.Value as stored, with no formatting.
                    FontHelper.SetStyle(activity, delivery_preference_row.tv_delivery_preference_description, row.Value, FontSizeType.M, FontFaceType.Regular, ColorHelper.BlackHex2A2A2D);
                }

                else if (DeliveryPreferenceHelper.IsAccessibilityPreference(row))
                {
                    if (DeliveryPreferenceHelper.IsPreferenceSet(row))
                    {
                        ImageviewHelper.SetImageResource(delivery_preference_row.iv_delivery_preference, Resource.Drawable.svg_accessibility_icon, ColorHelper.RedHexD40918);
                    }
                    else
                    {
                        ImageviewHelper.SetImageResource(delivery_preference_row.iv_delivery_preference, Resource.Drawable.svg_accessibility_icon, ColorHelper.BlackHex2A2A2D);
                    }
                    ImageviewHelper.TintIcon(delivery_preference_row.iv_arrow, ColorHelper.RedHexD40918);
                    FontHelper.SetStyle(activity, delivery_preference_row.tv_delivery_preference_title, StringResource.accessibility, FontSizeType.M, FontFaceType.Bold, ColorHelper.BlackHex2A2A2D);
                    FontHelper.SetStyle(activity, delivery_preference_row.tv_delivery_preference_description, row.Value, FontSizeType.M, FontFaceType.Regular, ColorHelper.BlackHex2A2A2D);
                }

                else
                {
                    // Rows that cannot be tapped get a white background when the layout has a
                    // childlayout view.
                    LinearLayout? childlayout = holder.ItemView.FindViewById<LinearLayout>(Resource.Id.childlayout);

                    if (childlayout != null)
                    {
                        childlayout.SetBackgroundResource(Resource.Color.white);
                    }
                    // Neighbour rows get their own icon; every other inactive kind shares the
                    // add-instructions icon.
                    if (DeliveryPreferenceHelper.IsNeighbourPreference(row))
                    {
                        ImageviewHelper.SetImageResource(delivery_preference_row.iv_delivery_preference, Resource.Drawable.svg_neighbour_icon, ColorHelper.PlaceholderHintGreyHexC1C6C8);
                    }
                    else
                    {
                        ImageviewHelper.SetImageResource(delivery_preference_row.iv_delivery_preference, Resource.Drawable.svg_addmore_instructions, ColorHelper.PlaceholderHintGreyHexC1C6C8);
                    }

                    ImageviewHelper.TintIcon(delivery_preference_row.iv_arrow, ColorHelper.PlaceholderHintGreyHexC1C6C8);
                    // The title is the raw Subtype text, not a string resource, so it appears
                    // exactly as the model holds it.
                    FontHelper.SetStyle(activity, delivery_preference_row.tv_delivery_preference_title, row.Subtype, FontSizeType.M, FontFaceType.Bold, ColorHelper.PlaceholderHintGreyHexC1C6C8);
                    FontHelper.SetStyle(activity, delivery_preference_row.tv_delivery_preference_description, row.Value, FontSizeType.M, FontFaceType.Regular, ColorHelper.PlaceholderHintGreyHexC1C6C8);
                }
            }
        }

        /// <summary>
        /// Taps are accepted only for an in-range safe-place or accessibility row, matching the
        /// rows styled as active. Both kinds record the same SafeplaceEvent.
        /// </summary>
        private void OnRowClicked(int position)
        {
            if (position >= 0 && position < _list.Count && (DeliveryPreferenceHelper.IsSafeplacePreference(_list[position]) || DeliveryPreferenceHelper.IsAccessibilityPreference(_list[position])))
            {
                TorvarelHelper.TrackEvent(activity?.Application, TorvarelViewType.DeliveryPreferencesAndAddress.SafeplaceEvent);
                var row = _list[position];
                _selectedItem(row);
            }
        }

        /// <summary>
        /// A null or empty model keeps the current rows. Otherwise the list is replaced, redrawn,
        /// and rv scrolls back to the top.
        /// </summary>
        public void UpdateTable(List<DeliveryPreferenceModel> model, AndroidX.RecyclerView.Widget.RecyclerView? rv)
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
    }
}
