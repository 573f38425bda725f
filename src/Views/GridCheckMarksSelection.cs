namespace CydaVik.Views
{
    using DevExpress.Data;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using System.ComponentModel;

    /// <summary>
    /// Adds a check-mark column in front of a grid view's columns; a click on a data row checks or
    /// unchecks it. The checked row objects are kept in Selection.
    /// </summary>
    public class GridCheckMarksSelection
    {
        private readonly GridView view;
        private readonly GridColumn column;

        public GridCheckMarksSelection(GridView view)
        {
            this.view = view;
            column = new GridColumn
            {
                Caption = " ",
                FieldName = "CheckMarkSelection",
                UnboundType = UnboundColumnType.Boolean,
                Visible = true,
                VisibleIndex = 0,
                Width = 30
            };
            column.OptionsColumn.FixedWidth = true;
            view.Columns.Insert(0, column);
            view.CustomUnboundColumnData += OnCustomUnboundColumnData;
            view.RowClick += OnRowClick;
        }

        /// <summary>
        /// The checked rows in the order they were checked; each change raises ListChanged.
        /// </summary>
        public BindingList<object> Selection { get; } = new BindingList<object>();

        public void ClearSelection()
        {
            Selection.Clear();
            view.GridControl?.Invalidate();
        }

        public void SelectRow(object row)
        {
            if (!Selection.Contains(row))
            {
                Selection.Add(row);
                view.GridControl?.Invalidate();
            }
        }

        private void OnCustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            if (e.Column != column)
            {
                return;
            }
            if (e.IsGetData)
            {
                e.Value = Selection.Contains(e.Row);
            }
            else if ((bool)e.Value)
            {
                SelectRow(e.Row);
            }
            else
            {
                Selection.Remove(e.Row);
            }
        }

        private void OnRowClick(object sender, RowClickEventArgs e)
        {
            // Group rows have negative handles and no check mark.
            if (e.RowHandle >= 0)
            {
                view.SetRowCellValue(e.RowHandle, column, !Selection.Contains(view.GetRow(e.RowHandle)));
            }
        }
    }
}
