/*
 * Draws a horizontal step indicator made of equal-width rounded bars separated by a fixed gap.
 * Bars up to and including the current step are green and the rest are light grey. Callers pass
 * the step count and current index to SetSections, which stores them and requests a redraw;
 * nothing is drawn while the count is zero or less.
 */
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Library.SelveTor.Portable.SharedResources;
using Library.SelveTor.Shared.Helper;
using SelveTor.Droid.HelperGeneral;
using View = Android.Views.View;
using Path = Android.Graphics.Path;

namespace SelveTor.Droid.CustomWidgets
{
	public class PageProgressBar : View
	{
		Paint selectedPaint;
		Paint unselectedPaint;
		Path selectedPath;
		Path unselectedPath;
		int sections;
		int currentSection;
		float padding;

		public PageProgressBar(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			Initialize(context);
		}

		public PageProgressBar(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
		{
			Initialize(context);
		}

		protected override void OnDraw(Canvas canvas)
		{
			// This guard also avoids dividing by a zero count when the bar width is computed
			// below.
			if (sections <= 0)
			{
				return;
			}
			selectedPaint.StrokeWidth = canvas.Height;
			selectedPath.Reset();
			unselectedPath.Reset();
			// A corner radius of half the height makes each bar's ends fully round; the eight
			// values are the x and y radii of the four corners.
			var curveRadius = canvas.Height / 2;
			var radii = new float[] { curveRadius, curveRadius, curveRadius, curveRadius, curveRadius, curveRadius, curveRadius, curveRadius };

			// Gaps only sit between bars, so n bars need n - 1 gaps; for example width 300, gap 10
			// and 3 bars give (300 - 20) / 3 ≈ 93.3 per bar, starting at x 0, 103.3 and 206.7.
			var paddingTotal = padding * (sections - 1);
			var sectionWidth = (canvas.Width - paddingTotal) / sections;

			var pos = 0f;
			for (var i = 0; i < sections; i++)
			{
				// Steps before and at currentSection count as reached; with currentSection 1 of 3,
				// bars 0 and 1 get the selected paint.
				if (i <= currentSection)
				{
					selectedPath.AddRoundRect(new RectF(pos, 0, pos + sectionWidth, canvas.Height), radii, Path.Direction.Cw);
					canvas.DrawPath(selectedPath, selectedPaint);
				}
				else
				{
					unselectedPath.AddRoundRect(new RectF(pos, 0, pos + sectionWidth, canvas.Height), radii, Path.Direction.Cw);
					canvas.DrawPath(unselectedPath, unselectedPaint);
				}
				pos += sectionWidth + padding;
			}
		}

		void Initialize(Context context)
		{
			selectedPaint = new Paint() { Color = ColorHelper.GreenHex47831E };
			unselectedPaint = new Paint() { Color = ColorHelper.LightGreyHexDCDCDE };
			selectedPath = new Android.Graphics.Path();
			unselectedPath = new Android.Graphics.Path();
			padding = ResourcesHelper.GetDimension(context, Resource.Dimension.page_progress_bar_padding);
			ImportantForAccessibility = ImportantForAccessibility.Yes;
			ContentDescription = AccessibilityResource.progress_bar;
		}

		public void SetSections(int numberOfSections, int currentIndex)
		{
			sections = numberOfSections;
			this.currentSection = currentIndex;
			Invalidate();
		}
	}
}
