namespace QuickStart.Controls
{
    /// <summary>
    /// Names the kind of object whose image size is measured (GetImageSize).
    /// </summary>
    public enum NavigatorObjectImageType
    {
        GROUP,
        ITEM
    }
}
