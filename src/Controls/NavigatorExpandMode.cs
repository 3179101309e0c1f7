/*
 * Defines a three-value enum; None is value zero, so it is the default.
 */
namespace QuickStart.Controls
{
    public enum NavigatorExpandMode
    {
        None,
        One,
        Multi
    }
}
