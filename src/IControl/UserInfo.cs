using System;

namespace BelvoTia.IControl
{
    /// <summary>
    /// 聊天用户信息
    /// </summary>
    [Serializable]
    public class UserInfo
    {
        /// <summary>
        /// 昵称
        /// </summary>
        public string NickName { get; set; }

        /// <summary>
        /// 头像：本地路径或网址
        /// </summary>
        public string picUrl { get; set; }

        /// <summary>
        /// 头像是否本地图片（否则从网址下载）
        /// </summary>
        public bool IsLoaclPic { get; set; }
    }
}
