/*
 * A vertical linear layout that lets the user pinch, drag and double-tap to zoom an attached
 * ImageView by rewriting that view's image matrix. SetImageView hands over the image and queues a
 * fit once the layout has a size. After that, every change arrives through the touch listener,
 * which feeds each event to the gesture and scale detectors before doing its own drag handling.
 * All transform paths post onto the one shared Matrix, keep _scale in step, and finish with
 * CheckBounds to pull the image back into view. SetImageView must come before any touch, because
 * every handler reads _imageView and its Drawable.
 */
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Widget;
using Java.Lang;

namespace SelveTor.Droid.CustomWidgets
{
    public class ZoomLinearLayout : LinearLayout
    {
        /// <summary>
        /// MaxScale caps both pinch and double-tap zoom. MinScale is only a pinch floor, combined
        /// with _baseScale in OnScale.
        /// </summary>
        private const float MinScale = 1f;
        private const float MaxScale = 4f;

        private Matrix _matrix;
        /// <summary>
        /// _scale mirrors the matrix's current uniform scale. _baseScale is the fit scale from
        /// FitImageToLayout and is the target a double tap returns to.
        /// </summary>
        private float _scale = 1f;
        private float _baseScale = 1f;
        private float _lastTouchX;
        private float _lastTouchY;
        /// <summary>
        /// _isDragging is set on Down and cleared on Up or Cancel. _isZoomedIn only toggles on a
        /// double tap, so a pinch does not change it.
        /// </summary>
        private bool _isDragging;
        private bool _isZoomedIn;

        private ImageView _imageView;
        private ScaleGestureDetector _scaleDetector;
        private GestureDetector _gestureDetector;

        public ZoomLinearLayout(Context context) : base(context) { Initialize(context); }
        public ZoomLinearLayout(Context context, IAttributeSet attrs) : base(context, attrs) { Initialize(context); }

        private void Initialize(Context context)
        {
            _matrix = new Matrix();
            // Clears the will-not-draw flag that a layout normally carries, so the view takes part
            // in its own draw pass.
            SetWillNotDraw(false);
            Orientation = Orientation.Vertical;
            _scaleDetector = new ScaleGestureDetector(context, new ScaleListener(this));
            _gestureDetector = new GestureDetector(context, new GestureListener(this));
            // The detectors are fed from this listener, not from OnTouchEvent.
            SetOnTouchListener(new TouchListener(this));
        }

        public void SetImageView(ImageView imageView)
        {
            _imageView = imageView;
            // With the Matrix scale type the ImageView draws through ImageMatrix instead of
            // fitting the drawable itself.
            _imageView.SetScaleType(ImageView.ScaleType.Matrix);
            _imageView.ImageMatrix = _matrix;
            // Posted so the fit runs after layout, when Width and Height are known.
            // FitImageToLayout returns without change while either is still 0.
            Post(FitImageToLayout);
        }

        /// <summary>
        /// Example: a 1000x2000 layout with a 500x500 drawable gives scaleX 2 and scaleY 4, so the
        /// base is 2. The image is then 1000x1000 with offsetX 0, and it sits at the top.
        /// </summary>
        private void FitImageToLayout()
        {
            var width = Width;
            var height = Height;
            var drawableWidth = _imageView.Drawable.IntrinsicWidth;
            var drawableHeight = _imageView.Drawable.IntrinsicHeight;

            if (width <= 0 || height <= 0 || drawableWidth <= 0 || drawableHeight <= 0)
                return;

            var scaleX = (float)width / drawableWidth;
            var scaleY = (float)height / drawableHeight;
            // The smaller ratio is the largest scale at which the whole drawable fits in both
            // dimensions.
            _baseScale = System.Math.Min(scaleX, scaleY);

            _scale = _baseScale;
            _matrix.Reset();
            _matrix.SetScale(_scale, _scale);

            var offsetX = (width - drawableWidth * _scale) / 2;
            // Only horizontal centring is applied, so the fitted image starts at the top edge.
            var offsetY = 0;
            _matrix.PostTranslate(offsetX, offsetY);

            _imageView.ImageMatrix = _matrix;
            CheckBounds();
        }

