using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Android.App;
using Android.Content;
using MobileCMS_DTO;
using MobileCMS_DTO.GenericObjects;
using MobileCMS_DTO.Helpers;
using MobileCMS_DTO.Objects;
using Velrivel.Core.PCL;

namespace Velrivel.CMSApi
{
    // The app's configuration: the app configuration (identity, settings, sections) bundled with
    // the app as Assets/appconfig.xml (or the one an in-app session saved), the selected branch
    // and the state that screens hand to each other.
    public class Configuration
    {
        public const string AppConfigAssetName = "appconfig.xml";

        // Read before the configuration's own "ServiceUrl" setting when set (a test or a device
        // pointing the app at another server).
        public static string ServiceUrlOverride;

        static Configuration instance;

        public static Configuration I
        {
            get
            {
                if (instance == null)
                {
                    instance = new Configuration();
                    instance.LoadAppConfig();
                }
                return instance;
            }
        }

        // API levels of the CMS from which a feature is served.
        public int ApiLevelSessionAuthentication => 2;
        public int ApiLevelGymSchedules => 3;

        public AppConfig AppConfig { get; set; }
        public Branch SelectedBranch { get; set; }
        public ContentObject CurrentContentObject { get; set; }
        public ContentObject CurrentPhotoGalleryObject { get; set; }
        public GymLessonModel LessonModel { get; set; }
        public List<MobileCMSServiceReference.GetLessonSchedulesResult.Schedule> LessonSchedules { get; set; }
        public List<string> SavedFormsList { get; set; }
        public UserPushSettings UserPushSettings { get; set; } = new UserPushSettings();
        // Set just before a Forms page is started, to open it modally.
        public bool MakeModal { get; set; }
        // Set by a login screen so that the screen below goes back after the login.
        public bool NavigateBack { get; set; }

        // Loads the app configuration: the one an in-app session saved, else the bundled one.
        public void LoadAppConfig()
        {
            string text = null;
            if (UserDataHelper.Prefs_GetBool("IsInAppConfigSaved", false))
            {
                string file = UserDataHelper.Prefs_GetString("fileNameAppConfig", string.Empty);
                if (!string.IsNullOrEmpty(file) && File.Exists(file))
                    text = File.ReadAllText(file);
            }
            if (text == null)
            {
                using (var reader = new StreamReader(Application.Context.Assets.Open(AppConfigAssetName)))
                    text = reader.ReadToEnd();
            }
            LoadAppConfigFromText(text);
        }

        public void LoadAppConfigFromText(string text)
        {
            AppConfig = DeserializeAppConfig(text);
        }

        public AppConfig DeserializeAppConfig(string text)
        {
            using (var reader = new StringReader(text.Trim()))
                return (AppConfig)new XmlSerializer(typeof(AppConfig)).Deserialize(reader);
        }

        public string GetValue(string key)
        {
            if (key == "ServiceUrl" && !string.IsNullOrEmpty(ServiceUrlOverride))
                return ServiceUrlOverride;
            return AppConfig?.AppSettings?.Find(k => k.Key == key)?.Value ?? string.Empty;
        }

        // The setting, else defValue when the configuration has none or leaves it empty.
        public string GetValue(string key, string defValue)
        {
            string v = GetValue(key);
            return v == string.Empty ? defValue : v;
        }

        public bool GetValue_Bool(string key)
        {
            string v = GetValue(key);
            return v == "1" || string.Equals(v, "true", StringComparison.OrdinalIgnoreCase);
        }

        public int GetValue_Int(string key, int defValue = 0) =>
            int.TryParse(GetValue(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out int v) ? v : defValue;

        public float GetValue_Float(string key, float defValue = 0f) =>
            float.TryParse(GetValue(key), NumberStyles.Float, CultureInfo.InvariantCulture, out float v) ? v : defValue;

        public Android.Graphics.Color? GetValue_Color(string key)
        {
            string v = GetValue(key);
            if (string.IsNullOrEmpty(v))
                return null;
            try { return Helper.GetColorForString(v); }
            catch (FormatException) { return null; }
        }

        public Android.Graphics.Color GetValue_Color(string key, Android.Graphics.Color defValue) =>
            GetValue_Color(key) ?? defValue;

        public AppSection GetAppSection(string id) => AllSections(AppConfig?.AppSections).FirstOrDefault(s => s.Id == id);

        // The sections and, after each, its child sections, all the way down.
        public static IEnumerable<AppSection> AllSections(List<AppSection> sections)
        {
            foreach (var s in sections ?? new List<AppSection>())
            {
                yield return s;
                foreach (var c in AllSections(s.ChildSections))
                    yield return c;
            }
        }

        // The selected branch's value of a setting, else the app's own.
        public string GetBranchData(string key)
        {
            string v = SelectedBranch?.Data?.Find(k => k.Key == key)?.Value;
            return string.IsNullOrEmpty(v) ? GetValue(key) : v;
        }

        // A value that the selected branch maps a key to (e.g. "appid", or a section id to the
        // id of that section in the branch's own app); empty when there is none.
        public string GetBranchDataSettingsVal(string key) =>
            SelectedBranch?.DataSettings?.Find(k => k.Key == key)?.Value ?? string.Empty;

        // The branch id that requests for this section carry: the selected branch when the app
        // has branches, else empty.
        public string GetBranchString(AppSection section)
        {
            if (SelectedBranch == null || !Helper.AppHasBranches(AppConfig.SubscriptionTypeValue))
                return string.Empty;
            return SelectedBranch.ContribId.ToString(CultureInfo.InvariantCulture);
        }

        public string GetBranchStringLesson(AppSection section) =>
            GetValue_Bool("DisableGymLessonBranchFilter") ? string.Empty : GetBranchString(section);

        public string GetJobEmail() => GetBranchData("JobEmail");
        public string GetEventEmail() => GetBranchData("EventEmail");
        public string GetLessonEmail() => GetBranchData("LessonEmail");

        // Where the server keeps this app's images.
        public string GetImageBasePathRoot() =>
            DataHelper.ServiceRoot() + "images/" + AppConfig.AppId + "/";

        public void LoadUserPushSettings(Context context)
        {
            string text = UserDataHelper.Prefs_GetString("UserPushSettings", string.Empty);
            UserPushSettings = ObjectSerializer.DeserializeObject<UserPushSettings>(text) ?? new UserPushSettings();
        }

        public void SaveUserPushSettings()
        {
            UserDataHelper.Prefs_PutString("UserPushSettings", ObjectSerializer.SerializeObject(UserPushSettings));
        }
    }
}
