/*
 * Data classes for one app's configuration. AppConfig holds the app's identity and settings, its
 * sections as AppSection objects, and a MobileAppConfig with the menu image and sliders.
 * AppSettings and AppSections start as empty lists, while MobileAppConfig and Sliders stay null
 * until set.
 */
using System.Collections.Generic;

namespace MobileCMS_DTO.Objects
{
    // The app configuration: identity, settings, sections and branches of one app.
    public class AppConfig
    {
        public class BranchFbData
        {
        }

        public int AppId { get; set; }
        public string AppName { get; set; }
        public string FullName { get; set; }
        public string Location { get; set; }
        /// <summary>
        /// AppType is the enum whose NONE, Gym and Celebrity values the ApplicationType class
        /// names.
        /// </summary>
        public AppType AppType { get; set; }
        public int ApiLevel { get; set; }
        public int SubscriptionTypeValue { get; set; }
        public List<KeyValue> AppSettings { get; set; } = new List<KeyValue>();
        public List<AppSection> AppSections { get; set; } = new List<AppSection>();
        /// <summary>
        /// MobileAppConfig is null until set, so code that reads the menu image or the sliders has
        /// to allow for its absence.
        /// </summary>
        public MobileAppConfig MobileAppConfig { get; set; }
    }

    public class MobileAppConfig
    {
        public class AppSliderData
        {
            public int ContentId { get; set; }
            // The section a server slider opens (bundled sliders open ContentId).
            public string SectinId { get; set; }
            public string Url { get; set; }
            public string Title { get; set; }
        }

        public string MenuBackgroundImage { get; set; }
        public List<AppSliderData> Sliders { get; set; }
    }

    public class WebsiteConfig
    {
        public class SliderData
        {
            public class SliderItem
            {
            }
        }

        public class CallToAction
        {
        }
    }

    public class WPItemInfo
    {
    }
}
