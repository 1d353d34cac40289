using System.Collections.Generic;

namespace MobileCMS_DTO.GenericObjects
{
    // The items of one heading (a date) of a grouped list.
    public class GroupedContent
    {
        public string Title { get; set; }
        public List<object> Items { get; set; } = new List<object>();
    }
}