        private void ApplyScaleAtPoint(float newScale, float focusX, float focusY)
        {
            // The matrix already holds _scale, so only the ratio is applied. Going from 2 to 3
            // multiplies the matrix by 1.5.
            var scaleFactor = newScale / _scale;
            _scale = newScale;
            // The focus is moved to the origin, scaled there and moved back, so the net result is
            // a scale around the focus.
            _matrix.PostTranslate(-focusX, -focusY);
            _matrix.PostScale(scaleFactor, scaleFactor);
            _matrix.PostTranslate(focusX, focusY);

            _imageView.ImageMatrix = _matrix;
            CheckBounds();
        }

        private void ApplyTranslation(float dx, float dy)
        {
            // dx and dy are in view pixels, and CheckBounds may take back part of the move.
            _matrix.PostTranslate(dx, dy);
            _imageView.ImageMatrix = _matrix;
            CheckBounds();
        }

        /// <summary>
        /// Keeps the image within the view. Wider images can't leave a gap at either side, narrower
        /// ones are centred. Taller images are clamped top and bottom; shorter ones are kept inside
        /// the view.
        /// </summary>
        private void CheckBounds()
        {
            // GetValues fills all nine entries of the 3x3 matrix. Scaling is always uniform here,
            // so MscaleX stands for both axes.
            var values = new float[9];
            _matrix.GetValues(values);

            var transX = values[Matrix.MtransX];
            var transY = values[Matrix.MtransY];
            var scale = values[Matrix.MscaleX];

            var imageWidth = _imageView.Drawable.IntrinsicWidth * scale;
            var imageHeight = _imageView.Drawable.IntrinsicHeight * scale;
            var viewWidth = Width;
            var viewHeight = Height;

            var deltaX = 0f;
            var deltaY = 0f;

            // Example: an image 2000 wide in a 1000-wide view with transX -1200 has its right edge
            // at 800, so deltaX is 200 and the right edge lands on 1000.
            if (imageWidth > viewWidth)
            {
                if (transX > 0) deltaX = -transX;
                else if (transX + imageWidth < viewWidth) deltaX = viewWidth - (transX + imageWidth);
            }
            else
            {
                // Example: an image 600 wide in a 1000-wide view with transX 100 gets deltaX 500 -
                // 400 = 100, which puts its left edge at 200.
                deltaX = (viewWidth / 2f) - (transX + imageWidth / 2f);
            }

            if (imageHeight > viewHeight)
            {
                if (transY > 0) deltaY = -transY;
                else if (transY + imageHeight < viewHeight) deltaY = viewHeight - (transY + imageHeight);
            }
            else
            {
                // A shorter image keeps its vertical offset as long as it stays inside the view.
                if (transY < 0) deltaY = -transY;
                else if (transY + imageHeight > viewHeight) deltaY = viewHeight - (transY + imageHeight);
            }

            // Both corrections go on as one translation after whatever transform came before.
            _matrix.PostTranslate(deltaX, deltaY);
            _imageView.ImageMatrix = _matrix;
        }

        #region Listeners

        private class ScaleListener : Java.Lang.Object, ScaleGestureDetector.IOnScaleGestureListener
        {
            private readonly ZoomLinearLayout _zoomLinearLayout;

            public ScaleListener(ZoomLinearLayout zoomLinearLayout)
            {
                _zoomLinearLayout = zoomLinearLayout;
            }

            public bool OnScale(ScaleGestureDetector detector)
            {
                // ScaleFactor is the change since the previous scale event, not since the gesture
                // began.
                var scaleFactor = detector.ScaleFactor;
                // The lower limit is 1x, or the fitted scale when the image was fitted below 1x.
                var newScale = System.Math.Max(System.Math.Min(MinScale, _zoomLinearLayout._baseScale), System.Math.Min(MaxScale, _zoomLinearLayout._scale * scaleFactor));
                // Example: with _baseScale 0.5 and _scale 0.6, a factor of 0.5 gives 0.3, which is
                // raised to 0.5. With _scale 3, a factor of 2 gives 6, which is capped at 4.
                _zoomLinearLayout.ApplyScaleAtPoint(newScale, detector.FocusX, detector.FocusY);
                return true;
            }

