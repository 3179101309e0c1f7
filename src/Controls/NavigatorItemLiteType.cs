/*
 * Defines a four-value enum; Header is value zero, so it is the default.
 */
namespace QuickStart.Controls
{
    public enum NavigatorItemLiteType
    {
        Header,
        Item,
        Panel,
        Separator
    }
}
