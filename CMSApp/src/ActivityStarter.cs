using System;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Util;
using Android.Views;
using Velrivel.CMSApi;

namespace CMSApp {
	public class ActivityStarter {
		private Activity context;

		/// <summary>
		/// Initializes a new instance of the <see cref="CMSApp.ActivityStarter"/> class.
		/// 
		/// This class is a simple wrapper to determine if the target should be opened inside an other window, or simply start in the current window
		/// 
		/// </summary>
		/// <param name="context">Context.</param>
		public ActivityStarter (Activity context) {
			this.context = context;
		}

		/// <summary>
		/// Determines if it is a fragment
		/// </summary>
		/// <returns><c>true</c> if it is a fragment; otherwise, <c>false</c>.</returns>
		/// <param name="type">Type.</param>
		private bool IsFragment(Type type) {
			// Walks the base-type chain so any subclass of the support Fragment counts, not just
			// the exact type.
			while (type != null) {
				if (type == typeof(Android.Support.V4.App.Fragment)) {
					return true;
				}
				type = type.BaseType;
			}
			return false;
		}

		/// <summary>
		/// Starts the activity.
		/// </summary>
		/// <param name="intent">Intent.</param>
		public void StartActivity(Intent intent) {
			//We should create a new window, if the target is a fragment, as android crashes otherwise, when starting an activity.
			Console.WriteLine ("Starting activity (trough helper): " + intent.Component.ClassName);
			String classname = intent.Component.ClassName;
			//the cmsapp_android project overrides the std CMSApp implementation, so everything has still to start with CMSApp
			if (classname.ToLower ().IndexOf ("cmsapp") == 0) {
				classname = "CMSApp" + classname.Substring ("cmsapp".Length);
			}
			Type type = Utils.GetType (classname);
			if (IsFragment (type)) {
				StartFragmentInNewWindow (intent, type);
			} else {
				context.StartActivity (intent);
			}
		}

		/// <summary>
		/// Starts the fragment in new window.
		/// </summary>
		/// <param name="intent">Intent.</param>
		/// <param name="FragmentType">Fragment type.</param>
		private void StartFragmentInNewWindow(Intent intent, Type FragmentType) {
			Intent i = new Intent (context, typeof(BaseFragmentActivity));
			// Copies all extras from the original intent so the hosted fragment receives the same
			// arguments.
			i.ReplaceExtras (intent);
			// The host activity gets the fragment type by its assembly-qualified name, since a
			// Type cannot be put in an intent extra.
			i.PutExtra ("FragmentType", FragmentType.AssemblyQualifiedName);
			context.StartActivity (i);
		}
	}
}
