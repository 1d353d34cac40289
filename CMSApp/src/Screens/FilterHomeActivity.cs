/*
 * Builds a list of filters that depends on the section type, each starting at its own "all" text.
 * Tapping a row opens a chooser, and the chosen value is written back into that filter. For
 * category and branch filters the chooser gets the names of lists loaded in the background, and a
 * chosen name is mapped back to its ContribId. Search starts from the all-defaults of
 * PutAllExtras, then overwrites them with the filters' values or ids.
 */
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;
using Velrivel.CMSApi;
using MobileCMS_DTO;
using MobileCMS_DTO.GenericObjects;
using MobileCMS_DTO.Helpers;
using MobileCMS_DTO.Objects;

namespace CMSApp
{
	/// <summary>
	/// Start page of a filtered search (lessons, events, jobs, catalogue). Each filter row opens
	/// GenericChooseActivity; "search" opens the results (ContentListActivity, or EventActivity
	/// for the event3 template) with the chosen values as extras, "all" where nothing was chosen.
	/// </summary>
	[Activity (Label = "FilterHomeActivity")]
	public class FilterHomeActivity : BaseVelrivelActivity
	{
		/// <summary>
		/// Key is both the intent extra name and the chooser's ChooseType. All is the default text
		/// that a chosen "all" entry maps back to. Id is only set for category and branch, when the
		/// chosen name matches a loaded item.
		/// </summary>
		class Filter
		{
			public string Key, Label, Value, Id, All;
		}

		/// <summary>
		/// Never null after OnCreate: it falls back to a new AppSection when there is no section.
		/// </summary>
		AppSection section;
		List<Filter> filters = new List<Filter> ();
		/// <summary>
		/// Filled when LoadContrib answers. Before that, or after a failed load, the chooser gets
		/// only the "all" entry, because Choose inserts it into an empty name list.
		/// </summary>
		List<Category> categories = new List<Category> ();
		List<Branch> branches = new List<Branch> ();
		ListView list;

		public FilterHomeActivity () : base ()
		{
		}

		/// <summary>
		/// The results with every filter on "all".
		/// </summary>
		public static Intent GetAllResultsIntent (Context context)
		{
			// Always the plain content list, whatever the section type.
			Intent intent = new Intent (context, typeof(ContentListActivity));
			PutAllExtras (context, intent);
			intent.PutExtra ("CustomTitle", "1");
			return intent;
		}

		static void PutAllExtras (Context context, Intent intent)
		{
			// Most defaults are localized texts, but branch and schedule_id use the literal "all".
			// ShowResults sends branch in the same form, as an id or "all".
			string all = ResourceHelper.GetString (context, Resource.String.all);
			intent.PutExtra ("day", ResourceHelper.GetString (context, Resource.String.all_days));
			intent.PutExtra ("training", ResourceHelper.GetString (context, Resource.String.all_lessons));
			intent.PutExtra ("category", all);
			intent.PutExtra ("month", all);
			intent.PutExtra ("function", all);
			intent.PutExtra ("region", all);
			intent.PutExtra ("branch", "all");
			intent.PutExtra ("schedule_id", "all");
		}

		public override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
			SetView (Resource.Layout.filtermenu);
			section = Section ?? new AppSection ();
			FindViewById<TextView> (Resource.Id.textTitle).Text = Intent.GetStringExtra ("Title");
			FindViewById<TextView> (Resource.Id.textIntro).Text = Intent.GetStringExtra ("Description");

			string all = GetString (Resource.String.all);
			// FilterList gets day, category and optionally branch; EventList gets month and
			// category; JobList gets category; any other type gets one category filter.
			if (section.SectionType == ContentType.FilterList) {
				Add ("day", Resource.String.lessons_day, GetString (Resource.String.all_days));
				Add ("category", Resource.String.lessons_category, all);
				if (Configuration.I.GetValue_Bool ("ShowLessonBranch"))
					Add ("branch", Resource.String.lessons_branch, all);
			} else if (section.SectionType == ContentType.EventList) {
				Add ("month", Resource.String.lessons_month, all);
				Add ("category", Resource.String.jobs_category, all);
			} else if (section.SectionType == ContentType.JobList) {
				Add ("category", Resource.String.jobs_category, all);
			} else {
				Add ("category", Resource.String.lessons_category, all);
			}

			list = FindViewById<ListView> (Resource.Id.listFilters);
			// Indexing filters by position works because Refresh builds the adapter from this same
			// list, in the same order.
			list.ItemClick += (sender, e) => Choose (filters [e.Position]);
			Refresh ();
			FindViewById<Button> (Resource.Id.btnSearch).Click += (sender, e) => ShowResults ();

