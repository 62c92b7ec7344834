/*
 * Builds the columns of a DSkinGridList and fills its rows from a list of objects. Columns come
 * from SetGridListColumn or CreatColumn and must exist before SetGridListData or SetGridListData1
 * runs, because both fill methods walk the grid's current columns. They match each column by Name
 * to a DataKeyValueModel and read the property named by its Key through reflection. Each row's Tag
 * holds its source object and the grid's Tag holds the whole list, so later code can get from a
 * row back to its data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DSkin.Controls;
using BelvoTia.IModel;
using BelvoTia.ITemplate;
using System.Reflection;

namespace BelvoTia.IHelper
{
    public class GridListUnit
    {
        /// <summary>
        /// 设置网格的列信息
        /// </summary>
        public static void SetGridListColumn(DSkinGridList gridlist, List<DataKeyValueModel> columns)
        {
            // Clearing first makes each call replace the column set instead of appending to it.
            gridlist.Columns.Clear();

            for (int i = 0; i < columns.Count; i++)
            {

                DSkinGridListColumn column = new DSkinGridListColumn
                {
                    Name = columns[i].Name,
                    Width = columns[i].Width,
                    MinWidth = columns[i].MinWidth,
                    Visble = columns[i].IsShow,
                    EnabledOrder = true,
                };
                // ClearType grid-fit rendering is set on each column's Item before the column is
                // added.
                column.Item.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
                gridlist.Columns.Add(column);
            }
            // Layout is recomputed so the new column widths take effect.
            gridlist.LayoutContent();
        
        }


        /// <summary>
        /// 设置dskin的gridlist 添加数据 旧
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="DuiGridList"></param> dskingridlist
        /// <param name="listdata"></param>数据
        /// <param name="listColumns"></param>列属性名
        public static void SetGridListData<T>(DSkinGridList DuiGridList, List<T> listdata, List<DataKeyValueModel> listColumns)
        {
            DuiGridList.Rows.Clear();
            // The grid's Tag holds a reference to the same list that was passed in, not a
            // snapshot.
            DuiGridList.Tag = listdata;
            for (int i = 0; i < listdata.Count; i++)
            {
                DSkinGridListRow dskingridlistrow = new DSkinGridListRow();
                dskingridlistrow.Tag = listdata[i];
                // One cell is created per grid column, in column order, so cell index j always
                // lines up with column index j.
                for (int j = 0; j < DuiGridList.Columns.Count; j++)
                {
                    DSkinGridListCell dskingridlistcell = new DSkinGridListCell();
                    // A cell keeps this empty value when no DataKeyValueModel shares the column's
                    // Name or the type has no property named by Key.
                    dskingridlistcell.Value = "";

                    dskingridlistcell.Font = new System.Drawing.Font("微软雅黑", 9);


                    // Names are compared with ordinal string equality, and if several entries
                    // share a Name only the first is used.
                    var columnInfo = listColumns.FirstOrDefault(t => t.Name == DuiGridList.Columns[j].Name);
                    if (columnInfo != null)
                    {
                       
                       

                        // The runtime type is used, so properties declared on a derived type of T
                        // are found.
                        Type t = listdata[i].GetType();
                        if (columnInfo.ControlType == ControlType.CheckBox)
                        {
                            // A checkbox column gets a fresh cell whose value is the string
                            // "false", whatever the object's property holds. The prepared cell is
                            // dropped, and continue skips the Add below.
                            DSkinGridListCell cell = new DSkinGridListCell { Value = "false", Template = typeof(GridCellCheckBoxTemplate) };
                            dskingridlistrow.Cells.Add(cell);
                            continue;
                        }
                        // GetProperty with only a name looks at public properties and returns null
                        // when none matches, which leaves the value empty.
                        PropertyInfo propertyinfo = t.GetProperty(columnInfo.Key);
                        dskingridlistcell.ItemType = columnInfo.ControlType;
                        if (propertyinfo != null)
                        {

                            dskingridlistcell.Value = propertyinfo.GetValue(listdata[i], null);

                        }
                    }
                    dskingridlistrow.Cells.Add(dskingridlistcell);
                }
                DuiGridList.Rows.Add(dskingridlistrow);
            }
        }
        /// <summary>
        /// 设置dskin的gridlist 添加数据_新
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="DuiGridList"></param> dskingridlist
        /// <param name="listdata"></param>数据
        /// <param name="listColumns"></param>列属性名
        public static void SetGridListData1<T>(DSkinGridList DuiGridList, List<T> listdata, List<DataKeyValueModel> listColumns)
        {
            // Any exception is caught and ignored, so a failure partway leaves only the rows added
            // so far and skips LayoutContent.
            try
            {
                DuiGridList.Rows.Clear();
                DuiGridList.Tag = listdata;
                for (int i = 0; i < listdata.Count; i++)
                {
                    DSkinGridListRow dskingridlistrow = new DSkinGridListRow();
                    dskingridlistrow.Tag = listdata[i];
                    for (int j = 0; j < DuiGridList.Columns.Count; j++)
                    {
                        DSkinGridListCell dskingridlistcell = new DSkinGridListCell();
                        dskingridlistcell.Value = "";

                        dskingridlistcell.Font = new System.Drawing.Font("微软雅黑", 9);


                        var columnInfo = listColumns.FirstOrDefault(t => t.Name == DuiGridList.Columns[j].Name);
                        if (columnInfo != null)
                        {
                            PropertyInfo propertyinfo = listdata[i].GetType().GetProperty(columnInfo.Key);
                            dskingridlistcell.ItemType = columnInfo.ControlType;
                            if (propertyinfo != null)
                            {

                                // Unlike SetGridListData, a checkbox cell here keeps the
                                // property's value and gets its template in the switch below.
                                dskingridlistcell.Value = propertyinfo.GetValue(listdata[i], null);

                            }

                            // None maps to the text box template and CheckBox to the checkbox
                            // template. Any other control type gets no template and keeps the
                            // property value.
                            switch (columnInfo.ControlType)
                            {
                                case ControlType.None:
                                    dskingridlistcell.Template =typeof(GridCellTextBoxTemplate);
                                    break;
                                case ControlType.CheckBox://复选框
                                    dskingridlistcell.Template = typeof(GridCellCheckBoxTemplate);
                                  
                                    break;
                         
                                default:
                                    if (propertyinfo != null)
                                    {

                                        dskingridlistcell.Value = propertyinfo.GetValue(listdata[i], null);

                                    }
                                    break;
                            };
                        
                           
                        }


                        dskingridlistrow.Cells.Add(dskingridlistcell);
                    }
                    DuiGridList.Rows.Add(dskingridlistrow);
                }
                // Layout is refreshed once, after all rows are added.
                DuiGridList.LayoutContent();
            }
            catch (Exception)
            {


            }

        }

        /// <summary>
        /// 创建列 自定义数值
        /// </summary>
        /// <param name="gridlist"></param>
        /// <param name="columns"></param>
        /// <param name="columnwidths"></param>
        public static void CreatColumn(DSkinGridList gridlist, string[] columns, int[] columnwidths)
        {
            gridlist.Columns.Clear();
            for (int i = 0; i < columns.Length; i++)
            {
                gridlist.Columns.Add(new DSkinGridListColumn
                {
                    Name = columns[i],
                    Width = columnwidths == null ? gridlist.Width / columns.Length : columnwidths[i],
                    MinWidth = columnwidths == null ? gridlist.Width / columns.Length : columnwidths[i],
                });
            }
            gridlist.LayoutContent();
        }
    }
}
