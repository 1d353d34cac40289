/*
 * Extends the pager with a switch that blocks swiping, a running total of how far the finger
 * travels in a gesture, the time of the last touch down or up, and an optional zoom-out page
 * transition. The transition calls View's setAlpha, setTranslationX, setScaleX and setScaleY
 * through Java reflection. These methods are looked up once for all instances, and if any lookup
 * fails the transformer is not installed. Both touch entry points pass each event through
 * HandleTouch, which updates the tracking state and decides whether the base pager sees the event.
 * CanScroll lets an image viewer child keep horizontal drags while it can still pan.
 */
using System;
using System.Linq;

using Android.Content;
using Android.Util;
using Android.Widget;
using Android.Views;
using Android.Support.V4.View;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Support.V4;

using Velrivel.Core;

using GUID = System.String;
using Java.Lang.Reflect;
using Java.Lang;
using Android.Content.Res;

namespace CMSApp
{
    public class ViewViewPagerExtended : ViewPager
    {
        /// <summary>
        /// Last pointer position during a move; -1 means no point has been recorded since the last
        /// reset.
        /// </summary>
        double PrevPointerX = 0;
        double PrevPointerY = 0;

        /// <summary>
        /// Shared by all instances and by the nested transformer; null when the reflection lookup
        /// failed.
        /// </summary>
        static Method SetAlphaMethod;
        static Method SetTranslationXMethod;
        static Method SetScaleXMethod;
        static Method SetScaleYMethod;
        /// <summary>
        /// Set after the first lookup attempt whether or not it succeeded, so a failed lookup is
        /// not retried.
        /// </summary>
        static bool InitializedMethods = false;

        DateTime _LastTouchDown = DateTime.MinValue;

        /// <summary>
        /// False keeps the page transformer from being installed; only the two-argument constructor
        /// changes it.
        /// </summary>
        bool UseZoomAnim = true;

        /// <summary>
        /// True between a down event and the next up, so extra down events within one gesture do
        /// not reset DistanceSwiped.
        /// </summary>
        bool IsDown = false;

        public ViewViewPagerExtended(Context context) : base (context)
        {
            SwipeEnabled = true;
            Initialize();
        }

        public ViewViewPagerExtended(Context context, bool UseZoomAnimation)
            : base(context)
        {
            SwipeEnabled = true;
            UseZoomAnim = UseZoomAnimation;
            Initialize();
        }

        public ViewViewPagerExtended(Context context, IAttributeSet attrs) : base (context, attrs)
        {
            SwipeEnabled = true;
            Initialize();
        }

        public bool SwipeEnabled
        {
            get;
            set;
        }

        public DateTime LastTouchDown
        {
            get
            {
                return _LastTouchDown;
            }
        }

        public double DistanceSwiped
        {
            get;
            set;
        }

        void Initialize()
        {
            if (InitializedMethods == false)
            {
				try
				{
					// Class is the Java class of this pager, and the lookups find the inherited
					// public View setters taking one float.
					SetAlphaMethod = Class.GetMethod("setAlpha", new Java.Lang.Class[] { Java.Lang.Float.Type });
					SetTranslationXMethod = Class.GetMethod("setTranslationX", new Java.Lang.Class[] { Java.Lang.Float.Type });
					SetScaleXMethod = Class.GetMethod("setScaleX", new Java.Lang.Class[] { Java.Lang.Float.Type });
					SetScaleYMethod = Class.GetMethod("setScaleY", new Java.Lang.Class[] { Java.Lang.Float.Type });
				}
				catch { }

                InitializedMethods = true;
            }
            
            if (CanDoAnimation())
            {
                // The first argument asks the pager to draw pages in reverse order. The
                // transformer is added only when zoom is wanted and all four methods were found.
                SetPageTransformer(true, new ZoomOutPageTransformer());
            }

            PrevPointerX = -1;
            PrevPointerY = -1;
        }

        public class ZoomOutPageTransformer : Java.Lang.Object, ViewPager.IPageTransformer
        {
            private static float MIN_SCALE = 0.85f;
            private static float MIN_ALPHA = 0.5f;

            public ZoomOutPageTransformer() : base()
            {
            
            }

