/*
 * A LinearLayout that builds a card holding a radio button, an image and an optional title, and
 * raises its public Click at most once per _delayTimer milliseconds. InflateRadioButton must run
 * first, because it assigns the child views that SetSelected uses. A tap on the inner radio button
 * reaches OnClick, which calls PerformClick on the layout. That fires the inherited click event
 * handled by SingleClick, which passes the tap on to Click subscribers.
 */
using AndroidX.CardView.Widget;
using Android.Content;
using Android.Content.Res;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using System;
using System.Threading.Tasks;
using static SelveTor.Droid.HelperUI.FontHelper;
using static Library.SelveTor.Shared.Helper.ColorHelper;
using Library.SelveTor.Portable.Enums;
using Library.SelveTor.Portable.SharedResources;

namespace SelveTor.Droid.CustomWidgets
{
    public class LinearLayoutImageRadioButton : LinearLayout, View.IOnClickListener
    {
        private bool _clicked = false;
        /// <summary>
        /// This field hides the inherited Click event, so the constructors must name base.Click to
        /// attach SingleClick.
        /// </summary>
        public EventHandler Click;
        private RadioButton _rb;
        private TextviewPrimary _tvRadioTitle;
        private LinearLayout _llImageRadioButton;
        private ImageviewPrimary _ivRadioImage;
        private CardView _cvImageRadioButton;
        private string _title;
        private LinearLayout _llImageView;
        /// <summary>
        /// Public and read on each accepted tap, so a change applies from the next accepted tap on.
        /// </summary>
        public int _delayTimer = 1000;

        protected LinearLayoutImageRadioButton ( IntPtr javaReference, JniHandleOwnership transfer ) : base ( javaReference, transfer )
        {
        }

        public LinearLayoutImageRadioButton ( Context context ) : base ( context )
        {
            base.Click += SingleClick;
        }

        public LinearLayoutImageRadioButton ( Context context, IAttributeSet attrs ) : base ( context, attrs )
        {
            base.Click += SingleClick;
        }

        public LinearLayoutImageRadioButton ( Context context, IAttributeSet attrs, int defStyleAttr ) : base ( context, attrs, defStyleAttr )
        {
            base.Click += SingleClick;
        }

        public LinearLayoutImageRadioButton ( Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes ) : base ( context, attrs, defStyleAttr, defStyleRes )
        {
            base.Click += SingleClick;
        }

        public void InflateRadioButton ( int image, string title = null )
        {
            // Inflating with a null root drops the layout params from the XML, so the next line
            // sets MatchParent explicitly.
            View v = ( ( LayoutInflater ) Context.GetSystemService ( Context.LayoutInflaterService ) ) . Inflate ( Resource.Layout.layout_image_radio_button , null );

            v . LayoutParameters = new LayoutParams ( LayoutParams.MatchParent , LayoutParams.MatchParent );
            _rb = v . FindViewById<RadioButton> ( Resource.Id.rb );
            // Sends taps on the radio button to OnClick, so they also pass through the SingleClick
            // throttle.
            _rb . SetOnClickListener ( this );
            _cvImageRadioButton = v . FindViewById<CardView> ( Resource.Id.cv_image_radio_button );
            _cvImageRadioButton . SetBackgroundColor ( WhiteHexFFFFFF );
            _tvRadioTitle = v . FindViewById<TextviewPrimary> ( Resource.Id.tvImageRadioButtonTitle );
            _ivRadioImage = v . FindViewById<ImageviewPrimary> ( Resource.Id.ivImageRadioButton );
            _ivRadioImage . SetImageResource ( image );
            _llImageView = v . FindViewById<LinearLayout> ( Resource.Id.llRadioButtonImage );

            // A null title becomes empty, which hides the title view below.
            _title = title ?? string . Empty;
            if ( !string . IsNullOrEmpty ( _title ) )
                SetStyle ( v . Context , _tvRadioTitle , _title , FontSizeType . level_2 , FontFaceType . regular , RMGreyHex333333 );
            else
            {
                _tvRadioTitle . Visibility = ViewStates . Gone;
                v . Invalidate ( );
            }

            // The 20, 10, 20, 0 padding is in pixels and applies only when the title matches that
            // one string resource exactly.
            if ( !string . IsNullOrEmpty ( _title ) && string . Equals ( _title , StringResource . valrifen_where_is_my_parcel_card ) )
            {
                _llImageView . SetPadding ( 20 , 10 , 20 , 0 );
            }

            // Every new card starts unselected.
            SetSelected ( false );
            AddView ( v );
        }

        /// <summary>
        /// Throws NullReferenceException if called before InflateRadioButton, because _rb and
        /// _cvImageRadioButton are still null then.
        /// </summary>
        public void SetSelected ( bool isSelected )
        {
            if ( isSelected )
            {
                _rb . Checked = true;
                _rb . ButtonTintList = ColorStateList . ValueOf ( RedHexD40918 );
                _cvImageRadioButton . SetBackgroundResource ( Resource.Drawable.image_radio_card_selected_bg );
            }
            else
            {
                _rb . Checked = false;
                _rb . ButtonTintList = ColorStateList . ValueOf ( RMGreyHex404044 );
                _cvImageRadioButton . SetBackgroundResource ( Resource.Drawable.image_radio_card_unselected_bg );
            }
        }

        /// <summary>
        /// With the default 1000, a second tap 300 ms after the first is ignored, and a tap at 1100
        /// ms is passed on.
        /// </summary>
        private async void SingleClick ( object sender , EventArgs e )
        {
            if ( !_clicked )
            {
                _clicked = true;
                Click?.Invoke ( this , e );

                await Task . Delay ( _delayTimer );
                _clicked = false;
            }
        }

        public void OnClick ( View v )
        {
            PerformClick ( );
        }
    }
}