            /// <summary>
            /// Returning true lets the detector go on sending OnScale for this gesture.
            /// </summary>
            public bool OnScaleBegin(ScaleGestureDetector detector) => true;
            public void OnScaleEnd(ScaleGestureDetector detector) { }
        }

        private class TouchListener : Java.Lang.Object, View.IOnTouchListener
        {
            private readonly ZoomLinearLayout _zoomLinearLayout;

            public TouchListener(ZoomLinearLayout zoomLinearLayout)
            {
                _zoomLinearLayout = zoomLinearLayout;
            }

            public bool OnTouch(View v, MotionEvent e)
            {
                // Both detectors see every event before the drag logic runs. During a pinch, the
                // first pointer's Move events still pan the image, because _isDragging stays true.
                _zoomLinearLayout._gestureDetector.OnTouchEvent(e);
                _zoomLinearLayout._scaleDetector.OnTouchEvent(e);

                switch (e.ActionMasked)
                {
                    case MotionEventActions.Down:
                        _zoomLinearLayout._lastTouchX = e.GetX();
                        _zoomLinearLayout._lastTouchY = e.GetY();
                        _zoomLinearLayout._isDragging = true;
                        break;

                    case MotionEventActions.Move:
                        if (_zoomLinearLayout._isDragging)
                        {
                            var dx = e.GetX() - _zoomLinearLayout._lastTouchX;
                            var dy = e.GetY() - _zoomLinearLayout._lastTouchY;

                            _zoomLinearLayout.ApplyTranslation(dx, dy);
                            _zoomLinearLayout._lastTouchX = e.GetX();
                            _zoomLinearLayout._lastTouchY = e.GetY();
                        }
                        break;

                    // When a finger lifts, the first remaining one is followed from where it is.
                    case MotionEventActions.PointerUp:
                        // ActionIndex is the pointer that lifted. If pointer 0 lifts, pointer 1
                        // takes over; otherwise pointer 0 does. Resetting the last position keeps
                        // the next Move from jumping.
                        var remaining = e.ActionIndex == 0 ? 1 : 0;
                        _zoomLinearLayout._lastTouchX = e.GetX(remaining);
                        _zoomLinearLayout._lastTouchY = e.GetY(remaining);
                        break;

                    case MotionEventActions.Up:
                    case MotionEventActions.Cancel:
                        _zoomLinearLayout._isDragging = false;
                        break;
                }

                // Returning true keeps the rest of each gesture coming to this listener.
                return true;
            }
        }

        private class GestureListener : GestureDetector.SimpleOnGestureListener
        {
            private readonly ZoomLinearLayout _zoomLinearLayout;

            public GestureListener(ZoomLinearLayout zoomLinearLayout)
            {
                _zoomLinearLayout = zoomLinearLayout;
            }

            public override bool OnDoubleTap(MotionEvent e)
            {
                // The events come from this view's touch listener, so GetX is already the tap within
                // the view.
                var x = e.GetX();
                var y = e.GetY();

                if (_zoomLinearLayout._isZoomedIn)
                {
                    // The reset scales around the view centre, and CheckBounds then re-centres or
                    // clamps the image.
                    _zoomLinearLayout.ApplyScaleAtPoint(_zoomLinearLayout._baseScale, _zoomLinearLayout.Width / 2f, _zoomLinearLayout.Height / 2f);
                    _zoomLinearLayout._isZoomedIn = false;
                }
                else
                {
                    // Example: with _scale 2, 2.5x gives 5, which is capped at 4.
                    var newScale = System.Math.Min(MaxScale, _zoomLinearLayout._scale * 2.5f);
                    _zoomLinearLayout.ApplyScaleAtPoint(newScale, x, y);
                    _zoomLinearLayout._isZoomedIn = true;
                }

                return true;
            }
        }

        #endregion
    }
}
