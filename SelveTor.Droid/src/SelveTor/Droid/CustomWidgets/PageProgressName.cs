/*
 * Draws one label per step, each centred in an equal slice of the view's width, with labels up to
 * and including the current index in green and later ones in light grey. SetSections stores the
 * labels and index, appends the current label to the accessibility description, then requests a
 * redraw; drawing is skipped until labels have been set.
 */
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Shared.Helper;
using SelveTor.Droid.HelperGeneral;
using SelveTor.Droid.HelperUI;
using View = Android.Views.View;

namespace SelveTor.Droid.CustomWidgets
{
	public class PageProgressName : View
	{
		Paint selectedPaint;
		Paint unselectedPaint;
		string[] names;
		int currentIndex;

		public PageProgressName(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			Initialize(context);
		}

		public PageProgressName(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
		{
			Initialize(context);
		}

		protected override void OnDraw(Canvas canvas)
		{
			if (names == null)
			{
				return;
			}
			selectedPaint.StrokeWidth = canvas.Height;
			// This is integer division: width 300 with three labels gives slices of 100, so the
			// centred labels sit at x 50, 150 and 250, and any leftover pixels stay at the right
			// edge.
			var sectionWidth = canvas.Width / names.Length;
			var pos = sectionWidth / 2;
			for (var i = 0; i < names.Length; i++)
			{
				if (i <= currentIndex)
				{
					// The y coordinate is the text baseline, so labels rest on the bottom edge of
					// the view.
					canvas.DrawText(names[i], pos, canvas.Height, selectedPaint);
				}
				else
				{
					canvas.DrawText(names[i], pos, canvas.Height, unselectedPaint);
				}
				pos = sectionWidth * (i+1) + (sectionWidth / 2);
			}
		}

		void Initialize(Context context)
		{
			selectedPaint = new Paint() { Color = ColorHelper.GreenHex47831E, TextAlign = Paint.Align.Center, TextSize = ResourcesHelper.GetDimension(context, Resource.Dimension.page_progress_text_size) };
			selectedPaint.SetTypeface(FontHelper.GetFontTypeFace(context, FontFaceType.RegularFaceType));
			unselectedPaint = new Paint() { Color = ColorHelper.LightGreyHexDCDCDE, TextAlign = Paint.Align.Center, TextSize = ResourcesHelper.GetDimension(context, Resource.Dimension.page_progress_text_size) };
			unselectedPaint.SetTypeface(FontHelper.GetFontTypeFace(context, FontFaceType.RegularFaceType));
			ImportantForAccessibility = ImportantForAccessibility.Yes;
			ContentDescription = AccessibilityResource.progress_step;
		}

		public void SetSections(string[] names, int currentIndex)
		{
			this.names = names;
			this.currentIndex = currentIndex;
			// currentIndex must be a valid index into names, because it is read here before any
			// drawing happens.
			ContentDescription = AccessibilityResource.progress_step + names[currentIndex];
			Invalidate();
		}
	}
}
