using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Views;
using Velrivel.CMSApi;

namespace CMSApp
{
    /// <summary>
    /// The bar on top of a screen: shows or hides the host's action bar, the home/up button and
    /// the action buttons of the screen. The buttons live in the options menu of the host, which
    /// BaseActivityV2 forwards here (OnCreateOptionsMenu / OnPrepareOptionsMenu /
    /// OnOptionsItemSelected). BaseFragmentActivity also hangs it on its toolbar as hierarchy
    /// listener.
    /// </summary>
    public class TitleBar : Java.Lang.Object, ViewGroup.IOnHierarchyChangeListener
    {
        public class OnHomeClickedArgs
        {
            /// <summary>Set by a handler to stop the default up action (leaving the screen).</summary>
            public bool Cancel;
        }
        public delegate void OnHomeClickedHandler(OnHomeClickedArgs Args);
        /// <summary>Raised when home/up is pressed, before the up action.</summary>
        public event OnHomeClickedHandler OnHomeClicked;

        // Ids of the built-in buttons; screens pass their own small ids (2, 100, 500, ...).
        const int IdShare = 0x7100, IdSettings = 0x7101, IdSave = 0x7102, IdSignOut = 0x7103,
            IdTel = 0x7104, IdMail = 0x7105, IdWeb = 0x7106, IdFirstFree = 0x7200;

        class ActionButton
        {
            public int Id, Icon;
            public string Title;
            public ShowAsAction ShowAs;
            public Action<IMenuItem> Action;
        }

        readonly Activity activity;
        readonly List<ActionButton> buttons = new List<ActionButton>();
        int nextId = IdFirstFree;
        bool homeUp;
        Action<IMenuItem> homeAction;
        string shareText, shareLink;

        public TitleBar(Activity activity)
        {
            this.activity = activity;
        }

        Android.Support.V7.App.ActionBar Bar => (activity as Android.Support.V7.App.ActionBarActivity)?.SupportActionBar;

        #region Activity callbacks
        public void OnInit() { }
        public void OnCreate() { }
        public void OnResume() => Refresh();
        public void OnPause() { }
        public void OnDestroy() => buttons.Clear();
        public void OnConfigurationChanged(Android.Content.Res.Configuration newConfig) { }

        /// <summary>Shows the current home button and action buttons again.</summary>
        public void Refresh()
        {
            Bar?.SetDisplayHomeAsUpEnabled(homeUp);
            activity?.InvalidateOptionsMenu();
        }

        public void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater) => FillMenu(menu);
        public void OnPrepareOptionsMenu(IMenu menu) => FillMenu(menu);

        // Ids this bar put into the menu last time, so hidden buttons leave it again.
        readonly List<int> inMenu = new List<int>();

        void FillMenu(IMenu menu)
        {
            foreach (int id in inMenu)
                menu.RemoveItem(id);
            inMenu.Clear();
            foreach (var b in buttons)
            {
                inMenu.Add(b.Id);
                var item = menu.Add(0, b.Id, 0, b.Title);
                if (b.Icon != 0)
                    item.SetIcon(b.Icon);
                item.SetShowAsAction(b.ShowAs);
            }
        }

