using DSkin.Controls;

namespace BelvoTia.IControl
{
    /// <summary>
    /// DSkin base control used as a plain DUI surface; the calendar puts its header row and day
    /// cells on it through DUIControls.
    /// </summary>
    public class BelvoTiaBaseControl : DSkinBaseControl
    {
    }
}
