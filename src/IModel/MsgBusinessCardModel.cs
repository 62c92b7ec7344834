/*
 * Turns a business-card XML fragment from a message into flat string properties, one for each
 * attribute of the root element. The parameterless constructor leaves every property null so it
 * can be filled by hand, while the XML constructor reads each attribute by its exact name.
 */
using System.Xml;

namespace BelvoTia.IModel
{
    /// <summary>
    /// 消息中的名片
    /// </summary>
    public class MsgBusinessCardModel
    {
        public string bigheadimgurl { get; set; }

        public string smallheadimgurl { get; set; }

        public string username { get; set; }

        public string nickname { get; set; }

        public string fullpy { get; set; }

        public string shortpy { get; set; }

        public string alias { get; set; }

        public string imagestatus { get; set; }

        public string scene { get; set; }

        public string province { get; set; }

        public string city { get; set; }

        public string sign { get; set; }

        public string sex { get; set; }

        public string certflag { get; set; }

        public string certinfo { get; set; }

        public string brandIconUrl { get; set; }

        public string brandHomeUrl { get; set; }

        public string brandSubscriptConfigUrl { get; set; }

        public string brandFlags { get; set; }

        public string regionCode { get; set; }

        public MsgBusinessCardModel()
        {

        }

        public MsgBusinessCardModel(string xml)
        {
            // Any parse or read error is swallowed, so a malformed fragment gives a partly or
            // wholly unfilled object instead of an exception; a failure inside LoadXml leaves
            // every property null.
            try
            {
                XmlDocument xmldoc = new XmlDocument();
                // With no resolver, the document does not fetch external DTDs or entities named in
                // the XML while it loads.
                xmldoc.XmlResolver = null;
                xmldoc.LoadXml(xml);
                XmlElement root = xmldoc.DocumentElement;
                // GetAttribute returns an empty string, not null, for an absent attribute, so a
                // loaded card has empty strings for missing fields while an unloaded one has
                // nulls.
                this.bigheadimgurl = root.GetAttribute("bigheadimgurl");
                this.smallheadimgurl = root.GetAttribute("smallheadimgurl");
                this.username = root.GetAttribute("username");
                this.nickname = root.GetAttribute("nickname");
                this.fullpy = root.GetAttribute("fullpy");
                this.shortpy = root.GetAttribute("shortpy");
                this.alias = root.GetAttribute("alias");
                this.imagestatus = root.GetAttribute("imagestatus");
                this.scene = root.GetAttribute("scene");
                this.province = root.GetAttribute("province");
                this.city = root.GetAttribute("city");
                this.sign = root.GetAttribute("sign");
                this.sex = root.GetAttribute("sex");
                this.certflag = root.GetAttribute("certflag");
                this.certinfo = root.GetAttribute("certinfo");
                this.brandIconUrl = root.GetAttribute("brandIconUrl");
                this.brandHomeUrl = root.GetAttribute("brandHomeUrl");
                this.brandSubscriptConfigUrl = root.GetAttribute("brandSubscriptConfigUrl");
                this.brandFlags = root.GetAttribute("brandFlags");
                this.regionCode = root.GetAttribute("regionCode");
            }
            catch { }
        }
    }
}