			// Only the lists some filter needs are fetched.
			if (filters.Any (f => f.Key == "category"))
				BranchChooseActivity.LoadContrib<Category> (ContentType.Category, loaded => categories = loaded);
			if (filters.Any (f => f.Key == "branch"))
				BranchChooseActivity.LoadContrib<Branch> (ContentType.Branch, loaded => branches = loaded);
		}

		void Add (string key, int label, string all)
		{
			filters.Add (new Filter { Key = key, Label = GetString (label), Value = all, All = all });
		}

		void Refresh ()
		{
			// The first row shows its label; every other row shows its current value.
			list.Adapter = new GenericListAdapter<Filter> (BaseAsActivity, filters, Resource.Layout.filter1_listitem,
				(f, index, tv) => tv.Text = index == 0 ? f.Label : f.Value);
		}

		void Choose (Filter filter)
		{
			Intent intent = new Intent (Base, typeof(GenericChooseActivity));
			intent.PutExtra ("ChooseType", filter.Key);
			intent.PutExtra ("CustomTitle", "1");
			List<string> names = null;
			if (filter.Key == "category")
				names = categories.Select (c => c.Name).ToList ();
			if (filter.Key == "branch")
				names = branches.Select (b => b.Name).ToList ();
			if (names != null) {
				names.Insert (0, GetString (Resource.String.all));
				intent.PutExtra ("Data", ObjectSerializer.SerializeObject (names));
			}
			// The request code is the row index plus one. OnActivityResult accepts only
			// 1..filters.Count and subtracts one to find the row.
			StartActivityForResult (intent, filters.IndexOf (filter) + 1);
		}

		public override void OnActivityResult (int requestCode, int resultCode, Intent data)
		{
			base.OnActivityResult (requestCode, resultCode, data);
			// Results without data, or with a request code outside the filter range, are ignored.
			if (data == null || requestCode < 1 || requestCode > filters.Count)
				return;
			Filter filter = filters [requestCode - 1];
			filter.Value = data.GetStringExtra ("SelectedValue");
			// The picker's first entry ("Alle maanden", "Alle dagen", "Alle") is the untouched default.
			if (filter.Value == GetString (Resource.String.calendar_month) || filter.Value == GetString (Resource.String.calendar_day) || filter.Value == GetString (Resource.String.all))
				filter.Value = filter.All;
			// Id is cleared, then looked up again by name. When two items share a name the first
			// one's id wins, and "all" or an unknown name leaves it null.
			filter.Id = null;
			if (filter.Key == "category")
				filter.Id = categories.Where (c => c.Name == filter.Value).Select (c => c.ContribId.ToString ()).FirstOrDefault ();
			if (filter.Key == "branch")
				filter.Id = branches.Where (b => b.Name == filter.Value).Select (b => b.ContribId.ToString ()).FirstOrDefault ();
			Refresh ();
		}

		void ShowResults ()
		{
			// Only an EventList section with the event3 template opens EventActivity.
			bool events = section.SectionType == ContentType.EventList && section.DesignTemplate == "event3";
			// The catalogue list (plain content list) filters by category id.
			bool catalogue = section.SectionType != ContentType.FilterList && section.SectionType != ContentType.EventList && section.SectionType != ContentType.JobList;
			Intent intent = new Intent (Base, events ? typeof(EventActivity) : typeof(ContentListActivity));
			PutAllExtras (Base, intent);
			foreach (Filter f in filters) {
				// Branch sends its id, or "all" when none matched. The other keys send the
				// displayed value, e.g. day "Maandag".
				intent.PutExtra (f.Key, f.Key == "branch" ? (f.Id ?? "all") : f.Value);
				// When a category matched, for example "Shoes" with id 12, category_id becomes 12;
				// for the catalogue, category also becomes 12 instead of the name.
				if (f.Key == "category" && f.Id != null) {
					intent.PutExtra ("category_id", f.Id);
					if (catalogue)
						intent.PutExtra ("category", f.Id);
				}
			}
			// For a catalogue search with no id chosen, category is removed, so the localized
			// "all" text set by PutAllExtras is not passed on.
			if (catalogue && filters.All (f => f.Id == null))
				intent.RemoveExtra ("category");
			intent.PutExtra ("SectionId", section.Id);
			intent.PutExtra ("AppSection", ObjectSerializer.SerializeObject (section));
			intent.PutExtra ("CustomTitle", "1");
			StartActivity (intent);
		}
	}
}
