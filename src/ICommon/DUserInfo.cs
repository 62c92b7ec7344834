namespace BelvoTia.ICommon
{
    /// <summary>
    /// 联系人信息
    /// </summary>
    public class DUserInfo
    {
    }
}
