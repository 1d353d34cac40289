/*
 * Describes one app section, along with the ContentType constants that the screens compare its
 * values against. SectionType gives the section's kind, and ContentSpecificValue gives what it
 * shows within that kind. ChildSections nest sections into a tree, and ParentSectionId holds a
 * parent's id as a string. The constructor sets only six fields, leaving ContentSpecificValue at
 * None (0), DesignTemplate empty and both lists empty.
 */
using System.Collections.Generic;

namespace MobileCMS_DTO.Objects
{
    // One section (screen) of the app as the app configuration describes it.
    public class AppSection
    {
        /// <summary>
        /// TYPE_GYM_MILATO is an alias for GymExerciseFunction, which is 28.
        /// </summary>
        public const ContentType TYPE_GYM_MILATO = ContentType.GymExerciseFunction;

        public static class SectionTypes
        {
            /// <summary>
            /// Agenda is EventList, so this constant is 140. ContentSpecificValues.AgendaContent
            /// below is a different value, 90002, meant for ContentSpecificValue rather than
            /// SectionType.
            /// </summary>
            public const ContentType AgendaContent = ContentType.Agenda;
            public const ContentType Gallery_Activities = ContentType.GalleryGrid;
        }

        public static class ContentSpecificValues
        {
            public const ContentType Scheduled = ContentType.Scheduled;
            public const ContentType AgendaContent = ContentType.AgendaContent;
        }

        public AppSection() { }

        public AppSection(int id, string name, string image, ContentType sectionType, string designTemplate, string data1)
        {
            // The int id is stored as text, so 12 becomes "12" and compares directly with
            // ParentSectionId and other string ids.
            Id = id.ToString();
            Name = name;
            Image = image;
            SectionType = sectionType;
            DesignTemplate = designTemplate;
            Data1 = data1;
        }

        public string Id { get; set; }
        public string Name { get; set; }
        public ContentType SectionType { get; set; }
        // What the section shows within its type (one of the content-specific values).
        public ContentType ContentSpecificValue { get; set; }
        public string DesignTemplate { get; set; } = string.Empty;
        public string DesignDetailTemplate { get; set; }
        public string Data1 { get; set; }
        public string Image { get; set; }
        public bool? PublishToApp { get; set; }
        public bool LoginRequired { get; set; }
        public bool HasForm { get; set; }
        // The section whose content this one shows (NewsPagePhoto), 0 for none.
        public int DataUrlId { get; set; }
        public string ParentSectionId { get; set; }
        public List<KeyValue> AppSettings { get; set; } = new List<KeyValue>();
        public List<AppSection> ChildSections { get; set; } = new List<AppSection>();
    }
}
