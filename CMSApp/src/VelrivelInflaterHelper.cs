/*
 * Inflates Android layouts and rewrites them using runtime app configuration: color replacement
 * swaps backgrounds and text colors that equal one of six compiled app colors for configured ones,
 * and text replacement swaps texts that equal a named string resource for a configured value.
 * InflateAndApplyAppconfigColors applies only the color pass, while ApplyAppconfigToView applies
 * whichever passes the configuration enables. Both passes walk the view tree recursively with type
 * checks on the managed view types. AdaptView separately wraps a finished view in an optional
 * button bar, scroll view and side margins, in that order from inside to outside.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Android.Content;
using Android.App;
using Android.Graphics;
using Android.Widget;
using Android.Views;
using MobileCMS_DTO.Objects;
using Velrivel.CMSApi;



namespace CMSApp
{
	class VelrivelInflaterHelper
	{
		/// <summary>
		/// Resource keys whose lookup by name failed, kept for the life of the process so each
		/// missing key raises its warning toast only once, however many views are translated.
		/// </summary>
		private static List<string> StringKeysNotFound = new List<string>();


		public static View InflateAndApplyAppconfigColors(Activity activity, int layoutId)
		{
			return VelrivelInflaterHelper.InflateAndApplyAppconfigColors(activity, layoutId, null, false);
		}

		/// <summary>
		/// Only the color pass runs here, even when translation strings are configured; use
		/// InflateAndApplyAppconfig to get both passes.
		/// </summary>
		public static View InflateAndApplyAppconfigColors(Activity activity, int layoutId, ViewGroup Root, bool AttachToRoot)
		{
			View view = activity.LayoutInflater.Inflate(layoutId, Root, AttachToRoot);
			VelrivelInflaterHelper.CheckViewForChangedAppColors(activity, view);
			return view;
		}

		public static View InflateAndApplyAppconfig(Activity activity, int layoutId)
		{
			return VelrivelInflaterHelper.InflateAndApplyAppconfig(activity, layoutId, null, false);
		}

		public static View InflateAndApplyAppconfig(Activity activity, int layoutId, ViewGroup Root, bool AttachToRoot)
		{
			View view = activity.LayoutInflater.Inflate(layoutId, Root, AttachToRoot);
			return VelrivelInflaterHelper.ApplyAppconfigToView(activity, view);
		}

        public static View ApplyAppconfigToView(Context context, View view)
        {
            bool checkAppTheming = AppViewerHelper.HasReplacedColors();
            // Translation is enabled as soon as the configuration holds at least one key/value
            // pair.
            bool checkTextTranslation = ResourceHelper.GetAppconfigTranslationStrings().Count > 0;

            if (checkAppTheming || checkTextTranslation)
            {
                if (checkAppTheming)
                {
                    CheckViewForChangedAppColors(context, view);
                }
                if (checkTextTranslation)
                {
                    if (ResourceHelper.GetAppconfigTranslationStrings().Count > 0)
                    {
                        // Button derives from TextView, so this list already holds the buttons;
                        // the Button pass below looks up their text once more.
                        List<TextView> textviews = GetViews_Recursive_IncludeDerivatives<TextView>(view);
                        for (int i = 0; i < textviews.Count; i++)
                        {
                            TextView tv = textviews[i];
                            tv.Text = CheckString_ByTextValue(context, tv.Text);
                        }
                        List<Button> buttons = GetViews_Recursive_IncludeDerivatives<Button>(view);
                        for (int i = 0; i < buttons.Count; i++)
                        {
                            Button btn = buttons[i];
                            btn.Text = CheckString_ByTextValue(context, btn.Text);
                        }
                    }
                }
            }
            return view;
        }


        
        
        /// <summary>
        /// Returns the configured value for the first pair whose string resource, looked up by the
        /// pair's key, equals TextValue exactly; otherwise TextValue comes back unchanged. For
        /// example, with a pair ("save", "Bewaren") and a strings.xml entry save = "Opslaan", a
        /// view showing "Opslaan" gets "Bewaren", while "Opslaan " with a trailing space stays as
        /// it is.
        /// </summary>
        private static string CheckString_ByTextValue(Context activity, string TextValue)
		{
			List<KeyValue> StringReplacers = ResourceHelper.GetAppconfigTranslationStrings();
			foreach (KeyValue item in StringReplacers)
			{
                string TestValue = TextValue;
                var resid = activity.Resources.GetIdentifier(item.Key, "string", activity.PackageName);
                // GetIdentifier returns 0 when no string resource has this name, so the pair is
                // skipped and a warning is shown instead.
                if (resid <= 0)
                {
                    if (!StringKeysNotFound.Contains(item.Key))
                    {
                        StringKeysNotFound.Add(item.Key); //So show the warning only once                        
                        Toast.MakeText(activity, "String replace error: Kan de volgende string niet vinden in de strings.xml: '" + item.Key + "'", ToastLength.Long).Show();
                    }
                    continue;
                }
                else
                {
                    TestValue = activity.Resources.GetString(resid);
                }

                if (TestValue == TextValue)
                {
                    return item.Value;
                }                
            }
			return TextValue;
		}

        private static void CheckViewForChangedAppColors(Context activity, View view)
        {
            //Backgrounds                     
            if (AppViewerHelper.HasReplacedColors())
            {
                // Each pair maps a compiled app color, reduced to RGB, to its configured
                // replacement; keys are compared without alpha so colors that differ only in
                // transparency still match.
                List<KeyValuePair<int, int>> colorfromto = new List<KeyValuePair<int, int>>(); //Convert the colors                

                // Reads the six drawable color resources appcolor1 to appcolor6; for example a
                // compiled 0xFF336699 becomes the key 0x336699.
                for (int i = 0; i < 6; i++)
                {
                    int id = activity.Resources.GetIdentifier("appcolor" + (i + 1), "drawable", activity.PackageName);
                    colorfromto.Add(new KeyValuePair<int, int>(activity.Resources.GetColor(id).ToArgb() & 0x00ffffff, AppViewerHelper.GetColor(activity, id)));                    
                }
                

                ChangeAppColorsInViewRecursive(view, colorfromto);
            }
        }

        /// <summary>
        /// Recolors a view and, for view groups, all descendants depth first; when several pairs
        /// share a key, only the first pair in the list is applied.
        /// </summary>
        private static void ChangeAppColorsInViewRecursive(View v, List<KeyValuePair<int, int>> ColorFromToList)
        {
            if (v.Background != null)
            {
                int col = 0;
                int origCol = 0;
                // Only plain ColorDrawable backgrounds are read; for any other drawable col is set
                // to -1, which matches no compiled app color.
                if (v.Background.GetType() == typeof(Android.Graphics.Drawables.ColorDrawable))
                {
                    // ColorDrawable's color is read by drawing it into a 1x1 ARGB bitmap and
                    // taking that pixel; the drawable's bounds are saved first and restored
                    // afterwards so its on-screen layout is not changed.
                    Bitmap btest = Bitmap.CreateBitmap(1, 1, Android.Graphics.Bitmap.Config.Argb8888);
                    Android.Graphics.Rect oldBounds = new Rect();
                    Android.Graphics.Canvas canvastest = new Android.Graphics.Canvas(btest);
                    Android.Graphics.Drawables.ColorDrawable bg = (Android.Graphics.Drawables.ColorDrawable)v.Background;
                    oldBounds.Set(bg.Bounds);
                    bg.SetBounds(0, 0, 1, 1);
                    bg.Draw(canvastest);
                    origCol = btest.GetPixel(0, 0);
                    bg.Bounds = oldBounds;
                    btest.Recycle();
                    btest = null;
                }

                col = (v.Background.GetType() == typeof(Android.Graphics.Drawables.ColorDrawable)) ? origCol & 0x00ffffff : -1; //Remove alpha




                foreach (KeyValuePair<int, int> item in ColorFromToList)
                {
                    if (col == item.Key)
                    {
                        //Zet deze color op het te vervangen veld  (removing alpha)
                        v.SetBackgroundColor(Helper.GetColorFromIntRgb(item.Value));
                        break;
                    }
                }
            }

            //Textcolors
            if (v.GetType() == typeof(TextView) || (v.GetType()).IsSubclassOf(typeof(TextView)))
            {
                // Only the current text color is compared; color state lists for pressed or
                // disabled states are replaced as a whole by the single new color.
                int c = ((TextView)v).CurrentTextColor & 0x00ffffff;

                foreach (KeyValuePair<int, int> item in ColorFromToList)
                {
                    if (c == item.Key)
                    {
                        //Zet deze color op het te vervangen veld  (removing alpha)
                        ((TextView)v).SetTextColor(Helper.GetColorFromIntRgb(item.Value));
                        break;
                    }
                }

               
            

                // TextViews are leaves in this walk, so the method returns before the ViewGroup
                // branch.
                return;
            }
            if (v.GetType().IsSubclassOf(typeof(ViewGroup)))
            {
                for (var i = 0; i < ((ViewGroup)v).ChildCount; i++)
                {
                    var child = ((ViewGroup)v).GetChildAt(i);
                    ChangeAppColorsInViewRecursive(child, ColorFromToList);
                }
            }
            return;
        }

        /// <summary>
        /// Collects views of ViewType or any subclass in depth-first order; a matching view is
        /// taken as a whole and its own children are not searched, including the root when it
        /// matches.
        /// </summary>
        private static List<ViewType> GetViews_Recursive_IncludeDerivatives<ViewType>(View v) where ViewType : View
        {
            List<ViewType> textViews = new List<ViewType>();
            if ((v.GetType() == typeof(ViewType) || (v.GetType()).IsSubclassOf(typeof(ViewType))))
            {
                textViews.Add((ViewType)v);
                return textViews;
            }
            if (v.GetType().IsSubclassOf(typeof(ViewGroup)))
            {
                for (var i = 0; i < ((ViewGroup)v).ChildCount; i++)
                {
                    var child = ((ViewGroup)v).GetChildAt(i);
                    if (child.GetType() == typeof(ViewType) || (child.GetType()).IsSubclassOf(typeof(ViewType)))
                    {
                        textViews.Add((ViewType)child);
                    }
                    else if (child.GetType().IsSubclassOf(typeof(ViewGroup)))
                    {
                        textViews.AddRange(GetViews_Recursive_IncludeDerivatives<ViewType>((ViewGroup)child));
                    }
                }
            }
            return textViews;
        }


		





        /// <summary>
        /// Fixed view id given to the first margin layout that AdaptView adds.
        /// </summary>
        public static int GetSidemarginRightID()
        {
            return 80100;
        }
        

        /// <summary>
        /// Layout weight of each side margin; with the content's 0.6 the weights sum to 1.0, giving
        /// a 20% / 60% / 20% width split.
        /// </summary>
        public static float GetSidemarginWeight()
        {
            return 0.2f;
        }
        

        /// <summary>
        /// Fixed view id given to the last margin layout that AdaptView adds.
        /// </summary>
        public static int GetSidemarginLeftID()
        {
            return 80101;
        }
        




        /// <summary>
        /// Returns the outermost wrapper, which may be the given view itself when no layout flag is
        /// set; callers must use the returned view, because the original is re-parented into the
        /// wrappers.
        /// </summary>
        public static View AdaptView(Activity activity, View view, InitArguments Params)
        {            
            // SidemarginsIfTablet turns margins on for any tablet; SidemarginsAutomatic does so
            // only for a tablet in landscape. Params is a local copy, so the caller's flags are
            // unchanged.
            if (Params.HasFlag(InitArguments.SidemarginsIfTablet) && SystemHelper.IsTablet(activity) && !Params.HasFlag(InitArguments.Sidemargins)){Params = Params | InitArguments.Sidemargins; }
            if (Params.HasFlag(InitArguments.SidemarginsAutomatic) && SystemHelper.IsTablet(activity) && activity.Resources.Configuration.Orientation == Android.Content.Res.Orientation.Landscape && !Params.HasFlag(InitArguments.Sidemargins)) { Params = Params | InitArguments.Sidemargins; }
            
            if (Params.HasFlag(InitArguments.Buttonbar))
            {
                LinearLayout buttonbarViewarea = new LinearLayout(activity);
                // -1 is MatchParent and -2 is WrapContent in these layout parameters.
                buttonbarViewarea.LayoutParameters = new ViewGroup.LayoutParams(-1, -1);
                buttonbarViewarea.Orientation = Android.Widget.Orientation.Vertical;


                // Inflated without attaching so the bar can be added explicitly above the content
                // view.
                View ButtonbarView = activity.LayoutInflater.Inflate(Resource.Layout.App_Buttonbar, buttonbarViewarea, false);
                buttonbarViewarea.AddView(ButtonbarView);

                //Style Buttonbar
                view.LayoutParameters = new ViewGroup.LayoutParams(-1, -1);               
                buttonbarViewarea.AddView(view);


                // Exact type match: only plain Button instances in the bar are styled, not
                // subclasses of Button.
                List<Button> buttons = GetViews_Recursive<Button>(ButtonbarView);
                foreach (Button button in buttons)
                {
                    ButtonStyles.SetStyle_DefaultButton(button);
                }


                view = buttonbarViewarea;
            }

            // Runs after the button bar step, so when both flags are set the bar scrolls together
            // with the content.
            if (Params.HasFlag(InitArguments.Wrapinscrollview))
            {
                ScrollView scrollview = new ScrollView(activity);

                scrollview.LayoutParameters = new ViewGroup.LayoutParams(-1,-2);
                // FillViewport stretches short content to the scroll view's full height.
                scrollview.FillViewport = true;
                scrollview.AddView(view);

                scrollview.FullScroll(FocusSearchDirection.Up);
                scrollview.PageScroll(FocusSearchDirection.Up);
                scrollview.SmoothScrollTo(0, 0);

                view = scrollview;
            }


            // Margins are applied last and so form the outermost layer, around any scroll view and
            // button bar.
            if (Params.HasFlag(InitArguments.Sidemargins))
            {
                var orig = view;

                orig.LayoutParameters = new LinearLayout.LayoutParams(-1, -1, 1f);

                LinearLayout area = new LinearLayout(activity);                
                area.LayoutParameters = new LinearLayout.LayoutParams(-1, -1);
                area.Orientation = Android.Widget.Orientation.Horizontal;
                // The area behind the margins is painted with the configured AppColor3.
                area.SetBackgroundColor(Helper.GetColorForString(Configuration.I.GetValue("AppColor3")));

                LinearLayout sidemarginRight = new LinearLayout(activity);
                sidemarginRight.LayoutParameters = new LinearLayout.LayoutParams(0, -1, GetSidemarginWeight());

                LinearLayout content = new LinearLayout(activity);
                content.LayoutParameters = new LinearLayout.LayoutParams(0, -1, 0.6f);
                content.SetGravity(GravityFlags.CenterHorizontal);

                LinearLayout sidemarginLeft = new LinearLayout(activity);
                sidemarginLeft.LayoutParameters = new LinearLayout.LayoutParams(0, -1, GetSidemarginWeight());


                sidemarginRight.Id = GetSidemarginRightID();
                sidemarginLeft.Id = GetSidemarginLeftID();


                content.AddView(orig);
               
                area.AddView(sidemarginRight);
                area.AddView(content);
                area.AddView(sidemarginLeft);

                view = area;
            }

            return view;
        }




		/// <summary>
		/// Same walk as GetViews_Recursive_IncludeDerivatives, but a view matches only when its
		/// runtime type is exactly ViewType, so subclasses are passed over and searched only if
		/// they are view groups.
		/// </summary>
		private static List<ViewType> GetViews_Recursive<ViewType>(View v) where ViewType : View
		{
			List<ViewType> textViews = new List<ViewType>();
			if (v.GetType() == typeof(ViewType))
			{
				textViews.Add((ViewType)v);
				return textViews;
			}
			if (v.GetType().IsSubclassOf(typeof(ViewGroup)))
			{
				for (var i = 0; i < ((ViewGroup)v).ChildCount; i++)
				{
					var child = ((ViewGroup)v).GetChildAt(i);
					if (child.GetType() == typeof(ViewType))
					{
						textViews.Add((ViewType)child);
					}
					else if (child.GetType().IsSubclassOf(typeof(ViewGroup)))
					{
						textViews.AddRange(GetViews_Recursive<ViewType>((ViewGroup)child));
					}
				}
			}
			return textViews;
		}
    }
}
