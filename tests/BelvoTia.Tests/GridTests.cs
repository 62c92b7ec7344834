/*
 * Exercises BelvoTiaGridList, DSkinGridList and DSkinDataWindow through the GridListUnit fill
 * helpers and through direct calls to protected handlers. Most tests build a three-column grid
 * over Person records with Grid, which sets the columns, fills the rows and shows the grid on a
 * form that the test disposes. The data-window tests instead build a three-column window with one
 * row through Window. The assertions pin exact pixel bounds, colours and event order, so changing
 * a cell inset, the 30-pixel row height or a column width moves many of them at once.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BelvoTia.IControl;
using BelvoTia.IHelper;
using BelvoTia.IModel;
using BelvoTia.ITemplate;
using DSkin.Controls;
using DSkin.DirectUI;
using Xunit;

namespace BelvoTia.Tests
{
    /// <summary>
    /// Shares the UI collection with the file-dialog tests, so none of them run in parallel.
    /// </summary>
    [Collection("UI")]
    public class GridTests
    {
        /// <summary>
        /// The fill binds properties by name: Name, Done and Age match the third argument of the
        /// column descriptions.
        /// </summary>
        public class Person
        {
            public string Name { get; set; }
            /// <summary>
            /// The checkbox cell reads and writes this data object.
            /// </summary>
            public GridCellCheckBoxTemplateData Done { get; set; }
            public int Age { get; set; }
        }

        private static List<Person> People(int count)
        {
            // Records are named P0, P1 and so on, and record i has age 20 + i.
            return Enumerable.Range(0, count).Select(i => new Person { Name = "P" + i, Done = new GridCellCheckBoxTemplateData(), Age = 20 + i }).ToList();
        }

        private static List<DataKeyValueModel> Columns()
        {
            // The columns are 姓名, 完成 and 年龄, at 120, 60 and 80 pixels wide. None gives an editable
            // text cell, CheckBox gives a checkbox cell and Text gives a label.
            return new List<DataKeyValueModel>
            {
                new DataKeyValueModel(1, "姓名", "Name", 50, 120, true, ControlType.None),
                new DataKeyValueModel(2, "完成", "Done", 40, 60, true, ControlType.CheckBox),
                new DataKeyValueModel(3, "年龄", "Age", 40, 80, true, ControlType.Text),
            };
        }

        /// <summary>
        /// The columns are set before the data. The caller disposes the returned form.
        /// </summary>
        private static BelvoTiaGridList Grid(int records, out Form form)
        {
            var grid = new BelvoTiaGridList { Size = new Size(400, 300) };
            GridListUnit.SetGridListColumn(grid, Columns());
            GridListUnit.SetGridListData1(grid, People(records), Columns());
            form = Ui.Show(grid);
            return grid;
        }

        /// <summary>
        /// Sends a click at x,y through the protected OnMouseClick.
        /// </summary>
        private static void Click(Control c, int x = 5, int y = 5)
        {
            Ui.Call(c, "OnMouseClick", Ui.Mouse(x, y));
        }

        [Fact]
        public void FillsFromRecordsSelectsAndEditsACell()
        {
            Form form;
            var grid = Grid(3, out form);
            using (form)
            {
                // The fill stores the record list in the grid's Tag and each record in its row's
                // Tag.
                var people = (List<Person>)grid.Tag;
                Assert.Equal(new[] { "姓名", "完成", "年龄" }, grid.Columns.Select(c => c.Name));
                Assert.Equal(3, grid.Rows.Count);
                Assert.Same(people[1], grid.Rows[1].Tag);
                DSkinGridListCell cell = grid.Rows[1].Cells[0];
                var text = Assert.IsType<GridCellTextBoxTemplate>(cell.CellControl);
                Assert.Equal("P1", text.CellTextBox.Text);
                Assert.IsType<GridCellCheckBoxTemplate>(grid.Rows[1].Cells[1].CellControl);
                Assert.Equal("21", Assert.IsType<DuiLabel>(grid.Rows[1].Cells[2].CellControl).Text);
                // The checkbox cell starts after the 120-pixel name column. It takes its own
                // 60-pixel width and the 30-pixel row height.
                Assert.Equal(new Rectangle(120, 0, 60, 30), grid.Rows[1].Cells[1].CellControl.Bounds);
                // Rows start just below the header, which is ColumnHeight tall.
                Assert.Equal(grid.ColumnHeight, grid.InnerListBox.Top);

                grid.IsShowSelectedCellBack = true;
                var clicks = new List<string>();
                grid.ItemClick += (s, e) => clicks.Add(grid.SelectedItem.Tag + "/" + e.CellIndex);
                // The first click selects and tints the cell but leaves its text box disabled.
                // ItemClick sees the row's record and cell index 0.
                Click(cell.CellControl);
                Assert.Equal(new[] { people[1] + "/0" }, clicks);
                Assert.Same(cell, grid.SelectedCell);
                Assert.Equal(1, grid.RowIndex);
                Assert.Equal(0, grid.CellIndex);
                Assert.Equal(grid.SelectedCellBackColor, cell.CellControl.BackColor);
                Assert.False(text.CellTextBox.Enabled);

                var changed = new List<string>();
                var ended = new List<string>();
                grid.CellValueChanged += (s, e) => changed.Add(e.rowIndex + "," + e.cellIndex);
                grid.CellEndEdit += (s, e) => ended.Add(e.rowIndex + "," + e.cellIndex);
                // A second click on the already selected cell starts editing: the box is enabled
                // and focused, and the tint is cleared.
                Click(cell.CellControl);
                Assert.True(text.CellTextBox.Enabled);
                Assert.True(Ui.Pump(() => text.CellTextBox.Focused));
                Assert.Equal(Color.Transparent, cell.CellControl.BackColor);
                // A typed key is appended, so P1 becomes P1x. CellValueChanged reports row 1, cell
                // 0, and the edit has not ended yet.
                Ui.Call(text.CellTextBox, "OnKeyPress", new KeyPressEventArgs('x'));
                Assert.Equal("P1x", cell.Value);
                Assert.Equal(new[] { "1,0" }, changed);
                Assert.Empty(ended);

                var other = new TextBox();
                form.Controls.Add(other);
                // Moving focus to another control ends the edit. It raises CellEndEdit once and
                // disables the box again.
                other.Focus();
                Assert.True(Ui.Pump(() => ended.Count > 0));
                Assert.Equal(new[] { "1,0" }, ended);
                Assert.False(text.CellTextBox.Enabled);
            }
        }

        [Fact]
        public void ACellWithoutAValueLoadsEmptyAndTakesTypedText()
        {
            Form form;
            // The grid starts empty and is then filled with two records, the first of which has a
            // null name.
            var grid = Grid(0, out form);
            using (form)
            {
                var people = People(2);
                people[0].Name = null;
                GridListUnit.SetGridListData1(grid, people, Columns());
                Assert.Equal(2, grid.InnerListBox.Items.Count);
                DSkinGridListCell cell = grid.Rows[0].Cells[0];
                var text = (GridCellTextBoxTemplate)cell.CellControl;
                // A null property value shows as an empty string.
                Assert.Equal("", text.CellTextBox.Text);

                var changed = new List<string>();
                grid.CellValueChanged += (s, e) => changed.Add(e.rowIndex + "," + e.cellIndex);
                // The first click selects the cell and the second starts editing.
                Click(text);
                Click(text);
                Assert.True(Ui.Pump(() => text.CellTextBox.Focused));
                Ui.Call(text.CellTextBox, "OnKeyPress", new KeyPressEventArgs('x'));
                // Typing into the empty box gives x for row 0, cell 0.
                Assert.Equal("x", cell.Value);
                Assert.Equal(new[] { "0,0" }, changed);
                // Setting the value to null clears the box rather than failing.
                cell.Value = null;
                Assert.Equal("", text.CellTextBox.Text);
            }
        }

        [Fact]
        public void OldFillAndCreatColumnShowPlainCellsWithoutLayoutCall()
        {
            using (var grid = new DSkinGridList { Size = new Size(300, 200) })
            {
                GridListUnit.CreatColumn(grid, new[] { "姓名", "完成", "其它" }, null);
                // CreatColumn makes one column per caption, each 100 pixels wide here.
                Assert.All(grid.Columns, c => Assert.Equal(100, c.Width));
                // The older fill matches descriptions to grid columns by caption: 姓名 to Name, 完成
                // to Done, and nothing for 其它.
                GridListUnit.SetGridListData(grid, People(2), Columns());

                Assert.Equal(2, grid.InnerListBox.Items.Count);
                DSkinGridListRow row = grid.Rows[1];
                // The text cell is a plain DuiTextBox, and its edits flow back into the cell
                // value.
                var box = Assert.IsType<DuiTextBox>(row.Cells[0].CellControl);
                Assert.Equal("P1", box.Text);
                box.Text = "Q";
                Assert.Equal("Q", row.Cells[0].Value);
                // The checkbox column keeps only the template type, with the record's unchecked
                // state stored as the string false.
                Assert.Equal(typeof(GridCellCheckBoxTemplate), row.Cells[1].Template);
                Assert.Equal("false", row.Cells[1].Value);
                // A column no description names still gets an empty cell.
                Assert.Equal("", row.Cells[2].Value);
                // The empty cell's control still belongs to the row's visual in the list.
                Assert.Same(grid.InnerListBox.Items[1], row.Cells[2].CellControl.Parent);
            }
        }

        [Fact]
        public void CheckBoxCellTogglesItsData()
        {
            Form form;
            var grid = Grid(2, out form);
            using (form)
            {
                var people = (List<Person>)grid.Tag;
                DuiCheckBox changedBox = null;
                // OnCheckedChanged is a callback on the record's data object. It receives the
                // checkbox that changed.
                people[0].Done.OnCheckedChanged = b => changedBox = b;
                var template = (GridCellCheckBoxTemplate)grid.Rows[0].Cells[1].CellControl;
                var box = template.Controls.OfType<DuiCheckBox>().Single();
                // The box sits at 20,6 inside the 60 by 30 cell.
                Assert.Equal(new Point(20, 6), box.Location);

                // One click toggles the template, writes Checked back to the record, calls the
                // callback and selects the row.
                Click(box);
                Assert.True(template.IsChecked);
                Assert.True(people[0].Done.Checked);
                Assert.Same(box, changedBox);
                Assert.Same(grid.Rows[0], grid.SelectedItem);
            }
        }

        [Fact]
        public void GoToRowScrollsByFractionOfRows()
        {
            Form form;
            var grid = Grid(20, out form);
            using (form)
            {
                // Row 5 of 20 gives a scroll value of 5 / 20 = 0.25.
                grid.GoToRow(5);
                Assert.Equal(0.25, grid.InnerListBox.Value);
                Control container = grid.Rows[0].Cells[0].CellControl.Parent.Parent;
                // The scrollable height is 20 rows of 30 pixels minus the visible height. The
                // rows' container moves up by 0.25 of that height, rounded.
                int range = 20 * 30 - grid.InnerListBox.Height;
                Assert.Equal(-(int)Math.Round(0.25 * range), container.Top);
                // Index 20 equals the row count, and the scroll value stays at 0.25.
                grid.GoToRow(20);
                Assert.Equal(0.25, grid.InnerListBox.Value);
            }
        }

        /// <summary>
        /// Left and Right dock centre the text vertically, and Top and Bottom centre it
        /// horizontally. Fill aligns the same way as Bottom.
        /// </summary>
        [Theory]
        [InlineData(DockStyle.Left, ContentAlignment.MiddleLeft)]
        [InlineData(DockStyle.Right, ContentAlignment.MiddleRight)]
        [InlineData(DockStyle.Top, ContentAlignment.TopCenter)]
        [InlineData(DockStyle.Bottom, ContentAlignment.BottomCenter)]
        [InlineData(DockStyle.Fill, ContentAlignment.BottomCenter)]
        public void LabelTemplateAlignsByDockAndFollowsValue(DockStyle dock, ContentAlignment align)
        {
            using (var grid = new DSkinGridList())
            {
                grid.Columns.Add(new DSkinGridListColumn { Name = "a", Width = 120 });
                // The cell is built without GridListUnit, so its template type, dock, value and
                // colour alone drive the label.
                var cell = new DSkinGridListCell { Template = typeof(GridCellLabelTemplate), DockStyle = dock, Value = 7, ForeColor = Color.Red };
                var row = new DSkinGridListRow();
                row.Cells.Add(cell);
                grid.Rows.Add(row);
                var label = cell.CellControl.Controls.OfType<DuiLabel>().Single();
                Assert.Equal(align, label.TextAlign);
                Assert.Equal("7", label.Text);
                Assert.Equal(Color.Red, label.ForeColor);
                // A null value shows as empty text.
                cell.Value = null;
                Assert.Equal("", label.Text);
            }
        }

        [Fact]
        public void ClickHitTestFollowsHiddenColumnsAndScrollingAndMissesClearTheCell()
        {
            Form form;
            var grid = Grid(2, out form);
            using (form)
            {
                grid.Width = 150;
                // Hiding the 60-pixel column 1 hides its cells. After LayoutContent, the age cell
                // moves to 120.
                grid.Columns[1].Visble = false;
                grid.LayoutContent();
                Assert.False(grid.Rows[0].Cells[1].CellControl.Visible);
                Assert.Equal(120, grid.Rows[0].Cells[2].CellControl.Left);
                // Scrolling by 50 shifts both the cells and the header by -50, so the age cell
                // goes from 120 to 70.
                grid.HScrollBar.Value = 50;
                Assert.Equal(70, grid.Rows[0].Cells[2].CellControl.Left);
                Assert.Equal(-50, grid.Columns[0].Item.Left);

                grid.IsShowSelectedCellBack = true;
                var hits = new List<int>();
                grid.ItemClick += (s, e) => hits.Add(e.CellIndex);
                Control row = grid.Rows[0].Cells[0].CellControl.Parent;
                // x = 75 in the row is 75 + 50 = 125 in the content. That falls inside the age
                // column's span of 120 to 200, so cell 2 is hit.
                Click(row, 75);
                DSkinGridListCell age = grid.Rows[0].Cells[2];
                Assert.Same(age, grid.SelectedCell);
                Assert.Equal(grid.SelectedCellBackColor, age.CellControl.BackColor);
                // Past the last column: no cell, the tint is cleared and ItemClick is not raised.
                Click(row, 160);
                // x = 160 is 210 in the content, which is past the age column's end at 200.
                Assert.Null(grid.SelectedCell);
                Assert.Equal(Color.Transparent, age.CellControl.BackColor);
                Assert.Equal(new[] { 2 }, hits);
            }
        }

        [Fact]
        public void HeaderClickSortsAndRowsAreStriped()
        {
            // DoubleItemsBackColor tints every second row. Sorting needs no form.
            using (var grid = new DSkinGridList { Size = new Size(300, 200), DoubleItemsBackColor = Color.Gainsboro })
            {
                var columns = Columns();
                GridListUnit.SetGridListColumn(grid, columns);
                var people = People(3);
                // The ages are now P0 40, P1 21 and P2 22.
                people[0].Age = 40;
                GridListUnit.SetGridListData1(grid, people, columns);
                Control age = grid.Columns[2].Item;

                // A header click sorts ascending by that column and reorders the list visuals
                // along with the rows.
                Click(age);
                Assert.Equal(new[] { "P1", "P2", "P0" }, grid.Rows.Select(r => ((Person)r.Tag).Name));
                Assert.Same(grid.Rows[0].Cells[0].CellControl.Parent, grid.InnerListBox.Items[0]);
                // A second click on the same header reverses the order to 40, 22, 21.
                Click(age);
                Assert.Equal(new[] { "P0", "P2", "P1" }, grid.Rows.Select(r => ((Person)r.Tag).Name));
                // After the sort, the stripe still follows position: index 1 is tinted and index 2
                // is not.
                Assert.Equal(Color.Gainsboro, grid.InnerListBox.Items[1].BackColor);
                Assert.Equal(Color.Transparent, grid.InnerListBox.Items[2].BackColor);

                // With ordering turned off, the click leaves the order as P0, P2, P1.
                grid.EnabledOrder = false;
                Click(age);
                Assert.Equal("P0", ((Person)grid.Rows[0].Tag).Name);
            }
        }

        [Fact]
        public void FillSwallowsErrorsAndUnchangedEditEndsSilently()
        {
            Form form;
            var grid = Grid(1, out form);
            using (form)
            {
                // Null data raises no exception and clears both the rows and the list visuals.
                GridListUnit.SetGridListData1<Person>(grid, null, Columns());
                Assert.Empty(grid.Rows);
                Assert.Empty(grid.InnerListBox.Items);

                GridListUnit.SetGridListData1(grid, People(1), Columns());
                var text = (GridCellTextBoxTemplate)grid.Rows[0].Cells[0].CellControl;
                int ended = 0;
                grid.CellEndEdit += (s, e) => ended++;
                // The test selects the cell, starts editing and then leaves without typing.
                Click(text);
                Click(text);
                Assert.True(Ui.Pump(() => text.CellTextBox.Focused));
                var other = new TextBox();
                form.Controls.Add(other);
                other.Focus();
                Assert.True(Ui.Pump(() => !text.CellTextBox.Enabled));
                // An edit that changed nothing ends without raising CellEndEdit.
                Assert.Equal(0, ended);
            }
        }

        // J29: DSkinDataWindowRow in a DSkinDataWindow.

        public class RowTemplate : DSkinDataWindowRowTemplate
        {
        }

        private static DSkinDataWindow Window(out DSkinDataWindowRow row, out Form form)
        {
            // Builds columns of 100, 80 and 60 pixels over one row holding a label, a button and a
            // text box, with the string data as the row's data. The red grid lines can be found by
            // pixel colour in a snapshot.
            var window = new DSkinDataWindow { Size = new Size(120, 200), SingleItemsBackColor = Color.White, GridLineColor = Color.Red };
            window.Columns.Add(new DSkinDataWindowColumn { Width = 100 });
            window.Columns.Add(new DSkinDataWindowColumn { Width = 80 });
            window.Columns.Add(new DSkinDataWindowColumn { Width = 60 });
            row = new DSkinDataWindowRow("data");
            row.Cells.Add(new DSkinDataWindowCell { ItemType = DataWindowCellControlType.DuiLabel, DockStyle = DockStyle.Left });
            row.Cells.Add(new DSkinDataWindowCell { ItemType = DataWindowCellControlType.DuiButton });
            row.Cells.Add(new DSkinDataWindowCell { ItemType = DataWindowCellControlType.None });
            window.Rows.Add(row);
            form = Ui.Show(window);
            return window;
        }

        [Fact]
        public void DataWindowRowPlacesCellsUnderColumnsAndFollowsScrolling()
        {
            DSkinDataWindowRow row;
            Form form;
            var window = Window(out row, out form);
            using (form)
            {
                DuiBaseControl label = row.Cells[0].CellControl, button = row.Cells[1].CellControl, box = row.Cells[2].CellControl;
                int fh = row.Cells[0].Font.Height;
                // Painting a snapshot lays the cells out, and the bitmap itself is discarded.
                Ui.Snap(row.RowControl).Dispose();
                Assert.Same(row.RowControl, label.Parent);
                // The label is inset 2 pixels and keeps its column's 100-pixel width. It is
                // centred vertically at its font height in the 30-pixel row.
                Assert.Equal(new Rectangle(2, (30 - fh) / 2, 100, fh), label.Bounds);
                Assert.Equal(ContentAlignment.MiddleLeft, ((DuiLabel)label).TextAlign);
                // The button sits in the column that starts at 100, inset 2 on each side: left
                // 102, width 80 - 4 = 76, height 30 - 4 = 26.
                Assert.Equal(new Rectangle(102, 2, 76, 26), button.Bounds);
                // The text box starts at 180 + 1, is 60 - 2 = 58 wide and centres its text.
                Assert.Equal(new[] { 181, 58 }, new[] { box.Left, box.Width });
                Assert.Equal(HorizontalAlignment.Center, ((DuiTextBox)box).TextAlign);

                // After column 0 is widened to 150 and the view scrolled by 50, the label's left
                // is 2 - 50 = -48. The button's left is 150 + 2 - 50 = 102, the same as before.
                window.Columns[0].Width = 150;
                window.HScrollBar.Value = 50;
                Ui.Snap(row.RowControl).Dispose();
                Assert.Equal(new Rectangle(-48, (30 - fh) / 2, 150, fh), label.Bounds);
                Assert.Equal(new Rectangle(102, 2, 76, 26), button.Bounds);
                // The header of column 1 starts at 150 - 50 = 100.
                Assert.Equal(100, window.Columns[1].Item.Left);
            }
        }

        [Theory]
        [InlineData(GridLineShowModes.Both, true, true)]
        [InlineData(GridLineShowModes.Horizontal, false, true)]
        [InlineData(GridLineShowModes.Vertical, true, false)]
        [InlineData(GridLineShowModes.None, false, false)]
        public void DataWindowRowDrawsTheGridLinesItsModeSays(GridLineShowModes mode, bool vertical, bool horizontal)
        {
            DSkinDataWindowRow row;
            Form form;
            var window = Window(out row, out form);
            using (form)
            {
                window.GridLineShowMode = mode;
                using (Bitmap bmp = Ui.Snap(row.RowControl))
                {
                    // x = 100 is the border between the first two columns, and y = 29 is the row's
                    // bottom pixel. Those are where the vertical and horizontal lines fall.
                    Assert.Equal(vertical, bmp.GetPixel(100, 3).ToArgb() == Color.Red.ToArgb());
                    Assert.Equal(horizontal, bmp.GetPixel(50, 29).ToArgb() == Color.Red.ToArgb());
                }
            }
        }

        [Fact]
        public void DataWindowRowsTakeStripeHoverAndSelectionColours()
        {
            DSkinDataWindowRow first;
            Form form;
            var window = Window(out first, out form);
            using (form)
            {
                window.DoubleItemsBackColor = Color.Gainsboro;
                window.HoverItemsBackColor = Color.Yellow;
                window.SelectedItemsBackColor = Color.Blue;
                var second = new DSkinDataWindowRow();
                window.Rows.Add(second);
                // The first row takes SingleItemsBackColor and the second takes
                // DoubleItemsBackColor.
                Assert.Equal(Color.White, first.RowControl.BackColor);
                Assert.Equal(Color.Gainsboro, second.RowControl.BackColor);

                second.IsSelected = true;
                Assert.Equal(Color.Blue, second.RowControl.BackColor);
                // Selection outranks hover. Clearing the selection brings back the stripe colour.
                Ui.Call(second.RowControl, "OnMouseEnter", EventArgs.Empty);
                Assert.Equal(Color.Blue, second.RowControl.BackColor);
                second.IsSelected = false;
                Assert.Equal(Color.Gainsboro, second.RowControl.BackColor);

                Ui.Call(first.RowControl, "OnMouseEnter", EventArgs.Empty);
                Assert.Equal(Color.Yellow, first.RowControl.BackColor);
                // When the mouse leaves, the row gets its stripe colour back.
                Ui.Call(first.RowControl, "OnMouseLeave", EventArgs.Empty);
                Assert.Equal(Color.White, first.RowControl.BackColor);
            }
        }

        [Fact]
        public void DataWindowRowWithATemplateBuildsItAndShiftsAsAWhole()
        {
            DSkinDataWindowRow row;
            Form form;
            var window = Window(out row, out form);
            using (form)
            {
                // A row added after RowTemplate is set gets a visual of that type, which holds the
                // row's data in rowData.
                window.RowTemplate = typeof(RowTemplate);
                var templated = new DSkinDataWindowRow(42);
                window.Rows.Add(templated);
                var visual = Assert.IsType<RowTemplate>(templated.RowControl);
                FieldInfo data = typeof(DSkinDataWindowRowTemplate).GetField("rowData", BindingFlags.NonPublic | BindingFlags.Instance);
                Assert.Equal(42, data.GetValue(visual));
                Assert.Same(templated.RowControl, window.InnerListBox.Items[1]);

                // A templated row moves as a whole by its left margin, so scrolling by 30 gives
                // -30.
                window.HScrollBar.Value = 30;
                Ui.Snap(visual).Dispose();
                Assert.Equal(-30, visual.Margin.Left);
            }
        }

        [Fact]
        public void DataWindowCellsOfHiddenOrMissingColumnsHideAndRemovedCellsAreDestroyed()
        {
            DSkinDataWindowRow row;
            Form form;
            var window = Window(out row, out form);
            using (form)
            {
                var extra = new DSkinDataWindowCell { ItemType = DataWindowCellControlType.DuiCheckBox };
                // This fourth cell has no column to sit under.
                row.Cells.Add(extra);
                window.Columns[0].Visble = false;
                // With column 0 hidden, the button moves to 0 + 2 = 2. The extra cell is parented
                // to the row but hidden.
                Ui.Snap(row.RowControl).Dispose();
                Assert.False(row.Cells[0].CellControl.Visible);
                Assert.Equal(2, row.Cells[1].CellControl.Left);
                Assert.Same(row.RowControl, extra.CellControl.Parent);
                Assert.False(extra.CellControl.Visible);

                DuiBaseControl button = row.Cells[1].CellControl;
                // Removing a cell disposes its control.
                row.Cells.RemoveAt(1);
                Assert.True(button.IsDisposed);
            }
        }
    }
}
