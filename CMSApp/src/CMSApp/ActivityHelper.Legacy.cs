using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using MobileCMS_DTO;
using Velrivel.CMSApi.MobileCMSWebservice;

namespace CMSApp
{
    // What the legacy screens (BaseActivity, BaseActivityV7, BaseActivityGroup, FavoritesActivity)
    // call on ActivityHelper; each hands on to the helper that does it for the newer screens.
    public partial class ActivityHelper
    {
        /// <summary>Sets the screen's layout: adapted as Params says, recoloured, under the legacy title bar.</summary>
        public static void InitActivity(Activity activity, int LayoutID, InitArguments Params = InitArguments.None)
            => InitActivity(activity, activity.LayoutInflater.Inflate(LayoutID, null, false), Params);

        public static void InitActivity(Activity activity, View view, InitArguments Params = InitArguments.None)
        {
            // Nothing here runs only once, so DontPreinit (a later SetView) changes nothing.
            if (view.LayoutParameters == null)
                view.LayoutParameters = new ViewGroup.LayoutParams(-1, -1);
            view = VelrivelInflaterHelper.ApplyAppconfigToView(activity, VelrivelInflaterHelper.AdaptView(activity, view, Params));
            activity.SetContentView(TitlebarManager.I.WithBar(activity, view));
        }

        public static View InflateAndCheckForChangedAppColors(Activity activity, int LayoutID)
            => VelrivelInflaterHelper.InflateAndApplyAppconfigColors(activity, LayoutID);

        public static bool IsTypeOf(object obj, Type type) => type.IsInstanceOfType(obj);

        public static void Assert(bool Condition, string Text) => SystemHelper.Assert(Condition, Text);

        public static string GetString(Context context, int resId) => ResourceHelper.GetString(context, resId);

        public static void DoStartAnimation(Activity activity) => FeedbackHelper.DoStartAnimation(activity);

        public static List<ContentObject> GetFavorites(Context context) => FavoritesManager.GetFavorites(context);

        public static void RemoveFavorite(Context context, ContentObject contentObject, string SectionId)
            => FavoritesManager.RemoveFavorite(context, contentObject, SectionId);

        public static void ShowConfirmationDialog(Context context, string Title, string Text, Action OnYes)
            => DialogHelper.ShowConfirmationDialog(context, Title, Text, () => OnYes());

        static readonly AccountType[] ShareAccounts = { AccountType.Facebook, AccountType.Twitter };

        /// <summary>Lets the user pick Facebook or Twitter and shares the text (and link) there.</summary>
        public static void ShowShareDialog(Activity activity, string textToShare, Uri link = null)
        {
            var items = new List<string>();
            foreach (var a in ShareAccounts)
                items.Add(a.ToString());
            DialogHelper.OpenChooserDialog(activity, null, items, (s, e) => ShareHelper.ShareTo(activity, ShareAccounts[e.Which], textToShare, link));
        }

        /// <summary>Options of an item: add it to / remove it from the favorites, or share it on Facebook or Twitter.</summary>
        public static void ShowOptionsDialog_CanFavorite(Activity activity, string SectionId, ContentObject contentObject, string textToShare, Uri link = null)
        {
            bool fav = FavoritesManager.IsFavorited(activity, SectionId, contentObject);
            var items = new List<string> { GetString(activity, fav ? Resource.String.dialog_removefavorite : Resource.String.dialog_addasfavorite) };
            foreach (var a in ShareAccounts)
                items.Add(a.ToString());
            DialogHelper.OpenChooserDialog(activity, null, items, (s, e) =>
            {
                if (e.Which > 0)
                {
                    ShareHelper.ShareTo(activity, ShareAccounts[e.Which - 1], textToShare, link);
                    return;
                }
                if (fav)
                    FavoritesManager.RemoveFavorite(activity, contentObject, SectionId);
                else
                    FavoritesManager.MakeFavorite(activity, contentObject, SectionId);
                Toast.MakeText(activity, GetString(activity, fav ? Resource.String.dialog_removefavorite_confirmation : Resource.String.dialog_addasfavorite_confirmation), ToastLength.Short).Show();
            });
        }
    }
}
