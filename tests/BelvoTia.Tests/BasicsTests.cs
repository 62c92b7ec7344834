/*
 * Checks two helpers that need no UI. The first is DirectoryInfoHelper, whose getters return the
 * DataCache folders beside the running executable and create them on disk. The second is
 * MsgBusinessCardModel, which reads its fields from the attributes of a msg element and must
 * survive malformed XML. The cache test removes the DataCache tree afterwards only if it did not
 * exist beforehand, so a tree that was already there is left alone.
 */
using System.IO;
using System.Windows.Forms;
using BelvoTia.IControl;
using BelvoTia.IModel;
using Xunit;

namespace BelvoTia.Tests
{
    public class BasicsTests
    {
        [Fact]
        public void J30_CacheFoldersAreCreatedBesideTheProgram()
        {
            // The folders go beside the running program (here the test host); what the test
            // creates there it removes again.
            string cache = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "DataCache");
            // Recorded before any helper call, because the calls create the folders on disk.
            bool existed = Directory.Exists(cache);
            try
            {
                DirectoryInfo custom = DirectoryInfoHelper.GetCustomEmoticonDirectory();
                DirectoryInfo avatar = DirectoryInfoHelper.GetAvatarDirectory();
                DirectoryInfo media = DirectoryInfoHelper.GetIMMultimediaDirectory();
                DirectoryInfo preset = DirectoryInfoHelper.GetPresetEmoticonDirectory();

                Assert.Equal(Path.Combine(cache, "Emoticon", "Custom"), custom.FullName);
                Assert.Equal(Path.Combine(cache, "Avatar"), avatar.FullName);
                Assert.Equal(Path.Combine(cache, "Multimedia"), media.FullName);
                Assert.Equal(Path.Combine(cache, "Emoticon"), preset.FullName);
                // Every returned folder must exist on disk after the calls, not only as a path.
                Assert.All(new[] { custom, avatar, media, preset }, d => Assert.True(Directory.Exists(d.FullName)));
            }
            finally
            {
                if (!existed)
                {
                    // The delete is recursive, so it removes the Emoticon, Avatar and Multimedia
                    // subfolders too.
                    Directory.Delete(cache, true);
                }
            }
        }

        [Fact]
        public void J31_BusinessCardFieldsComeFromTheRootAttributes()
        {
            var card = new MsgBusinessCardModel(
                "<msg username=\"wxid_abc\" nickname=\"张三\" bigheadimgurl=\"http://img/b.jpg\" province=\"广东\" city=\"深圳\" sex=\"1\" certflag=\"0\" regionCode=\"CN_44_03\"/>");

            Assert.Equal("wxid_abc", card.username);
            Assert.Equal("张三", card.nickname);
            Assert.Equal("http://img/b.jpg", card.bigheadimgurl);
            Assert.Equal("深圳", card.city);
            Assert.Equal("CN_44_03", card.regionCode);
            // Attributes missing from a well-formed element come back as empty strings, not null.
            Assert.Equal("", card.alias);
            Assert.Equal("", card.brandHomeUrl);
        }

        [Fact]
        public void J31_BadXmlIsSwallowedAndLeavesTheFieldsNull()
        {
            // The element is unterminated. The constructor must not throw, and every field stays
            // null, unlike the empty strings of a parsed card.
            var card = new MsgBusinessCardModel("<msg username=\"wxid_abc\"");

            Assert.Null(card.username);
            Assert.Null(card.regionCode);
        }
    }
}
