/*
 * Reads and writes typed values in the app's private SharedPreferences. Getters always read the
 * stored file, so a value put inside an open edit is not seen by a getter until Prefs_EndEdit
 * commits it. The batch editor is one static field shared by every caller.
 */
using Android.App;
using Android.Content;

namespace Velrivel.CMSApi
{
    // The user's data in the app's SharedPreferences (the package-named store the app also uses).
    // Puts between Prefs_StartEdit and Prefs_EndEdit are committed together; a put outside an
    // edit is committed at once.
    public static class UserDataHelper
    {
        /// <summary>
        /// The open batch editor, or null when no edit is running; Put checks it to choose between
        /// batching and an immediate commit.
        /// </summary>
        static ISharedPreferencesEditor editor;

        static ISharedPreferences Prefs =>
            Application.Context.GetSharedPreferences(Application.Context.PackageName, FileCreationMode.Private);

        /// <summary>
        /// A second StartEdit while one is open keeps the same editor, so nested calls share one
        /// batch and the first EndEdit commits it all.
        /// </summary>
        public static void Prefs_StartEdit() { editor ??= Prefs.Edit(); }

        public static void Prefs_EndEdit()
        {
            editor?.Commit();
            // Clearing the field ends the batch; EndEdit with no open edit does nothing.
            editor = null;
        }

        static void Put(System.Action<ISharedPreferencesEditor> put)
        {
            if (editor != null) { put(editor); return; }
            // Outside an edit each put gets its own editor and commit, so three puts mean three
            // writes.
            var e = Prefs.Edit();
            put(e);
            e.Commit();
        }

        public static void Prefs_PutString(string key, string value) => Put(e => e.PutString(key, value));
        public static void Prefs_PutInt(string key, int value) => Put(e => e.PutInt(key, value));
        public static void Prefs_PutBool(string key, bool value) => Put(e => e.PutBoolean(key, value));
        public static void Prefs_PutLong(string key, long value) => Put(e => e.PutLong(key, value));
        public static void Prefs_Remove(string key) => Put(e => e.Remove(key));

        /// <summary>
        /// Getters return defValue when the key is missing.
        /// </summary>
        public static string Prefs_GetString(string key, string defValue = null) => Prefs.GetString(key, defValue);
        public static int Prefs_GetInt(string key, int defValue = 0) => Prefs.GetInt(key, defValue);
        public static bool Prefs_GetBool(string key, bool defValue = false) => Prefs.GetBoolean(key, defValue);
        public static long Prefs_GetLong(string key, long defValue = 0) => Prefs.GetLong(key, defValue);
    }
}
