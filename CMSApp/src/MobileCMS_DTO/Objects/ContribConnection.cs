namespace MobileCMS_DTO.Objects
{
    // A link from a content item to contributed content (a branch, category, location, ...).
    public class ContribConnection
    {
        public ContribConnection() { }

        public ContribConnection(int contribId, ContentType contentType)
        {
            ContribId = contribId;
            ContentType = contentType;
        }

        public ContentType ContentType { get; set; }
        public int ContribId { get; set; }
        // For image connections: the image's name.
        public string Description { get; set; }
    }
}
