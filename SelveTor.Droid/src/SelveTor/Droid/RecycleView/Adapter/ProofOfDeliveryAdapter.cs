/*
 * Renders proof-of-delivery entries. Each entry shows either a not-ready panel with an error
 * message, or a signature, a photo and optional extra info, along with a share icon. Share taps
 * come back through OnShareClick with a position, which looks up the proof in the current list and
 * passes it to the action given at construction. Because holders are reused, binding sets the
 * visibility of most views on both paths. Update replaces the list and rebinds every row.
 */
using Android.Content;
using Android.Graphics.Drawables;
using Android.Graphics;
using Android.Text.Style;
using Android.Text;
using Android.Views;
using Android.Webkit;
using AndroidX.RecyclerView.Widget;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Shared.Helper;
using SelveTor.Droid.Accessibility;
using SelveTor.Droid.Enums;
using SelveTor.Droid.HelperUI;
using SelveTor.Droid.JourneyTrackAnItem;
using SelveTor.Droid.RecycleView.ViewHolder;

namespace SelveTor.Droid.RecycleView.Adapter
{
    public class ProofOfDeliveryAdapter : Base.RecyclerViewAdapterBase
    {
        /// <summary>
        /// Called with the proof whose share icon was tapped.
        /// </summary>
        private readonly Action<ProofOfDeliveryInfo> _shareAction;
        private List<ProofOfDeliveryInfo> proofs = new List<ProofOfDeliveryInfo>();
        public ProofOfDeliveryAdapter(Action<ProofOfDeliveryInfo> shareAction)
        {
            _shareAction = shareAction;
        }

        public override int ItemCount => proofs.Count;

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // Holders of any other type are left untouched.
            if (holder is not TrackAnItemResultProofViewHolder viewHolder) return;
            var proof = proofs.ElementAt(position);
            viewHolder.tv_proofs_title.Text = proof.Title;

            viewHolder.ImgShareIcon.Visibility = proof.IsSharable ? ViewStates.Visible : ViewStates.Gone;
            // Clickable and the red tint are set again on every bind, because the error branch
            // turns them off and a reused holder would otherwise keep that state.
            viewHolder.ImgShareIcon.Clickable = true;
            viewHolder.ImgShareIcon.SetColorFilter(ColorHelper.RedHexD40918);
            viewHolder.ImgShareIcon.ContentDescription = AccessibilityResource.share + StringResource.proof_of_delivery + TalkBackHelper.SuffixTalkbackPause(AccessibilityResource.button);

