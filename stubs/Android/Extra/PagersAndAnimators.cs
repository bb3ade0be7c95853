// Stand-in for the Android platform (Mono.Android and AndroidX Fragment): the members that the send-an-item,
// collections and AR screens call and the rest of the stand-in lacks.
// - AndroidX.Fragment.App.FragmentPagerAdapter, the pager adapter whose pages are fragments. Each page's fragment is
//   added to the pager under a name made from the pager's id and the page, and is attached again when the page is made
//   anew; as a ViewPager here binds every page, every page's fragment is added.
// - Android.Animation.ValueAnimator.Reverse, which plays an animation back to its start value.

using System.Linq;
using Android.Runtime;
using Android.Views;

namespace AndroidX.Fragment.App
{
	[Register ("androidx/fragment/app/FragmentPagerAdapter", DoNotGenerateAcw = true)]
	public abstract partial class FragmentPagerAdapter : AndroidX.ViewPager.Widget.PagerAdapter
	{
		/// <summary>Every page's fragment is resumed, the current one marked visible.</summary>
		public const int BehaviorSetUserVisibleHint = 0;

		/// <summary>Only the current page's fragment is resumed.</summary>
		public const int BehaviorResumeOnlyCurrentFragment = 1;

		readonly FragmentManager fragmentManager;
		FragmentTransaction currentTransaction;

		protected FragmentPagerAdapter (FragmentManager fm)
			: this (fm, BehaviorSetUserVisibleHint)
		{
		}

		/// <summary>The behaviour is taken as given; fragments here all reach the state of their host.</summary>
		protected FragmentPagerAdapter (FragmentManager fm, int behavior)
		{
			fragmentManager = fm ?? throw new System.ArgumentNullException (nameof (fm));
		}

		/// <summary>The fragment of the page at the position.</summary>
		public abstract Fragment GetItem (int position);

		public virtual long GetItemId (int position) => position;

		public override Java.Lang.Object InstantiateItem (ViewGroup container, int position)
		{
			if (container.Id == View.NoId)
				throw new Java.Lang.IllegalStateException ("ViewPager with adapter " + this + " requires a view id");
			currentTransaction ??= fragmentManager.BeginTransaction ();
			var name = MakeFragmentName (container.Id, GetItemId (position));
			var fragment = fragmentManager.FindFragmentByTag (name);
			if (fragment != null) {
				currentTransaction.Attach (fragment);
			} else {
				fragment = GetItem (position);
				currentTransaction.Add (container.Id, fragment, name);
			}
			return fragment;
		}

		public override void DestroyItem (ViewGroup container, int position, Java.Lang.Object @object)
		{
			currentTransaction ??= fragmentManager.BeginTransaction ();
			currentTransaction.Detach ((Fragment) @object);
		}

		public override void FinishUpdate (ViewGroup container)
		{
			if (currentTransaction == null)
				return;
			currentTransaction.CommitNowAllowingStateLoss ();
			currentTransaction = null;
		}

		public override bool IsViewFromObject (View view, Java.Lang.Object @object) => ((Fragment) @object).View == view;

		static string MakeFragmentName (int viewId, long id) => "android:switcher:" + viewId + ":" + id;
	}
}

namespace Android.Animation
{
	public partial class ValueAnimator
	{
		/// <summary>
		/// Plays the animation backwards; as nothing is drawn here it runs at once: the value goes back to the start
		/// value and the update listeners hear it.
		/// </summary>
		public virtual void Reverse ()
		{
			CurrentValue = values.Length == 0 ? null : values [0];
			ApplyValue (CurrentValue);
			foreach (var listener in updateListeners.ToList ())
				listener.OnAnimationUpdate (this);
		}
	}
}
