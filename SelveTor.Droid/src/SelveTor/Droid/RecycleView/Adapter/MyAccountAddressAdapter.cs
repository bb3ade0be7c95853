/*
 * Shows the user's addresses, one row per UserAddressModel, and passes a tapped row's model to the
 * callback given at construction. UpdateTable replaces the whole list. UpdateAddress swaps in one
 * entry matched by ID and redraws just that row. Each tap also records an analytics event through
 * TorvarelHelper, and a gateway setting decides which event.
 */
using System;
using System.Collections.Generic;
using Android.OS;
using Android.Widget;
using Android.Views;
using Android.App;
using Android.Content;
using Android.Runtime;
using AndroidX.RecyclerView.Widget;
using Library.SelveTor.Portable.MyPermissions;
using SelveTor.Droid.RecycleView.ViewHolder;
using Library.SelveTor.Portable.Models.MyAccount;
using SelveTor.Droid.HelperUI;
using Library.SelveTor.Portable.SharedResources;
using SelveTor.Droid.RecycleView.Adapter.Base;
using SelveTor.Droid.CustomWidgets;
using System.Linq.Expressions;
using Android.Text.Method;
using Library.SelveTor.Portable.Models.CardApplication;
using Library.SelveTor.Shared.RmAppGateway;
using Library.SelveTor.Shared.Torvarel;
using Library.SelveTor.Shared.Helper;
using Library.SelveTor.Portable.Torvarel;

namespace SelveTor.Droid.RecycleView.Adapter
{
    class MyAccountAddressAdapter : RecyclerViewAdapterBase
    {
        /// <summary>
        /// Called with the tapped address; it is invoked without a null check, so it must be
        /// supplied.
        /// </summary>
        Action<UserAddressModel> selectedItem;
        List<UserAddressModel> list;

        public MyAccountAddressAdapter(Action<UserAddressModel> selectedItem)
        {
            this.list = new List<UserAddressModel>();
            this.selectedItem = selectedItem;
        }

        public override int ItemCount => list.Count;

        public override int GetItemViewType(int position) => Resource.Layout.cell_recyclerview_user_address;

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View itemView = LayoutInflater.From(parent.Context).Inflate(viewType, parent, false);
            // The holder is given OnRowClicked and reports the tapped position to it.
            return new MyAccountAddressViewHolder(itemView, OnRowClicked);
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            if (holder is MyAccountAddressViewHolder viewHolder && list.Count > 0)
            {
                var row = list[position];

                if (row != null)
                {
                    viewHolder.tv_flat_name.Text = row.FlatName;
                    // A blank flat name is hidden so it leaves no empty line in the card.
                    viewHolder.tv_flat_name.Visibility = string.IsNullOrWhiteSpace(row.FlatName) ? ViewStates.Gone : ViewStates.Visible;

                    if (!string.IsNullOrWhiteSpace(row.Street) && (string.Equals(row.Street, "-") || string.Equals(row.Street, "_")))
                    {
                        viewHolder.tv_street.Text = row.Street;
                        viewHolder.tv_property_name.Text = string.IsNullOrWhiteSpace(row.PropertyNumber) ? row.PropertyName : (row.PropertyNumber);
                    }
                    else
                    {
                        viewHolder.tv_street.Visibility = ViewStates.Gone;
                        // The street is joined onto the property line, with the number preferred
                        // over the name: number "12", street "High St" gives "12 High St"; a blank
                        // number gives name plus street instead.
                        viewHolder.tv_property_name.Text = string.IsNullOrWhiteSpace(row.PropertyNumber) ? (row.PropertyName + ' ' + row.Street) : (row.PropertyNumber + ' ' + row.Street);
                    }

                    viewHolder.tv_city.Text = row.City;

                    viewHolder.tv_county.Text = row.County;
                    // A blank county is hidden, like the flat name.
                    viewHolder.tv_county.Visibility = string.IsNullOrWhiteSpace(row.County) ? ViewStates.Gone : ViewStates.Visible;

                    viewHolder.tv_country.Text = row.Country;
                    viewHolder.tv_postcode.Text = row.PostCode;
                }
            }
        }

        /// <summary>
        /// Negative positions, such as RecyclerView's NO_POSITION of -1, are ignored.
        /// </summary>
        private void OnRowClicked(int position)
        {
            if (position > -1)
            {
                // One tap records one of two events, chosen by whether the delivery-preferences
                // menu option is enabled.
                if (RmAppGatewayGeneralSettingsManager.Instance.ShowDeliveryPreferencesMenuOption)
                {
                    TorvarelHelper.TrackEvent(activity?.Application, TorvarelViewType.DeliveryPreferencesAndAddress.AddressEvent);
                }
                else
                {
                    TorvarelHelper.TrackEvent(activity?.Application, TorvarelViewType.UpdateAddress.EditAddressEvent);
                }
                var row = list[position];
                selectedItem(row);
            }
        }

        /// <summary>
        /// A null or empty model keeps the current list. Otherwise the list is replaced, all rows
        /// are rebound and rv scrolls back to the top.
        /// </summary>
        public void UpdateTable(List<UserAddressModel> model, AndroidX.RecyclerView.Widget.RecyclerView rv)
        {
            if (model != null && model.Count > 0)
            {
                list = model;
                NotifyDataSetChanged();

                if (rv != null)
                {
                    rv.ScrollTo(0, 0);
                }
            }
        }

        /// <summary>
        /// Finds the entry with the same ID and replaces it in place, so only that row is rebound.
        /// For example, with IDs [5, 8, 9] and model.ID 8, index 1 is replaced and rv scrolls to
        /// it. An ID not in the list changes nothing.
        /// </summary>
        public void UpdateAddress(UserAddressModel model, AndroidX.RecyclerView.Widget.RecyclerView rv)
        {
            if (list is null) return;
            var index = list.FindIndex(x => x.ID == model.ID);
            if (index > -1)
            {
                list[index] = model;
                NotifyItemChanged(index);
                if (rv != null)
                {
                    rv.ScrollToPosition(index);
                }
            }
        }
    }
}
