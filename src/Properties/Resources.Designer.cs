//------------------------------------------------------------------------------
// Strongly typed access to Properties/Resources.resx, written by hand in the shape of the class
// that the resource designer generates. Keep it in step with the .resx: one Bitmap property
// per image entry.
//------------------------------------------------------------------------------

namespace BelvoTia.Properties
{
    /// <summary>
    /// 强类型资源类，用于查找本地化的字符串等。
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources()
        {
        }

        /// <summary>
        /// 返回此类使用的缓存的 ResourceManager 实例。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("BelvoTia.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// 使用此强类型资源类，为所有资源查找重写当前线程的 CurrentUICulture 属性。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static System.Drawing.Bitmap _1_100
        {
            get
            {
                object obj = ResourceManager.GetObject("1_100", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Ck_No
        {
            get
            {
                object obj = ResourceManager.GetObject("Ck_No", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Ck_No2
        {
            get
            {
                object obj = ResourceManager.GetObject("Ck_No2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Ck_Yes
        {
            get
            {
                object obj = ResourceManager.GetObject("Ck_Yes", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Ck_Yes2
        {
            get
            {
                object obj = ResourceManager.GetObject("Ck_Yes2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Play_Hover
        {
            get
            {
                object obj = ResourceManager.GetObject("Play_Hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Play_Normal
        {
            get
            {
                object obj = ResourceManager.GetObject("Play_Normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Play_Press
        {
            get
            {
                object obj = ResourceManager.GetObject("Play_Press", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap chat_Ico_close
        {
            get
            {
                object obj = ResourceManager.GetObject("chat_Ico_close", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap chat_Ico_collection
        {
            get
            {
                object obj = ResourceManager.GetObject("chat_Ico_collection", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap chat_Ico_del
        {
            get
            {
                object obj = ResourceManager.GetObject("chat_Ico_del", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap chat_Ico_send1
        {
            get
            {
                object obj = ResourceManager.GetObject("chat_Ico_send1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap chat_Ico_send2
        {
            get
            {
                object obj = ResourceManager.GetObject("chat_Ico_send2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap chevron_down_gray
        {
            get
            {
                object obj = ResourceManager.GetObject("chevron_down_gray", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap chevron_up_gray
        {
            get
            {
                object obj = ResourceManager.GetObject("chevron_up_gray", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap menubg1
        {
            get
            {
                object obj = ResourceManager.GetObject("menubg1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap menubg2
        {
            get
            {
                object obj = ResourceManager.GetObject("menubg2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap page_close_btn_click
        {
            get
            {
                object obj = ResourceManager.GetObject("page_close_btn_click", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap page_close_btn_hover
        {
            get
            {
                object obj = ResourceManager.GetObject("page_close_btn_hover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap page_close_btn_normal
        {
            get
            {
                object obj = ResourceManager.GetObject("page_close_btn_normal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap png
        {
            get
            {
                object obj = ResourceManager.GetObject("png", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap system_file
        {
            get
            {
                object obj = ResourceManager.GetObject("system_file", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap track1
        {
            get
            {
                object obj = ResourceManager.GetObject("track1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap track2
        {
            get
            {
                object obj = ResourceManager.GetObject("track2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap track3
        {
            get
            {
                object obj = ResourceManager.GetObject("track3", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap track4
        {
            get
            {
                object obj = ResourceManager.GetObject("track4", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap track5
        {
            get
            {
                object obj = ResourceManager.GetObject("track5", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap track6
        {
            get
            {
                object obj = ResourceManager.GetObject("track6", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap track7
        {
            get
            {
                object obj = ResourceManager.GetObject("track7", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap trackbar1
        {
            get
            {
                object obj = ResourceManager.GetObject("trackbar1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap trackbar2
        {
            get
            {
                object obj = ResourceManager.GetObject("trackbar2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap trackbar3
        {
            get
            {
                object obj = ResourceManager.GetObject("trackbar3", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap trackbar4
        {
            get
            {
                object obj = ResourceManager.GetObject("trackbar4", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap trackbar5
        {
            get
            {
                object obj = ResourceManager.GetObject("trackbar5", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap trackbar6
        {
            get
            {
                object obj = ResourceManager.GetObject("trackbar6", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap trackbar7
        {
            get
            {
                object obj = ResourceManager.GetObject("trackbar7", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap trackgress1
        {
            get
            {
                object obj = ResourceManager.GetObject("trackgress1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap trackgress2
        {
            get
            {
                object obj = ResourceManager.GetObject("trackgress2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap trackgress4
        {
            get
            {
                object obj = ResourceManager.GetObject("trackgress4", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap trackgress5
        {
            get
            {
                object obj = ResourceManager.GetObject("trackgress5", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap trackgress6
        {
            get
            {
                object obj = ResourceManager.GetObject("trackgress6", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap trackgress7
        {
            get
            {
                object obj = ResourceManager.GetObject("trackgress7", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap voice1
        {
            get
            {
                object obj = ResourceManager.GetObject("voice1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap voice2
        {
            get
            {
                object obj = ResourceManager.GetObject("voice2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap voice3
        {
            get
            {
                object obj = ResourceManager.GetObject("voice3", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap voice4
        {
            get
            {
                object obj = ResourceManager.GetObject("voice4", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap 分隔符
        {
            get
            {
                object obj = ResourceManager.GetObject("分隔符", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap 矩形
        {
            get
            {
                object obj = ResourceManager.GetObject("矩形", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap 退出
        {
            get
            {
                object obj = ResourceManager.GetObject("退出", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
