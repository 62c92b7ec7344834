namespace BelvoTia.ICommon
{
    /// <summary>
    /// 联系人信息
    /// </summary>
    public class DUserInfo
    {
        /// <summary>
        /// 备注名
        /// </summary>
        public string MarkName { get; set; }
    }
}
