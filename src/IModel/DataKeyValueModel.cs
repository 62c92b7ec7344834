using DSkin.Controls;

namespace BelvoTia.IModel
{
    /// <summary>
    /// Key-Value 模型
    /// </summary>
    public class DataKeyValueModel
    {
        public int Id { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 搜索键
        /// </summary>
        public string Key { get; set; }

        /// <summary>
        /// 最小宽度
        /// </summary>
        public int MinWidth { get; set; }

        /// <summary>
        /// 宽度
        /// </summary>
        public int Width { get; set; }

        /// <summary>
        /// 是否显示
        /// </summary>
        public bool IsShow { get; set; }

        /// <summary>
        /// 额外数据
        /// </summary>
        public object Tag { get; set; }

        /// <summary>
        /// 类型
        /// </summary>
        public ControlType ControlType = ControlType.Text;

        /// <summary>
        /// 无参构造
        /// </summary>
        public DataKeyValueModel()
        {

        }

        /// <summary>
        /// 带参构造
        /// </summary>
        public DataKeyValueModel(int id, string name, string key, int minwidth, int width, bool isShow,ControlType mControlType)
        {
            // Sets the control type explicitly. The parameterless constructor leaves ControlType
            // at Text.
            this.Id = id;
            this.Name = name;
            this.Key = key;
            this.MinWidth = minwidth;
            this.Width = width;
            this.IsShow = isShow;
            this.ControlType = mControlType;
        }
    }
}
