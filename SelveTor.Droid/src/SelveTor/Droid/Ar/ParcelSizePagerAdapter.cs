/*
 * Shows a swipeable set of parcel-size pages. The catalog behind them is built once, when the
 * adapter is created, from either shipping services or package formats. It then supplies the page
 * count and the tab captions. Each page is a fragment that gets its title through an arguments
 * bundle, reads it in OnCreate and shows it as bold text when its view is built.
 */
using Android.OS;
using AndroidX.Fragment.App;
using Java.Lang;
using Library.SelveTor.Portable.Models.SendAnItem;
using Library.SelveTor.Portable.Models.WebService;
using Library.SelveTor.Portable.Utils;
using System.Collections.Generic;

namespace SelveTor.Droid.Ar
{
    public class ParcelSizePagerAdapter : FragmentPagerAdapter
    {
        public SendAnItemParcelModel parcelCatalog;

        /// <summary>
        /// BehaviorResumeOnlyCurrentFragment lets only the visible page's fragment reach the
        /// resumed state; the others stop at started.
        /// </summary>
        public ParcelSizePagerAdapter(FragmentManager fragmentManager, SendAnItemShippingServicesModel shippingServicesModel) : base(fragmentManager, BehaviorResumeOnlyCurrentFragment)
        {
            parcelCatalog = SendAnItemHelper.GetArMeasureParcelCatalog(shippingServicesModel);
        }

        public ParcelSizePagerAdapter(FragmentManager fragmentManager, List<SIPackageformat> packageFormats) : base(fragmentManager, BehaviorResumeOnlyCurrentFragment)
        {
            parcelCatalog = SendAnItemHelper.GetArMeasureParcelCatalog(packageFormats);
        }

        public override int Count
        {
            get
            {
                return parcelCatalog.NumParcels;
            }
        }

        public override ICharSequence GetPageTitleFormatted(int position)
        {
            // The caption is wrapped in a Java string because this override must return an
            // ICharSequence.
            return new Java.Lang.String(parcelCatalog[position].Caption);
        }

        public override Fragment GetItem(int position)
        {
            return ParcelSizeViewFragment.NewInstance(parcelCatalog.GetItem(position));
        }
    }

    public class ParcelSizeViewFragment : Fragment
    {
        private const string KeyTitle = "key_title";

        private string title;

        /// <summary>
        /// The title goes in Arguments rather than a field because Android keeps that bundle when
        /// it recreates the fragment through its default constructor.
        /// </summary>
        public static ParcelSizeViewFragment NewInstance(ParcelPage page)
        {
            ParcelSizeViewFragment newFragment = new ParcelSizeViewFragment();
            Bundle args = new Bundle();
            args.PutString(KeyTitle, page.Title);
            newFragment.Arguments = args;
            return newFragment;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Read here so the title is set before OnCreateView uses it.
            title = Arguments.GetString(KeyTitle);
        }

        public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Bundle savedInstanceState)
        {
            // attachToRoot is false because the fragment framework adds the returned view to the
            // container itself.
            var view = inflater.Inflate(Resource.Layout.item_image_title, container, false);

            var textView = view.FindViewById<Android.Widget.TextView>(Resource.Id.textImageTitle);

            Droid.HelperUI.FontHelper.SetStyle(Activity, textView, title, Library.SelveTor.Portable.Enums.FontSizeType.Font16, Library.SelveTor.Portable.Enums.FontFaceType.Bold, Library.SelveTor.Shared.Helper.ColorHelper.BlackHex2A2A2D);

            return view;
        }
    }
}
