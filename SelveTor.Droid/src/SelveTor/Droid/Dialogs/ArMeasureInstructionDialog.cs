using Android.Content;
using Android.Views;
using AndroidX.Fragment.App;
using Library.SelveTor.Portable.SharedResources;

namespace SelveTor.Droid.Dialogs
{
    /// <summary>
    /// Explains how to measure a parcel with the camera before the measuring starts. OnDismissed
    /// fires however the dialog is closed.
    /// </summary>
    public class ArMeasureInstructionDialog : DialogFragment
    {
        public event EventHandler OnDismissed;

        /// <summary>
        /// args is set as Arguments so the fragment manager can hand it back when it recreates the
        /// dialog.
        /// </summary>
        public static ArMeasureInstructionDialog NewInstance(Bundle args)
        {
            return new ArMeasureInstructionDialog { Arguments = args };
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.ar_measure_instruction_dialog, container, false);

            view.FindViewById<TextView>(Resource.Id.ar_measure_instruction_text).Text = StringResource.simply_measure_the_size_and_weight_;

            var button = view.FindViewById<Button>(Resource.Id.ar_measure_instruction_ok);
            button.Text = StringResource.ok;
            // Dismiss passes through OnDismiss, so the OK button also raises OnDismissed.
            button.Click += (s, e) => Dismiss();

            return view;
        }

        public override void OnDismiss(IDialogInterface dialog)
        {
            base.OnDismiss(dialog);
            // Raised after the base has closed the dialog, whether through OK or back.
            OnDismissed?.Invoke(this, EventArgs.Empty);
        }
    }
}
