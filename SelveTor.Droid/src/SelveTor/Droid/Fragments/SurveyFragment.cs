using Android.OS;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Google.Android.Material.BottomSheet;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.RecycleView.Adapter;
using SelveTor.Droid.Survey;

namespace SelveTor.Droid.Fragments
{
    /// <summary>
    /// Bottom sheet asking why a journey was left. The chosen option is sent, then OnOptionSelected
    /// is raised and the sheet closes.
    /// </summary>
    public class SurveyFragment : BottomSheetDialogFragment
    {
        public event EventHandler OnOptionSelected;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.fragment_survey, container, false);

            view.FindViewById<TextviewPrimary>(Resource.Id.tv_question).Text = SurveyManager.Instance.QuestionText;

            var options = view.FindViewById<RecyclerView>(Resource.Id.recycler_view);
            options.SetLayoutManager(new LinearLayoutManager(inflater.Context));
            // The options are read once, when the view is created; each tap hands its option id to
            // OptionSelectedAsync.
            options.SetAdapter(new SurveyViewAdapter(SurveyManager.Instance.GetOptions(), OptionSelectedAsync));

            return view;
        }

        /// <summary>
        /// OnOptionSelected is raised and the sheet closed only after the submit completes; if
        /// SubmitOptionAsync throws, neither happens.
        /// </summary>
        private async Task OptionSelectedAsync(int optionId)
        {
            await SurveyManager.Instance.SubmitOptionAsync(optionId);
            OnOptionSelected?.Invoke(this, EventArgs.Empty);
            Dismiss();
        }
    }
}
