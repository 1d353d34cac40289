/*
 * Pairs a section title with a content id and holds no logic.
 */
namespace CMSApp
{
    public class CheckListObject
    {
        public string sectionTitle { get; set; }
        public int contentId { get; set; }
    }
}
