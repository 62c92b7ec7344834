// Stand-in for the DSkin UI library (which cannot be had), written from this project's callers only.
using System.Windows.Forms;

namespace DSkin.Controls
{
    /// <summary>The date picker; its callers keep it hidden as the store of a value, its range and its format.</summary>
    public class DSkinDateTimePicker : DateTimePicker
    {
    }
}
