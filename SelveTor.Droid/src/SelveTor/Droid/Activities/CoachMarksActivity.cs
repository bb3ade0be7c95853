/*
 * Runs an optional four-page walkthrough. The first screen offers yes or no: no closes the
 * activity, and yes rewires the primary button so that it moves to the next page. The shared index
 * field holds the next page to show. On the last page, tapping the background closes the screen.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Shared.Helper;
using SelveTor.Droid.CustomWidgets;
using SelveTor.Droid.Enums;
using SelveTor.Droid.HelperUI;

namespace SelveTor.Droid.Activities
{
	[Activity(Theme = "@style/StatusBarTranslucentTheme")]
	public class CoachMarksActivity : Activity
	{
		private ImageviewPrimary iv_background;
		private ButtonNoBackground btn_close;
		private PageControl pagecontrol;
		private ButtonSecondary btn1;
		private ButtonPrimary btn2;
		/// <summary>
		/// Next page number to display; starts at 0, and NextView raises it by one per call, ending
		/// at 4 after the last page.
		/// </summary>
		private int index;

		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			SetContentView(Resource.Layout.activity_coach_marks);

			iv_background = FindViewById<ImageviewPrimary>(Resource.Id.image_view_background);

			btn_close = FindViewById<ButtonNoBackground>(Resource.Id.btn_cancel);
			FontHelper.SetStyle(this, btn_close, StringResource.close, Library.SelveTor.Portable.Enums.FontSizeType.SmallText, Library.SelveTor.Portable.Enums.FontFaceType.Regular, ColorHelper.WhiteHexFFFFFF);
			btn_close.Click += delegate
			{
				TransitionHelper.Finish(this, TransitionAnimationType.None);
			};
			// Hidden until the user accepts the walkthrough in YesPleaseClick.
			btn_close.Visibility = ViewStates.Gone;

			pagecontrol = FindViewById<PageControl>(Resource.Id.pagecontrol);
			pagecontrol.CurrentPage = 0;
			// Four pages, numbered 0 to 3, which NextView steps through in order.
			pagecontrol.Pages = 4;
			pagecontrol.PageIndicatorTintColor = ColorHelper.WhiteHexFFFFFF;
			pagecontrol.CurrentPageIndicatorTintColor = ColorHelper.WhiteHexFFFFFF;
			pagecontrol.normal_dot = Resource.Drawable.page_control_dot_normal_grey;
			pagecontrol.selected_dot = Resource.Drawable.page_control_dot_selected;
			pagecontrol.Visibility = ViewStates.Gone;

			btn1 = FindViewById<ButtonSecondary>(Resource.Id.btn_1);
			btn1.Text = StringResource.yes_please;
			btn1.Click += YesPleaseClick;

			btn2 = FindViewById<ButtonPrimary>(Resource.Id.btn_2);
			btn2.Text = StringResource.no_thanks;
			btn2.Click += NoThanksClick;

			// Recorded as shown as soon as the screen is created, whichever button the user then
			// picks.
			PreferencesHelper.SetCoachMarksShown();
		}

		void NextView()
		{
			btn2.Enabled = false;
			pagecontrol.CurrentPage = index;
			switch (index)
			{
				// On the last page (index 3) the next button stops advancing and is hidden, and a
				// tap on the background closes the screen instead.
				case 3:
					btn2.Click -= GoToNextPageClick;
					iv_background.Click += NoThanksClick;
					btn2.Visibility = ViewStates.Invisible;
					break;
			}
			index++;
			btn2.Enabled = true;
		}

		void YesPleaseClick(object sender, System.EventArgs e)
		{
			// Both first-screen handlers are detached before btn2 gets GoToNextPageClick, so a tap
			// on btn2 advances the page without also closing the screen.
			btn1.Click -= YesPleaseClick;
			btn2.Click -= NoThanksClick;
			pagecontrol.Visibility = ViewStates.Visible;
			btn_close.Visibility = ViewStates.Visible;
			btn1.Visibility = ViewStates.Gone;
			btn2.Text = StringResource.next;
			btn2.Click += GoToNextPageClick;
			// Shows page 0 at once, leaving index at 1.
			NextView();
		}

		void NoThanksClick(object sender, System.EventArgs e)
		{
			iv_background.Click -= NoThanksClick;
			TransitionHelper.Finish(this, TransitionAnimationType.None);
		}

		void GoToNextPageClick(object sender, System.EventArgs e)
		{
			NextView();
		}
	}
}
