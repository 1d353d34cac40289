/*
 * Groups events by the calendar day of their publish date, sorted so days and the events within a
 * day run earliest first; titles use the current culture's day and month names.
 */
using System.Collections.Generic;
using System.Linq;
using MobileCMS_DTO;
using MobileCMS_DTO.GenericObjects;

namespace Velrivel.Core.PCL
{
    public static class EventsModel
    {
        // Events grouped per start day, in date order.
        public static List<GroupedContent> GetGroupedData(List<ContentObject> items) =>
            items.OrderBy(i => i.PublishDate).GroupBy(i => i.PublishDate.Date)
                .Select(g => new GroupedContent { Title = g.Key.ToString("dddd d MMMM"), Items = g.Cast<object>().ToList() })
                .ToList();
    }
}
