// Stand-in for the DSkin UI library (which cannot be had), written from this project's callers only.
// BelvoTiaMacMenu imports DSkin.Win32 and uses nothing from it; the namespace must exist.
namespace DSkin.Win32
{
    internal static class Win32Namespace
    {
    }
}
