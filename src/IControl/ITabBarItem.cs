using DSkin.DirectUI;

namespace BelvoTia.IControl
{
    /// <summary>
    /// One tab of an ITabBar: a DUI button whose colours, images and borders the bar sets.
    /// </summary>
    public class ITabBarItem : DuiButton
    {
    }
}
