/*
 * Lets RecyclerView rows be swiped left to reveal drawn action buttons and routes taps to them. It
 * is an ItemTouchHelper callback attached in the constructor and also the RecyclerView's touch
 * listener. While a row is swiped, OnChildDraw scales its shift to the total button width and
 * paints the buttons behind it. OnSwiped records the swiped position and queues the previously
 * open row to be redrawn closed. Taps inside the open row go through a gesture detector to the
 * buttons, touches outside close it, and InstantiateUnderlayButton must supply the buttons before
 * any swipe is drawn.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using static AndroidX.RecyclerView.Widget.ItemTouchHelper;
using Callback = AndroidX.RecyclerView.Widget.ItemTouchHelper.Callback;

namespace SelveTor.Droid.RecycleView.Helper
{
    public class SwipeController : SimpleCallback, View.IOnTouchListener
    {
        /// <summary>
        /// Width per button, shared by every instance and used in both the threshold and the row
        /// shift.
        /// </summary>
        public static int BUTTON_WIDTH = 250;
        public bool SwipeEnabled = true;
        private RecyclerView recyclerView;
        /// <summary>
        /// -1 means no row is open; OnTouch ignores touches then.
        /// </summary>
        private int swipedPos = -1;
        private float swipeThreshold = 0.5f;
        private bool hasHeader;
        private List<SwipeActionButton> buttons;
        private GestureDetector gestureDetector;

        /// <summary>
        /// Button list remembered per position while it is drawn; OnSwiped empties it.
        /// </summary>
        private Dictionary<int, List<SwipeActionButton>> buttonsBuffer;

        /// <summary>
        /// Positions waiting to be redrawn through NotifyItemChanged, which puts them back in
        /// place.
        /// </summary>
        private Queue<int> recoverQueue;
        
        /// <summary>
        /// No drag directions and only left swipes are handled.
        /// </summary>
        public SwipeController(Context context, RecyclerView recyclerView, bool hasHeader = false) : base(0, ItemTouchHelper.Left)
        {
            this.recyclerView = recyclerView;
            this.hasHeader = hasHeader;

            var gesture = new TapGestureDetector();
            // Gives the tap listener access to this controller's buttons.
            gesture.GetData(this);
            
            gestureDetector = new GestureDetector(context, gesture);

            // The touch listener always returns false, so the RecyclerView still handles every
            // touch.
            this.recyclerView?.SetOnTouchListener(this);

            buttonsBuffer = new Dictionary<int, List<SwipeActionButton>>();

            recoverQueue = new Queue<int>();
            
            AttachSwipe();
        }

        public override bool OnMove(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder, RecyclerView.ViewHolder target)
        {
            return false;
        }

        public override void OnSwiped(RecyclerView.ViewHolder viewHolder, int direction)
        {
            var pos = viewHolder.BindingAdapterPosition;
            // The header row, or any row while swiping is disabled, leaves all state unchanged.
            if ( (pos == 0 && hasHeader) || !SwipeEnabled) return;

            if (swipedPos != pos)
            {
                // The row swiped before this one is queued to close; a queued -1 is skipped later.
                recoverQueue.Enqueue(swipedPos);
            }

            swipedPos = pos;

            if (buttonsBuffer.ContainsKey(swipedPos))
            {
                buttonsBuffer.TryGetValue(swipedPos, out buttons);
            }
            else
            {
                buttons.Clear();
            }

            buttonsBuffer.Clear();
            // With two buttons this gives 0.5 × 2 × 250 = 250, returned by GetSwipeThreshold.
            swipeThreshold = 0.5f * buttons.Count * BUTTON_WIDTH;

            RecoverSwipedItem();
        }

        public override float GetSwipeThreshold(RecyclerView.ViewHolder viewHolder)
        {
            return swipeThreshold;
        }

        public override float GetSwipeEscapeVelocity(float defaultValue)
        {
            // A tenth of the default escape velocity lets slower flings count as swipes.
            return 0.1f * defaultValue;
        }

        public override float GetSwipeVelocityThreshold(float defaultValue)
        {
            // Five times the default raises the fling speed ItemTouchHelper takes into account.
            return 5.0f * defaultValue;
        }

        private void RecoverSwipedItem()
        {
            while (recoverQueue.Any())
            {
                var pos = recoverQueue.Dequeue();
                if (pos > -1)
                {
                    // Rebinding the row redraws it at rest, hiding its buttons.
                    recyclerView?.GetAdapter().NotifyItemChanged(pos);
                }
            }
        }

        public override void OnChildDraw(Canvas c, RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder, float dX, float dY, int actionState, bool isCurrentlyActive)
        {
            var pos = viewHolder.BindingAdapterPosition;
            float translationX = dX;
            var itemView = viewHolder.ItemView;

            if ((pos == 0 && hasHeader) || !SwipeEnabled) return;

            // A holder no longer bound to a position stores its negative position, so OnTouch then
            // ignores touches.
            if (pos < 0)
            {
                swipedPos = pos;
                return;
            }

            if (actionState == ItemTouchHelper.ActionStateSwipe && dX < 0)
            {
                // The first draw for a position stores the current button list; later draws reuse
                // it.
                if (!buttonsBuffer.ContainsKey(pos))
                {
                    buttonsBuffer.Add(pos, buttons);
                }
                else
                {
                    buttonsBuffer.TryGetValue(pos, out buttons);
                }

                // Scales the finger offset to the buttons' total width: dX −540 with two buttons
                // on a 1080-wide row gives −540 × 500 / 1080 = −250, and a full −1080 drag reveals
                // all 500.
                translationX = dX * buttons.Count * BUTTON_WIDTH / itemView.Width;
                DrawButtons(c, itemView, buttons, pos, translationX);
            }

            base.OnChildDraw(c, recyclerView, viewHolder, translationX, dY, actionState, isCurrentlyActive);
        }

        private void DrawButtons(Canvas c, View itemView, List<SwipeActionButton> buffer, int pos, float dX)
        {
            var right = (float)itemView.Right;
            // Each button gets an equal share of the revealed width, so −250 over two buttons
            // gives 125 each.
            var dButtonWidth = (-1) * dX / buffer.Count;

            foreach (var button in buffer)
            {
                var left = right - dButtonWidth;
                button.OnDraw(c, new RectF(left, itemView.Top, right, itemView.Bottom), pos);

                // The first button sits at the right edge; each next one is placed to its left.
                right = left;
            }
        }

        public void AttachSwipe()
        {
            // Each call attaches a new ItemTouchHelper; the constructor calls it once.
            ItemTouchHelper itemTouchHelper = new ItemTouchHelper(this);
            itemTouchHelper.AttachToRecyclerView(recyclerView);
        }

        public void InstantiateUnderlayButton(List<SwipeActionButton> underlayButtons)
        {
            // The list is stored by reference, so later changes to it reach the drawn and tapped
            // buttons.
            buttons = underlayButtons;
        }

        private class TapGestureDetector : GestureDetector.SimpleOnGestureListener, IGuesterDetectorAnalogue
        {
            private SwipeController swipeController;
            public void GetData(SwipeController swipeController)
            {
                this.swipeController = swipeController;
            }

            public override bool OnSingleTapConfirmed(MotionEvent e)
            {
                // Stops at the first button that reports the tap as its own; the tap counts as
                // handled either way.
                foreach (var button in swipeController.buttons)
                {
                    if (button.OnClick(e.GetX(), e.GetY()))
                        break;
                }

                return true;
            }
        }
        
        public bool OnTouch(View v, MotionEvent e)
        {
            if (swipedPos < 0) return false;

            // Raw screen coordinates, to match the global visible rectangle read below.
            var point = new Android.Graphics.Point((int)e.RawX, (int)e.RawY);

            var swipedViewHolder = recyclerView?.FindViewHolderForAdapterPosition(swipedPos);
            if (swipedViewHolder != null)
            {
                var swipedItem = swipedViewHolder.ItemView;
                var rect = new Rect();
                swipedItem.GetGlobalVisibleRect(rect);

                // Only the vertical span is tested, so a touch anywhere across the open row's
                // height goes to the buttons.
                if (e.Action == MotionEventActions.Down || e.Action == MotionEventActions.Up || e.Action == MotionEventActions.Move)
                {
                    //Check if our touch point is inside part of our swiped item window
                    if (rect.Top < point.Y && rect.Bottom > point.Y)
                    {
                        gestureDetector?.OnTouchEvent(e);
                    }
                    else
                    {
                        // A touch above or below the open row queues it to close and clears the
                        // open position.
                        recoverQueue.Enqueue(swipedPos);
                        swipedPos = -1;
                        RecoverSwipedItem();
                    }

                }
            }

            return false;
        }
    }
}
