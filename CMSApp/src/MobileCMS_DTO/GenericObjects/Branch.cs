using System.Collections.Generic;
using MobileCMS_DTO.Objects;

namespace MobileCMS_DTO.GenericObjects
{
    // Content contributed to the CMS apart from a section's items (branches, categories and
    // groups, locations), kept as the text of one of these objects.
    public class ContribContentObject
    {
        public int ContribId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public bool Bool1 { get; set; }
        // Whether the user follows this group for chat (1) or class board (2) messages: 1 or 0.
        public int ContribConnection1 { get; set; }
        public int ContribConnection2 { get; set; }
        public List<ContribConnection> ContribConnections { get; set; } = new List<ContribConnection>();
    }

    // A branch (establishment) of the app's customer.
    public class Branch : ContribContentObject
    {
        public string OnlineAfsprakenUrl { get; set; }
        public bool HideGymLesson { get; set; }
        // The branch's own values of settings (CustomerEmail, JobEmail, ...).
        public List<KeyValue> Data { get; set; }
        // Keys the branch maps to its own values ("appid", section ids).
        public List<KeyValue> DataSettings { get; set; }
    }

    public class Category : ContribContentObject
    {
    }

    public class Location : ContribContentObject
    {
    }
}
