/*
 * Builds the table tab from one list of Task records. A BelvoTiaGridList takes its columns from
 * DataKeyValueModel entries, which name the Task properties Name, Done and Hours next to their
 * captions, and then its data from the same records. A DSkinDataWindow is filled row by row from
 * the same tasks. Finished edits report their row and cell index through say.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using BelvoTia.IControl;
using BelvoTia.IHelper;
using BelvoTia.IModel;
using BelvoTia.ITemplate;
using DSkin.Controls;
using DSkin.DirectUI;

namespace BelvoTia.Example
{
    /// <summary>The editable grid filled from records, and data-window rows.</summary>
    internal static class GridPage
    {
        /// <summary>
        /// One grid row; its property names match the field names given in the column entries.
        /// </summary>
        public class Task
        {
            public string Name { get; set; }
            public GridCellCheckBoxTemplateData Done { get; set; }
            public int Hours { get; set; }
        }

        public static TabPage Create(Action<string> say)
        {
            TabPage page = new TabPage("表格");
            List<DataKeyValueModel> columns = new List<DataKeyValueModel>
            {
                new DataKeyValueModel(1, "任务", "Name", 60, 160, true, ControlType.None),
                new DataKeyValueModel(2, "完成", "Done", 40, 60, true, ControlType.CheckBox),
                new DataKeyValueModel(3, "工时", "Hours", 40, 80, true, ControlType.Text)
            };
            List<Task> tasks = new List<Task>();
            foreach (string name in new[] { "需求", "设计", "编码", "测试" })
            {
                // Hours comes from the name's length; every name here has two characters, so each
                // task gets 16. Each row gets its own checkbox data object.
                tasks.Add(new Task { Name = name, Done = new GridCellCheckBoxTemplateData(), Hours = name.Length * 8 });
            }
            BelvoTiaGridList grid = new BelvoTiaGridList { Location = new Point(10, 10), Size = new Size(400, 260), IsShowSelectedCellBack = true };
            // Columns are set before the data, and the data call is given the same column list.
            GridListUnit.SetGridListColumn(grid, columns);
            GridListUnit.SetGridListData1(grid, tasks, columns);
            grid.CellEndEdit += (s, e) => say("编辑完成: 行 " + e.rowIndex + " 列 " + e.cellIndex);

            // The three columns below, 120 + 80 + 80 = 280 pixels, fit inside the 300-wide window.
            DSkinDataWindow window = new DSkinDataWindow { Location = new Point(430, 10), Size = new Size(300, 260), SingleItemsBackColor = Color.White, DoubleItemsBackColor = Color.WhiteSmoke, GridLineColor = Color.LightGray };
            window.Columns.Add(new DSkinDataWindowColumn { Width = 120 });
            window.Columns.Add(new DSkinDataWindowColumn { Width = 80 });
            window.Columns.Add(new DSkinDataWindowColumn { Width = 80 });
            foreach (Task task in tasks)
            {
                // Each row carries its Task and gets three cells in column order: label, checkbox
                // and button.
                DSkinDataWindowRow row = new DSkinDataWindowRow(task) { Height = 30 };
                row.Cells.Add(new DSkinDataWindowCell { ItemType = DataWindowCellControlType.DuiLabel, DockStyle = DockStyle.Left });
                row.Cells.Add(new DSkinDataWindowCell { ItemType = DataWindowCellControlType.DuiCheckBox });
                row.Cells.Add(new DSkinDataWindowCell { ItemType = DataWindowCellControlType.DuiButton });
                window.Rows.Add(row);
                // Only the label and button cells get text; the checkbox cell is not set from
                // task.Done.
                row.Cells[0].CellControl.Text = task.Name;
                row.Cells[2].CellControl.Text = "查看";
            }
            page.Controls.AddRange(new Control[] { grid, window });
            return page;
        }
    }
}
