using System;
using Android.Graphics;

namespace SelveTor.Droid.RecycleView.Helper
{
    /// <summary>
    /// One button drawn under a swiped row: a coloured block with its label in the middle. The
    /// area it was last drawn in is where a tap counts, and the tap passes the row position to
    /// the click listener.
    /// </summary>
    public class SwipeActionButton
    {
        private const float TextSize = 40f;

        private readonly string text;
        private readonly Color color;
        private readonly Action<int> clickListener;

        private int pos;
        private RectF clickRegion;

        /// <summary>
        /// The buttons of this app carry text only, so imageResId is 0 and nothing is drawn for it.
        /// </summary>
        public SwipeActionButton(string text, int imageResId, Color color, Action<int> clickListener)
        {
            this.text = text;
            this.color = color;
            this.clickListener = clickListener;
        }

        /// <summary>
        /// True when the point lies in the area drawn last; the listener then gets that row's
        /// position.
        /// </summary>
        public bool OnClick(float x, float y)
        {
            if (clickRegion != null && clickRegion.Contains(x, y))
            {
                clickListener?.Invoke(pos);
                return true;
            }

            return false;
        }

        public void OnDraw(Canvas c, RectF rect, int pos)
        {
            var paint = new Paint();

            // Background
            paint.Color = color;
            c.DrawRect(rect, paint);

            // Label, centred in the block
            paint.Color = Color.White;
            paint.TextSize = TextSize;
            paint.TextAlign = Paint.Align.Left;

            var bounds = new Rect();
            paint.GetTextBounds(text, 0, text.Length, bounds);
            float x = rect.Width() / 2f - bounds.Width() / 2f - bounds.Left;
            float y = rect.Height() / 2f + bounds.Height() / 2f - bounds.Bottom;
            c.DrawText(text, rect.Left + x, rect.Top + y, paint);

            clickRegion = rect;
            this.pos = pos;
        }
    }
}