            // An entry with an error shows only its title, optional subtitle, error panel and grey
            // background, and its share icon is disabled.
            if (proof.Error != null)
            {
                viewHolder.ImgShareIcon.Clickable = false;
                viewHolder.ImgShareIcon.SetColorFilter(ColorHelper.PlaceholderHintGreyHexC1C6C8);
                viewHolder.web_view_signature.Visibility = ViewStates.Gone;
                viewHolder.image_view_safe_place.Visibility = ViewStates.Gone;
                viewHolder.tv_additional_info.Visibility = ViewStates.Gone;
                viewHolder.NotReadyHolder.Visibility = ViewStates.Visible;
                viewHolder.ErrorMessage.Text = proof.Error.ErrorMessage;
                if (!string.IsNullOrEmpty(proof.Subtitle))
                {
                    viewHolder.tv_proofs_text.Visibility = ViewStates.Visible;
                    viewHolder.tv_proofs_text.Text = proof.Subtitle;
                }
                else viewHolder.tv_proofs_text.Visibility = ViewStates.Gone;
                // When AutoRetry is set, a loading spinner replaces the info icon.
                viewHolder.LoadingIndicator.Visibility = proof.Error.AutoRetry ? ViewStates.Visible : ViewStates.Gone;
                viewHolder.ImgInfoIcon.Visibility = proof.Error.AutoRetry ? ViewStates.Gone : ViewStates.Visible;
                
                viewHolder.ImageLayout.SetBackgroundColor(ColorHelper.RMGreyHexF0F0F0);
            }
            else
            {
                viewHolder.web_view_signature.Visibility = ViewStates.Visible;
                viewHolder.NotReadyHolder.Visibility = ViewStates.Gone;
                viewHolder.LoadingIndicator.Visibility = ViewStates.Gone;
                viewHolder.ImageLayout.SetBackgroundColor(ColorHelper.WhiteHexFFFFFF);
                
                if (!string.IsNullOrEmpty(proof.Subtitle))
                {
                    viewHolder.tv_proofs_text.Visibility = ViewStates.Visible;
                    viewHolder.tv_proofs_text.Text = proof.Subtitle;
                }
                else viewHolder.tv_proofs_text.Visibility = ViewStates.Gone;
                
                // The image view is hidden first, and only the image branches below show it again.
                viewHolder.image_view_safe_place.Visibility = ViewStates.Gone;
                // An SVG string is loaded into the web view as image/svg+xml. Without one, loading
                // empty HTML clears whatever an earlier entry left in the reused web view.
                if (!string.IsNullOrWhiteSpace(proof.ImageSvg))
                {
                    viewHolder.web_view_signature.LoadDataWithBaseURL(null, proof.ImageSvg, "image/svg+xml", "UTF-8", null);
                    viewHolder.image_view_safe_place.Visibility = ViewStates.Gone;
                }
                else viewHolder.web_view_signature.LoadDataWithBaseURL(null, string.Empty, "text/html", "UTF-8", null);

                // A byte image and then a bitmap image can both be present. The bitmap is set
                // last, so it wins. If an entry has neither, the image view stays hidden.
                if (proof.ImageByte != null)
                {
                    // The drawable is built from the full decoded bitmap.
                    var bitmap = BitmapFactory.DecodeByteArray(proof.ImageByte, 0, proof.ImageByte.Length);
                    var bitmapScaled = Bitmap.CreateScaledBitmap(bitmap, 200, 100, false);
                    var drawable = new BitmapDrawable(Android.App.Application.Context.Resources, bitmap);
                    viewHolder.image_view_safe_place.SetImageDrawable(drawable);
                    viewHolder.image_view_safe_place.Visibility = ViewStates.Visible;
                }

                if (proof.ImageBitmap != null)
                {
                    viewHolder.image_view_safe_place.SetImageBitmap(proof.ImageBitmap);
                    viewHolder.image_view_safe_place.Visibility = ViewStates.Visible;
                }

                if (!String.IsNullOrEmpty(proof.AdditionalInfo))
                {
                    viewHolder.tv_additional_info.Visibility = ViewStates.Visible;
                    // Only the first ® is styled, and only when it is after the first character.
                    // For example, in "Abc® x" the index is 3, so the span covers 3 to 4,
                    // shrinking the symbol to 60% and raising it.
                    var regexIndex = proof.AdditionalInfo.IndexOf("®");
                    if (regexIndex > 0)
                    {
                        var superScriptText = new SpannableString(proof.AdditionalInfo);
                        superScriptText.SetSpan(new RelativeSizeSpan(.6f), regexIndex, regexIndex + 1, SpanTypes.ExclusiveExclusive);
                        superScriptText.SetSpan(new SuperscriptSpan(), regexIndex, regexIndex + 1, SpanTypes.ExclusiveExclusive);
                        viewHolder.tv_additional_info.TextFormatted = superScriptText;
                    }
                    else viewHolder.tv_additional_info.Text = proof.AdditionalInfo;
                }
                else viewHolder.tv_additional_info.Visibility = ViewStates.Gone;
            }
            
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.track_an_item_result_proof_row_layout, parent, false);
            // Each holder receives OnShareClick and reports share taps to it by position.
            return new TrackAnItemResultProofViewHolder(view, OnShareClick);
        }

        /// <summary>
        /// The new list is used directly, and every row is rebound.
        /// </summary>
        public void Update(List<ProofOfDeliveryInfo> proofs)
        {
            this.proofs = proofs;
            NotifyDataSetChanged();
        }

        /// <summary>
        /// The position must be valid in the current list, or the lookup throws.
        /// </summary>
        private void OnShareClick(int position)
        {
            _shareAction.Invoke(proofs[position]);
        }
    }
}
