using System;
using System.Drawing;

namespace BelvoTia.IControl
{
    /// <summary>
    /// 一条聊天消息
    /// </summary>
    [Serializable]
    public class ChatInfo
    {
        /// <summary>
        /// 消息ID
        /// </summary>
        public string MsgID { get; set; }

        /// <summary>
        /// 消息类型
        /// </summary>
        public MsgType MsgType { get; set; }

        /// <summary>
        /// 收发类型
        /// </summary>
        public ChatMsgType ChatMsgType { get; set; }

        /// <summary>
        /// 消息值：文字和文件为字符串（文件为路径），图片为 Bitmap
        /// </summary>
        public object MsgValue { get; set; }

        /// <summary>
        /// 消息文字
        /// </summary>
        public string Msg { get; set; }

        /// <summary>
        /// 消息时间
        /// </summary>
        public DateTime DateTime { get; set; } = DateTime.Now;

        /// <summary>
        /// 发送人
        /// </summary>
        public UserInfo UserInfo { get; set; }

        /// <summary>
        /// 头像
        /// </summary>
        public Image Head { get; set; }

        /// <summary>
        /// 是否已读
        /// </summary>
        public bool IsRead { get; set; }

        /// <summary>
        /// 视频缩略图
        /// </summary>
        public Image VideoThumbnail { get; set; }

        /// <summary>
        /// 语音时长
        /// </summary>
        public string VoiceTime { get; set; }
    }
}
