/*
 * Slides a LinearLayout upward while a FrameLayout above it stays on top. The view's top margin
 * shrinks frame by frame, and its drawing is offset slightly upward.
 */
using Android.Views;
using Android.Views.Animations;
using Android.Widget;

namespace SelveTor.Droid.General;

public class NotificationSlideUpAnimation : TranslateAnimation
{
    private readonly LinearLayout _view;
    private readonly FrameLayout _viewAbove;
    private readonly int _startHeight;
    private readonly int _startMargin;

    /// <summary>
    /// The base translation to -startHeight is replaced on every frame in ApplyTransformation; the
    /// constructor only reads the starting top margin.
    /// </summary>
    public NotificationSlideUpAnimation(LinearLayout view, FrameLayout viewAbove, int startHeight) :
        base(0, 0, 0, -startHeight)
    {
        _view = view;
        _viewAbove = viewAbove;
        _startHeight = startHeight;

        var layoutParams = (ViewGroup.MarginLayoutParams)view.LayoutParameters;
        _startMargin = layoutParams.TopMargin;
    }

    protected override void ApplyTransformation(float time, Transformation transformation)
    {
        base.ApplyTransformation(time, transformation);

        // Example with startHeight 200 and start margin 0 at time 0.5: the drawing offset is -10
        // and the top margin is -100.
        var coefficient = time * _startHeight * 0.1f;
        var newMarginTop = (int)(_startMargin - _startHeight * time);

        // Raising the view above keeps it drawn over the sliding view as they overlap.
        _viewAbove.SetZ(10f);
        _view.SetZ(0f);
        transformation.Matrix.SetTranslate(0f, -coefficient);
        var viewMarginLayoutParam = (ViewGroup.MarginLayoutParams)_view.LayoutParameters;
        viewMarginLayoutParam.TopMargin = newMarginTop;
        _view.LayoutParameters = viewMarginLayoutParam;
        _view.RequestLayout();
    }

    /// <summary>
    /// True because the layout parameters change during the animation.
    /// </summary>
    public override bool WillChangeBounds()
    {
        return true;
    }
}
