namespace BelvoTia.IControl
{
    /// <summary>
    /// 消息类型
    /// </summary>
    public enum MsgType
    {
        /// <summary>
        /// 文字
        /// </summary>
        Text,
        /// <summary>
        /// 图片
        /// </summary>
        Pictrue,
        /// <summary>
        /// 视频
        /// </summary>
        Video,
        /// <summary>
        /// 文件
        /// </summary>
        File,
        /// <summary>
        /// 语音
        /// </summary>
        Voice
    }
}
