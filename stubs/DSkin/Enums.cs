// Stand-in for the DSkin UI library (which cannot be had), written from this project's callers only.
namespace DSkin
{
    public enum ResizeGridLocation
    {
        BottomRight
    }

    public enum TextShowModes
    {
        Ordinary
    }
}
