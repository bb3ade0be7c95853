/*
 * Binds one address list row. It shows the model's value and highlights the search text when that
 * text appears in the value, ignoring case. A tap on the row is forwarded, with the bound model,
 * to the async callback supplied at bind time.
 */
using System;
using Android.Views;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.HelperUI;
using AndroidX.RecyclerView.Widget;
using Library.SelveTor.Shared.Registration;
using Library.SelveTor.Portable.Enums;
using System.Threading.Tasks;
using Library.SelveTor.Shared.Helper;

namespace SelveTor.Droid.RecycleView.ViewHolder
{
    public class ListItemViewHolder : RecyclerView.ViewHolder, View.IOnClickListener
    {
        public TextviewPrimary Value { get; set; }

        private Func<AddressListItemModel, Task> clickListener;
        private AddressListItemModel model;

        public ListItemViewHolder(View itemView) : base(itemView)
        {
            Value = itemView.FindViewById<TextviewPrimary>(Resource.Id.tv_value);
            FontHelper.SetStyle(itemView.Context, Value, string.Empty, FontSizeType.Subheading, FontFaceType.Regular, ColorHelper.RMGreyHex404044);

            // The holder itself is the click listener for the whole row and is registered once.
            // OnClick uses whatever model and callback the latest Bind stored.
            itemView.SetOnClickListener(this);
        }

        public void Bind(AddressListItemModel model, Func<AddressListItemModel, Task> clickListener, string addressSearchText)
        {
            this.model = model;
            this.clickListener = clickListener;
            this.Value.Text = model.Value;

            // Highlighting needs a non-blank search text that occurs in the value in any case. For
            // example, "high" in "12 High Street" matches, so SetStringStyleColor is applied with
            // "high".
            if (!string.IsNullOrWhiteSpace(addressSearchText))
            {
                if (!string.IsNullOrWhiteSpace(Value?.Text) && Value.Text.Contains(addressSearchText, StringComparison.OrdinalIgnoreCase))
                {
                    Value.SetStringStyleColor(Value.Text, ColorHelper.RMGreyHex404044, addressSearchText, true, true);
                }
            }
        }

        /// <summary>
        /// Bind must have run before a click, because clickListener is only assigned there. The
        /// callback is awaited inside an async void handler.
        /// </summary>
        public async void OnClick(View v)
        {
            await clickListener(model);
        }
    }
}
