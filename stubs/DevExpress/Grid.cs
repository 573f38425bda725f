// A stand-in for DevExpress WinForms, written from the project's callers: the grid control, its
// columns and the grid's event arguments. The view itself is in GridView.cs.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    /// <summary>
    /// Shows its MainView over DataSource (an IList), with a vertical scroll bar. The list is read
    /// again by RefreshDataSource, EndUpdate, a BindingList's ListChanged and handle creation.
    /// </summary>
    public class GridControl : Control, ISupportInitialize
    {
        internal readonly VScrollBar ScrollBar = new VScrollBar { Dock = DockStyle.Right };
        private GridView mainView;
        private object dataSource;
        private int updates;

        public GridControl()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
            BackColor = SystemColors.Window;
            Controls.Add(ScrollBar);
            ScrollBar.ValueChanged += (sender, e) => Invalidate();
        }

        public GridView MainView
        {
            get => mainView;
            set
            {
                mainView = value;
                value.GridControl = this;
            }
        }

        public List<BaseView> ViewCollection { get; } = new List<BaseView>();

        public object DataSource
        {
            get => dataSource;
            set
            {
                if (dataSource is IBindingList old)
                {
                    old.ListChanged -= OnListChanged;
                }
                dataSource = value;
                if (value is IBindingList list)
                {
                    list.ListChanged += OnListChanged;
                }
                RefreshDataSource();
            }
        }

        public void BeginUpdate() => updates++;

        public void EndUpdate()
        {
            if (--updates == 0)
            {
                RefreshDataSource();
            }
        }

        public void RefreshDataSource()
        {
            if (updates == 0)
            {
                mainView?.Rebuild();
            }
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }

        private void OnListChanged(object sender, ListChangedEventArgs e) => RefreshDataSource();

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            RefreshDataSource();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            mainView?.UpdateScrollBar();
        }

        protected override void OnPaint(PaintEventArgs e) => mainView?.Draw(e.Graphics);

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            mainView?.OnMouseDown(e.Location, e.Clicks);
        }

        protected override void OnDoubleClick(EventArgs e) => mainView?.RaiseDoubleClick();

        protected override void OnMouseWheel(MouseEventArgs e) => mainView?.ScrollBy(-3 * Math.Sign(e.Delta));
    }

    public class GridSummaryItem
    {
        /// <summary>
        /// This stub keeps only the summary type, dropping fieldName, displayFormat and, in the
        /// group item, showInColumn. In DevExpress these stay on the item as FieldName,
        /// DisplayFormat and ShowInGroupColumnFooter and are used to compute and format the
        /// summary.
        /// </summary>
        public GridSummaryItem(SummaryItemType summaryType, string fieldName, string displayFormat)
        {
            SummaryType = summaryType;
        }

        public SummaryItemType SummaryType { get; }
    }

    public class GridColumnSummaryItem : GridSummaryItem
    {
        public GridColumnSummaryItem(SummaryItemType summaryType, string fieldName, string displayFormat)
            : base(summaryType, fieldName, displayFormat) { }
    }

    public class GridGroupSummaryItem : GridSummaryItem
    {
        public GridGroupSummaryItem(SummaryItemType summaryType, string fieldName, GridColumn showInColumn, string displayFormat)
            : base(summaryType, fieldName, displayFormat) { }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class GridColumn
    {
        public string Caption { get; set; } = "";
        public string FieldName { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Visible and VisibleIndex are separate values in this stub, so a new column is hidden but
        /// has VisibleIndex 0. In DevExpress the two are linked: a hidden column has VisibleIndex
        /// -1, and setting Visible to true gives the column an index.
        /// </summary>
        public bool Visible { get; set; }
        public int VisibleIndex { get; set; }
        public int Width { get; set; } = 75;
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public UnboundColumnType UnboundType { get; set; }
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public List<GridSummaryItem> Summary { get; } = new List<GridSummaryItem>();

        public override string ToString() => string.IsNullOrWhiteSpace(Caption) ? FieldName : Caption;
    }

    public class OptionsColumn
    {
        /// <summary>
        /// The flags of this class start false and are never read by this stub. In DevExpress,
        /// AllowEdit, AllowMove and AllowSize default to true and govern editing, dragging and
        /// resizing of the column.
        /// </summary>
        public bool AllowEdit { get; set; }
        public DefaultBoolean AllowGroup { get; set; }
        public DefaultBoolean AllowMerge { get; set; }
        public bool AllowMove { get; set; }
        public bool AllowShowHide { get; set; }
        public bool AllowSize { get; set; }
        public DefaultBoolean AllowSort { get; set; }
        /// <summary>A fixed column keeps its Width; the others share the rest.</summary>
        public bool FixedWidth { get; set; }
    }

    public class GridColumnSortInfo
    {
        public GridColumnSortInfo(GridColumn column, ColumnSortOrder sortOrder)
        {
            Column = column;
            SortOrder = sortOrder;
        }

        public GridColumn Column { get; }
        public ColumnSortOrder SortOrder { get; }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public enum ScrollVisibility { Auto, Always }

    public abstract class BaseView : Component, ISupportInitialize
    {
        public string Name { get; set; }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);
    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);
    public delegate void FocusedRowObjectChangedEventHandler(object sender, FocusedRowObjectChangedEventArgs e);
    public delegate void RowFilterEventHandler(object sender, RowFilterEventArgs e);
    public delegate void CustomColumnDataEventHandler(object sender, CustomColumnDataEventArgs e);

    public class RowCellCustomDrawEventArgs : EventArgs
    {
        public GraphicsCache Cache { get; internal set; }
        public Rectangle Bounds { get; internal set; }
        public AppearanceObject Appearance { get; internal set; }
        public object CellValue { get; internal set; }
        public string DisplayText { get; internal set; }
        /// <summary>True when the handler has painted the cell.</summary>
        public bool Handled { get; set; }
    }

    public class FocusedRowChangedEventArgs : EventArgs
    {
        public int FocusedRowHandle { get; internal set; }
    }

    public class FocusedRowObjectChangedEventArgs : EventArgs
    {
        /// <summary>Null on a group row.</summary>
        public object Row { get; internal set; }
    }

    /// <summary>Handled true: Visible decides; otherwise the view's criteria decide.</summary>
    public class RowFilterEventArgs : EventArgs
    {
        public int ListSourceRow { get; internal set; }
        public bool Visible { get; set; }
        public bool Handled { get; set; }
    }

    public class CustomColumnDataEventArgs : EventArgs
    {
        public GridColumn Column { get; internal set; }
        public object Row { get; internal set; }
        public bool IsGetData { get; internal set; }
        public object Value { get; set; }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum DrawFocusRectStyle { Default, RowFocus }

    public delegate void RowClickEventHandler(object sender, RowClickEventArgs e);

    public class RowClickEventArgs : EventArgs
    {
        public int RowHandle { get; internal set; }
    }

    public class GridViewAppearances
    {
        public AppearanceObject GroupRow { get; } = new AppearanceObject();
    }

    public class GridOptionsBehavior
    {
        public DefaultBoolean AllowAddRows { get; set; }
        public DefaultBoolean AllowDeleteRows { get; set; }
        public DefaultBoolean AllowFixedGroups { get; set; }
        /// <summary>
        /// Editable starts false and the stub has no cell editors at all. In DevExpress, Editable
        /// defaults to true and opens in-place editors in cells.
        /// </summary>
        public bool Editable { get; set; }
    }

    public class GridOptionsCustomization
    {
        public bool AllowQuickHideColumns { get; set; }
    }

    public class GridOptionsFind
    {
        public bool AllowFindPanel { get; set; }
        public int FindDelay { get; set; }
        public string FindFilterColumns { get; set; }
        public XtraEditors.FindMode FindMode { get; set; }
        public bool HighlightFindResults { get; set; } = true;
        public bool ShowClearButton { get; set; }
        public bool ShowCloseButton { get; set; }
        public bool ShowFindButton { get; set; }
    }

    public class GridOptionsLayout
    {
        public bool StoreAllOptions { get; set; }
        public bool StoreAppearance { get; set; }
        public bool StoreFormatRules { get; set; }
    }

    public class GridOptionsPrint
    {
        public bool PrintFilterInfo { get; set; }
        public bool PrintFooter { get; set; }
        public bool PrintGroupFooter { get; set; }
    }

    public class GridOptionsSelection
    {
        public bool EnableAppearanceFocusedCell { get; set; }
        public bool MultiSelect { get; set; }
    }

    public class GridOptionsView
    {
        public bool ShowGroupedColumns { get; set; }
        /// <summary>
        /// ShowGroupPanel starts false and no group panel is ever drawn in this stub. In DevExpress
        /// it defaults to true, and the panel above the column headers lists the grouped columns.
        /// </summary>
        public bool ShowGroupPanel { get; set; }
        public bool ShowGroupPanelColumnsAsSingleRow { get; set; }
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public class GridHitInfo
    {
        public int RowHandle { get; internal set; }
        public GridColumn Column { get; internal set; }
        public bool InRowCell { get; internal set; }
    }
}
