namespace BelvoTia.IControl
{
    /// <summary>
    /// 滑块样式：StyleN 使用资源 trackN、trackgressN（Style3 为 trackgress2）、trackbarN；Customer 使用调用者设置的图片
    /// </summary>
    public enum TrackStyleEnum
    {
        Style1,
        Style2,
        Style3,
        Style4,
        Style5,
        Style6,
        Style7,
        Customer
    }
}
