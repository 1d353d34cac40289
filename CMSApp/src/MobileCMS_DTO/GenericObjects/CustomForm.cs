using System.Collections.Generic;

namespace MobileCMS_DTO.GenericObjects
{
    // A form of the CMS (or one the app builds): its elements and, once filled in, the answers.
    public class CustomForm
    {
        public CustomForm() { }

        public CustomForm(string formName, string formTitle, string emailFrom, string emailTo)
        {
            FormName = formName;
            FormTitle = formTitle;
            EmailFrom = emailFrom;
            EmailTo = emailTo;
        }

        public int ContribId { get; set; }
        public string Name { get; set; }
        public string FormName { get; set; }
        public string FormTitle { get; set; }
        public string Description { get; set; }
        // Who sends the filled-in form and where the server sends it (and a second copy).
        public string EmailFrom { get; set; }
        public string EmailTo { get; set; }
        public string EmailToSecond { get; set; }
        // What the form was sent about: the item (title and id), its values, the section.
        public string Data1 { get; set; }
        public string Data2 { get; set; }
        public string Data3 { get; set; }
        public bool NeedsSignature { get; set; }
        public List<Element> Elements { get; set; } = new List<Element>();
    }

    public class Element
    {
        public Element() { }

        public Element(ElementType elementType, string id, string placeholderText, string inputValue, List<string> items = null)
        {
            ElementType = elementType;
            Id = id;
            PlaceholderText = placeholderText;
            InputValue = inputValue;
            Items = items;
        }

        public ElementType ElementType { get; set; }
        public string Id { get; set; }
        public string PlaceholderText { get; set; }
        public string InputValue { get; set; }
        // The choices of a combo box.
        public List<string> Items { get; set; }
        // An uploaded image or video.
        public byte[] Data { get; set; }
    }

    public enum ElementType
    {
        Title, Description, InputTextSingle, InputTextMultiple, ComboBox, Image_Upload, Video_Upload,
        // The names the app's fixed forms use for the same controls (a label, a blank line, a
        // text field, a comment box, a video to choose).
        Text = Title, Spacer = Description, TextBox = InputTextSingle, Comment = InputTextMultiple, ChooseVideo = Video_Upload,
    }
}