        /// <summary>Runs the button's action; home raises OnHomeClicked and, unless cancelled, goes up.</summary>
        public bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Android.Resource.Id.Home)
            {
                if (!homeUp)
                    return false;
                var args = new OnHomeClickedArgs();
                OnHomeClicked?.Invoke(args);
                if (!args.Cancel)
                {
                    if (homeAction != null)
                        homeAction(item);
                    else
                        activity.OnBackPressed();
                }
                return true;
            }
            var b = buttons.Find(x => x.Id == item.ItemId);
            b?.Action?.Invoke(item);
            return b != null;
        }

        public void OnChildViewAdded(View parent, View child) { }
        public void OnChildViewRemoved(View parent, View child) { }
        #endregion

        #region Bar and home button
        public void ShowBar() => SetBarVisible(true);
        public void HideBar() => SetBarVisible(false);

        // The bar is the host's toolbar view (BaseFragmentActivity.GetActionBarView).
        void SetBarVisible(bool visible)
        {
            View bar = (activity as BaseFragmentActivity)?.GetActionBarView();
            if (bar != null)
                bar.Visibility = visible ? ViewStates.Visible : ViewStates.Gone;
        }

        /// <summary>Shows the up button; without an action, up leaves the screen like back.</summary>
        public void ShowHomeButton_Up(Action<IMenuItem> OnClick = null)
        {
            homeUp = true;
            homeAction = OnClick;
            Bar?.SetDisplayHomeAsUpEnabled(true);
        }

        public void HideHomeButton_Up()
        {
            homeUp = false;
            Bar?.SetDisplayHomeAsUpEnabled(false);
        }
        #endregion

        #region Action buttons
        public int ShowActionButton(string Title, Action<IMenuItem> OnClick, int Id = 0, int ShowAs = 0)
            => ShowActionButton(Title, 0, OnClick, Id, ShowAs);

        /// <summary>Adds (or replaces) a button; Id 0 picks a free id. Returns the id.</summary>
        public int ShowActionButton(string Title, int IconResId, Action<IMenuItem> OnClick, int Id = 0, int ShowAs = 0)
        {
            if (Id == 0)
                Id = nextId++;
            buttons.RemoveAll(x => x.Id == Id);
            buttons.Add(new ActionButton { Id = Id, Title = Title, Icon = IconResId, ShowAs = (ShowAsAction)ShowAs, Action = OnClick });
            activity?.InvalidateOptionsMenu();
            return Id;
        }

        public void HideActionButton(int Id)
        {
            if (buttons.RemoveAll(x => x.Id == Id) > 0)
                activity?.InvalidateOptionsMenu();
        }

        string Str(int resId) => ResourceHelper.GetString(activity, resId);

        public int ShowActionButton_Settings()
            => ShowActionButton(Str(Resource.String.generic_settings), Resource.Drawable.ic_action_settings,
                a => ActivityHelper.OpenSettingsActivity(activity), IdSettings, (int)ShowAsAction.IfRoom);
        public void HideActionButton_Settings() => HideActionButton(IdSettings);
        public bool IsActionButtonVisible_Settings() => buttons.Exists(x => x.Id == IdSettings);

        public int ShowActionButton_Save(Action<IMenuItem> OnClick)
            => ShowActionButton(Str(Resource.String.generic_save), Resource.Drawable.ic_action_save, OnClick, IdSave, (int)ShowAsAction.IfRoom);

        public int ShowActionButton_SignOut(Action<IMenuItem> OnClick)
            => ShowActionButton(Str(Resource.String.generic_signout), OnClick, IdSignOut);

        /// <summary>Share button: sends the share content (text and link) to the share apps.</summary>
        public int ShowActionButton_Share(string Text, string Link = null)
        {
            PutShareContent(Text, null, Link);
            return ShowActionButton(Str(Resource.String.generic_share), Resource.Drawable.ic_action_share, a => Share(), IdShare, (int)ShowAsAction.IfRoom);
        }

        /// <summary>Replaces what the share button sends (text and link; an image is not sent).</summary>
        public void PutShareContent(string Text, string ImageUrl = null, string Link = null)
        {
            shareText = Text;
            shareLink = Link;
        }

        void Share()
        {
            string text = string.IsNullOrEmpty(shareLink) ? shareText : shareText + " " + shareLink;
            var send = new Intent(Intent.ActionSend);
            send.SetType("text/plain");
            send.PutExtra(Intent.ExtraText, text);
            activity.StartActivity(Intent.CreateChooser(send, Str(Resource.String.share_sharewith)));
        }

        /// <summary>
        /// Call, mail and website buttons for the chosen branch, each only when the branch has that
        /// detail (prefs branchPhone, branchEmail, branchWebsite, stored when a branch is chosen).
        /// </summary>
        public void ShowActionButtons_TelMailWeb_IfNeeded()
        {
            string phone = UserDataHelper.Prefs_GetString("branchPhone", string.Empty);
            string mail = UserDataHelper.Prefs_GetString("branchEmail", string.Empty);
            string web = UserDataHelper.Prefs_GetString("branchWebsite", string.Empty);
            if (!string.IsNullOrEmpty(phone))
                ShowActionButton(Str(Resource.String.menu_callus), Resource.Drawable.ic_action_call,
                    a => activity.StartActivity(new Intent(Intent.ActionDial, Android.Net.Uri.Parse("tel:" + phone))), IdTel);
            if (!string.IsNullOrEmpty(mail))
                ShowActionButton(Str(Resource.String.menu_emailus), Resource.Drawable.ic_action_email,
                    a => activity.StartActivity(new Intent(Intent.ActionSendto, Android.Net.Uri.Parse("mailto:" + mail))), IdMail);
            if (!string.IsNullOrEmpty(web))
                ShowActionButton(Str(Resource.String.menu_visitwebsite), Resource.Drawable.ic_action_web_site,
                    a => activity.StartActivity(new Intent(Intent.ActionView, Android.Net.Uri.Parse(web.StartsWith("http") ? web : "http://" + web))), IdWeb);
        }
        #endregion
    }
}
