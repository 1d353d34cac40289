/*
 * Shows content items from the CMS as coloured markers on a Google map, with an optional search
 * bar and a tag filter dialog. Init resolves the app section, builds the search bar, attaches or
 * reuses a map fragment and prepares the filter button. When the fragment creates its view it
 * calls back into SetupMapIfNeeded, which wires map events and fetches items from one of two web
 * services. Each result lands in listItems, and search or filter choices then rebuild the markers
 * through SetItems or PutMarkers. markerObjects links each marker id to an index in listItems, so
 * a tapped info window can open the matching item.
 */
using System;
using System.Collections.Generic;
using System.Json;
using System.Linq;
using ZXing.Mobile;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Locations;
using Android.OS;
using Android.Runtime;
using Android.Telephony;
using Android.Util;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using ZXing;

using MobileCMS_DTO;
using MobileCMS_DTO.Objects;
using Velrivel.CMSApi;
using Android.Content.PM;
using Android.Support.V4.Content;
using Manifest = Android.Manifest;
using Android.Support.V4.App;
using Velrivel.Core.Droid.Helpers;

using Android.Support.V7.Widget;
using Android.Support.V4.Widget;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.Views.InputMethods;
using Android.Support.V4.Widget;
using Fragment = Android.Support.V4.App.Fragment;
using OFragmentTransaction = Android.App.FragmentTransaction;
using Android.Locations;
using Java.IO;
using Android.Util;
using Android.Speech.Tts;
using Java.Util;

namespace CMSApp
{
	[Activity (Label = "MapViewActivity")]			
	public class MapViewActivity : BaseVelrivelActivity, ILocationListener
	{
		/// <summary>
		/// Assigned only when the my-location button is clicked, to check whether the GPS provider
		/// is on.
		/// </summary>
		LocationManager locMgr;
		private GoogleMap _map;
		private MapUserFragment _mapFragment;
		/// <summary>
		/// The full, title-sorted list from the last service response; search, the filter dialog
		/// and marker-to-item lookups all index into this list, never into a filtered subset.
		/// </summary>
		List<ContentObject> listItems = new List<ContentObject>();
		/// <summary>
		/// Pairs each marker id with an index into listItems; it is created in SetupMapIfNeeded, so
		/// PutMarkers relies on that method having run first.
		/// </summary>
		List<MarkerObject> markerObjects;

		Android.Support.V7.Widget.SearchView SearchView;
		EditText SearchTextView;

		const int RequestLocationId = 0;
		readonly string[] PermissionsLocation =
		{
			Manifest.Permission.AccessFineLocation
		};


		private static readonly LatLng Passchendaele = new LatLng(50.897778, 3.013333);
		private static readonly LatLng VimyRidge = new LatLng(50.379444, 2.773611);

		/// <summary>
		/// Resolved in Init from the "SectionId" intent extra and read later for the search-bar
		/// switch, the default map centre (Data1) and the section id sent to the service and to
		/// detail screens.
		/// </summary>
		AppSection AppSection
		{
			get;
			set;
		}

		public override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);

