/*
 * Hosts a stack of fragments in one activity, laid out under a toolbar built in code, and treats
 * the fragments like child activities. StartFragment either pushes a fragment onto the Android
 * back stack or adds it beside others. It records each one in FragStack with its container view
 * and a tag built from the stack path and intent extras. PopFragment and PopFragmentsFrom unwind
 * that list together with the fragment manager. After rotation, OnCreate rebuilds FragStack from
 * the saved tags, ignores StartFragment while restoring, and rebinds fragments by tag.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Locations;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V4.Widget;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Velrivel.CMSApi;
using Velrivel.Core;
using Java.Lang;
using System.Collections;
using Object = Java.Lang.Object;
using Toolbar = Android.Support.V7.Widget.Toolbar;
using FragmentTransaction = Android.Support.V4.App.FragmentTransaction;
using Android.Runtime;

namespace CMSApp
{
    [Activity(Label = "BaseFragmentActivity", Theme = "@style/CustomTheme")]
    public class BaseFragmentActivity : ActionBarActivity
    {
        /// <summary>
        /// Set in OnCreate and OnResume to the instance most recently created or resumed, giving
        /// static access to the current host.
        /// </summary>
        public static BaseFragmentActivity LatestFragmentActivity;

        public class FragItem
        {
            public int BaseViewId;
            public string FragID;
            public Android.Support.V4.App.Fragment Frag;
            /// <summary>
            /// True for entries added with Replace plus AddToBackStack; false entries have no
            /// back-stack record, so popping them must not call PopBackStack.
            /// </summary>
            public bool IsPushed;

            public FragItem(int BaseViewId, Android.Support.V4.App.Fragment Frag, string FragID, bool IsPushed = true)
            {
                this.BaseViewId = BaseViewId;
                this.Frag = Frag;
                this.FragID = FragID;
                this.IsPushed = IsPushed;
            }
        }

        public BaseActivityV2 LastFrag;
        /// <summary>
        /// Ordered bottom to top, and the last entry is the active fragment. Only tags and
        /// container IDs survive a state save.
        /// </summary>
        public List<FragItem> FragStack = new List<FragItem>();

        public TitleBar TitleBar;

        //when the activity is recreated becuase of rotation this will be true.
        //this forces all previous fragmens (startFragment, startActivityForResult,)
        //to not run so we don't stack up the same fragments.
        bool _isRestoring = false;
        public bool IsRestoring
        {
            get
            {
                return _isRestoring;
            }
        }


        /// <summary>
        /// Top of FragStack, or null when it is empty; after a restore it can also be null if no
        /// fragment was found for the entry's tag.
        /// </summary>
        public Android.Support.V4.App.Fragment ActiveFrag
        {
            get
            {
                if (FragStack.Count == 0)
                    return null;
                return FragStack[FragStack.Count - 1].Frag;
            }
        }
        public bool AllowHomeUp { get; set; }
        public DrawerLayout drawerLayout { get; set; }

        public static int DefaultActionbarHeight = 112;
        public static bool DefaultActionbarHeightSet = false;

        ViewGroup ContentView;

        /// <summary>
        /// Puts the given view, at full size, in a vertical LinearLayout under an inflated toolbar,
        /// installs that toolbar as the support action bar, and sizes and skins its logo and
        /// background.
        /// </summary>
        void SetContentView_WithToolbar(View ContentView)
        {
            LinearLayout ll = new LinearLayout(this);
            ll.LayoutParameters = new LinearLayout.LayoutParams(-1, -1);
            ll.Orientation = Orientation.Vertical;

            View toolbarLayout;
            // The light toolbar layout is chosen when the third app colour is light, matching the
            // theme switch in OnCreate.
            if (Velrivel.CMSApi.Helper.IsAppColor3Light())
                toolbarLayout = LayoutInflater.Inflate(Resource.Layout.layout_toolbar3, null);
            else
                toolbarLayout = LayoutInflater.Inflate(Resource.Layout.layout_toolbar, null);

            var thisToolbar = toolbarLayout.FindViewById<Toolbar>(Resource.Id.toolbarx);

            TitleBar = new TitleBar(this);
            thisToolbar.SetOnHierarchyChangeListener(TitleBar);

            sActionViewResId = Resource.Id.toolbarx;

            int ToolbarHeightPx = GetToolbarHeight();

            // The toolbar gets wrap-content height (-2) and the content fills the rest (-1 is
            // match-parent).
            thisToolbar.LayoutParameters = new LinearLayout.LayoutParams(-1, -2);
            ContentView.LayoutParameters = new LinearLayout.LayoutParams(-1, -1);
            ll.AddView(thisToolbar);
            ll.AddView(ContentView);
            base.SetContentView(ll);
            SetSupportActionBar(thisToolbar);

            if (SupportActionBar != null)
            {
                SupportActionBar.SetDisplayShowTitleEnabled(false);

                SupportActionBar.SetLogo(Resource.Drawable.Logo);

                ImageView view = GetLogoView(thisToolbar);
                view.Tag = this;
                if (view != null)
                {
                    // The logo box is 90dp wide and 60% of the toolbar height; with a 168 px
                    // toolbar the height becomes (int)(168 * 0.6) = 100 px.
                    int width = Utils.DpToPx(90, this);
                    int height = ToolbarHeightPx;
                    height = (int)(height * 0.6f);
                    Toolbar.LayoutParams logoParams = view.LayoutParameters.JavaCast<Toolbar.LayoutParams>();
                    logoParams.Height = height;
                    logoParams.Width = width;
                    view.LayoutParameters = logoParams;
                }

                // Without replaced drawables, the packaged navigation and Logo resources are used;
                // otherwise the navbar_bg and navbar_logo drawables come from AppViewerHelper.
                if (!AppViewerHelper.HasReplacedDrawables())
                {
                    Console.WriteLine("Activity does not have replaced drawbles");
                    SupportActionBar.SetBackgroundDrawable(Resources.GetDrawable(Resource.Drawable.navigation));
                    SupportActionBar.SetLogo(Resource.Drawable.Logo);
                }
                else
                {

                    Console.WriteLine("Activity has replaced drawbles");
                    // The scaled background is cached in ImageObjects, keyed by the hash of a
                    // fixed string. Scaling to screen width by toolbar height happens only on a
                    // cache miss, and the item is registered against this activity for release in
                    // OnDestroy.
                    int HashKey = ("navbar_bg_scaled").GetHashCode();
                    Bitmap newbmp = ImageObjects.I.GetBitmap(HashKey);
                    if (newbmp == null)
                    {
                        BitmapDrawable bmp = AppViewerHelper.GetDrawable(this, "navbar_bg");

                        newbmp = Velrivel.CMSApi.ImageHelper.GetBitmapScaled_Fit(bmp.Bitmap, this.Resources.DisplayMetrics.WidthPixels, ToolbarHeightPx);

                        ImageObjects.I.AddItem(newbmp, this);
                    }

                    SupportActionBar.SetBackgroundDrawable(new Android.Graphics.Drawables.BitmapDrawable(newbmp));
                    var logoDrawable = AppViewerHelper.GetDrawable(this, "navbar_logo");
                    SupportActionBar.SetLogo(logoDrawable);
                }


            }

        }



        /// <summary>
        /// Returns the first direct ImageView child of the toolbar, or null if there is none.
        /// </summary>
        Android.Widget.ImageView GetLogoView(Toolbar toolbar)
        {
            for (int i = 0; i < toolbar.ChildCount; i++)
            {
                if (toolbar.GetChildAt(i) is ImageView)
                {
                    return (ImageView)toolbar.GetChildAt(i);
                }
            }
            return null;
        }

        /// <summary>
        /// Reads the theme's actionBarSize in pixels; if that throws or gives zero, it falls back
        /// to 48dp converted to pixels.
        /// </summary>
        int GetToolbarHeight()
        {
            int actionBarSize = -1;
            try
            {
                Android.Content.Res.TypedArray attrs = Theme.ObtainStyledAttributes(new int[] { Android.Resource.Attribute.ActionBarSize });
                actionBarSize = attrs.GetDimensionPixelSize(0, 0);
                attrs.Recycle();
            }
            catch { }

            if (actionBarSize > 0)
                return actionBarSize;

            FindViewById<Toolbar>(Resource.Id.toolbarx);
            return Utils.DpToPx(48, this);
        }

        /// <summary>
        /// The theme must be set before base.OnCreate runs inside BaseOnCreate. On a fresh start
        /// the fragment is started before the toolbar layout is installed, with ContentView already
        /// serving as its container.
        /// </summary>
        protected override void OnCreate(Android.OS.Bundle bundle)
        {
            Velrivel.CMSApi.Helper.LastActiveActivity = this;
            LatestFragmentActivity = this;

            if (Velrivel.CMSApi.Helper.IsAppColor3Light())
                SetTheme(Resource.Style.AppCompatTheme_Preferences);

            //statusbar color
            if (Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop)
            {
                // An explicit StatusbarColor setting wins; otherwise, unless AutoColorStatusbar is
                // "0", the colour comes from the top-left pixel of the navbar_bg drawable.
                if (!string.IsNullOrEmpty(Velrivel.CMSApi.Configuration.I.GetValue("StatusbarColor")))
                {
                    Android.Graphics.Color? color = Velrivel.CMSApi.Configuration.I.GetValue_Color("StatusbarColor");
                    Window.AddFlags(WindowManagerFlags.DrawsSystemBarBackgrounds);
                    Window.SetStatusBarColor(Android.Graphics.Color.Rgb(color.Value.R, color.Value.G, color.Value.B));

                }
                else
                {

                    if (Velrivel.CMSApi.Configuration.I.GetValue("AutoColorStatusbar") != "0")
                    {
                        Drawable d = AppViewerHelper.GetDrawable(this, "navbar_bg");
                        Bitmap bitmap = ((BitmapDrawable)d).Bitmap;
                        System.Drawing.Color c = System.Drawing.Color.FromArgb(bitmap.GetPixel(0, 0));

                        Android.Graphics.Color bg = Android.Graphics.Color.Argb(c.A, c.R, c.G, c.B);
                        // The sampled colour goes through Utils.Darken with 0.75, or with 1.25
                        // when its brightness (0 to 1) is under 0.2.
                        System.Drawing.Color newColor = System.Drawing.Color.FromArgb(Utils.Darken(bg, 0.75f).ToArgb());
                        //if the bg darkens too much
                        if (c.GetBrightness() < 0.2f)
                        {
                            newColor = System.Drawing.Color.FromArgb(Velrivel.CMSApi.Utils.Darken(bg, 1.25f).ToArgb());
                        }

                        Window.AddFlags(WindowManagerFlags.DrawsSystemBarBackgrounds);
                        Window.SetStatusBarColor(Android.Graphics.Color.Rgb(newColor.R, newColor.G, newColor.B));
                    }
                }
            }

            AllowHomeUp = true;

            _isRestoring = bundle != null;

            // Type named by the intent's FragmentType extra; when it is null on a fresh start,
            // only base creation runs, and no fragment or toolbar layout is set up here.
            Type FragmentType = Utils.TypeFromString(Intent.GetStringExtra("FragmentType"));

            if (bundle == null)
            {
                if (FragmentType != null)
                {
                    // ContentView must exist before StartFragment, which uses its ID as the
                    // container; the default OnCreateContentView gives ID 1337.
                    ContentView = OnCreateContentView() as ViewGroup;
                    BaseOnCreate(bundle);
                    // With an empty FragStack and a real view ID, this takes StartFragment's
                    // non-push path, so the root fragment is added without a back-stack record
                    // (IsPushed false).
                    StartFragment(FragmentType, Intent, ContentView.Id, -1, FragmentStart.FlagAsIfInNewWindow);

                    SetContentView_WithToolbar(ContentView);

                }
                else
                {
                    BaseOnCreate(bundle);
                }
            }
            else
            {

                // BaseContentViewID must be read before BaseOnCreate, because FindViewById calls
                // made while base.OnCreate recreates fragments inflate InflatedBase from it.
                BaseContentViewID = bundle.GetInt("BaseContentViewID");

                IList<string> fragStack = bundle.GetStringArrayList("FragStack");
                int[] fragStackBaseIds = bundle.GetIntArray("FragStackBaseID");

                // Entries are rebuilt with null fragments and the default IsPushed of true, since
                // neither is saved. The two saved arrays are read index by index and must be the
                // same length.
                for (int i = 0; i < fragStack.Count; i++)
                {
                    FragStack.Add(new FragItem(fragStackBaseIds[i], null, fragStack[i]));
                }

                // base.OnCreate recreates the saved fragments while _isRestoring is still true, so
                // any StartFragment call made meanwhile returns without adding duplicates.
                BaseOnCreate(bundle);
                View ContentView = null;
                
                if (InflatedBase != null)
                {
                    ContentView = InflatedBase;
                }
                else if (FragmentType != null)
                {
                    ContentView = OnCreateContentView();
                }

                if (ContentView != null)
                    SetContentView_WithToolbar(ContentView);

                // Each entry is rebound to the fragment the manager recreated under the same tag;
                // the entry stays null if no fragment carries that tag.
                for (int i = 0; i < fragStack.Count; i++)
                {
                    Android.Support.V4.App.Fragment frag = SupportFragmentManager.FindFragmentByTag(fragStack[i]);
                    FragStack[i].Frag = frag;
                }
                _isRestoring = false;
            }
        }


        /// <summary>
        /// Depth-first search of the view tree; when a direct child's Java class name contains
        /// "actionbarview" (any case), the containing group v is returned, not the child.
        /// </summary>
        View FindActionbarView(ViewGroup v)
        {
            for (int i = 0; i < v.ChildCount; i++)
            {
                View child = v.GetChildAt(i);

                if (child.Class.Name.ToLower().Contains("actionbarview"))
                {
                    return v;
                }
                if (child.GetType().IsSubclassOf(typeof(ViewGroup)))
                {
                    View found = FindActionbarView((ViewGroup)child);
                    if (found != null)
                        return found;
                }

            }
            return null;
        }


        View _actionbarView;
        int sActionViewResId = 0;

        /// <summary>
        /// Returns the cached view, or looks it up by the remembered ID, or by the platform or
        /// compatibility container ID, or by searching the decor view when a support action bar
        /// exists; the result and its ID are cached.
        /// </summary>
        public View GetActionBarView()
        {
            if (_actionbarView != null)
                return _actionbarView;

            if (sActionViewResId != 0)
            {

                _actionbarView = this.FindViewById(sActionViewResId);
                if (_actionbarView != null) return _actionbarView;

                //reset the property since we didn't find a view... we should look again based on new assumption.
                sActionViewResId = 0;
            }

            //This solves the support action bar direct access and appcompact. The support actionbar is not hooked into the actionbar placement.
            int ResID = 0;
            if (Android.OS.Build.VERSION.SdkInt < BuildVersionCodes.Honeycomb)
            {
                ResID = this.Resources.GetIdentifier("abs__action_bar_container", "id", this.PackageName);
            }
            else
            {
                ResID = Android.Content.Res.Resources.System.GetIdentifier("action_bar_container", "id", "android");

            }


            if (ResID == 0 && SupportActionBar != null)
            {
                _actionbarView = FindActionbarView((ViewGroup)this.Window.DecorView);
                sActionViewResId = _actionbarView.Id;
                return _actionbarView;
            }

            if (ResID > 0)
            {
                _actionbarView = FindViewById(ResID);
            }

            if (_actionbarView == null)
            {
                return null;
            }

            sActionViewResId = _actionbarView.Id;
            return _actionbarView;
        }


        /// <summary>
        /// Every intent goes through ActivityHelper.ConvertToActivityIntent first; any exception
        /// from the conversion or the launch is swallowed, so a failed start does nothing.
        /// </summary>
        public override void StartActivity(Intent intent)
        {
            try
            {
                base.StartActivity(ActivityHelper.ConvertToActivityIntent(this, intent));
            }
            catch { }
        }

        protected override void OnResume()
        {
            Velrivel.CMSApi.Helper.LastActiveActivity = this;

            LatestFragmentActivity = this;
            ResumeCalled = true;

            base.OnResume();
        }
        protected override void OnPause()
        {
            // Copies the measured action bar height once into the shared static default, skipping
            // the zero height of a bar not yet laid out.
            if (!DefaultActionbarHeightSet
                  && SupportActionBar.Height != 0)
            {
                DefaultActionbarHeight = SupportActionBar.Height;
                DefaultActionbarHeightSet = true;
            }
            base.OnPause();
        }



        protected override void OnDestroy()
        {
            base.OnDestroy();
            ImageObjects.I.DestroyAllItems(this);
            ContentView = null;
            InflatedBase = null;
        }
        

        /// <summary>
        /// BaseCalled becomes true only after base.OnCreate returns without throwing; until then
        /// FindViewById and SetContentView use the privately inflated view.
        /// </summary>
        bool BaseCalled = false;
        bool ResumeCalled = false;
        int BaseContentViewID = 0;
        ViewGroup InflatedBase = null;
   

        protected void BaseOnCreate(Android.OS.Bundle bundle)
        {
            try
            {
                base.OnCreate(bundle);
                BaseCalled = true;
            }
            catch { }
        }

       

        /// <summary>
        /// The layout ID is recorded only before the first resume, so it can be saved and reused on
        /// recreation. The layout is inflated and wrapped with the toolbar only after base
        /// creation; before that only the ID is kept.
        /// </summary>
        public override void SetContentView(int Id)
        {
            if (!ResumeCalled)
                BaseContentViewID = Id;
            if (BaseCalled)
            {
                View v = LayoutInflater.Inflate(Id, null);
                SetContentView_WithToolbar(v);
            }
        }
        
        /// <summary>
        /// Asserts false with guidance to override OnCreateContentView; if execution continues, the
        /// view is still wrapped with the toolbar.
        /// </summary>
        public override void SetContentView(View view)
        {
            SystemHelper.Assert(false, "Cannot use this method (for fragment rotation purposes). Override OnCreateContentView instead and return the view. The view will be set whenever you do 'findViewById'");
            SetContentView_WithToolbar(view);
        }

       
        /// <summary>
        /// Default content is an empty LinearLayout with fixed ID 1337 and the third app colour as
        /// background; subclasses override this to supply their own root.
        /// </summary>
        protected virtual View OnCreateContentView()
        {
            Type FragmentType = Utils.TypeFromString(Intent.GetStringExtra("FragmentType"));
            LinearLayout ll = new LinearLayout(this);
            ll.Id = 1337;

            ll.SetBackgroundColor(Utils.GetAppColor3());

            LinearLayout.LayoutParams p = new LinearLayout.LayoutParams(-1, -1);
            p.Weight = 1;
            return ll;
        }



        /// <summary>
        /// Saves the content view ID, the fragment tags and container IDs as parallel arrays in
        /// stack order, and BaseContentViewID, all of which OnCreate reads back.
        /// </summary>
        protected override void OnSaveInstanceState(Android.OS.Bundle outstate)
        {
            if (ContentView != null)
                outstate.PutInt("ContentView", ContentView.Id);

            List<string> FragStackTags = new List<string>();
            List<int> FragStackBaseIds = new List<int>();

            for (int i = 0; i < FragStack.Count; i++)
            {
                FragStackTags.Add(FragStack[i].FragID);
                FragStackBaseIds.Add(FragStack[i].BaseViewId);
            }

            outstate.PutStringArrayList("FragStack", FragStackTags);
            outstate.PutIntArray("FragStackBaseID", FragStackBaseIds.ToArray());
            outstate.PutInt("BaseContentViewID", BaseContentViewID);

            base.OnSaveInstanceState(outstate);
        }
        protected override void OnRestoreInstanceState(Android.OS.Bundle SavedInstanceState)
        {
            base.OnRestoreInstanceState(SavedInstanceState);
            if (SavedInstanceState.ContainsKey("ContentView"))
                ContentView = FindViewById(SavedInstanceState.GetInt("ContentView")) as ViewGroup;

        }


        protected void RegisterPushFragment(int ViewID, Android.Support.V4.App.Fragment Frag, string FragID)
        {
            FragStack.Add(new FragItem(ViewID, Frag, FragID));
        }
        protected void RegisterPopFragment(int ViewID, Android.Support.V4.App.Fragment Frag, string FragID)
        {
            FragStack.RemoveAt(FragStack.Count - 1);
        }

        /// <summary>
        /// Shows a fragment type in the given container, or starts it as an activity when the type
        /// is not a support Fragment; RequestCode -1 means no result is expected.
        /// </summary>
        public void StartFragment(Type FragmentType, Intent intent, int ViewId, int RequestCode = -1, FragmentStart StartFlags = FragmentStart.FlagAsIfInView)
        {
            // Ignored during restore, because the fragment manager recreates the previous
            // fragments itself.
            if (_isRestoring)
                return;

            if (StartFlags == FragmentStart.FlagAsIfInView)
                intent.PutExtra("IsInView", "1");

            if (StartFlags == FragmentStart.FlagAsIfInNewWindow)
                intent.PutExtra("IsInView", "0");

            if (!FragmentType.IsSubclassOf(typeof(Android.Support.V4.App.Fragment)))
            {
                if (RequestCode == -1)
                {
                    StartActivity(intent);
                }
                else
                {
                    StartActivityForResult(intent, RequestCode);
                }
                return;
            }

            Console.WriteLine("Starting fragment: " + FragmentType.Name);
            bool PushFrag = false;

            // Pushes (replace plus back stack) when no container is given, which reuses the top
            // entry's container, or when the container already holds a stacked fragment. Otherwise
            // the fragment is added alongside, as with the root in an empty stack.
            if (ViewId == -1)
                PushFrag = true;

            if (FragStack.Find(v => v.BaseViewId == ViewId) != null)
                PushFrag = true;

            // The tag holds the stack path, intent type, every extra and the stack count. For
            // example, stack ["A"], intent type T and extra id=5 give "Frag(A).Type = T;Key = id;
            // Value = 5;StackCount = 1;".
            string FragmentID = string.Empty;
            for (int i = 0; i < FragStack.Count; i++)
            {
                FragmentID += "Frag(" + FragStack[i].FragID + ").";
            }

            string TagMoreInfo = "Type = " + Velrivel.CMSApi.ActivityHelper.GetIntentType(intent).ToString() + ";";

            var Bundle = intent.Extras;

            // Extras is non-null here for both IsInView flags because PutExtra above created it;
            // extras that are null or fail to format are left out of the tag.
            var KeySet = Bundle.KeySet();
            foreach (string key in KeySet)
            {
                try
                {
                    TagMoreInfo += ("Key = " + key + "; Value = " + Bundle.Get(key).ToString() + ";");
                }
                catch (System.Exception)
                {

                }
            }

            FragmentID = FragmentID + TagMoreInfo + "StackCount = " + FragStack.Count + ";";

            if (PushFrag)
            {
                // ViewId -1 reuses the top entry's container, so it requires a non-empty
                // FragStack.
                if (ViewId == -1)
                    ViewId = FragStack[FragStack.Count - 1].BaseViewId;


                BaseActivityV2 Frag = (BaseActivityV2)Activator.CreateInstance(FragmentType);
                Frag.WillBePopped = false;

                FragmentTransaction fragmentTx = SupportFragmentManager.BeginTransaction();

                //animation for start fragments
                //account for using activity act for the intro page. will not do animation in that case
                if (FragStack.Count != 0)
                    fragmentTx.SetTransition(FragmentTransaction.TransitFragmentOpen);
                else
                {
                    // IntroAnim "1" opens, "2" fades and "3" slides in from the bottom over a
                    // static outgoing view; any other value means no animation.
                    if (intent.GetStringExtra("IntroAnim") == "1")
                        fragmentTx.SetTransition(FragmentTransaction.TransitFragmentOpen);
                    else if (intent.GetStringExtra("IntroAnim") == "2")
                        fragmentTx.SetTransition(FragmentTransaction.TransitFragmentFade);
                    else if (intent.GetStringExtra("IntroAnim") == "3")
                    {
                        fragmentTx.SetCustomAnimations(Resource.Animation.in_from_bottom, Resource.Animation.stay);
                    }

                    //else no transition
                }

                // Replace removes whatever is in the container, and AddToBackStack lets
                // PopBackStack restore it; such entries are marked IsPushed.
                fragmentTx.Replace(ViewId, Frag, FragmentID);
                fragmentTx.AddToBackStack(null);

                // Arguments are filled before Commit, which only schedules the transaction, so the
                // fragment has its container, extras, request code and orientation when it
                // attaches.
                Frag.Arguments = new Android.OS.Bundle();
                Frag.Arguments.PutInt("ViewId", ViewId);
                Frag.Arguments.PutBundle("Extras", intent.Extras);
                Frag.Arguments.PutInt("RequestCode", RequestCode);
                Frag.Arguments.PutInt("RequestedOrientation", (int)this.RequestedOrientation);
                fragmentTx.Commit();

                FragStack.Add(new FragItem(ViewId, Frag, FragmentID));
            }
            else
            {
                // An existing fragment with the same tag is reused without a new transaction; the
                // entry is still appended to FragStack.
                BaseActivityV2 Frag = SupportFragmentManager.FindFragmentByTag(FragmentID) as BaseActivityV2;
                if (Frag == null)
                {
                    Frag = (BaseActivityV2)Activator.CreateInstance(FragmentType);

                    FragmentTransaction fragmentTx = SupportFragmentManager.BeginTransaction();

                    //animation for start fragments
                    //account for using activity act for the intro page. will not do animation in that case
                    if (FragStack.Count != 0)
                        fragmentTx.SetTransition(FragmentTransaction.TransitFragmentOpen);
                    else
                    {
                        if (intent.GetStringExtra("IntroAnim") == "1")
                            fragmentTx.SetTransition(FragmentTransaction.TransitFragmentOpen);
                        else if (intent.GetStringExtra("IntroAnim") == "2")
                            fragmentTx.SetTransition(FragmentTransaction.TransitFragmentFade);
                        else if (intent.GetStringExtra("IntroAnim") == "3")
                        {
                            fragmentTx.SetCustomAnimations(Resource.Animation.in_from_bottom, Resource.Animation.stay);
                        }
                        
                        //else no transition
                    }

                    // Add keeps existing fragments in the container and records no back-stack
                    // entry, hence IsPushed false below.
                    fragmentTx.Add(ViewId, Frag, FragmentID);
                    Frag.Arguments = new Android.OS.Bundle();
                    Frag.Arguments.PutInt("ViewId", ViewId);
                    Frag.Arguments.PutBundle("Extras", intent.Extras);
                    Frag.Arguments.PutInt("RequestCode", RequestCode);
                    Frag.Arguments.PutInt("RequestedOrientation", (int)this.RequestedOrientation);
                    fragmentTx.Commit();
                }
                Frag.WillBePopped = false;
                FragStack.Add(new FragItem(ViewId, Frag, FragmentID, false));
            }
        }


        /// <summary>
        /// Removes entries from the top down to Index, one transaction each. For example, with four
        /// entries and Index 2, entry 3 goes with no transition and entry 2 keeps the default; with
        /// Index 0 or 1 none animate.
        /// </summary>
        public void PopFragmentsFrom(int Index)
        {
            if (Index < FragStack.Count)
            {
                for (int i = FragStack.Count - 1; i >= Index; i--)
                {

                    FragmentTransaction fragmentTx = SupportFragmentManager.BeginTransaction();
                    //if we are replacing the root frag or lower, there is no animation
                    if (Index <= 1 || i != Index)
                    {
                        fragmentTx.SetTransition(0);
                    }

                    fragmentTx.Remove(FragStack[i].Frag);

                    //JS will pop too fast.. precedure b4 crash:
                    //
                    // ---- open app --- swipe up to mini menu
                    // ---- hit code page --- (which starts js)
                    // ---- wait until screen reloads to wesite
                    // ---- scroll through menu and keep hitting code page
                    fragmentTx.CommitAllowingStateLoss();

                    // Non-pushed entries were added without a back-stack record, so popping the
                    // back stack for them would undo an unrelated transaction.
                    if (FragStack[i].IsPushed)
                        SupportFragmentManager.PopBackStack();

                }

                // FragStack is trimmed after all transactions are queued, and
                // ExecutePendingTransactions applies them at once, so the manager matches the list
                // on return.
                while (FragStack.Count > Index)
                {
                    FragStack.RemoveAt(FragStack.Count - 1);
                }

                SupportFragmentManager.ExecutePendingTransactions();
            }


            if (SupportFragmentManager.Fragments != null)
                Console.WriteLine("Frags popped. frags left: " + SupportFragmentManager.Fragments.Count);
            else
                Console.WriteLine("Frags popped. frags left: null");
        }

        protected virtual void OnHomeClicked()
        {

        }


        /// <summary>
        /// Needs a non-empty stack. For a BaseActivityV2, the request code, result code and data
        /// are read before the pop and, when the code is not -1, delivered to the new top
        /// fragment's OnActivityResult.
        /// </summary>
        public void PopFragment()
        {
            if (ActiveFrag is BaseActivityV2)
            {
                BaseActivityV2 frag = (BaseActivityV2)ActiveFrag;
                int requestCode = frag.Arguments.GetInt("RequestCode");
                Android.App.Result resultCode = frag.resultCode;
                Intent _data = frag.resultData;

                FragStack.RemoveAt(FragStack.Count - 1);
                SupportFragmentManager.PopBackStack();
                if (ActiveFrag is BaseActivityV2 && requestCode != -1)
                {
                    ((BaseActivityV2)ActiveFrag).OnActivityResult(requestCode, (int)resultCode, _data);
                }
            }
            else
            {
                FragStack.RemoveAt(FragStack.Count - 1);
                SupportFragmentManager.PopBackStack();
            }
        }

            /// <summary>
            /// Marks every stacked BaseActivityV2 as about to be popped before finishing, and
            /// swallows exceptions from the base Finish.
            /// </summary>
            public override void Finish()
            {
                foreach (FragItem item in FragStack)
                {
                    if (item.Frag is BaseActivityV2)
                    {
                        ((BaseActivityV2)item.Frag).WillBePopped = true;
                    }
                }
                try
                {
                    base.Finish();
                }
                catch
                {

                }
            }

            /// <summary>
            /// Finds the fragment's container from its ViewId argument: first through this class's
            /// lookup, then inside ContentView, then ContentView itself if its ID matches. The
            /// group, possibly null, goes to OnInit.
            /// </summary>
            public void OnBaseFragmentAttached(BaseActivityV2 frag)
            {
                int ViewID = frag.Arguments.GetInt("ViewId");
                ViewGroup group = FindViewById(ViewID) as ViewGroup;
                if (group == null)
                {
                    group = ContentView.FindViewById(ViewID) as ViewGroup;
                }
                if (group == null)
                {
                    if (ContentView.Id == ViewID)
                        group = ContentView;
                }
                frag.OnInit(group);
            }

            private bool UseInflated()
            {
                return !BaseCalled;
            }

            /// <summary>
            /// Before base creation, views come from InflatedBase, inflated on first use from
            /// BaseContentViewID (or from OnCreateContentView when that is 0); after it, they come
            /// from the window. Either way, a miss falls through to the active fragment's lookup.
            /// </summary>
            public override View FindViewById(int id)
            {
                if (UseInflated())
                {
                    if (InflatedBase == null)
                    {
                        if (BaseContentViewID == 0)
                            InflatedBase = OnCreateContentView() as ViewGroup;
                        else
                            InflatedBase = LayoutInflater.Inflate(BaseContentViewID, null, false) as ViewGroup;
                    }
                    View v = InflatedBase.FindViewById(id);
                    if (v != null)
                        return v;
                    else if (ActiveFrag is BaseActivityV2)
                        return ((BaseActivityV2)ActiveFrag).FindViewById(id);
                    else
                        return null;
                }
                else
                {
                    View v = base.FindViewById(id);
                    if (v != null)
                        return v;
                    else if (ActiveFrag is BaseActivityV2)
                        return ((BaseActivityV2)ActiveFrag).FindViewById(id);
                    else
                        return null;
                }
            }

            /// <summary>
            /// Same choice of source as the non-generic lookup, but without the fallback to the
            /// active fragment.
            /// </summary>
            public new T FindViewById<T>(int id) where T : View
            {
                if (UseInflated())
                {
                    if (InflatedBase == null)
                    {
                        if (BaseContentViewID == 0)
                            InflatedBase = OnCreateContentView() as ViewGroup;
                        else
                            InflatedBase = LayoutInflater.Inflate(BaseContentViewID, null, false) as ViewGroup;
                    }
                    return InflatedBase.FindViewById<T>(id);
                }
                else
                {
                    return base.FindViewById<T>(id);
                }
            }

            /// <summary>
            /// Turns on the home button, clears AllowHomeUp and installs an ActionbarToggle as the
            /// drawer's listener.
            /// </summary>
            public void ShowDrawerIcon(DrawerLayout drawer)
            {
                drawerLayout = drawer;
                AllowHomeUp = false;

                SupportActionBar.SetDisplayShowHomeEnabled(true);
                SupportActionBar.SetDisplayHomeAsUpEnabled(true);

                var d = Resources.GetDrawable(Resource.Drawable.Menu);
                if (Velrivel.CMSApi.Configuration.I.GetValue_Bool("NavigationBarryWhite") == false)
                {
                    d.SetColorFilter(Utils.GetAppColor1(), PorterDuff.Mode.Multiply);
                }
                else
                {
                    d.ClearColorFilter();
                }

                ActionbarToggle mDrawerToggle = new ActionbarToggle(this,
                drawer,
                Resource.Drawable.Menu, //nav menu toggle icon
                Resource.String.open_drawer,
                Resource.String.close_drawer
                );

                // SyncState is posted to the drawer's queue so it runs after the current layout
                // pass, matching the indicator to the drawer's open or closed state.
                drawer.Post(() => mDrawerToggle.SyncState());

                drawer.SetDrawerListener(mDrawerToggle);
            }

            /// <summary>
            /// The active fragment handles Back first, and the activity's default Back runs only if
            /// that fragment then reports ShouldExit.
            /// </summary>
            public override void OnBackPressed()
            {
                if (ActiveFrag is BaseActivityV2)
                {
                    ((BaseActivityV2)ActiveFrag).OnBackPressed();
                    if (((BaseActivityV2)ActiveFrag).ShouldExit)
                        base.OnBackPressed();
                }
                else
                    base.OnBackPressed();
            }

            public override bool OnOptionsItemSelected(IMenuItem item)
            {
                // Both the platform home ID and the app's own home ID trigger OnHomeClicked; the
                // item is still passed to the base handler.
                if (item.ItemId == Android.Resource.Id.Home || item.ItemId == Resource.Id.home)
                {
                    OnHomeClicked();
                }
                return base.OnOptionsItemSelected(item);
            }

            public virtual bool OnLastFragmentFinish(int requestCode, Result resultCode, Intent Data)
            {
                return true;
            }

            protected override void OnActivityResult(int requestCode, Result resultCode, Intent Data)
            {
                base.OnActivityResult(requestCode, resultCode, Data);
            }

            /// <summary>
            /// Empty override: by default a finishing child activity also finishes this one, so
            /// that no longer happens.
            /// </summary>
            public override void FinishFromChild(Activity child)
            {

            }

            public virtual void RequestFinish()
            {
                Finish();
            }

        }
    }
