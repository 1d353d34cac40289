using System.Collections.Generic;
using Android.App;
using Velrivel.CMSApi;
using MobileCMS_DTO.Objects;

namespace CMSApp {
	public class AppSettingsModefier {
		private List<KeyValue> OriginalAppSettings;
		private int? OriginalAppId;

		public AppSettingsModefier () { }

		/// <summary>
		/// Sets the configuration settings to all custom appsettings, defined in the provided section.
		/// 
		/// The changes are NOT peristant. After overwriting all app settings, the SetToDefaultSettings() method should be called in order to restore the original settings
		/// </summary>
		public void SetToSectionSettings (Activity context, AppSection section) {
			// Restores any previous override first, so the snapshot below is always taken of the
			// unmodified settings.
			SetToDefaultSettings ();

			// With no section settings, nothing is snapshotted and the configuration stays as
			// restored.
			bool couldNotLoadSettings = section == null || section.AppSettings == null || section.AppSettings.Count == 0;

			if (!couldNotLoadSettings) {
				OriginalAppSettings = new List<KeyValue> ();
				foreach (KeyValue pair in Configuration.I.AppConfig.AppSettings) {
					// Copies are stored because the live entries are mutated in place below.
					OriginalAppSettings.Add (new KeyValue (pair.Key, pair.Value));
				}

				foreach (KeyValue sectionKeyValue in section.AppSettings) {
					KeyValue settingKeyPair = Configuration.I.AppConfig.AppSettings.Find (t => t.Key == sectionKeyValue.Key);

					//if the key exists, replace its value, otherwhise we need to create it
					if (settingKeyPair != null) {
						//override the system setting
						settingKeyPair.Value = sectionKeyValue.Value;
					} else {
						//create it
						Configuration.I.AppConfig.AppSettings.Add (new KeyValue (sectionKeyValue.Key, sectionKeyValue.Value));
					}
				}
			}
		}

		/// <summary>
		/// Sets the configuration settings to all custom appsettings, defined in the provided section.
		/// 
		/// This function also overrides the app id to a custom id, which could be defined in a fragment xml
		/// 
		/// The changes are NOT peristant. After overwriting all app settings, the SetToDefaultSettings() method should be called in order to restore the original settings
		/// </summary>
		public void SetToSectionSettings (Activity context, AppSection section, int appId) {
			SetToSectionSettings (context, section);
			// Saved after the section settings are applied, since that call restores the original
			// app id and clears OriginalAppId.
			OriginalAppId = Configuration.I.AppConfig.AppId;
			Configuration.I.AppConfig.AppId = appId;
		}

		/// <summary>
		/// Call this method, after overriding the app settings in order to restore the app settings
		/// </summary>
		public void SetToDefaultSettings () {
			if (OriginalAppSettings != null) {
				// Rebuilding the whole list also removes keys that were added by the section.
				Configuration.I.AppConfig.AppSettings.Clear ();
				foreach (KeyValue originalSetting in OriginalAppSettings) {
					Configuration.I.AppConfig.AppSettings.Add (new KeyValue (originalSetting.Key, originalSetting.Value));
				}
				OriginalAppSettings = null;
			}
			if (OriginalAppId != null) {
				Configuration.I.AppConfig.AppId = (int)OriginalAppId;
				OriginalAppId = null;
			}
		}
	}
}
