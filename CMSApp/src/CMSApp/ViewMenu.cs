using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Util;
using Android.Widget;
using MobileCMS_DTO.Objects;
using Velrivel.CMSApi;

namespace CMSApp
{
    /// <summary>
    /// The menu of sections: a ViewMainGrid (id ViewMainGridView) filled by a MenuListAdapter.
    /// Tapping a tile starts its section through SectionStarter; a section that first needs a
    /// permission (ActivityHelper.permissionCheck) is left to the screen, which asks for it and
    /// then starts it. Used from layout MenuView (MenuViewActivity) and built in code as the
    /// sub-menu of ContentDetailActivity and GymSynrgy360Activity.
    /// </summary>
    public class ViewMenu : LinearLayout
    {
        /// <summary>Width unit (dp) of a row of the list menu; a row on a tablet is four of them high.</summary>
        public const int MenuType1ItemWidth = 20;

        public ViewMainGrid MainGridView { get; private set; }

        MenuType menuType;
        List<AppSection> givenSections;

        /// <summary>From a layout: menu type and sections from the screen's intent or the config.</summary>
        public ViewMenu(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Init(MenuTypeFromIntentOrConfig(), HostIntent?.GetStringExtra("IsSubMenu") == "1", null);
        }

        /// <summary>A sub-menu of the given sections, in the configured menu type.</summary>
        public ViewMenu(Context context, bool IsSubMenu, List<AppSection> Sections) : base(context)
        {
            Init(MenuTypeFromIntentOrConfig(), IsSubMenu, Sections);
        }

        /// <summary>Sections null: they come from the screen's intent ("AppSections") or the config.</summary>
        public ViewMenu(Context context, MenuType MenuType, bool IsSubMenu, List<AppSection> Sections) : base(context)
        {
            Init(MenuType, IsSubMenu, Sections);
        }

        Activity HostActivity => Context as Activity;

        /// <summary>Intent of the screen showing this menu: the active hosted screen, else the activity's.</summary>
        Intent HostIntent => ((Context as BaseFragmentActivity)?.ActiveFrag as BaseActivityV2)?.Intent ?? HostActivity?.Intent;

        MenuType MenuTypeFromIntentOrConfig()
        {
            string s = HostIntent?.GetStringExtra("MenuType");
            if (string.IsNullOrEmpty(s))
                s = Configuration.I.GetValue("MenuType");
            int.TryParse(s, out int value);
            return (MenuType)value;
        }

        void Init(MenuType menuType, bool isSubMenu, List<AppSection> sections)
        {
            // The adapter draws list, grid, more-list, gallery and side-menu cells; any other
            // type (icon-left, fullscreen, ...) is shown as the list.
            switch (menuType)
            {
                case MenuType.GRID: case MenuType.LIST: case MenuType.MORE_LIST: case MenuType.MenuGallery: case MenuType.SideMenu: break;
                default: menuType = MenuType.LIST; break;
            }
            this.menuType = menuType;
            givenSections = sections;
            Orientation = Orientation.Vertical;

            MainGridView = new ViewMainGrid(Context);
            MainGridView.Id = Resource.Id.ViewMainGridView;
            MainGridView.LayoutParameters = new LinearLayout.LayoutParams(-1, -1);
            // The grid draws every second cell with a separator: two columns.
            MainGridView.NumColumns = menuType == MenuType.GRID ? 2 : 1;
            MainGridView.ItemClick += OnItemClick;
            AddView(MainGridView);

            if (!isSubMenu && HostActivity != null)
                MenuHandler.ApplyMenuBackgroundImage(HostActivity, MainGridView.BackgroundImageView, menuType);
            RebuildItems();
        }

        void OnItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            AppSection section = (MainGridView.Adapter as MenuListAdapter).GetItemAtPosition(e.Position);
            if (!string.IsNullOrEmpty(ActivityHelper.permissionCheck(section, "")))
                return;
            new SectionStarter(HostActivity, HostIntent ?? new Intent()).Start(section);
        }

        /// <summary>Reloads the sections and draws all tiles anew (e.g. for a new notification mark).</summary>
        public void RebuildItems()
        {
            if (HostActivity == null)
                return;
            List<AppSection> sections = givenSections ?? MenuHandler.GetAppSections(HostActivity, HostIntent ?? new Intent());
            MainGridView.ClearCache();
            MainGridView.Adapter = new MenuListAdapter(HostActivity, sections, menuType);
        }

        /// <summary>Redraws the tiles with the current state when the screen comes back.</summary>
        public void Resume()
        {
            MainGridView.Refresh();
        }

        public void Pause() { }

        public void Stop() { }

        /// <summary>The adapter of the tiles (owner of their images in ImageObjects).</summary>
        public Android.Widget.BaseAdapter Adapter => MainGridView.Adapter;

        /// <summary>Drops the tiles when the screen goes away.</summary>
        public void Destroy()
        {
            MainGridView.ClearCache();
            MainGridView.Adapter = null;
        }
    }
}
