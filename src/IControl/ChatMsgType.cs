namespace BelvoTia.IControl
{
    /// <summary>
    /// 收发类型
    /// </summary>
    public enum ChatMsgType
    {
        /// <summary>
        /// 发送
        /// </summary>
        Send,
        /// <summary>
        /// 接收
        /// </summary>
        Recive,
        /// <summary>
        /// 系统消息
        /// </summary>
        System
    }
}
