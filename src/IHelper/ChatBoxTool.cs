using System.Net;

namespace BelvoTia.IHelper
{
    /// <summary>
    /// 聊天记录 HTML 帮助类
    /// </summary>
    public static class ChatBoxTool
    {
        /// <summary>
        /// 聊天记录页面模板。BelvoTiaChatMsgBox 在 &lt;a id='title'&gt;&lt;/a&gt; 处放“查看更多消息”，
        /// 在 &lt;a id='ok'&gt;&lt;/a&gt; 处放消息，并打开或注释掉其后滚动到底部的脚本。
        /// 点击消息里的图片调用 BackImageFilePath，点击 file: 链接调用 BackFilePath，参数都是
        /// UTF-8 路径的 Base64。
        /// </summary>
        public static string HtmlInfo
        {
            get
            {
                return "<!DOCTYPE html>\r\n"
                    + "<html>\r\n<head>\r\n<meta charset=\"utf-8\"/>\r\n"
                    + "<style type=\"text/css\">\r\n"
                    + "body { margin: 0; padding: 10px; font-family: \"微软雅黑\", sans-serif; font-size: 14px; background: #f5f5f5; }\r\n"
                    + ".row { overflow: hidden; margin: 10px 0; }\r\n"
                    + ".head { width: 36px; height: 36px; border-radius: 4px; }\r\n"
                    + ".left .head { float: left; }\r\n"
                    + ".right .head { float: right; }\r\n"
                    + ".bubble { max-width: 70%; padding: 8px 10px; border-radius: 6px; word-wrap: break-word; }\r\n"
                    + ".left .bubble { float: left; margin-left: 10px; background: #ffffff; }\r\n"
                    + ".right .bubble { float: right; margin-right: 10px; background: #a6d5fa; }\r\n"
                    + ".bubble img { max-width: 100%; cursor: pointer; }\r\n"
                    + "</style>\r\n"
                    + "<script type=\"text/javascript\">\r\n"
                    + "function b64(s) { return btoa(unescape(encodeURIComponent(s))); }\r\n"
                    + "function localPath(url) { return decodeURIComponent(url.replace(/^file:\\/\\//i, '').replace(/^\\/([A-Za-z]:)/, '$1')); }\r\n"
                    + "document.onclick = function (e) {\r\n"
                    + "    e = e || window.event;\r\n"
                    + "    var t = e.target || e.srcElement;\r\n"
                    + "    if (t.tagName == 'IMG' && t.className != 'head') { BackImageFilePath(b64(localPath(t.getAttribute('src')))); return false; }\r\n"
                    + "    if (t.tagName == 'A' && /^file:/i.test(t.getAttribute('href') || '')) { BackFilePath(b64(localPath(t.getAttribute('href')))); return false; }\r\n"
                    + "};\r\n"
                    + "</script>\r\n"
                    + "</head>\r\n<body>\r\n"
                    + "<a id='title'></a>\r\n"
                    + "<a id='ok'></a>\r\n"
                    + "<script type=\"text/javascript\">window.location.hash = \"#ok\";</script>\r\n"
                    + "</body>\r\n</html>";
            }
        }

        /// <summary>
        /// 收到的消息（左边，带对方头像）
        /// </summary>
        /// <param name="msg">消息内容（HTML）</param>
        /// <param name="headUrl">头像路径或网址</param>
        /// <returns></returns>
        public static string GetReceivedHtml(string msg, string headUrl)
        {
            return "<div class='row left'><img class='head' src='" + HeadSrc(headUrl) + "'/><div class='bubble'>" + msg + "</div></div>";
        }

        /// <summary>
        /// 发送的消息（右边，带自己的头像）
        /// </summary>
        /// <param name="msg">消息内容（HTML）</param>
        /// <param name="headUrl">头像路径或网址</param>
        /// <returns></returns>
        public static string GetSendHtml(string msg, string headUrl)
        {
            return "<div class='row right'><img class='head' src='" + HeadSrc(headUrl) + "'/><div class='bubble'>" + msg + "</div></div>";
        }

        /// <summary>
        /// A local path becomes a file URL, so the page can show it; a URL is kept.
        /// </summary>
        private static string HeadSrc(string headUrl)
        {
            string src = headUrl.Contains("://") ? headUrl : "file:///" + headUrl.Replace('\\', '/').TrimStart('/');
            return WebUtility.HtmlEncode(src);
        }
    }
}
