using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Shared.Models;

namespace SelveTor.Droid.JourneyMyHistory
{
    /// <summary>
    /// The slides of the redelivery preview, in the order they are shown.
    /// </summary>
    public class RedeliveryDataClass
    {
        /// <summary>
        /// Slide order must match RedeliveryPreviewAdapter.torvarelViewTypes by position: how it
        /// works, book a redelivery, then history.
        /// </summary>
        public List<OnboardingModel> data = new List<OnboardingModel>
        {
            new OnboardingModel
            {
                Title = StringResource.how_it_works,
                Message = StringResource.you_can_arrange_to_have_your_item_redelivery_,
                Image = Resource.Drawable.card_redelivery
            },
            new OnboardingModel
            {
                Title = StringResource.book_a_redelivery,
                Message = StringResource.if_your_item_is_being_redelivered_,
                Image = Resource.Drawable.ic_redelivery_step_1
            },
            new OnboardingModel
            {
                Title = StringResource.redelivery_history,
                Message = StringResource.need_help_with_booking_a_redelivery,
                Image = Resource.Drawable.icn_track_steps_redelivery_booked_red
            }
        };
    }
}
