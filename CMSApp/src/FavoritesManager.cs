/*
 * Keeps favorite ContentObjects as one serialized list in the FavoriteObjects preference. Every
 * operation reads the whole list through GetFavorites, changes it in memory and writes the full
 * list back between Prefs_StartEdit and Prefs_EndEdit.
 */
using System.Collections.Generic;

using Android.Content;

using Xamarin.Auth;
using Velrivel.CMSApi;
using MobileCMS_DTO.Helpers;
using MobileCMS_DTO;

namespace CMSApp
{
    class FavoritesManager
    {
        public static bool IsFavorited(Context context, string SectionId, ContentObject contentObject) {
            List<ContentObject> favoritesList = GetFavorites(context);

            foreach (ContentObject fItem in favoritesList) {
                // A match needs section, content id, publish date and large image all equal, which
                // is stricter than the section-and-id match in RemoveFavorite. An item whose date
                // or image changed since saving reads as not favorited.
                if (fItem.SectionId == SectionId && fItem.ContentId == contentObject.ContentId && fItem.PublishDate == contentObject.PublishDate && fItem.ImageLarge == contentObject.ImageLarge)
                {
                    return true;
                }
            }

            return false;
        }

        public static List<ContentObject> GetFavorites(Context context)
        {
            string objJSON = UserDataHelper.Prefs_GetString("FavoriteObjects", string.Empty);
            // With no stored value, a new empty list is returned rather than null.
            if (string.IsNullOrEmpty(objJSON))
                return new List<ContentObject>();

            return ObjectSerializer.DeserializeObject<List<ContentObject>>(objJSON);
        }

        public static void RemoveFavorite(Context context, ContentObject contentObject, string SectionId)
        {
            List<ContentObject> favoritesList = GetFavorites(context);

            for (int i = 0; i < favoritesList.Count; i++) {
                // Matches on section and content id only and removes the first hit. The list is
                // rewritten only when something was removed.
                if (favoritesList[i].SectionId == SectionId && favoritesList[i].ContentId == contentObject.ContentId)
                {
                    favoritesList.RemoveAt(i);

                    UserDataHelper.Prefs_StartEdit();
                    UserDataHelper.Prefs_PutString("FavoriteObjects", ObjectSerializer.SerializeObject<List<ContentObject>>(favoritesList));
                    UserDataHelper.Prefs_EndEdit();
                    break;
                }
            }
        }
        public static void RemoveAllFavorite(Context context)
        {
            List<ContentObject> favoritesList = GetFavorites(context);
            favoritesList.Clear();
            UserDataHelper.Prefs_StartEdit();
            // Stores a serialized empty list instead of deleting the key.
            UserDataHelper.Prefs_PutString("FavoriteObjects", ObjectSerializer.SerializeObject<List<ContentObject>>(favoritesList));
            UserDataHelper.Prefs_EndEdit();
        }

        public static void MakeFavorite(Context context, ContentObject contentObject, string SectionId)
        {
            // The caller's object is changed in place so its stored SectionId is what the other
            // methods compare against. Nothing checks for an existing entry, so calling twice
            // stores two copies.
            contentObject.SectionId = SectionId;
            List<ContentObject> favoritesList = GetFavorites(context);
            favoritesList.Add(contentObject);

            UserDataHelper.Prefs_StartEdit();
            UserDataHelper.Prefs_PutString("FavoriteObjects", ObjectSerializer.SerializeObject<List<ContentObject>>(favoritesList));
            UserDataHelper.Prefs_EndEdit();
        }
    }
}
