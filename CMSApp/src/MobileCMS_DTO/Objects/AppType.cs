/*
 * Defines enums for app kinds and menu layouts, a mutable string key/value pair, and a constant
 * naming the content type that stands for the app menu.
 */
namespace MobileCMS_DTO.Objects
{
    public enum AppType
    {
        /// <summary>
        /// Every value is set explicitly, so reordering members keeps their numbers; Generic sits
        /// at 100, apart from the 1–17 run.
        /// </summary>
        NONE = 0, Generic = 100, Fitness = 1, Food = 2, Spa = 3, School = 4, NewsApp = 5, Magazine = 6,
        AlgemneeApp = 7, CBDU = 8, Sportshops = 9, Telkens_fenlenex = 10, Telkens_CaldeTro = 11,
        Gym = 12, Celebrity = 13, InterestZones = 14, Stadium = 15, Uitvaartkrans = 16, SAFApp = 17,
    }

    // Menu layouts; the list styles are List and above.
    public enum MenuType
    {
        GRID = 0, ICON_LEFT = 1, FULLSCREEN = 2, MASTERBLENDED = 3, WALL = 4, SLIDE_MENU = 5, SideMenu = 6,
        MenuGallery = 7, List = 10, LIST = 11, MORE_LIST = 12,
    }

    public class KeyValue
    {
        public string Key { get; set; }
        public string Value { get; set; }
        /// <summary>
        /// Leaves Key and Value null.
        /// </summary>
        public KeyValue() { }
        public KeyValue(string key, string value) { Key = key; Value = value; }
    }

    public static class SectionTypes
    {
        /// <summary>
        /// A const alias, so AppMenu compares equal to ContentType.DynamicMenu.
        /// </summary>
        public const ContentType AppMenu = ContentType.DynamicMenu;
    }
}
