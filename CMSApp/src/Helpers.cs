/*
 * Static helpers for an Android UI. FeedbackHelper gives views touch feedback, using ripple
 * drawables on Lollipop and later and state-list backgrounds before it. It also swaps a view for a
 * progress placeholder and back, and runs fade, expand and collapse animations.
 * AccountIntegrationHelper turns boolean flags read from Configuration.I into login types,
 * third-party types and the intent that opens a native or web login screen. Several login lookups
 * depend on the order of their flag checks: most let the first enabled flag win, one lets the last
 * enabled flag win. The loader placeholder and the pre-Lollipop selectors use View.Tag as a
 * marker, so PutLoaderAt must come before RemoveLoaderFrom, and a view whose Tag is already set is
 * skipped by the selector helpers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Android.Content;
using Velrivel.CMSApi;
using Android.App;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Runtime;
using Android.Opengl;
using Java.Security;
using System.Json;
using Android.Gms.Common;
using Velrivel.CMSApi.MobileCMSWebservice;
using Android.Accounts;
using Velrivel.Forms;
using Velrivel.Core.Droid;
using Velrivel.Core.Droid.Helpers;
using Java.Net;
using MobileCMS_DTO;
using MobileCMS_DTO.Objects;
using Object = Java.Lang.Object;
using String = System.String;
using Xamarin.Auth;
using Android.Graphics;
using Velrivel.Core.PCL;
using Color = Android.Graphics.Color;

namespace CMSApp
{
    /// <summary>
    /// Static helpers for touch feedback, loading placeholders and view animations; theme checks
    /// and ripple creation are handed to Helper and CButtonRenderer.
    /// </summary>
    class FeedbackHelper
    {
        /// <summary>
        /// The three theme checks pass straight through to Helper.
        /// </summary>
        public static bool IsAppColor3Dark()
        {
            return Helper.IsAppColor3Dark();
        }

        public static bool IsAppColor3Light()
        {
            return Helper.IsAppColor3Light();
        }

        public static bool IsUsingLightTheme()
        {
            return Helper.IsUsingLightTheme();
        }


        /// <summary>
        /// Puts a spinner placeholder in the view's slot in its parent and hides the view with
        /// Gone, so the layout keeps the same position.
        /// </summary>
        public static void PutLoaderAt(Context activity, View view)
        {
            ViewGroup parent = (ViewGroup)view.Parent;
            // Stays 0 when the view is not found among its parent's children, so the placeholder
            // then goes first; the loop keeps scanning after a match.
            int index = 0;

            // find index of target view
            for (int i = 0; i < parent.ChildCount; i++)
            {
                if (parent.GetChildAt(i) == view)
                {
                    index = i;
                }
            }

            // The placeholder copies the view's current pixel size, so a view that is not laid out
            // yet gives a 0×0 placeholder. Its Tag holds the original view, and RemoveLoaderFrom
            // finds the placeholder by that reference.
            ViewGroup placeHolderView = new LinearLayout(activity);
            placeHolderView.Tag = view;
            placeHolderView.LayoutParameters = new ViewGroup.LayoutParams(view.Width, view.Height);

            ProgressBar newProgressBar = new ProgressBar(activity);

            // make it square
            int shortestSide = Math.Min(view.Width, view.Height);
            // The spinner's side is the shorter edge: a 300×80 button gets an 80×80 spinner.
            newProgressBar.LayoutParameters = new ViewGroup.LayoutParams(shortestSide, shortestSide);

            //progress
            placeHolderView.AddView(newProgressBar);

            // hide old one
            view.Visibility = ViewStates.Gone;

            // and insert
            parent.AddView(placeHolderView, index);
        }

        /// <summary>
        /// Removes only the first sibling whose Tag is this view, compared by reference, then shows
        /// the view again; without an earlier PutLoaderAt it only sets the view Visible.
        /// </summary>
        public static void RemoveLoaderFrom(View view)
        {
            ViewGroup parent = (ViewGroup)view.Parent;

            for (int i = 0; i < parent.ChildCount; i++)
            {
                View child = parent.GetChildAt(i);
                if (child.Tag == view)
                {
                    parent.RemoveView(child);
                    break;
                }
            }

            view.Visibility = ViewStates.Visible;
        }

        /// <summary>
        /// Picks the ripple color from AppColor3. A brightness below 0.35 counts as dark and gets a
        /// white ripple, anything else gets a black one, both at alpha 68 of 255 (about 27%). The
        /// brightness is also written to the console.
        /// </summary>
        public static Android.Graphics.Drawables.Drawable CreateLollipopRippleEffect()
        {
            float brightness = Utils.GetAppColor3().GetBrightness();

            Console.WriteLine("Brightness: " + brightness);

            Android.Graphics.Color selectedColor = Android.Graphics.Color.Argb(68, 0, 0, 0);

            if (brightness < 0.35f)
            {
                selectedColor = Android.Graphics.Color.Argb(68, 255, 255, 255);
            }

            return CreateLollipopRippleEffect(null, selectedColor);
        }

        public static Android.Graphics.Drawables.Drawable CreateLollipopRippleEffect(Android.Graphics.Color color)
        {
            return CreateLollipopRippleEffect(null, color);
        }
        /// <summary>
        /// Every ripple overload ends here; the drawable itself is built by CButtonRenderer.
        /// </summary>
        public static Android.Graphics.Drawables.Drawable CreateLollipopRippleEffect(Android.Graphics.Drawables.Drawable ChildDrawable, Android.Graphics.Color color)
        {
            return CButtonRenderer.CreateLollipopRippleEffect(ChildDrawable, color);
        }

        /// <summary>
        /// Does nothing on Lollipop and later. On older versions it unchecks the selected row,
        /// clears all choices and focus, then has the adapter and the list redraw.
        /// </summary>
        public static void ClearListviewSelection(ListView listview)
        {
            if (Android.OS.Build.VERSION.SdkInt < BuildVersionCodes.Lollipop)
            {
                #region pre lolipop
                listview.SetItemChecked(listview.SelectedItemPosition, false);
                listview.SetItemChecked(-1, true);
                listview.ClearChoices();
                listview.ClearFocus();
                if (listview.Adapter != null)
                    (listview.Adapter as BaseAdapter).NotifyDataSetChanged();

                listview.RequestLayout();
                listview.Invalidate();
                #endregion
            }
        }
        /// <summary>
        /// Pre-Lollipop only: loads the active menu background, draws AppColor1 over it with
        /// SrcOver and uses the result as the list selector; later versions keep their default
        /// selector.
        /// </summary>
        public static void SetListviewSelector(ListView listview) // pre lolipop
        {
            if (Android.OS.Build.VERSION.SdkInt < BuildVersionCodes.Lollipop)
            {
                #region pre lolipop
                var menuBackground = listview.Context.Resources.GetDrawable(Resource.Drawable.MenuButtonActiveBackground);


                menuBackground.SetColorFilter(Helper.GetColorForString(Configuration.I.GetValue("AppColor1")), PorterDuff.Mode.SrcOver);

                listview.Selector = menuBackground;
                #endregion
            }
        }
        /// <summary>
        /// Pre-Lollipop only: wraps the view's current background in a state list. A non-null Tag,
        /// whatever its value, skips the view, so a second call does not wrap the first state list
        /// as the normal state.
        /// </summary>
        public static void SetSelector(View TargetView)
        {
            if (Android.OS.Build.VERSION.SdkInt < BuildVersionCodes.Lollipop && TargetView.Tag == null) // pre lolipop
            {
                #region pre lolipop

                Android.Graphics.Drawables.Drawable normal = TargetView.Background;

                Android.Graphics.Drawables.StateListDrawable listdrawable = new Android.Graphics.Drawables.StateListDrawable();
                // Pressed shows AppColor1. The state listed second matches any other state, so
                // unpressed views keep their original background.
                listdrawable.AddState(new[] { Android.Resource.Attribute.StatePressed }, new Android.Graphics.Drawables.ColorDrawable(Helper.GetColorForString(Configuration.I.GetValue("AppColor1"))));

                listdrawable.AddState(new int[] { }, normal);

                TargetView.SetBackgroundDrawable(listdrawable);

                // Marks the view so later calls skip it.
                TargetView.Tag = true;
                #endregion
            }
        }
        /// <summary>
        /// Lollipop and later get a ripple over the existing background, black on light themes and
        /// white otherwise; this path checks no Tag, so each call wraps the current background
        /// again. Older versions get the same state list as SetSelector, with AppColor1 at 30%
        /// alpha when pressed.
        /// </summary>
        public static void SetSelectorV2(View TargetView)
        {
            #region lollipop+
            if (Android.OS.Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop) // lolipop
            {
                if (IsUsingLightTheme())
                {
                    Android.Graphics.Drawables.Drawable ripple = FeedbackHelper.CreateLollipopRippleEffect(TargetView.Background, Android.Graphics.Color.Argb(68, 0, 0, 0));
                    TargetView.SetBackgroundDrawable(ripple);
                }
                else
                {
                    Android.Graphics.Drawables.Drawable ripple = FeedbackHelper.CreateLollipopRippleEffect(TargetView.Background, Android.Graphics.Color.Argb(68, 255, 255, 255));
                    TargetView.SetBackgroundDrawable(ripple);
                }
            }
            #endregion

            #region pre lolipop
            else if (TargetView.Tag == null) // pre lolipop
            {
                Android.Graphics.Drawables.Drawable normal = TargetView.Background;

                Android.Graphics.Drawables.StateListDrawable listdrawable = new Android.Graphics.Drawables.StateListDrawable();
                listdrawable.AddState(new[] { Android.Resource.Attribute.StatePressed }, new Android.Graphics.Drawables.ColorDrawable(Utils.GetAppColor1Alpha(0.3f)));

                listdrawable.AddState(new int[] { }, normal);

                TargetView.SetBackgroundDrawable(listdrawable);

                TargetView.Tag = true;
            }
            #endregion
        }
        /// <summary>
        /// The pressed color defaults to AppColor1.
        /// </summary>
        public static void SetViewHighlightOnTouch(View TargetView, Android.Graphics.Color StandardColor)
        {
            SetViewHighlightOnTouch(TargetView, StandardColor, Utils.GetAppColor1());
        }
        /// <summary>
        /// Same state order as SetSelector: pressed first, then any other state. A view at rest
        /// shows the standard color.
        /// </summary>
        public static void SetViewHighlightOnTouch(View TargetView, Android.Graphics.Color StandardColor, Android.Graphics.Color SelectedColor)
        {
            Android.Graphics.Drawables.StateListDrawable listdrawable = new Android.Graphics.Drawables.StateListDrawable();
            listdrawable.AddState(new[] { Android.Resource.Attribute.StatePressed }, new Android.Graphics.Drawables.ColorDrawable(SelectedColor));

            listdrawable.AddState(new int[] { }, new Android.Graphics.Drawables.ColorDrawable(StandardColor));
            TargetView.SetBackgroundDrawable(listdrawable);
        }
        /// <summary>
        /// Tints a layer-list resource instead of swapping drawables: the pressed and default
        /// handlers set a SrcIn filter on every layer, which keeps each layer's shape and alpha but
        /// replaces its color. The assert requires the resource to be a layer-list.
        /// </summary>
        public static void SetViewHighlightOnTouch(View TargetView, int DrawableResId, Android.Graphics.Color StandardFilterColor, Android.Graphics.Color SelectedFilterColor)
        {
            SystemHelper.Assert(Application.Context.Resources.GetDrawable(DrawableResId) is Android.Graphics.Drawables.LayerDrawable, "This drawable must be of type layer-list, add the item as 1 child in there if you only have 1");
            // Get the drawable and specify what it's options for pressed state are                                                   
            ButtonStyles.StateDrawable dr = new ButtonStyles.StateDrawable(ButtonStyles.GetDrawablesFromDrawableLayer(DrawableResId));
            // Both handlers reapply the filter to all layers on each state change, so the layers
            // always show one of the two colors.
            dr.OnPressedState += (object sender) =>
            {
                for (int i = 0; i < dr.NumberOfLayers; i++)
                {
                    dr.GetDrawable(i).SetColorFilter(SelectedFilterColor, PorterDuff.Mode.SrcIn);
                }
            };
            dr.OnDefaultState += (object sender) =>
            {
                for (int i = 0; i < dr.NumberOfLayers; i++)
                {
                    dr.GetDrawable(i).SetColorFilter(StandardFilterColor, PorterDuff.Mode.SrcIn);
                }
            };

            TargetView.SetBackgroundDrawable(dr);
        }
        /// <summary>
        /// No activity age counts as 0 seconds, so every item's delay is positive and every item
        /// animates.
        /// </summary>
        public static float AnimateListItem(Context context, View ItemView, int Index)
        {
            return AnimateListItem(context, ItemView, Index, null);
        }
        /// <param name="ActivityAge">Time at which the activity started</param>
        public static float AnimateListItem(Context context, View ItemView, int Index, DateTime? ActivityAge)
        {
            // Staggers list items fading in while the activity is young. Each index adds 0.047 s
            // of delay, capped at index 10, plus 0.1 s, minus the activity's age. Example: index 3
            // at age 0.1 s gives 3×0.047−0.1+0.1 = 0.141 s; index 12 at age 0 gives 10×0.047+0.1 =
            // 0.57 s.
            float ActivityAgeInSeconds = 0;

            // Integer division first turns the tick difference into whole milliseconds, then the
            // float division gives seconds.
            if (ActivityAge != null)
                ActivityAgeInSeconds = (DateTime.Now.Ticks - ActivityAge.Value.Ticks) / TimeSpan.TicksPerMillisecond / 1000f; // Convert ticks into milliseconds, then into seconds

            // From 2 seconds of age on, nothing animates and 0 is returned.
            if (ActivityAgeInSeconds < 2)
            {
                float DurationScale = 0.43f;
                float IncreaseStart = 0.047f;
                float BaseExtra = 0.1f;

                float startDelay = Math.Min(Index, 10) * IncreaseStart - ActivityAgeInSeconds + BaseExtra;
                // Index 0 starts at once with no delay. A later item whose delay is zero or
                // negative, such as index 5 at age 1.5 s (0.235−1.5+0.1 = −1.165), is shown
                // without animation, and that negative delay is still returned.
                if (Index == 0)
                {
                    DoStartAnimation(context, ItemView, DurationScale);
                }
                else if (startDelay > 0)
                {
                    DoStartAnimation(context, ItemView, DurationScale, startDelay);
                }

                return startDelay;
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// Fades in the whole content root of the activity at the default duration scale of 0.58.
        /// </summary>
        public static void DoStartAnimation(Activity actitivy)
        {
            DoStartAnimation(actitivy, 0.58f);
        }

        public static void DoStartAnimation(Activity context, float DurationScale)
        {
            // The activity's content root, so all its views fade together.
            View view = context.FindViewById(Android.Resource.Id.Content);
            Android.Views.Animations.Animation fadeIn = Android.Views.Animations.AnimationUtils.LoadAnimation(context, Android.Resource.Animation.FadeIn);
            // The fade-in resource's duration is multiplied by DurationScale (0.58 keeps 58% of
            // it), it eases out with a decelerate curve, and it is drawn below other content.
            fadeIn.SetInterpolator(context, Android.Resource.Animation.DecelerateInterpolator);
            fadeIn.ScaleCurrentDuration(DurationScale);
            fadeIn.ZAdjustment = Android.Views.Animations.ContentZorder.Bottom;
            view.StartAnimation(fadeIn);

            // https://code.google.com/p/android/issues/detail?id=36687
            if (context.Parent != null)
            {
                // Only applies when the activity runs inside a parent activity that has a tab
                // host: clipping is turned off for the fade and turned back on at AnimationEnd.
                var TabHost = (ViewGroup)context.Parent.FindViewById(Android.Resource.Id.TabHost);
                if (TabHost != null)
                {
                    TabHost.SetClipChildren(false);
                    fadeIn.AnimationEnd += (sender, e) => { TabHost.SetClipChildren(true); };
                }
            }
        }
        /// <summary>
        /// Runs only on API levels above GingerbreadMr1, that is API 11 and later; on older
        /// versions the view is left as it is.
        /// </summary>
        public static void DoStartAnimation_IfGoodHardware(Context context, View view)
        {
            if (Android.OS.Build.VERSION.SdkInt > BuildVersionCodes.GingerbreadMr1) // Check if hardware is good enough.
                DoStartAnimation(context, view);
        }

        public static void DoStartAnimation_IfGoodHardware(Context context, View view, float DurationScale)
        {
            if (Android.OS.Build.VERSION.SdkInt > BuildVersionCodes.GingerbreadMr1) // Check if hardware is good enough.
                DoStartAnimation(context, view, DurationScale);
        }
        /// <summary>
        /// Uses the same default duration scale of 0.58 as the activity overload.
        /// </summary>
        public static void DoStartAnimation(Context context, View view)
        {
            DoStartAnimation(context, view, 0.58f);
        }

        /// <summary>
        /// Does a animation for a delayed period of time. 
        /// Does the animatio in the start,, and before turning on the visibility of the TargetView
        /// </summary>
        /// <param name="context"></param>
        /// <param name="view"></param>
        /// <param name="StartDelay">Time before turning on the layer and doing the animation</param>
        public static void DoStartAnimation_Delayed(Context context, View view, float StartDelay)
        {
            DoStartAnimation(context, view, 0.58f, StartDelay);
        }

        /// <summary>
        /// Fades one view in and changes no visibility; a null context or view does nothing.
        /// </summary>
        public static void DoStartAnimation(Context context, View view, float DurationScale)
        {
            if (context == null)
                return;

            if (view == null)
                return;

            Android.Views.Animations.Animation fadeIn =
                Android.Views.Animations.AnimationUtils.LoadAnimation(context,
                    Android.Resource.Animation.FadeIn);
            fadeIn.ScaleCurrentDuration(DurationScale);

            view.StartAnimation(fadeIn);
        }

        public static void DoStartAnimation(Context context, View view, float DurationScale, float StartDelay)
        {
            // The view is hidden first, so it does not show at full opacity during the delay.
            // StartDelay is in seconds: 0.141 becomes a 141 ms post.
            view.Visibility = ViewStates.Invisible;

            var activity = context as Activity;
            // The delayed post is used only when the context is an Activity; any other context
            // gets the fade and visibility at once.
            if (activity != null)
                view.PostDelayed(new Action(() =>
                {
                    DoStartAnimation(context, view, DurationScale);
                    view.Visibility = ViewStates.Visible;
                }), (long)(StartDelay * 1000));
            else
            {
                DoStartAnimation(context, view, DurationScale);
                view.Visibility = ViewStates.Visible;
            }
        }

        /// <summary>
        /// Collapses over 1000 ms from the given height; the view ends Gone.
        /// </summary>
        public static void DoCollapseAnimation(View v, int ViewInitialHeight)
        {
            CollapseAnimation anim = new CollapseAnimation(ViewInitialHeight, v);
            anim.Duration = 1000;
            v.StartAnimation(anim);
        }

        public static void DoCollapseAnimation(View v)
        {
            // Takes the height from the view's last measure pass, so a view that was never
            // measured starts from 0.
            int ViewInitialHeight = v.MeasuredHeight;

            DoCollapseAnimation(v, ViewInitialHeight);
        }

        /// <summary>
        /// Grows a view's layout height from 0 toward TargetHeight as the animation runs;
        /// WillChangeBounds returning true tells the framework that the bounds change each frame.
        /// </summary>
        private class ExpandAnimation : Android.Views.Animations.Animation
        {
            int TargetHeight;
            View v;

            public ExpandAnimation(int TargetHeight, View view)
            {
                this.TargetHeight = TargetHeight;
                v = view;
            }
            protected override void ApplyTransformation(float interpolatedTime, Android.Views.Animations.Transformation t)
            {
                var layoutparams = v.LayoutParameters;
                // The height follows the interpolated fraction: with a TargetHeight of 200, a
                // frame at 0.5 sets 100 pixels.
                layoutparams.Height = (int)(TargetHeight * interpolatedTime);
                v.LayoutParameters = layoutparams;

                v.RequestLayout();
            }

            public override bool WillChangeBounds()
            {
                return true;
            }
        }

        /// <summary>
        /// The height is cut to 1 before the view becomes visible, so the view does not appear at
        /// its full size before the first frame; the last frame leaves it at targetHeight.
        /// </summary>
        public static void DoExpandAnimation(View v, int targetHeight)
        {
            var layoutparams = v.LayoutParameters;
            layoutparams.Height = 1;
            v.LayoutParameters = layoutparams;

            v.Visibility = ViewStates.Visible;
            ExpandAnimation anim = new ExpandAnimation(targetHeight, v);
            anim.Duration = 1000;
            v.StartAnimation(anim);
        }

        public static void DoExpandAnimation(View v)
        {
            // Measures the view and expands it to its measured height.
            v.Measure(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
            int targetHeight = v.MeasuredHeight;

            DoExpandAnimation(v, targetHeight);
        }

        private class CollapseAnimation : Android.Views.Animations.Animation
        {
            int InitialHeight;
            View v;

            public CollapseAnimation(int InitialHeight, View view)
            {
                this.InitialHeight = InitialHeight;
                v = view;
            }
            protected override void ApplyTransformation(float interpolatedTime, Android.Views.Animations.Transformation t)
            {
                // On the final frame the view is set to Gone rather than to height 0. Earlier
                // frames shrink it: an InitialHeight of 200 at 0.25 gives 200−50 = 150 pixels.
                if (interpolatedTime == 1)
                {
                    v.Visibility = ViewStates.Gone;
                }
                else
                {
                    var layoutparams = v.LayoutParameters;
                    layoutparams.Height = InitialHeight - (int)(InitialHeight * interpolatedTime);
                    v.LayoutParameters = layoutparams;
                    v.RequestLayout();
                }
            }

            public override bool WillChangeBounds()
            {
                return true;
            }
        }

        /// <summary>
        /// A faint divider: white at alpha 16 of 255 on a dark AppColor3, black at alpha 8
        /// otherwise.
        /// </summary>
        public static Android.Graphics.Color GetDividerColor()
        {
            if (IsAppColor3Dark())
            {
                return Android.Graphics.Color.Argb(16, 255, 255, 255);
            }
            else
            {
                return Android.Graphics.Color.Argb(8, 0, 0, 0);
            }
        }
    }

    /// <summary>
    /// Holds only static login and integration lookups. Each one reads Configuration.I flags at the
    /// moment it is called, so nothing is cached between calls.
    /// </summary>
    [Activity(Label = "Helpers_Login")]
    public class AccountIntegrationHelper : Activity
    {
        public AccountIntegrationHelper() : base()
        {

        }

        /// <summary>
        /// The combined-groups flag wins over the single-login flag; with neither set the result is
        /// Undefined.
        /// </summary>
        public static LoginType GetSingleLogin()
        {
            if (Configuration.I.GetValue_Bool("AppUseCombinedGroups"))
                return LoginType.ParentLogin;
            else if (Configuration.I.GetValue_Bool("SingleLogin"))
                return LoginType.CustomSingleLogin;

            return LoginType.Undefined;
        }

        /// <summary>
        /// Tries generic, then web, then single login, and returns the first one that is not
        /// Undefined. The order decides which system wins when several are configured.
        /// </summary>
        public static LoginType GetLoginType()
        {
            int Type = (int)GetGenericLoginType();
            if (Type != (int)LoginType.Undefined)
                return (LoginType)Type;

            Type = (int)GetWebLoginType();
            if (Type != (int)LoginType.Undefined)
                return (LoginType)Type;

            Type = (int)GetSingleLogin();
            if (Type != (int)LoginType.Undefined)
                return (LoginType)Type;

            return LoginType.Undefined;
        }

        public static bool CanViewLessonAvailablePositions()
        {
            return Configuration.I.GetValue_Bool("VelrivelLesson");
        }

        /// <summary>
        /// True when any one of the three lesson flags is set.
        /// </summary>
        public static bool LessonIsActivity()
        {
            return (Configuration.I.GetValue_Bool("ClubPlannerLesson") || Configuration.I.GetValue_Bool("LogifitLesson") || Configuration.I.GetValue_Bool("ControlPlusLesson"));
        }

        /// <summary>
        /// Returns the first connection whose ContentType equals the given type, or null when none
        /// does.
        /// </summary>
        public static ContribConnection GetContribConnectionForLesson(List<ContribConnection> ContribConnections, ContentType contentType)
        {
            var LessonContribConnection = ContribConnections.Find(m => m.ContentType.Equals(contentType));
            if (LessonContribConnection != null)
                return LessonContribConnection;

            return null;
        }

        /// <summary>
        /// Every enabled lesson flag runs in turn and overwrites the result, so when several are
        /// enabled the last one in this order decides, unlike GetThirdPartyType, where the first
        /// wins. With no flag enabled the result is null.
        /// </summary>
        public static ContribConnection GetContribConnectionForLesson(ContentObject contentObject)
        {
            ContribConnection LessonContribConnection = null;

            if (Configuration.I.GetValue_Bool("BossLesson"))
            {
                LessonContribConnection = GetContribConnectionForLesson(contentObject.ContribConnections, ContentType.Lesson_Boss);
            }

            if (Configuration.I.GetValue_Bool("Boss2Lesson"))
            {
                LessonContribConnection = GetContribConnectionForLesson(contentObject.ContribConnections, ContentType.Lesson_Boss2);
            }

            if (Configuration.I.GetValue_Bool("DixysLesson"))
            {
                LessonContribConnection = GetContribConnectionForLesson(contentObject.ContribConnections, ContentType.Lesson_Dixys);
            }

            if (Configuration.I.GetValue_Bool("ClubPlannerLesson"))
            {
                LessonContribConnection = GetContribConnectionForLesson(contentObject.ContribConnections, ContentType.Lesson_ClubPlanner);
            }
            if (Configuration.I.GetValue_Bool("LogifitLesson"))
            {
                LessonContribConnection = GetContribConnectionForLesson(contentObject.ContribConnections, ContentType.Lesson_Logifit);
            }
            if (Configuration.I.GetValue_Bool("VelrivelLesson"))
            {
                LessonContribConnection = GetContribConnectionForLesson(contentObject.ContribConnections, ContentType.Lesson_Velrivel);

                // Cause we will always require a contribconnectionid
                if (LessonContribConnection == null)
                    LessonContribConnection = new ContribConnection(contentObject.ContentId, ContentType.Lesson_Velrivel);
            }
            if (Configuration.I.GetValue_Bool("ControlPlusLesson"))
            {
                LessonContribConnection = GetContribConnectionForLesson(contentObject.ContribConnections, ContentType.Lesson_ControlPlus);

                //Control+ doesnt support just using a contentId for booking, thus it needs an contribconnectionid to exist for the class. 
                if (LessonContribConnection != null && LessonContribConnection.ContribId < 1)
                    LessonContribConnection = null;
            }

            return LessonContribConnection;
        }

        /// <summary>
        /// Checks in this order and returns the first enabled integration; the first check reads a
        /// lesson flag, while the rest read basic flags.
        /// </summary>
        public static LoginType GetGenericLoginType()
        {
            if (Configuration.I.GetValue_Bool("Boss2Lesson"))
                return (LoginType.Boss2);
            else if (Configuration.I.GetValue_Bool("BossBasic"))
                return (LoginType.Boss);
            else if (Configuration.I.GetValue_Bool("ClubPlannerBasic"))
                return (LoginType.ClubPlanner);
            else if (Configuration.I.GetValue_Bool("LogifitBasic"))
                return (LoginType.Logifit); // Always show Logifit login
            else if (Configuration.I.GetValue_Bool("SoftwareSocietyBasic"))
                return (LoginType.SoftwareSociety); // Always show SoftwareSociety login
            else if (Configuration.I.GetValue_Bool("ControlPlusBasic"))
                return (LoginType.ControlPlus); // Always show Control+ login

            return (LoginType.Undefined);
        }

        /// <summary>
        /// Only one basic flag selects a web login; otherwise the result is Undefined.
        /// </summary>
        public static LoginType GetWebLoginType()
        {
            if (Configuration.I.GetValue_Bool("DixysBasic"))
                return (LoginType.Dixys);

            return (LoginType.Undefined);
        }

        /// <summary>
        /// Any login type not listed, such as Undefined or the two single-login types, gives
        /// NoType. GetLoginType(GymThirdPartyType) inverts this mapping by scanning the enum.
        /// </summary>
        public static GymThirdPartyType GetBasicTypeFromLessonType(LoginType loginType)
        {
            if (loginType == LoginType.Boss)
                return GymThirdPartyType.Boss;
            else if (loginType == LoginType.Boss2)
                return GymThirdPartyType.Boss_2012;
            else if (loginType == LoginType.Milato)
                return GymThirdPartyType.Milato;
            else if (loginType == LoginType.SoftwareSociety)
                return GymThirdPartyType.SoftwareSociety;
            else if (loginType == LoginType.Dixys)
                return GymThirdPartyType.Dixys;
            else if (loginType == LoginType.ClubPlanner)
                return GymThirdPartyType.ClubPlanner;
            else if (loginType == LoginType.Logifit)
                return GymThirdPartyType.Logifit;

            else if (loginType == LoginType.Velrivel)
                return GymThirdPartyType.Velrivel;
            else if (loginType == LoginType.ControlPlus)
                return GymThirdPartyType.ControlPlus;

            return GymThirdPartyType.NoType;
        }

        /// <summary>
        /// First enabled lesson flag wins, in the order Boss, Boss2, Dixys, ClubPlanner, Logifit,
        /// Velrivel, ControlPlus.
        /// </summary>
        public static GymThirdPartyType GetThirdPartyType()
        {
            if (Configuration.I.GetValue_Bool("BossLesson"))
                return GymThirdPartyType.Boss;
            else if (Configuration.I.GetValue_Bool("Boss2Lesson"))
                return GymThirdPartyType.Boss_2012;
            else if (Configuration.I.GetValue_Bool("DixysLesson"))
                return GymThirdPartyType.Dixys;
            else if (Configuration.I.GetValue_Bool("ClubPlannerLesson"))
                return GymThirdPartyType.ClubPlanner;
            else if (Configuration.I.GetValue_Bool("LogifitLesson"))
                return GymThirdPartyType.Logifit;
            else if (Configuration.I.GetValue_Bool("VelrivelLesson"))
                return GymThirdPartyType.Velrivel;
            else if (Configuration.I.GetValue_Bool("ControlPlusLesson"))
                return GymThirdPartyType.ControlPlus;


            return GymThirdPartyType.NoType;
        }

        /// <summary>
        /// Maps a login type to the data type used for third-party updates; login types not listed
        /// here give NoType.
        /// </summary>
        public static ThirdPartyDataType GetUpdateThirdPartyType(LoginType loginType)
        {
            if (loginType == LoginType.Boss)
                return ThirdPartyDataType.Schedule;
            else if (loginType == LoginType.Boss2)
                return ThirdPartyDataType.Boss2School;
            else if (loginType == LoginType.ClubPlanner)
                return ThirdPartyDataType.ClubPlanner;
            else if (loginType == LoginType.FitnessVoordeel)
                return ThirdPartyDataType.FitnessVoordeel;
            else if (loginType == LoginType.Klikschema)
                return ThirdPartyDataType.KlikSchema;
            else if (loginType == LoginType.Logifit)
                return ThirdPartyDataType.Logifit;
            else if (loginType == LoginType.SoftwareSociety)
                return ThirdPartyDataType.SoftwareSociety;
            else if (loginType == LoginType.Velrivel)
                return ThirdPartyDataType.Velrivel;

            return ThirdPartyDataType.NoType;
        }

        /// <summary>
        /// A section picks its own integration only when its SectionType matches and that
        /// integration's lesson flag is enabled; a null section, or no match, falls back to the
        /// global first-wins order.
        /// </summary>
        public static GymThirdPartyType GetThirdPartyType(AppSection section)
        {
            #region Logic for selecting the right thirdparty type
            if (section != null)
            {
                if (section.SectionType == ContentType.Lesson_Boss && Configuration.I.GetValue_Bool("BossLesson"))
                    return GymThirdPartyType.Boss;

                else if (section.SectionType == ContentType.Lesson_Boss2 && Configuration.I.GetValue_Bool("Boss2Lesson"))
                    return GymThirdPartyType.Boss_2012;

                else if (section.SectionType == ContentType.Lesson_Dixys && Configuration.I.GetValue_Bool("DixysLesson"))
                    return GymThirdPartyType.Dixys;

                else if (section.SectionType == ContentType.Lesson_ClubPlanner && Configuration.I.GetValue_Bool("ClubPlannerLesson"))
                    return GymThirdPartyType.ClubPlanner;

                else if (section.SectionType == ContentType.Lesson_Logifit && Configuration.I.GetValue_Bool("LogifitLesson"))
                    return GymThirdPartyType.Logifit;

                else if (section.SectionType == ContentType.Lesson_Velrivel && Configuration.I.GetValue_Bool("VelrivelLesson"))
                    return GymThirdPartyType.Velrivel;

                else if (section.SectionType == ContentType.Lesson_ControlPlus && Configuration.I.GetValue_Bool("ControlPlusLesson"))
                    return GymThirdPartyType.ControlPlus;
            }
            #endregion

            return GetThirdPartyType();
        }

        /// <summary>
        /// These overloads default to no section and allow web login; the lesson variant also sets
        /// ForLesson.
        /// </summary>
        public static Intent GetLoginIntent(Context context)
        {
            return GetLoginIntent(context, null);
        }

        public static Intent GetLoginIntent(Context context, bool CanBeWebLogin)
        {
            return GetLoginIntent(context, null, CanBeWebLogin);
        }

        public static Intent GetLoginIntent(Context context, AppSection section)
        {
            return GetLoginIntent(context, section, true); // By default, we want web login.
        }

        public static Intent GetLoginIntent_ForLesson(Context context, AppSection section, bool CanBeWebLogin = true)
        {
            return GetLoginIntent(context, section, CanBeWebLogin, true); // By default, we want web login.
        }
        /// <summary>
        /// Chooses between the native and web login activities and passes a LoginType as an int
        /// extra named "LoginType".
        /// </summary>
        public static Intent GetLoginIntent(Context context, AppSection section, bool CanBeWebLogin = true, bool ForLesson = false)
        {
            var Type = (int)LoginType.Undefined;
            bool SectionRequiredLogin = false;

            if (section != null)
                SectionRequiredLogin = section.LoginRequired;

            // Single login is used only when it is configured and the section requires login; with
            // a null section SectionRequiredLogin stays false, so this branch is never taken.
            if ((GetSingleLogin() == LoginType.CustomSingleLogin && SectionRequiredLogin) //Either both login need to exist
                || (GetSingleLogin() == LoginType.ParentLogin && SectionRequiredLogin)) //And one of them need the app to be logged in
            {
                Type = (int)GetSingleLogin();
            }
            else
            {
                if (ForLesson == false)
                {
                    Type = (int)GetGenericLoginType(); //If no simple login type is active, we check if there is a third party integration active. 
                }
                else
                {
                    // For lessons, the section's third-party type is turned back into a LoginType
                    // by the enum scan in GetLoginType(GymThirdPartyType).
                    Type = (int)GetLoginType(GetThirdPartyType(section));
                }

            }


            // Undefined is this method's "no login type chosen" marker. When nothing was chosen
            // and web login is allowed, the web login screen is used instead of the native one.
            bool LoginTypeIsWebLogin = ((Type == (int)LoginType.Undefined) && CanBeWebLogin);

            // Dixys always goes to the web login screen, whatever CanBeWebLogin says.
            if (Type == (int)LoginType.Dixys)
                LoginTypeIsWebLogin = true;

            // Native login receives the chosen type, which is Undefined when nothing was chosen
            // and web login was not allowed.
            if (LoginTypeIsWebLogin == false)
            {
                var ret = new Intent(context, typeof(GymLoginActivity));
                ret.PutExtra("LoginType", Type);
                return ret;
            }
            else
            {
                // The web branch replaces the type with the web login type, so the extra holds
                // that type or Undefined, not the type chosen above.
                Type = (int)GetWebLoginType(); //Check if there is a external page that we should REALLY log in for. 
                var ret = new Intent(context, typeof(GymWebLoginActivity));
                ret.PutExtra("LoginType", Type);
                return ret;
            }
        }

        

        /// <summary>
        /// Walks the LoginType values in declaration order and returns the first one whose
        /// GetBasicTypeFromLessonType mapping equals the argument. For NoType this is the first
        /// value with no mapping, so the result depends on the enum's declaration order.
        /// </summary>
        public static LoginType GetLoginType(GymThirdPartyType ThirdPartyType)
        {
             foreach (LoginType loginType in Enum.GetValues(typeof(LoginType)))
            {
                if (GetBasicTypeFromLessonType(loginType) == ThirdPartyType)
                {               
                    return loginType;
                }          
            }

            return LoginType.Undefined;
        }

        /// <summary>
        /// True when the section, or the global flags it falls back to, select an integration.
        /// </summary>
        public static bool HasThirdPartyType(AppSection section)
        {
            return (GetThirdPartyType(section) != GymThirdPartyType.NoType);
        }

        /// <summary>
        /// Returns true only when the section requires login, ThirdPartyLoginType is "1", and no
        /// stored client id shows an existing login.
        /// </summary>
        public static bool ShouldLogin (Context context, AppSection section)
        {
            if (!section.LoginRequired)
                return false;

            if (!Configuration.I.GetValue("ThirdPartyLoginType").Equals("1"))
                return false;

            ISharedPreferences AppsSharedPreferences = context.GetSharedPreferences(context.PackageName, FileCreationMode.Private);
            // A stored id of 0 counts as not logged in.
            int SingleLogin_ClientId = UserDataHelper.Prefs_GetInt("singlelogin_clientid");

            // With a single-login setup and a stored client id, the session is validated before
            // false is returned.
            if (GetSingleLogin() == LoginType.CustomSingleLogin || GetSingleLogin() == LoginType.ParentLogin)
                if (SingleLogin_ClientId != 0)
                {
                    BaseVelrivelActivity.ValidateSession(context, section);
                    return false;
                }


            // This check runs whatever the login setup, so a stored third-party client id also
            // skips login.
            int ThirdParty_ClientId = UserDataHelper.Prefs_GetInt("thirdparty_clientid");
            if (ThirdParty_ClientId != 0)
                return false;

            return true;
        }

        /// <summary>
        /// Opens the login screen for the section with web login allowed. The target intent travels
        /// in the "Intent" extra, and "CustomTitle" is set to "1".
        /// </summary>
        public static void StartActivityTroughLogin (Context sourceActivity, Intent intent, AppSection section)
        {
            Intent LoginIntent = GetLoginIntent(sourceActivity, section);
            LoginIntent.PutExtra("Intent", intent);
            LoginIntent.PutExtra("CustomTitle", "1");

            sourceActivity.StartActivity(ActivityHelper.ConvertToActivityIntent(sourceActivity, LoginIntent));
        }

    }
}
