// Stand-in for the DSkin UI library (which cannot be had), written from this project's callers only.
using System.Windows.Forms;

namespace DSkin.Controls
{
    /// <summary>The tab control; its callers shrink its headers and switch its pages from their own tab bar.</summary>
    public class DSkinTabControl : TabControl
    {
    }
}
