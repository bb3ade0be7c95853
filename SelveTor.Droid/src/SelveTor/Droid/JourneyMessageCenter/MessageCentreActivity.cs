using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Torvarel;
using Library.SelveTor.Shared.Promotions;
using SelveTor.Droid.Base;
using SelveTor.Droid.Dialogs;
using SelveTor.Droid.General;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Droid.JourneyD2DPromotions;
using SelveTor.Droid.RecycleView.ViewHolder;

namespace SelveTor.Droid.JourneyMessageCenter
{
    /// <summary>
    /// The messages sent to the app's users. Tapping one shows it in full, with its button when it
    /// has one.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize)]
    public class MessageCentreActivity : BaseActivity
    {
        public override TorvarelViewType ViewToTrackOnRender => TorvarelViewType.MessageCentre;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_message_centre);

            new CustomToolbar(this, string.Empty);
            // The footer and thisViewType belong to BaseActivity.
            footer = new Footer(this, thisViewType);

            var recyclerView = FindViewById<RecyclerView>(Resource.Id.recycler_view);
            recyclerView.SetLayoutManager(new LinearLayoutManager(this));
            // The messages are read once, when the screen is created. The adapter keeps this list,
            // so the rows do not change while the screen is open.
            recyclerView.SetAdapter(new MessagesAdapter(this, PromotionCardManager.Instance.GetPromotions()));
        }

        /// <summary>
        /// A message opens the cards of its promotion set in their bottom sheet.
        /// </summary>
        private void ShowMessage(Promotion message)
        {
            // Every card that shares the message's PromotionSetId is shown, not just the tapped
            // one.
            new D2DPromotionBottomSheetFragment(PromotionCardManager.Instance.GetPromotionsBySetID(message.PromotionSetId))
                .Show(SupportFragmentManager, nameof(D2DPromotionBottomSheetFragment));
        }

        /// <summary>
        /// One row for each message: its subtitle as the date line, its title and its text.
        /// </summary>
        private class MessagesAdapter : RecyclerView.Adapter
        {
            private readonly MessageCentreActivity activity;
            private readonly List<Promotion> messages;

            public MessagesAdapter(MessageCentreActivity activity, List<Promotion> messages)
            {
                this.activity = activity;
                this.messages = messages;
            }

            public override int ItemCount => messages.Count;

            public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
            {
                var itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.message_centre_row, parent, false);
                var holder = new MessageCentreViewHolder(itemView, null, activity);
                // The listener is attached once for each holder. Holders are reused for other
                // rows, so the message is looked up by the binding position when the row is
                // tapped, not when the holder is created.
                holder.linear_layout_message.Click += (s, e) => activity.ShowMessage(messages[holder.BindingAdapterPosition]);
                return holder;
            }

            public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
            {
                if (holder is MessageCentreViewHolder row)
                {
                    var message = messages[position];
                    // The subtitle fills the date line.
                    row.text_view_date.Text = message.Subtitle;
                    row.text_view_title.Text = message.Title;
                    row.text_view_body.Text = message.Text;
                    // The unread marker is always hidden, because the rows show no read state.
                    row.image_view_message_unread.Visibility = ViewStates.Gone;
                }
            }
        }
    }
}
