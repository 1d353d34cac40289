namespace Velrivel.CMSApi
{
    // What the user follows for push messages: ids each followed by ';', e.g. "12;40;".
    public class UserPushSettings
    {
        public string ChatGroupsEnabled { get; set; }
        public string ClassboardGroupsEnabled { get; set; }
        public string InterestCategories { get; set; }
    }
}