            /// <summary>
            /// position is the page's offset from the current page in page widths: 0 is centred, -1
            /// is one page to the left and 1 one page to the right.
            /// </summary>
            public void TransformPage(View view, float position)
            {
                int pageWidth = view.Width;
                int pageHeight = view.Height;

                if (SetAlphaMethod != null
                    && SetTranslationXMethod != null
                    && SetScaleXMethod != null
                    && SetScaleYMethod != null)
                {

                    if (position < -1)
                    { // [-Infinity,-1)
                        // This page is way off-screen to the left.
                        SetAlphaMethod.Invoke(view, 0f);
                    }
                    else if (position <= 1)
                    { // [-1,1]
                        // For position 0.1, scaleFactor = max(0.85, 0.9) = 0.9 and the margins are
                        // 5% of height and width. The page then shifts by -0.05*width +
                        // 0.025*height, and alpha is 0.5 + (0.05/0.15)*0.5 ≈ 0.67. From |position|
                        // 0.15 on, scale stays at 0.85 and alpha at 0.5.
                        float scaleFactor = System.Math.Max(MIN_SCALE, 1 - System.Math.Abs(position));
                        float vertMargin = pageHeight * (1 - scaleFactor) / 2;
                        float horzMargin = pageWidth * (1 - scaleFactor) / 2;
                        // Pages left of centre shift right and pages right of centre shift left,
                        // pulling the shrunken pages toward the middle.
                        if (position < 0)
                        {
                            SetTranslationXMethod.Invoke(view, horzMargin - vertMargin / 2);
                        }
                        else
                        {
                            SetTranslationXMethod.Invoke(view, -horzMargin + vertMargin / 2);
                        }

                        // Scale the page down (between MIN_SCALE and 1)
                        SetScaleXMethod.Invoke(view, scaleFactor);
                        SetScaleYMethod.Invoke(view, scaleFactor);

                        // Fade the page relative to its size.
                        SetAlphaMethod.Invoke(view, MIN_ALPHA + (scaleFactor - MIN_SCALE) / (1 - MIN_SCALE) * (1 - MIN_ALPHA));
                    }
                    else
                    { // (1,+Infinity]
                        // This page is way off-screen to the right.
                        SetAlphaMethod.Invoke(view, 0f);
                    }
                }
            }
        }

        bool CanDoAnimation()
        {
            if (UseZoomAnim == false)
                return false;

            return (SetAlphaMethod != null
             && SetTranslationXMethod != null
             && SetScaleXMethod != null
             && SetScaleYMethod != null
             );
        }

        /// <summary>
        /// For an image viewer, the base pager decides when the image cannot pan in the drag's
        /// direction; otherwise this returns true so the pager leaves the drag to the image. A dx
        /// of 0 is checked against the right edge first.
        /// </summary>
        protected override bool CanScroll(View v, bool checkV, int dx, int x, int y)
        {
            if (v is ViewImageViewer)
            {
                ViewImageViewer viewImage = (ViewImageViewer)v;
                if (dx <= 0 && !viewImage.CanScrollRight())
                {
                    return base.CanScroll(v, checkV, dx, x, y);
                }
                if (dx >= 0 && !viewImage.CanScrollLeft())
                {
                    return base.CanScroll(v, checkV, dx, x, y);
                }
                viewImage.CanScrollHorizontally();
                return true;
            }
            return base.CanScroll(v, checkV, dx, x, y);
        }

        private bool HandleTouch(MotionEvent e)
        {
            // A down starts a new distance count only when no gesture is in progress; the down
            // time is recorded on every down.
            if (e.ActionMasked == MotionEventActions.Down)
            {
                if (IsDown == false)
                {
                    DistanceSwiped = 0;
                    IsDown = true;
                }

                _LastTouchDown = DateTime.Now;
            }
            // Clears the in-progress flag and the last point so the next gesture starts fresh.
            // LastTouchDown is updated here too, so it holds the time of the latest down or up.
            if (e.Action.HasFlag(MotionEventActions.Up))
            {
                IsDown = false;

                PrevPointerX = -1;
                PrevPointerY = -1;

                _LastTouchDown = DateTime.Now;
            }

            if (e.Action.HasFlag(MotionEventActions.Move))
            {
                // The first move after a reset seeds the previous point from the event, so it adds
                // 0 to the distance.
                if (PrevPointerX < 0)
                {
                    PrevPointerX = e.GetX();
                }
                if (PrevPointerY < 0)
                {
                    PrevPointerY = e.GetY();
                }
                // Adds the straight-line distance between consecutive points; moving from (10,10)
                // to (13,14) adds 5.
                DistanceSwiped += System.Math.Sqrt((e.GetX() - PrevPointerX) * (e.GetX() - PrevPointerX) + (e.GetY() - PrevPointerY) * (e.GetY() - PrevPointerY));
                PrevPointerX = e.GetX();
                PrevPointerY = e.GetY();
            }

            // The tracking above runs either way; this only decides whether the base pager gets
            // the event.
            if (SwipeEnabled)
                return true;
            else
                return false;
        }

        public override bool OnTouchEvent(MotionEvent e)
        {
            bool returnValue = false;

            // With swiping disabled, this returns false without calling the base, so the pager
            // does not page. DistanceSwiped and LastTouchDown still update.
            if (HandleTouch(e))
                returnValue = base.OnTouchEvent(e);

            return returnValue;
        }

        public override bool OnInterceptTouchEvent(MotionEvent e)
        {
            bool returnValue = false;

            if (HandleTouch(e))
                returnValue = base.OnInterceptTouchEvent(e);

            return returnValue;
        }
    }
}
