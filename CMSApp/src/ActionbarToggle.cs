/*
 * Drawer toggle tied to the activity's toolbarx toolbar that hides the soft keyboard at most once
 * per opening, when the drawer slides past halfway, and re-arms that when the drawer closes.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using Java.Lang;
using Android.Support.V7.App;
using Android.App;
using Velrivel.CMSApi;
using Android.Locations;
using Android.Provider;
using Android.Support.V7.Widget;
using Toolbar = Android.Support.V7.Widget.Toolbar;

namespace CMSApp
{
	internal class ActionbarToggle : Android.Support.V7.App.ActionBarDrawerToggle {

		Activity act;
		Android.Views.InputMethods.InputMethodManager InputManager;
		/// <summary>
		/// True while the keyboard may still need hiding in this drawer cycle; it is cleared after
		/// the first hide, so later slide events skip the call.
		/// </summary>
		bool KeyboardShown = true;

		public ActionbarToggle(Activity activity, Android.Support.V4.Widget.DrawerLayout draw, int DrawerImageRes, int openDrawerCon, int closeDrawerCon)
			: base(activity, draw, activity.FindViewById<Toolbar>(Resource.Id.toolbarx), openDrawerCon, closeDrawerCon)
		{
			act = activity;
			InputManager = (Android.Views.InputMethods.InputMethodManager)act.GetSystemService(Android.Content.Context.InputMethodService);
		}

		public override void OnDrawerSlide(View drawerView, float x)
		{
			base.OnDrawerSlide(drawerView, x);
			// The slide offset runs from 0 (closed) to 1 (open), so this fires once the drawer is
			// past the midpoint.
			if (x > 0.5 && KeyboardShown)
			{
				if(InputManager == null) { InputManager = (Android.Views.InputMethods.InputMethodManager)act.GetSystemService(Android.Content.Context.InputMethodService); }
				if(InputManager != null) {
					if(act.CurrentFocus != null) {
						InputManager.HideSoftInputFromWindow(act.CurrentFocus.WindowToken, 0);
					}
					KeyboardShown = false;
				}
			}
		}

		public override void OnDrawerClosed(View drawerView)
		{
			base.OnDrawerClosed(drawerView);
			KeyboardShown = true;
		}

	}


}
