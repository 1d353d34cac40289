// Stand-in for Android.Views menus (Mono.Android): IMenu, IMenuItem, MenuInflater and the host's option menu
// that AndroidHost.Screen.Menu fills through Activity.OnCreateOptionsMenu.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Runtime;

namespace Android.Views
{
    public interface IMenu : IJavaObject
    {
        IMenuItem Add(string title);
        IMenuItem Add(int groupId, int itemId, int order, string title);
        IMenuItem GetItem(int index);
        int Size();
        void Clear();
        void RemoveItem(int id);
    }
    public interface IMenuItem : IJavaObject
    {
        int ItemId { get; }
        string TitleFormatted { get; }
        IMenuItem SetTitle(string title);
        IMenuItem SetIcon(int iconRes);
        Drawable Icon { get; }
        IMenuItem SetVisible(bool visible);
        bool IsVisible { get; }
        void SetShowAsAction(ShowAsAction action);
    }
    [Flags] public enum ShowAsAction { Never = 0, IfRoom = 1, Always = 2, WithText = 4, CollapseActionView = 8 }

    public class MenuInflater : Java.Lang.Object
    {
        public MenuInflater(Context context) { }
    }
}

namespace AndroidHost
{
    using Android.Views;
    /// <summary>The host's options menu.</summary>
    public class HostMenu : Java.Lang.Object, IMenu
    {
        internal readonly List<HostMenuItem> Items = new List<HostMenuItem>();
        public IMenuItem Add(string title) => Add(0, 0, 0, title);
        /// <summary>
        /// Unlike Android, which sorts items by the order argument and keeps their group, groupId
        /// and order are ignored here, and items stay in the order they were added.
        /// </summary>
        public IMenuItem Add(int groupId, int itemId, int order, string title) { var i = new HostMenuItem { Id = itemId, TitleFormatted = title }; Items.Add(i); return i; }
        public IMenuItem GetItem(int index) => Items[index];
        public int Size() => Items.Count;
        public void Clear() => Items.Clear();
        public void RemoveItem(int id) => Items.RemoveAll(i => i.ItemId == id);
    }
    public class HostMenuItem : Java.Lang.Object, IMenuItem
    {
        internal int Id;
        public int ItemId => Id;
        public string TitleFormatted { get; internal set; }
        public IMenuItem SetTitle(string title) { TitleFormatted = title; return this; }
        public IMenuItem SetIcon(int iconRes) { Icon = iconRes == 0 ? null : Res.Drawable(iconRes); return this; }
        public Android.Graphics.Drawables.Drawable Icon { get; private set; }
        public IMenuItem SetVisible(bool visible) { IsVisible = visible; return this; }
        public bool IsVisible { get; private set; } = true;
        public ShowAsAction ShowAs { get; private set; }
        public void SetShowAsAction(ShowAsAction action) => ShowAs = action;
        public override string ToString() => TitleFormatted;
    }
}
