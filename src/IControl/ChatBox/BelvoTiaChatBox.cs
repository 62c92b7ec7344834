using System;
using System.Collections.Generic;
using System.Drawing;
using DSkin.Controls;
using DSkin.Forms;

namespace BelvoTia.IControl.ChatBox
{
    /// <summary>
    /// 聊天消息列表：Items 中放 BelvoTiaChatBoxItem
    /// </summary>
    public class BelvoTiaChatBox : DSkinListBox
    {
        /// <summary>
        /// 点击视频播放按钮时发生（Index 为消息项的序号）
        /// </summary>
        public event EventHandler<ItemClickEventArgs> ItemPlayVideo;

        /// <summary>
        /// 点击语音消息时发生（Index 为消息项的序号）
        /// </summary>
        public event EventHandler<ItemClickEventArgs> ItemPlayVoice;

        /// <summary>
        /// 消息项的视频播放按钮被点击
        /// </summary>
        /// <param name="e">消息项及其序号</param>
        public void ItemPlayVideoChanged(ItemClickEventArgs e)
        {
            ItemPlayVideo?.Invoke(this, e);
        }

        /// <summary>
        /// 消息项的语音被点击
        /// </summary>
        /// <param name="e">消息项及其序号</param>
        public void ItemPlayVoiceChanged(ItemClickEventArgs e)
        {
            ItemPlayVoice?.Invoke(this, e);
        }

        /// <summary>
        /// 查看大图
        /// </summary>
        /// <param name="img">图片</param>
        public void ShowBigImage(Image img)
        {
            PictureBrowseForm form = new PictureBrowseForm(new List<Image> { img }, 0);
            form.Show();
        }
    }
}