			SetView (Resource.Layout.MapView);
			Init ();
		}

		//Enable user location once the permission is granted
		public override void OnRequestPermissionsResult(int requestCode, string[] permissions, Android.Content.PM.Permission[] grantResults)
		{
			// Looks at the current permission state instead of requestCode or grantResults, so any
			// permission result turns on the location layer once fine location is held.
			if (this.Activity.CheckSelfPermission(Manifest.Permission.AccessFineLocation) == Android.Content.PM.Permission.Granted)
			{
				_map.MyLocationEnabled = true;
			}
		}

		public void Init()
		{
		    // Must run before LoadSearchbar, which reads AppSection.ContentSpecificValue.
		    AppSection = Velrivel.CMSApi.Configuration.I.GetAppSection(this.Intent.GetStringExtra("SectionId"));

			LoadSearchbar ();
			InitMapFragment ();
			LoadFilterButton ();
		}

		private void EnableFilterButton()
		{
		    // Called from SetItems once items have arrived, turning the greyed, disabled button
		    // from LoadFilterButton into a usable one.
		    if (Velrivel.CMSApi.Configuration.I.GetValue("LocationPropertyFilter") == "1")
		    {
		        Button filterbtn = FindViewById<Button>(Resource.Id.filterBtn);
		        filterbtn.Enabled = true;
		        ButtonStyles.SetStyle_DefaultButton(filterbtn);
		    }
		}

		/// <summary>
		/// One entry in the filter dialog: Tag is the label shown, TagLowercase is the key that
		/// groups tags regardless of case, and Items holds the content objects carrying that tag.
		/// </summary>
		class FilterItem
		{
			public FilterItem(string Tag)
			{
				this.Tag = Tag;
				this.TagLowercase = Tag.ToLowerInvariant();
				this.Items = new List<ContentObject>();
			}

			public string Tag { get; set; }

			public string TagLowercase { get; set; }

			public List<ContentObject> Items { get; set; }
		}

		public static List<String> GetDefaultTagsTelbeRex()
		{
			// Facilities listed in the "In elke TelbeRex" dialog; RemoveDefaultTagsTelbeRex also
			// strips these from per-location tag lists.
			List<string> list = new List<string>();
			list.Add("Kracht apparatuur");
			list.Add("Cardio apparatuur");
			list.Add("Fitnessbegeleiding");
			list.Add("Groepslessen met instructeur");
			list.Add("Circuittraining");
			list.Add("Virtual Spinning");
			list.Add("Functionele zone");
			list.Add("Kleedkamers");
			list.Add("Kluisjes");
			list.Add("Yanga Sports Water");
			list.Add("Koffiecorner");
			list.Add("Gratis trainingsschema's");
			list.Add("Airconditioning");
			list.Add("Douches");
			list.Add("Inloopspreekuur voedingsdeskundige");
			list.Add("Inloopspreekuur fysiotherapeut");
			list.Add("Zonnebank");
			return list;
		}

		//Ordering
		public static List<String> GetOrderListTelbeRex()
		{
			// Sets the display order for the remaining tags; RemoveDefaultTagsTelbeRex sorts by
			// each tag's position here.
			List<string> list = new List<string>();
			list.Add("Gratis parkeren");
			list.Add("MilaTo");
			list.Add("Bootcamp");
			list.Add("Sauna");
			list.Add("Infrarood sauna");
			list.Add("Stoombad");
			list.Add("Personal Coach");
			list.Add("YorBody Fysiotherapie");
			list.Add("Powerplate");
			list.Add("Synergy 360");
			list.Add("Kirchhof Fysio");
			list.Add("Fysiotherapie Spaarneboog");
			list.Add("Accupunctuur en Tuina therapie");
			list.Add("Stenia Fysiotherapie");
			list.Add("Squash");
			return list;
		}

		//Remove default tags from list
		public static List<String> RemoveDefaultTagsTelbeRex(List<string> list)
		{
			// Matching ignores case and all spaces, so a source tag "kleed kamers" is treated as
			// "Kleedkamers" and removed. Matches are collected first and removed in a second loop
			// so the list is not changed while it is being enumerated.
			List<string> tagsToRemove = new List<string>();
			List<string> defaultTags = GetDefaultTagsTelbeRex();
			foreach (var item in list)
			{
				var tag = defaultTags.Find(s => 
					s.ToLower().Replace(" ", string.Empty).Trim().Equals(item.Replace(" ", string.Empty).ToLower().Trim()));

				if (tag != null)
				{
					tagsToRemove.Add(tag);
				}
			}

			// Afterwards the remaining tags are sorted by their index in GetOrderListTelbeRex.
			// Unknown tags get -1 and go first, and OrderBy is stable: ["Squash","Sauna","Zumba"]
			// gets keys 14, 3, -1 and becomes ["Zumba","Sauna","Squash"]. The list passed in is
			// also changed by RemoveAll.
			foreach (var it in tagsToRemove)
			{
				list.RemoveAll(s => s.ToLower().Replace(" ", string.Empty).Trim().Equals(it.Replace(" ", string.Empty).ToLower().Trim()));
			}

			//Reorder the result on the settings sheet:
			list = list.OrderBy(i => GetOrderListTelbeRex().IndexOf(i)).ToList(); 
			return list;
		}

		/// <summary>
		/// Cell renderer for the facilities dialog: a cell whose value is the literal "TitleTag"
		/// gets heading style (bold, 20, app colour 1); any other value is shown as is in normal
		/// style, size 14, app colour 6.
		/// </summary>
		private void UpdateTelbeRexFacilitiesCell(string obj, int textViewIndex, TextView textView)
		{
			if (obj == "TitleTag")
			{
				textView.Text = "In elke TelbeRex";
				textView.SetTextColor(Utils.GetAppColor1());
				textView.SetTypeface(null, TypefaceStyle.Bold);
				textView.TextSize = 20;
			}
			else
			{
				textView.Text = obj;
				textView.SetTextColor(Utils.GetAppColor6());
				textView.SetTypeface(null, TypefaceStyle.Normal);
				textView.TextSize = 14;
			}
		}

		/// <summary>
		/// The button is added visible but disabled and greyed, and stays that way until the first
		/// items are loaded.
		/// </summary>
		private void LoadFilterButton()
		{
		    if (Velrivel.CMSApi.Configuration.I.GetValue("LocationPropertyFilter") == "1")
		    {
		        FindViewById<Button>(Resource.Id.filterBtn).Visibility = ViewStates.Visible;
		        Button filterbtn = FindViewById<Button>(Resource.Id.filterBtn);
		        filterbtn.Enabled = false;
		        filterbtn.Visibility = ViewStates.Visible;
		        ButtonStyles.SetStyle_GreyedButtonB(filterbtn);

		        filterbtn.Click += ((sender, e) =>
		        {
		            // In these two apps a tap first shows the default facilities in a
		            // non-selectable list; the dialog's positive button then opens the tag filter.
		            // Other apps go straight to the filter.
		            if (Velrivel.CMSApi.Configuration.I.GetValue("TelbeRexApp") == "1" || Velrivel.CMSApi.Configuration.I.GetValue("LannoVexApp") == "1")
		            {
		                AlertDialog.Builder builder = new AlertDialog.Builder(this.Base);

		                builder.SetPositiveButton(GetString(Resource.String.FilterBtn), (dialogSender, dialogClickEventArgs) =>
		                {
		                    ShowTagsFilterPopup();
		                });

		                List<string> items = new List<string>();
		                foreach (string item in GetDefaultTagsTelbeRex())
		                {
		                    items.Add(" - " + item);
		                }

		                builder.SetTitle("In elke TelbeRex");
		                ListView listView = new ListView(this.Base);
		                listView.ChoiceMode = ChoiceMode.None;
		                listView.Adapter = new GenericListAdapter<string>(BaseAsActivity, items, UpdateTelbeRexFacilitiesCell, Resource.Layout.ListTextCell);
		                listView.Selector = new ColorDrawable(Color.Argb(0, 0, 0, 0));
		                listView.DividerHeight = 0;
		                builder.SetView(listView);
		                AlertDialog dialog = builder.Create();
		                dialog.Show();

		                DialogStyles.StyleDialog(dialog);
		            }
		            else
		            {
		                ShowTagsFilterPopup();
		            }
		        });
		    }
		}

		/// <summary>
		/// Groups listItems by the tags in each item's Val8 (semicolon-separated) and shows one
		/// dialog entry per distinct tag, with a "show all" entry first. Picking an entry redraws
		/// the markers for that tag's items and shows the tag on the filter button.
		/// </summary>
		private void ShowTagsFilterPopup()
		{
			Button filterbtn = FindViewById<Button>(Resource.Id.filterBtn);
			FilterItem All = null;
			List<FilterItem> items = new List<FilterItem>();

			string AllText = GetString(Resource.String.ShowAll);

			if (Velrivel.CMSApi.Configuration.I.GetValue("TelbeRexApp") == "1" || Velrivel.CMSApi.Configuration.I.GetValue("LannoVexApp") == "1")
			{
				AllText = "Toon alle locaties";
			}

			All = new FilterItem(AllText);
			// The "all" entry shares the listItems reference instead of a copy.
			All.Items = listItems;

			foreach (ContentObject obj in listItems)
			{
				List<string> tags = new List<string>();

				if (obj.Val8 != null)
				{
					tags = obj.Val8.Split(';').ToList();
				}

				if (Velrivel.CMSApi.Configuration.I.GetValue("TelbeRexApp") == "1" || Velrivel.CMSApi.Configuration.I.GetValue("LannoVexApp") == "1")
				{
					// The two renames bring these source tags in line with the default-tag names,
					// so RemoveDefaultTagsTelbeRex can drop them.
					for (int i = 0; i < tags.Count; i++)
					{
						var tag = tags[i];
						if (tag.ToLower().Equals("gratis douches"))
						{
							tags[i] = "Douches";
						}

						if (tag.ToLower().Equals("trainingsschema's"))
						{
							tags[i] = "Gratis trainingsschema's";
						}
					}

					//TelbeRex Hide default tags
					if (Velrivel.CMSApi.Configuration.I.GetValue("TelbeRexApp") == "1")
					{
						tags = RemoveDefaultTagsTelbeRex(tags);
					}
				}
			
				
				foreach (string str in tags)
				{
					// Tags are trimmed and grouped case-insensitively, and the first spelling seen
					// becomes the label: "Sauna" and " sauna" end up in one entry labelled
					// "Sauna".
					FilterItem filterItem = new FilterItem(str.Trim());
					FilterItem fi = items.Find(f => f.TagLowercase == filterItem.TagLowercase);
					if (fi == null)
					{
						fi = filterItem;
						items.Add(fi);
					}

					fi.Items.Add(obj);
				}
			}

			// Sorting happens before "all" is inserted, so "all" always stays at index 0.
			items = items.OrderBy(v => v.TagLowercase).ToList();
			items.Insert(0, All);

			// Empty tags come from empty segments in Val8, such as the trailing one in "Sauna;".
			// Only the first empty entry is removed, and it is removed from items itself so the
			// dialog indexes still line up with items.
			var delItem = items.Find(v => string.IsNullOrEmpty(v.Tag));
			if (delItem != null)
			{
				items.Remove(delItem);
			}

			List<string> tagList = new List<string>();
			for (int i = 0; i < items.Count; i++)
			{
				tagList.Add(items[i].Tag);
			}

			//Dialog
			AlertDialog.Builder builder = new AlertDialog.Builder(this.Base);
			builder.SetTitle(GetString(Resource.String.FilterBtn));

			builder.SetNeutralButton(GetString(Resource.String.Cancel), (dialogSender, dialogClickEventArgs) => { return; });

			builder.SetItems(tagList.ToArray(), (s, ev) =>
			{
				// ev.Which is the clicked position in tagList, which was built from items in the
				// same order.
				FilterItem item = items[ev.Which];
				if (item != null)
				{
					PutMarkers(item.Items);
					string allString = GetString(Resource.String.FilterBtn);
					// Picking "all" puts the button's default label back; any other tag shows the
					// Filter string followed by the tag.
					if (item.Tag != AllText)
					{
						filterbtn.Text = GetString(Resource.String.Filter) + " " + item.Tag;
					}
					else
					{
						filterbtn.Text = GetString(Resource.String.FilterBtn);
					}
				}
				else
				{
					PutMarkers(listItems);
				}
			});

			AlertDialog d = builder.Create();
			d.Show();

			DialogStyles.StyleDialog(d);
		}

		private void LoadSearchbar()
		{
			// Both QueryTextSubmit and QueryTextChange call Search, so markers are filtered again
			// on every keystroke, not only on submit.
			if (Velrivel.CMSApi.Configuration.I.GetValue_Bool("ShowListSearchBar") || Velrivel.CMSApi.Configuration.I.GetValue_Bool("ShowSearchBar") || (int)AppSection.ContentSpecificValue == 90000 || (int)AppSection.ContentSpecificValue == 90010)
			{
				//Search text
				FindViewById<LinearLayout>(Resource.Id.serverListSearchbarLL).Visibility = ViewStates.Visible;

				SearchView = FindViewById<Android.Support.V7.Widget.SearchView>(Resource.Id.serverListSearchbar);
				// The text field inside the support SearchView is looked up by its internal id so
				// its colour can be set and the keyboard hidden from its window token later.
				SearchTextView = (EditText)SearchView.FindViewById(Resource.Id.search_src_text);

				//Search text color
				this.SearchTextView.SetTextColor(Helper.GetColorForString(Configuration.I.GetValue("AppColor6")));

				SearchView.QueryTextSubmit += (sender, e) =>
				{
					Search(e.Query);
				};

				SearchView.QueryTextChange += (sender, e) =>
				{
					Search(e.NewText);
				};
			}
		}

		private void InitMapFragment ()
		{
			//Get the mapfragment if there is already an instance
			_mapFragment = ((FragmentActivity)ParentFragmentActivity).SupportFragmentManager.FindFragmentByTag ("map") as MapUserFragment;

			//Create a new fragment
			if (_mapFragment == null)
			{
				//Create mapfragment object
				Android.Support.V4.App.FragmentTransaction ft = ((FragmentActivity)ParentFragmentActivity).SupportFragmentManager.BeginTransaction();
				_mapFragment = new MapUserFragment();
				_mapFragment.Act = this;

				//add fragment to view
				ft.Add(Resource.Id.FragContainer,_mapFragment, "map");
				ft.Commit();
				// Also recorded in the parent's FragStack with the same container, fragment and
				// tag as the transaction.
				ParentFragmentActivity.FragStack.Add(new BaseFragmentActivity.FragItem(Resource.Id.FragContainer,_mapFragment, "map", false));
			}
			else
				_mapFragment.Act = this;
		}

		/// <summary>
		/// Map fragment whose OnCreateView sets up the map's UI and then starts data loading
		/// through Act.SetupMapIfNeeded, so Act must be set before the view is created.
		/// </summary>
		public class MapUserFragment : SupportMapFragment
		{
			public MapViewActivity Act;

			//create users objects
			public override Android.Views.View OnCreateView (Android.Views.LayoutInflater arg0, Android.Views.ViewGroup arg1, Bundle arg2)
			{
				Android.Views.View view = base.OnCreateView (arg0, arg1, arg2);

				//Set map type
				Map.MapType = GoogleMap.MapTypeNormal;
				Map.UiSettings.ZoomControlsEnabled = false;
				Map.UiSettings.CompassEnabled = true;

				Act.SetupMapIfNeeded ();

				//Return the orginal view
				return view;
			}
		}

		/// <summary>
		/// Hides the keyboard on resume if the search bar exists.
		/// </summary>
		public override void OnResume ()
		{
			base.OnResume ();

			//Hide keyboard
			if (SearchTextView != null)
			{
				InputMethodManager imm = (InputMethodManager)this.Base.GetSystemService(Context.InputMethodService);
				imm.HideSoftInputFromWindow(SearchTextView.WindowToken, 0);
			}
		}

		private void AutoZoom(List<LatLng> Points)
		{
			// A single point gives a bounding box with no area, so it gets a fixed zoom of 12.4
			// centred on it instead. Callers pass at least one point.
			if (Points.Count == 1)
			{
				//Set zoom
				CameraPosition.Builder builder = new CameraPosition.Builder();
				builder.Target(Points[0]);

				builder.Zoom(12.4f);
				_map.MoveCamera(CameraUpdateFactory.NewCameraPosition(builder.Build()));
			} 
			else
			{
				//Set zoom
				int padding = (int)(base.Resources.DisplayMetrics.Density * 100);

				double minLat = double.MaxValue;
				double minLon = double.MaxValue;
				double maxLat = double.MinValue;
				double maxLon = double.MinValue;

				// Builds the smallest latitude/longitude box around all points; the camera fits
				// that box with the padding.
				foreach(LatLng point in Points)
				{
					if(point.Latitude < minLat)
						minLat = point.Latitude;
					if(point.Longitude < minLon)
						minLon = point.Longitude;
					if(point.Latitude > maxLat)
						maxLat = point.Latitude;
					if(point.Longitude > maxLon)
						maxLon = point.Longitude;
				}

				_map.MoveCamera (CameraUpdateFactory.NewLatLngBounds(new LatLngBounds(new LatLng(minLat, minLon), new LatLng(maxLat, maxLon)), padding));
			}
		}

		private void SetNonAutoZoom()
		{
			//Default center
			LatLng center = new LatLng (51.55639, 5.005316);

			// Data1 is read as "lat,lon" with invariant culture, for example "52.37,4.89"; with no
			// Data1 the hard-coded centre is used.
			if (!string.IsNullOrEmpty (AppSection.Data1))
			{
				string[] centerCoordinates = AppSection.Data1.Split (',');
				center = new LatLng (Convert.ToSingle (centerCoordinates [0], System.Globalization.CultureInfo.InvariantCulture), Convert.ToSingle (centerCoordinates [1], System.Globalization.CultureInfo.InvariantCulture));
			}

			//Set zoom
			string mapsZoomFactorAndroid = Configuration.I.GetValue ("MapsZoomFactorAndroid");

			// Zoom 6.4 unless MapsZoomFactorAndroid holds a number, which is parsed with invariant
			// culture, so "7.5" is used as 7.5.
			if (string.IsNullOrEmpty (mapsZoomFactorAndroid))
			{
				CameraUpdate cameraUpdate = CameraUpdateFactory.NewLatLngZoom (center, 6.4f);
				_map.MoveCamera (cameraUpdate);
			} 
			else
			{
				float zoomfactor = Convert.ToSingle (mapsZoomFactorAndroid, System.Globalization.CultureInfo.InvariantCulture);
				CameraUpdate cameraUpdate = CameraUpdateFactory.NewLatLngZoom (center, zoomfactor);
				_map.MoveCamera (cameraUpdate);
			}
		}

		private void SetItems(List<ContentObject> Items)
		{
			//Enable Filter button
			EnableFilterButton();
			PutMarkers(Items);
		}

		/// <summary>
		/// Redraws the map from Items: clears every marker, adds one per item that has parseable
		/// coordinates, and then moves the camera when auto zoom is on. Returns early if the
		/// fragment's map is not ready yet.
		/// </summary>
		private void PutMarkers(List<ContentObject> Items)
		{
			bool mapsAutoZoom = true;
			if (Velrivel.CMSApi.Configuration.I.GetValue ("MapsAutoZoom") == "0")
			{
				mapsAutoZoom = false;
			}

			//Get google map
			_map = _mapFragment.Map;

			//Return if it is still null
			if (_map == null)
				return;
			
			//Set map type
			_map.MapType = GoogleMap.MapTypeNormal;

			//Clear map
			_map.Clear();

			//Enable user location
			if (ContextCompat.CheckSelfPermission(this.Context, Manifest.Permission.AccessFineLocation) == Android.Content.PM.Permission.Granted)
			{
				_map.MyLocationEnabled = true;
			}

			//Add event
			_map.MyLocationButtonClick += ((sender, e) => 
				{
					// Only shows a warning when GPS is off; the map's own my-location behaviour
					// still runs.
					locMgr = Base.GetSystemService(Context.LocationService) as LocationManager;
					string provider = LocationManager.GpsProvider;
					if (!locMgr.IsProviderEnabled(provider))
					{
						Toast.MakeText(this.Context, GetString(Resource.String.GPSDisabledMessage), ToastLength.Long).Show();
					}
				});

			//Create marker objects
			List<LatLng> listPoints = new List<LatLng> ();
			// Link1 and Link2 hold latitude and longitude as invariant-culture text; an item whose
			// values fail to parse is skipped with no marker. Any other error for an item is also
			// swallowed so the rest still get markers.
			foreach (ContentObject co in Items)
			{
				try
				{
					double lat = 0;
					double lon = 0;

					try
					{
						lat = double.Parse (co.Link1, System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
						lon = double.Parse (co.Link2, System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
					}
					catch
					{
						continue;
					}

					//Vul hier de waarden in
					MarkerOptions markerOptions = new MarkerOptions();

					// The marker hue is taken from the app's primary colour, so all markers look
					// the same.
					BitmapDescriptor bitmapDescriptor = BitmapDescriptorFactory.DefaultMarker(Helper.GetHueForColorString(Configuration.I.GetValue("AppColor1")));
					markerOptions.InvokeIcon(bitmapDescriptor);

					markerOptions.SetPosition(new LatLng(lat, lon));
					listPoints.Add(new LatLng(lat, lon));

					if (Velrivel.CMSApi.Configuration.I.GetValue("TelbeRexApp") == "1" || Velrivel.CMSApi.Configuration.I.GetValue("LannoVexApp") == "1")
					{
						// The snippet in brackets is Val1 in these two apps and Val3 elsewhere;
						// the trailing ">" is part of the title text.
						markerOptions.SetTitle (co.Title + " (" + co.Val1 + ") >");
					} 
					else
					{
						markerOptions.SetTitle (co.Title + " (" + co.Val3 + ") >");
					}


					Marker m = _map.AddMarker(markerOptions);

					MarkerObject markerObject = new MarkerObject();

					// The index comes from the full listItems, not from Items, so a marker drawn
					// for a search or filter result still points at the right item when its info
					// window is clicked.
					markerObject.IndexId = listItems.IndexOf(co);
					markerObject.MarkerId = m.Id;

					markerObjects.Add(markerObject);
				}
				catch { }
			}

			if (mapsAutoZoom)
			{
				// With no valid coordinates there is nothing to fit, so the configured or default
				// centre is used.
				if (listPoints.Count != 0)
				{
					AutoZoom(listPoints);
				}
				else
				{
					SetNonAutoZoom();
				}
			}

			// Runs the fragment's save and restore hooks with a new, empty bundle once the markers
			// are in place.
			Bundle bundle = new Bundle ();
			_mapFragment.OnSaveInstanceState (bundle);
			_mapFragment.OnViewStateRestored (bundle);
		}

		/// <summary>
		/// Does its work only while _map is still null, so the event handlers and the data request
		/// are set up once per activity. If the fragment's map is not ready, nothing happens.
		/// </summary>
		private void SetupMapIfNeeded()
		{
			bool mapsAutoZoom = true;
			if (Velrivel.CMSApi.Configuration.I.GetValue ("MapsAutoZoom") == "0")
			{
				mapsAutoZoom = false;
			}

			if (_map == null)
			{
				//Get google map
				_map = _mapFragment.Map;

				//Return if it is still null
				if (_map != null)
				{
					//Set default position
					CameraUpdate cameraUpdate = CameraUpdateFactory.NewLatLngZoom (new LatLng (49.3737889, 8.4332982), 4);
					// Starts with a wide view at zoom 4 until results arrive and set the final
					// camera.
					_map.MoveCamera (cameraUpdate);

					// Must exist before PutMarkers runs, because PutMarkers adds to it.
					markerObjects = new List<MarkerObject>();

					//Open user item list
					_map.InfoWindowClick += ((sender, e) =>
						{
							//Hide keyboard
							if (SearchTextView != null)
							{
								InputMethodManager imm = (InputMethodManager)this.Base.GetSystemService(Context.InputMethodService);
								imm.HideSoftInputFromWindow(SearchTextView.WindowToken, 0);
							}

							//Get content object
							MarkerObject markerObject = markerObjects.Find(m => m.MarkerId.Equals(e.Marker.Id));
							ContentObject item = listItems[markerObject.IndexId];
							// The chosen item is handed to the next screen through the shared
							// configuration, not through the intent.
							Configuration.I.CurrentContentObject = item;

							// API level 3 and up opens the contact screen; lower levels open the
							// generic content detail screen.
							if (Velrivel.CMSApi.Configuration.I.AppConfig.ApiLevel >= 3)
							{
								//start intent
								Intent intent = new Intent (Base, typeof(ContactActivity));
								intent.PutExtra ("SectionId", AppSection.Id);
								intent.PutExtra ("CustomTitle", "1");
								StartActivity_ForceNewWindow (intent);
							} 
							else
							{
								//start intent
								Intent intent = new Intent (Base, typeof(ContentDetailActivity));
								intent.PutExtra ("SectionId", AppSection.Id);
								intent.PutExtra ("CustomTitle", "1");
								StartActivity_ForceNewWindow (intent);
							}
						});

					//Hide keyboard
					_map.MapClick += ((sender, e) =>
						{
							//Hide keyboard
							if (SearchTextView != null)
							{
								InputMethodManager imm = (InputMethodManager)this.Base.GetSystemService(Context.InputMethodService);
								imm.HideSoftInputFromWindow(SearchTextView.WindowToken, 0);
							}
						});

					//Address parsing
					Geocoder coder = new Geocoder(this.Base, new Locale("nl"));

					//Get items
					if (!string.IsNullOrEmpty(this.Intent.GetStringExtra("category")))
					{
						//Get webserice
						MobileCMSServiceReference.MobileCMSServiceClient wsWCF = Helper.GetWcfService();
						// Used when the intent carries a "category"; this service wraps its items
						// in ContentItems, while the other path returns the array directly. Both
						// paths handle the result the same way.
						wsWCF.GetContentItemsCompleted += (sender, args) =>
						{
							// The completion event may arrive after the activity has gone, so it
							// returns without touching views.
							if (this.Base == null || this == null) return;

							// An error and a null result both show the network error text, and the
							// markers stay as they were.
							if (args.Error != null)
							{
								Utils.LogErrorMessage(args.Error);

								this.RunOnUiThread(() =>
									{
										TextView tv = FindViewById<TextView>(Resource.Id.noResultsTextView);
										if (tv != null)
										{
											tv.Text = GetString(Resource.String.NetworkError);
										}
									});
								return;
							}

							//Result is empty list
							if (args.Result == null)
							{
								this.RunOnUiThread(() =>
									{
										TextView tv = FindViewById<TextView>(Resource.Id.noResultsTextView);
										if (tv != null)
										{
											tv.Text = GetString(Resource.String.NetworkError);
										}
									});
								return;
							}

							//Insert into list			
							List<MobileCMSServiceReference.Content> input_items = args.Result.ContentItems.ToList();

							// Each item's ContentObject payload is deserialized into a
							// ContentObject, and the list replaces listItems entirely before it is
							// sorted by title.
							listItems = new List<ContentObject>();
							foreach (MobileCMSServiceReference.Content co in input_items)
							{
								listItems.Add (MobileCMS_DTO.Helpers.ObjectSerializer.DeserializeObject<ContentObject>(co.ContentObject));
							}

							//Sort by title
							listItems = listItems.OrderBy (it => it.Title).ToList();

							//Runn on UI thread
							this.RunOnUiThread(() =>
								{
									// Markers are drawn on the UI thread; SetItems also enables
									// the filter button.
									if(_map != null)
									{
										SetItems(listItems);
									}
								});

						};

						// The request is built from the section and the category extra.
						MobileCMSServiceReference.GetContentItemsRequest request = WebServiceHelper.WcfGetRequest_GetContentItems (Base, AppSection, Intent.GetStringExtra ("category"));
						wsWCF.GetContentItemsAsync (request);
					}
					else
					{
						//Get webserice
						Velrivel.CMSApi.MobileCMSWebservice.MobileCMSWebservice ws = Helper.GetWebService();
						// Used when there is no category; the request sends the section id plus
						// the selected branch's ContribId, or an empty string when no branch is
						// chosen.
						ws.GetContentItemsCompleted += (sender, args) =>
						{
							if (this.Base == null || this == null)
								return;

							if (args.Error != null)
							{
								Utils.LogErrorMessage(args.Error);

								this.RunOnUiThread(() =>
									{
										TextView tv = FindViewById<TextView>(Resource.Id.noResultsTextView);
										if (tv != null)
										{
											tv.Text = GetString(Resource.String.NetworkError);
										}
									});
								return;
							}

							//Result is empty list
							if (args.Result == null)
							{
								this.RunOnUiThread(() =>
									{
										TextView tv = FindViewById<TextView>(Resource.Id.noResultsTextView);
										if (tv != null)
										{
											tv.Text = GetString(Resource.String.NetworkError);
										}
									});
								return;
							}

							//Insert into list
							List<Velrivel.CMSApi.MobileCMSWebservice.Content> input_items = args.Result.ToList();

							listItems = new List<ContentObject>();
							foreach (Velrivel.CMSApi.MobileCMSWebservice.Content content in input_items)
							{
								listItems.Add (MobileCMS_DTO.Helpers.ObjectSerializer.DeserializeObject<ContentObject>(content.ContentObject));
							}

							//Sort by title
							listItems = listItems.OrderBy(it => it.Title).ToList();

							//Runn on UI thread
							this.RunOnUiThread(() =>
								{
									if(_map != null)
									{
										SetItems(listItems);
									}
								});
							
						};

						string branchParameter = string.Empty;
						if (Configuration.I.SelectedBranch != null) {
							branchParameter += Configuration.I.SelectedBranch.ContribId;
						}

						ws.GetContentItemsAsync (this.AppSection.Id, string.Empty + branchParameter);
					}

					//if autozoom is on, then set the autozoom not here, because we dont have the results yet
					if (!mapsAutoZoom)
					{
						// With auto zoom off, the camera is placed now from Data1 or the default
						// and is not changed when results arrive.
						SetNonAutoZoom ();
					}
				}
			}
		}
			
		/// <summary>
		/// Case-insensitive substring search over Title, Val6, Val7 and Body; for example "gym"
		/// matches a title "TelbeRex Gym". It redraws the markers with the matches and returns
		/// them. An empty query returns a copy of all of listItems.
		/// </summary>
		public List<ContentObject> Search(string searchText)
		{
			ListView listView = this.FindViewById<ListView>(Resource.Id.serverListView);

			searchText = searchText.ToLower ();

			List<ContentObject> result = new List<ContentObject> ();

			if (string.IsNullOrEmpty (searchText))
			{
				foreach (ContentObject obj in listItems)
				{
					result.Add (obj);
				}
			}
			else
			{
				result = listItems.FindAll (obj => 
					obj.Title.ToLower().Contains(searchText) || (obj.Val6 != null && obj.Val6.ToLower().Contains(searchText)) || (obj.Val7 != null && obj.Val7.ToLower().Contains(searchText)) ||
					(obj.Body != null && obj.Body.ToLower().Contains(searchText)));
			}

			//Zetten
			if (_map != null)
			{
				// SetItems is skipped until the map exists, but the matches are still returned.
				SetItems(result); 
			}

			return result;
		}

		/// <summary>
		/// Location updates are only written to the console; the provider callbacks below do
		/// nothing.
		/// </summary>
		public void OnLocationChanged(Android.Locations.Location location)
		{
			System.Console.WriteLine(location);
		}

		public void OnProviderDisabled(string provider)
		{
		}

		public void OnProviderEnabled(string provider)
		{
		}

		public void OnStatusChanged(string provider, [GeneratedEnum] Availability status, Bundle extras)
		{
		}
	}
}
