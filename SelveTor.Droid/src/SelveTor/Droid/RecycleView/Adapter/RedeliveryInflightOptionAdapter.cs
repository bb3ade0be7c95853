using Android.Views;
using AndroidX.RecyclerView.Widget;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Portable.Utils;
using SelveTor.Droid.RecycleView.Adapter.Base;
using SelveTor.Droid.RecycleView.ViewHolder;

namespace SelveTor.Droid.RecycleView.Adapter
{
    /// <summary>
    /// The options of an item's delivery change: a header with the item, the day picker and the
    /// request already made, then a button for each option offered on the day chosen.
    /// </summary>
    public class RedeliveryInflightOptionAdapter : RecyclerViewAdapterBase
    {
        private readonly Action<DateTime> dayChosen;
        private readonly Action<InflightTypes> optionChosen;
        private InflightMailPieces mailPieces;
        private DateTime chosenDay;

        public RedeliveryInflightOptionAdapter(Android.App.Activity activity, Action<DateTime> dayChosen, Action<InflightTypes> optionChosen)
        {
            this.activity = activity;
            this.dayChosen = dayChosen;
            this.optionChosen = optionChosen;
        }

        /// <summary>
        /// The days that have options, earliest first.
        /// </summary>
        private List<DateTime> Days => mailPieces?.DatewiseOptions.Select(x => x.OptDt.Date).Distinct().OrderBy(x => x).ToList() ?? new List<DateTime>();

        /// <summary>
        /// The options offered on the day chosen, with the names and texts of their types.
        /// </summary>
        private List<InflightTypes> Options => mailPieces?.DatewiseOptions
            .Where(x => x.OptDt.Date == chosenDay.Date)
            .SelectMany(x => x.Option)
            .Select(x => mailPieces.OptionTypes.FirstOrDefault(type => type.OptionType == x.OptionType))
            .Where(x => x != null)
            .ToList() ?? new List<InflightTypes>();

        /// <summary>
        /// One header row plus one row per option; no model means no rows.
        /// </summary>
        public override int ItemCount => mailPieces == null ? 0 : 1 + Options.Count;

        public void Update(InflightMailPieces mailPieces, DateTime chosenDay)
        {
            this.mailPieces = mailPieces;
            this.chosenDay = chosenDay;
            // The whole list is redrawn because the header and every option row depend on the day.
            NotifyDataSetChanged();
        }

        public override int GetItemViewType(int position)
        {
            // Layout ids double as view types, so OnCreateViewHolder inflates the view type
            // directly.
            return position == 0 ? Resource.Layout.redelivery_inflight_option_header : Resource.Layout.redelivery_inflight_option;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var view = LayoutInflater.From(parent.Context).Inflate(viewType, parent, false);
            if (viewType == Resource.Layout.redelivery_inflight_option_header)
            {
                return new RedeliveryInflightOptionHeaderViewHolder(view, activity, StringResource.change_delivery_options);
            }

            var optionHolder = new RedeliveryInflightOptionViewHolder(view, activity);
            optionHolder.button_option.Click += (sender, e) =>
            {
                // The position is read at click time and the header is taken off. An unbound
                // holder gives a negative value, which is ignored.
                var options = Options;
                var position = optionHolder.BindingAdapterPosition - 1;
                if (position >= 0 && position < options.Count)
                {
                    optionChosen?.Invoke(options[position]);
                }
            };
            return optionHolder;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            if (holder is RedeliveryInflightOptionHeaderViewHolder header)
            {
                header.tv_tracking_number_value.Text = mailPieces.MailPieceId;

                var days = Days;
                var dayTexts = days.Select(RedeliveryHelper.GetDayOfTheWeekDateInflightRedelivery).ToArray();
                // The picker hands back the text chosen, mapped back to its day by index. Two days
                // with the same text would both give the first.
                header.picker_et_choose_day.SetPicker(string.Empty, dayTexts, text => dayChosen?.Invoke(days[Array.IndexOf(dayTexts, text)]));
                header.picker_et_choose_day.Text = RedeliveryHelper.GetDayOfTheWeekDateInflightRedelivery(chosenDay);

                // A request already made shows with its day and option, and can be changed below.
                var lastRequest = mailPieces.LastOptionRequest?.OptionDetails;
                header.ll_existing_request.Visibility = lastRequest == null ? ViewStates.Gone : ViewStates.Visible;
                if (lastRequest != null)
                {
                    header.tv_requested_day_value.Text = RedeliveryHelper.GetDayOfTheWeekDateInflightRedelivery(lastRequest.RequestedActionDateTime);
                    // With no matching type, the raw option type is shown.
                    header.tv_requested_option_value.Text = mailPieces.OptionTypes.FirstOrDefault(x => x.OptionType == lastRequest.OptionType)?.OptionName ?? lastRequest.OptionType;
                }
            }
            else if (holder is RedeliveryInflightOptionViewHolder optionHolder)
            {
                // The header takes position 0, so the options start at 1.
                optionHolder.button_option.Text = Options[position - 1].OptionName;
            }
        }
    }
}
