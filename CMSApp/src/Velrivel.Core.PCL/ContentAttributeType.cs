namespace Velrivel.Core.PCL
{
    // The kinds of attributes users add to content items (Likey is the class board's name for a like).
    public enum ContentAttributeType
    {
        Like = 1,
        Likey = 1,
        Comment = 2,
    }
}
