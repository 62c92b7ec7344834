namespace BelvoTia.IControl
{
    /// <summary>
    /// 控件绘制样式
    /// </summary>
    public enum ControlPaintStyle
    {
        Style1,
        Style2,
        Style3,
        Style4,
        Style5,
        Style6,
        Style7,
        Style8,
        Style9
    }
}
