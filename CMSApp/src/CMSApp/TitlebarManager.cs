using Android.Content;
using Velrivel.CMSApi;
using Velrivel.CMSApi.MobileCMSWebservice;

namespace CMSApp
{
    /// <summary>Title-bar buttons that several screens share.</summary>
    public class TitlebarManager
    {
        public static TitlebarManager I { get; } = new TitlebarManager();

        /// <summary>
        /// Button "registrations" on a lesson: opens the overview of the user's bookings
        /// (GymLessonSignupOverviewActivity) for this lesson, its section and booking system.
        /// </summary>
        public int ShowRegistrationsButton(BaseActivityV2 Screen, MobileCMS_DTO.ContentObject Lesson, GymThirdPartyType ThirdPartyType, TitleBar Bar, bool Animate)
        {
            return Bar.ShowActionButton(Screen.GetString(Resource.String.registrations), a =>
            {
                Configuration.I.CurrentContentObject = Lesson;
                var intent = new Intent(Screen.Base, typeof(GymLessonSignupOverviewActivity));
                intent.PutExtra("GymThirdPartyType", (int)ThirdPartyType);
                intent.PutExtra("SectionId", Screen.Intent.GetStringExtra("SectionId"));
                intent.PutExtra("CustomTitle", "1");
                Screen.StartActivity(intent);
            });
        }

        #region Legacy title bar (BaseActivity, BaseActivityV7, BaseActivityGroup)
        // A row of buttons above the content of the outermost screen; the screens a group hosts use
        // the group's row. Buttons are found by their resource id; hidden ones stay in the row
        // (Gone), so their id keeps finding them.
        readonly System.Runtime.CompilerServices.ConditionalWeakTable<Android.App.Activity, Android.Widget.LinearLayout> bars = new();

        static Android.App.Activity Root(Android.App.Activity a)
        {
            while (a.Parent != null)
                a = a.Parent;
            return a;
        }

        Android.Widget.LinearLayout Bar(Android.App.Activity a)
            => bars.GetValue(Root(a), r => new Android.Widget.LinearLayout(r) { Orientation = Android.Widget.Orientation.Horizontal });

        /// <summary>The screen's page: the bar above the content for an outermost screen, else the content.</summary>
        internal Android.Views.View WithBar(Android.App.Activity a, Android.Views.View content)
        {
            if (a.Parent != null)
                return content;
            var bar = Bar(a);
            (bar.Parent as Android.Views.ViewGroup)?.RemoveView(bar);
            var page = new Android.Widget.LinearLayout(a) { Orientation = Android.Widget.Orientation.Vertical };
            page.AddView(bar, new Android.Widget.LinearLayout.LayoutParams(-1, -2));
            page.AddView(content, new Android.Widget.LinearLayout.LayoutParams(-1, 0, 1f));
            return page;
        }

        public Android.Views.View GetButton(Android.App.Activity a, int ButtonResourceId)
        {
            var bar = Bar(a);
            for (int i = 0; i < bar.ChildCount; i++)
                if (bar.GetChildAt(i).Id == ButtonResourceId)
                    return bar.GetChildAt(i);
            return null;
        }

        /// <summary>
        /// Shows the button with this id as a new Button in the place and with the text of the
        /// earlier one, so the listeners of an earlier show are dropped.
        /// </summary>
        public Android.Views.View ShowButton(Android.App.Activity a, int ButtonResourceId)
            => ShowButton(a, new Android.Widget.Button(Root(a)) { Id = ButtonResourceId, Text = (GetButton(a, ButtonResourceId) as Android.Widget.TextView)?.Text });

        /// <summary>Puts the given button in the bar (replacing one with its id) and shows it.</summary>
        public Android.Views.View ShowButton(Android.App.Activity a, Android.Widget.Button btn)
        {
            var bar = Bar(a);
            var old = GetButton(a, btn.Id);
            if (old != btn)
            {
                int at = bar.ChildCount;
                for (int i = 0; i < bar.ChildCount; i++)
                    if (bar.GetChildAt(i) == old)
                        at = i;
                if (old != null)
                    bar.RemoveView(old);
                (btn.Parent as Android.Views.ViewGroup)?.RemoveView(btn);
                bar.AddView(btn, at);
            }
            btn.Visibility = Android.Views.ViewStates.Visible;
            return btn;
        }

        /// <summary>The bar has a single side, so the button keeps its id.</summary>
        public Android.Views.View ShowButton_BestSide(Android.App.Activity a, int ButtonResourceId, out int ShownButtonId)
        {
            ShownButtonId = ButtonResourceId;
            return ShowButton(a, ButtonResourceId);
        }

        public void HideButton(Android.App.Activity a, int ButtonResourceId)
        {
            var btn = GetButton(a, ButtonResourceId);
            if (btn != null)
                btn.Visibility = Android.Views.ViewStates.Gone;
        }

        public void ClearButtons(Android.App.Activity a)
        {
            var bar = Bar(a);
            for (int i = 0; i < bar.ChildCount; i++)
                bar.GetChildAt(i).Visibility = Android.Views.ViewStates.Gone;
        }
        #endregion
    }
}
