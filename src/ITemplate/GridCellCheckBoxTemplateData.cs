/*
 * Carries the state a grid checkbox cell is built from: the checked flag, an enabled flag that
 * starts true, and a callback that is handed the checkbox each time its checked state toggles.
 */
using System;
using DSkin.Controls;
using DSkin.DirectUI;
using DSkin.Common;

namespace BelvoTia.ITemplate
{
    /// <summary>
    /// 表格复选框控件 数据模型
    /// </summary>
    public class GridCellCheckBoxTemplateData
    {
        /// <summary>
        /// 是否选中
        /// </summary>
        public bool Checked = false;

        private bool _Enabled=true;
        public bool Enabled
        {
            get { return _Enabled; }
            set { _Enabled = value; }
        }
        /// <summary>
        /// 复选框状态切换的时候调用
        /// </summary>
        public Action<DuiCheckBox> OnCheckedChanged { get; set; }
    }
}
