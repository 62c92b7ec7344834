using DSkin.Forms;

namespace BelvoTia.IBase
{
    /// <summary>
    /// 对话框窗体基类
    /// </summary>
    public class FrmBase : DSkinForm
    {
    }
}
