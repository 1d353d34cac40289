using System;
using System.Collections.Generic;
using MobileCMS_DTO.Objects;

namespace MobileCMS_DTO
{
    // One content item of a section (news item, lesson, event, job, ...). The general fields
    // Val1..Val10 and Bool1..Bool3 carry what each section type puts in them.
    public class ContentObject
    {
        public ContentObject() { }

        public ContentObject(string title, string body, string imageLarge)
        {
            Title = title;
            Body = body;
            ImageLarge = imageLarge;
        }

        public int ContentId { get; set; }
        public string SectionId { get; set; }
        public string Title { get; set; }
        public string SubTitle { get; set; }
        public string Body { get; set; }
        public string Image { get; set; }
        public string ImageLarge { get; set; }
        public string Link1 { get; set; }
        public string Link2 { get; set; }
        public DateTime PublishDate { get; set; }
        public DateTime? WithdrawalDate { get; set; }
        public string Val1 { get; set; }
        public string Val2 { get; set; }
        public string Val3 { get; set; }
        public string Val4 { get; set; }
        public string Val5 { get; set; }
        public string Val6 { get; set; }
        public string Val7 { get; set; }
        public string Val8 { get; set; }
        public string Val9 { get; set; }
        public string Val10 { get; set; }
        public bool Bool1 { get; set; }
        public bool Bool2 { get; set; }
        public bool Bool3 { get; set; }
        public int FormId { get; set; }
        // Imported from an outside source (e.g. a job board) rather than entered in the CMS.
        public bool IsImported { get; set; }
        public List<ContribConnection> ContribConnections { get; set; } = new List<ContribConnection>();
    }
}
