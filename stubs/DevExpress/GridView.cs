// A stand-in for DevExpress WinForms, written from the project's callers: the grid view, which
// filters, sorts, groups and paints the rows of its GridControl's DataSource.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.Utils.Drawing;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Grid
{
    /// <summary>
    /// Keeps the rows that pass the filter, sorts them by SortInfo and groups them by the first
    /// GroupCount sort columns. Data rows have handles 0 to DataRowCount - 1 in display order;
    /// group rows have handles -1, -2, ... and can be expanded and collapsed.
    /// </summary>
    public class GridView : BaseView
    {
        private const int InvalidRowHandle = int.MinValue;
        private const int Indent = 18;
        private static readonly Color FocusedBack = Color.FromArgb(204, 228, 247);
        private static readonly Color GroupBack = Color.FromArgb(242, 242, 242);
        private readonly HashSet<string> expanded = new HashSet<string>();
        private IList list = new object[0];
        /// <summary>The list index of each data row by handle.</summary>
        private List<int> dataRows = new List<int>();
        /// <summary>All rows in display order; shown leaves out those in collapsed groups.</summary>
        private List<Node> nodes = new List<Node>();
        private List<Node> shown = new List<Node>();
        private int levels;
        private Node focused;
        private Font groupFont;
        private CriteriaOperator activeFilterCriteria;

        private class Node
        {
            public int Handle;
            public int Level;
            public int ListIndex;
            public int Count;
            /// <summary>Null on a data row.</summary>
            public GridColumn Column;
            /// <summary>A group row's values, joined; a data row's object.</summary>
            public object Key;

            public bool IsGroup => Column != null;
        }

        public GridControl GridControl { get; set; }
        public GridViewAppearances Appearance { get; } = new GridViewAppearances();
        public List<GridColumn> Columns { get; } = new List<GridColumn>();
        public List<GridColumnSortInfo> SortInfo { get; } = new List<GridColumnSortInfo>();
        public List<GridSummaryItem> GroupSummary { get; } = new List<GridSummaryItem>();
        public int GroupCount { get; set; }
        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
        public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();
        public GridOptionsFind OptionsFind { get; } = new GridOptionsFind();
        public GridOptionsLayout OptionsLayout { get; } = new GridOptionsLayout();
        public GridOptionsPrint OptionsPrint { get; } = new GridOptionsPrint();
        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public DrawFocusRectStyle FocusRectStyle { get; set; }
        /// <summary>
        /// The stub stores this value but never reads it, since GridControl always docks its scroll
        /// bar on the right. DevExpress shows the bar under Auto only when the rows overflow.
        /// </summary>
        public ScrollVisibility VertScrollVisibility { get; set; }
        public string FindFilterText { get; private set; }
        /// <summary>Set by the lookup popup: find text matches the start of a value.</summary>
        internal bool FindStartsWith { get; set; }
        public int DataRowCount => dataRows.Count;
        /// <summary>The rows shown, group rows included, less those in collapsed groups.</summary>
        public int RowCount => shown.Count;
        public int FocusedRowHandle => focused?.Handle ?? InvalidRowHandle;

        /// <summary>The filter editor's criteria; setting it filters again.</summary>
        public CriteriaOperator ActiveFilterCriteria
        {
            get => activeFilterCriteria;
            set
            {
                activeFilterCriteria = value;
                Rebuild();
            }
        }

        public event RowCellCustomDrawEventHandler CustomDrawCell;
        public event CustomColumnDataEventHandler CustomUnboundColumnData;
        public event RowFilterEventHandler CustomRowFilter;
        public event EventHandler<SubstituteFilterEventArgs> SubstituteFilter;
        public event EventHandler EndGrouping;
        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event FocusedRowObjectChangedEventHandler FocusedRowObjectChanged;
        public event RowClickEventHandler RowClick;
        public event EventHandler DoubleClick;

        private int RowHeight => GridControl.Font.Height + 8;
        private int PageRows => Math.Max(1, GridControl.ClientSize.Height / RowHeight - 1);
        private int MaxTop => Math.Max(0, shown.Count - PageRows);

        /// <summary>The data object of a data row; null for a group row.</summary>
        public object GetRow(int rowHandle) => rowHandle >= 0 && rowHandle < dataRows.Count ? list[dataRows[rowHandle]] : null;

        /// <summary>
        /// The value is written through the row's property or CustomUnboundColumnData, and the grid
        /// is repainted. No cell-value events are raised, whereas DevExpress raises
        /// CellValueChanged here.
        /// </summary>
        public void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            Data(column, dataRows[rowHandle], false, value);
            GridControl?.Invalidate();
        }

        public void ApplyFindFilter(string text)
        {
            FindFilterText = text;
            Rebuild();
        }

        public void ExpandAllGroups() => Expand(node => true);
        public void ExpandGroupLevel(int level) => Expand(node => node.Level == level);

        public void CollapseAllGroups()
        {
            expanded.Clear();
            ShowNodes();
        }

        public GridHitInfo CalcHitInfo(Point point)
        {
            var node = NodeAt(point.Y);
            var column = node == null || node.IsGroup ? null
                : ColumnBounds().FirstOrDefault(c => point.X >= c.X && point.X < c.X + c.Width).Column;
            return new GridHitInfo { RowHandle = node?.Handle ?? InvalidRowHandle, Column = column, InRowCell = column != null };
        }

        /// <summary>A dialog to pick a column and type a value; OK filters on column = value, an empty value clears.</summary>
        public void ShowFilterEditor(GridColumn column)
        {
            using (var form = new Form { Text = "Filter Editor", FormBorderStyle = FormBorderStyle.FixedDialog,
                StartPosition = FormStartPosition.CenterParent, ClientSize = new Size(300, 104) })
            {
                var fields = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Bounds = new Rectangle(10, 10, 280, 21) };
                fields.Items.AddRange(Columns.Where(c => c.UnboundType != UnboundColumnType.Boolean).ToArray<object>());
                fields.SelectedIndex = column == null ? 0 : fields.Items.IndexOf(column);
                var value = new TextBox { Bounds = new Rectangle(10, 40, 280, 20) };
                var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Bounds = new Rectangle(134, 72, 75, 23) };
                var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Bounds = new Rectangle(215, 72, 75, 23) };
                form.Controls.AddRange(new Control[] { value, fields, ok, cancel });
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                if (form.ShowDialog(GridControl?.FindForm()) == DialogResult.OK)
                {
                    ActiveFilterCriteria = value.Text.Length == 0 ? null : new BinaryOperator(((GridColumn)fields.SelectedItem).FieldName, value.Text);
                }
            }
        }

        /// <summary>
        /// Reads the DataSource again, then filters, sorts and groups it. With find text, the criteria
        /// (active criteria and find term) are as SubstituteFilter leaves them, after CustomRowFilter.
        /// </summary>
        internal void Rebuild()
        {
            // Only a DataSource that is an IList gives rows here. A DataTable or another
            // IListSource gives an empty grid, whereas DevExpress binds it through its list.
            list = GridControl?.DataSource as IList ?? new object[0];
            var filter = activeFilterCriteria;
            var find = !string.IsNullOrEmpty(FindFilterText);
            if (find)
            {
                // FindFilterColumns is ignored in this stub, so the search always covers the
                // visible non-Boolean columns. In DevExpress that setting can limit the find panel
                // to named fields.
                var fields = Columns.Where(c => c.Visible && c.UnboundType != UnboundColumnType.Boolean).Select(c => c.FieldName).ToArray();
                var operands = new[] { filter, new FindOperator(fields, FindFilterText, FindStartsWith) };
                var e = new SubstituteFilterEventArgs { Filter = new GroupOperator(operands.Where(o => o != null).ToArray()) };
                SubstituteFilter?.Invoke(this, e);
                filter = e.Filter;
            }
            var sorted = Enumerable.Range(0, list.Count).Where(i => Fits(i, filter, find)).OrderBy(i => 0);
            foreach (var sort in SortInfo)
            {
                // Each sort key is ascending regardless of sort.SortOrder, so a Descending entry
                // sorts the same as Ascending. DevExpress reverses the order for that column.
                sorted = sorted.ThenBy(i => Data(sort.Column, i), Comparer<object>.Default);
            }
            var groups = SortInfo.Take(GroupCount).Select(s => s.Column).ToList();
            levels = groups.Count;
            nodes = new List<Node>();
            dataRows = new List<int>();
            var open = new Node[levels];
            foreach (var i in sorted)
            {
                var key = "";
                for (var level = 0; level < levels; level++)
                {
                    key += "\u0001" + Data(groups[level], i);
                    if (open[level]?.Key as string != key)
                    {
                        open[level] = new Node { Handle = dataRows.Count - nodes.Count - 1, Level = level, ListIndex = i, Column = groups[level], Key = key };
                        nodes.Add(open[level]);
                    }
                    open[level].Count++;
                }
                nodes.Add(new Node { Handle = dataRows.Count, Level = levels, ListIndex = i, Key = list[i] });
                dataRows.Add(i);
            }
            ShowNodes();
            EndGrouping?.Invoke(this, EventArgs.Empty);
            SetFocus(shown.FirstOrDefault(n => Equals(n.Key, focused?.Key)) ?? shown.FirstOrDefault());
        }

        internal void UpdateScrollBar()
        {
            var bar = GridControl?.ScrollBar;
            if (bar != null)
            {
                bar.LargeChange = PageRows;
                bar.Maximum = Math.Max(0, shown.Count - 1);
                bar.Value = Math.Min(bar.Value, MaxTop);
                GridControl.Invalidate();
            }
        }

        internal void ScrollBy(int rows)
        {
            GridControl.ScrollBar.Value = Math.Max(0, Math.Min(MaxTop, GridControl.ScrollBar.Value + rows));
        }

        /// <summary>Focuses the row; a single click also toggles a group row and raises RowClick.</summary>
        internal void OnMouseDown(Point point, int clicks)
        {
            var node = NodeAt(point.Y);
            if (node == null)
            {
                return;
            }
            SetFocus(node);
            if (clicks == 1)
            {
                // Any single click on a group row toggles it open or closed in this stub. In
                // DevExpress a group row toggles through its expand button or a double click.
                if (node.IsGroup && !expanded.Remove((string)node.Key))
                {
                    expanded.Add((string)node.Key);
                }
                ShowNodes();
                RowClick?.Invoke(this, new RowClickEventArgs { RowHandle = node.Handle });
            }
        }

        internal void RaiseDoubleClick() => DoubleClick?.Invoke(this, EventArgs.Empty);

        internal void Draw(Graphics g)
        {
            var control = GridControl;
            var cache = new GraphicsCache(g);
            var height = RowHeight;
            var width = control.ClientSize.Width - control.ScrollBar.Width;
            var columns = ColumnBounds();
            groupFont = groupFont ?? Appearance.GroupRow.Font ?? new Font(control.Font, FontStyle.Bold);
            g.FillRectangle(SystemBrushes.Control, 0, 0, width, height);
            foreach (var c in columns)
            {
                cache.DrawString(c.Column.Caption, control.Font, SystemColors.ControlText, new Rectangle(c.X + 3, 0, c.Width - 6, height));
                g.DrawLine(SystemPens.ControlDark, c.X + c.Width - 1, 0, c.X + c.Width - 1, height);
            }
            g.DrawLine(SystemPens.ControlDark, 0, height - 1, width, height - 1);
            for (int i = control.ScrollBar.Value, y = height; i < shown.Count && y < control.ClientSize.Height; i++, y += height)
            {
                var node = shown[i];
                var x = node.Level * Indent;
                var back = node == focused ? FocusedBack : node.IsGroup ? GroupBack : SystemColors.Window;
                using (var brush = new SolidBrush(back))
                {
                    g.FillRectangle(brush, x, y, width - x, height);
                }
                if (node.IsGroup)
                {
                    var box = new Rectangle(x + 4, y + (height - 9) / 2, 8, 8);
                    g.DrawRectangle(SystemPens.ControlDark, box);
                    g.DrawLine(SystemPens.ControlText, box.X + 2, box.Y + 4, box.Right - 2, box.Y + 4);
                    if (!expanded.Contains((string)node.Key))
                    {
                        g.DrawLine(SystemPens.ControlText, box.X + 4, box.Y + 2, box.X + 4, box.Bottom - 2);
                    }
                    // Only a Count group summary is shown, always as "(Count=n)". Other summary
                    // types and their display formats are ignored, whereas DevExpress computes and
                    // formats them.
                    var count = GroupSummary.Any(s => s.SummaryType == SummaryItemType.Count) ? $" (Count={node.Count})" : "";
                    var text = $"{node.Column.Caption}: {Text(node.Column, node.ListIndex)}{count}";
                    var color = Appearance.GroupRow.ForeColor.IsEmpty ? SystemColors.ControlText : Appearance.GroupRow.ForeColor;
                    cache.DrawString(text, groupFont, color, new Rectangle(x + 18, y, width - x - 18, height));
                }
                else
                {
                    foreach (var c in columns)
                    {
                        DrawCell(cache, new Rectangle(c.X, y, c.Width, height), node, c.Column, back);
                    }
                }
                g.DrawLine(Pens.Gainsboro, x, y + height - 1, width, y + height - 1);
            }
        }

        private void DrawCell(GraphicsCache cache, Rectangle bounds, Node node, GridColumn column, Color back)
        {
            var value = Data(column, node.ListIndex);
            var appearance = new Utils.AppearanceObject { Font = GridControl.Font, ForeColor = SystemColors.WindowText, BackColor = back };
            var e = new RowCellCustomDrawEventArgs
            {
                Cache = cache, Bounds = bounds, Appearance = appearance, CellValue = value, DisplayText = column.DisplayFormat.GetDisplayText(value)
            };
            CustomDrawCell?.Invoke(this, e);
            if (e.Handled)
            {
                return;
            }
            if (column.UnboundType == UnboundColumnType.Boolean)
            {
                var box = new Rectangle(bounds.X + (bounds.Width - 13) / 2, bounds.Y + (bounds.Height - 13) / 2, 13, 13);
                ControlPaint.DrawCheckBox(cache.Graphics, box, true.Equals(value) ? ButtonState.Checked | ButtonState.Flat : ButtonState.Flat);
            }
            else
            {
                cache.DrawString(e.DisplayText, appearance.Font, appearance.ForeColor, new Rectangle(bounds.X + 3, bounds.Y, bounds.Width - 3, bounds.Height));
            }
        }

        /// <summary>The visible columns by VisibleIndex, right of the group indent, filling the width.</summary>
        private List<(GridColumn Column, int X, int Width)> ColumnBounds()
        {
            var columns = Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToList();
            var x = levels * Indent;
            var fixedWidth = columns.Where(c => c.OptionsColumn.FixedWidth).Sum(c => c.Width);
            var shared = Math.Max(1, columns.Where(c => !c.OptionsColumn.FixedWidth).Sum(c => c.Width));
            var room = GridControl.ClientSize.Width - GridControl.ScrollBar.Width - x - fixedWidth;
            var bounds = new List<(GridColumn, int, int)>();
            foreach (var c in columns)
            {
                var width = c.OptionsColumn.FixedWidth ? c.Width : c.Width * room / shared;
                bounds.Add((c, x, width));
                x += width;
            }
            return bounds;
        }

        private Node NodeAt(int y)
        {
            var index = y < RowHeight ? -1 : GridControl.ScrollBar.Value + y / RowHeight - 1;
            return index >= 0 && index < shown.Count ? shown[index] : null;
        }

        private void Expand(Func<Node, bool> which)
        {
            expanded.UnionWith(nodes.Where(n => n.IsGroup && which(n)).Select(n => (string)n.Key));
            ShowNodes();
        }

        private void ShowNodes()
        {
            shown = new List<Node>();
            var hiddenBelow = int.MaxValue;
            foreach (var node in nodes.Where(n => n.Level <= hiddenBelow))
            {
                hiddenBelow = node.IsGroup && !expanded.Contains((string)node.Key) ? node.Level : int.MaxValue;
                shown.Add(node);
            }
            UpdateScrollBar();
        }

        private void SetFocus(Node node)
        {
            if (node != focused)
            {
                focused = node;
                FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs { FocusedRowHandle = FocusedRowHandle });
                FocusedRowObjectChanged?.Invoke(this, new FocusedRowObjectChangedEventArgs { Row = GetRow(FocusedRowHandle) });
                GridControl?.Invalidate();
            }
        }

        private bool Fits(int i, CriteriaOperator filter, bool find)
        {
            if (find)
            {
                var e = new RowFilterEventArgs { ListSourceRow = i };
                CustomRowFilter?.Invoke(this, e);
                if (e.Handled)
                {
                    return e.Visible;
                }
            }
            return filter == null || filter.Fit(field => Text(Columns.FirstOrDefault(c => c.FieldName == field), i));
        }

        private string Text(GridColumn column, int i) => column == null ? "" : column.DisplayFormat.GetDisplayText(Data(column, i));

        /// <summary>Gets (or sets) the row property named FieldName, or asks CustomUnboundColumnData.</summary>
        private object Data(GridColumn column, int i, bool isGet = true, object value = null)
        {
            var row = list[i];
            var property = TypeDescriptor.GetProperties(row)[column.FieldName];
            if (property == null)
            {
                var e = new CustomColumnDataEventArgs { Column = column, Row = row, IsGetData = isGet, Value = value };
                CustomUnboundColumnData?.Invoke(this, e);
                return e.Value;
            }
            if (!isGet)
            {
                property.SetValue(row, value);
            }
            return property.GetValue(row);
        }
    }
}
