/*
 * Holds the background and separator image paths for a menu theme; both start as empty strings.
 */
using DSkin.DirectUI;


namespace BelvoTia.IControl.MacButton
{
    public class MacMenuTheme
    {
        public MacMenuTheme()
        {
            MenuBackGroudImgPath = "";
            MenuSeparatorImgPath = "";
        }

        public string MenuBackGroudImgPath { get; set; }

        public string MenuSeparatorImgPath { get; set; }


    }
}
