namespace CydaVik.Views
{
    using DevExpress.Utils;
    using DevExpress.Data;
    using DevExpress.XtraEditors;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraLayout;
    using System;

    public partial class FlatDataSetGrid
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private DevExpress.XtraGrid.GridControl gridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView;
        private GridColumn colControlProcessorName;
        private GridColumn colCompoundName;
        private GridColumn colBlockName;
        private GridColumn colBlockTypeName;
        private GridColumn colControlProcessorStationType;
        private GridColumn colCompoundBlock;
        
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.gridControl = new DevExpress.XtraGrid.GridControl();
            this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colControlProcessorName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCompoundBlock = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCompoundName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBlockName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBlockTypeName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colControlProcessorStationType = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControl
            // 
            this.gridControl.CausesValidation = false;
            this.gridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl.Location = new System.Drawing.Point(0, 0);
            this.gridControl.MainView = this.gridView;
            this.gridControl.Name = "gridControl";
            this.gridControl.Size = new System.Drawing.Size(807, 397);
            this.gridControl.TabIndex = 0;
            this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView});
            // 
            // gridView
            // 
            this.gridView.Appearance.GroupRow.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.gridView.Appearance.GroupRow.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.gridView.Appearance.GroupRow.Options.UseFont = true;
            this.gridView.Appearance.GroupRow.Options.UseForeColor = true;
            this.gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colControlProcessorName,
            this.colCompoundBlock,
            this.colCompoundName,
            this.colBlockName,
            this.colBlockTypeName,
            this.colControlProcessorStationType});
            this.gridView.GridControl = this.gridControl;
            this.gridView.GroupCount = 2;
            this.gridView.GroupSummary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Count, "", null, "")});
            this.gridView.Name = "gridView";
            this.gridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridView.OptionsBehavior.AllowFixedGroups = DevExpress.Utils.DefaultBoolean.True;
            this.gridView.OptionsBehavior.Editable = false;
            this.gridView.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridView.OptionsFind.AllowFindPanel = false;
            this.gridView.OptionsFind.FindDelay = 300;
            this.gridView.OptionsFind.FindFilterColumns = "CompoundBlock;CompoundName;BlockName;ControlProcessorName;BlockTypeName;ControlPr" +
    "ocessorStationType";
            this.gridView.OptionsFind.FindMode = DevExpress.XtraEditors.FindMode.Always;
            this.gridView.OptionsFind.ShowClearButton = false;
            this.gridView.OptionsFind.ShowCloseButton = false;
            this.gridView.OptionsFind.ShowFindButton = false;
            this.gridView.OptionsLayout.StoreAllOptions = true;
            this.gridView.OptionsLayout.StoreAppearance = true;
            this.gridView.OptionsLayout.StoreFormatRules = true;
            this.gridView.OptionsPrint.PrintFilterInfo = true;
            this.gridView.OptionsPrint.PrintFooter = false;
            this.gridView.OptionsPrint.PrintGroupFooter = false;
            this.gridView.OptionsView.ShowGroupedColumns = true;
            this.gridView.OptionsView.ShowGroupPanel = false;
            this.gridView.OptionsView.ShowGroupPanelColumnsAsSingleRow = true;
            this.gridView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colControlProcessorName, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colCompoundName, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gridView.VertScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Always;
            this.gridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.OnGridViewCustomDrawCell);
            this.gridView.EndGrouping += new System.EventHandler(this.OnGridViewEndGrouping);
            this.gridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.OnFocusedRowChanged);
            this.gridView.FocusedRowObjectChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowObjectChangedEventHandler(this.OnFocusedRowObjectChanged);
            this.gridView.CustomRowFilter += new DevExpress.XtraGrid.Views.Base.RowFilterEventHandler(this.OnGridViewRowFilter);
            this.gridView.SubstituteFilter += new EventHandler<SubstituteFilterEventArgs>(this.OnGridViewSubstituteFilter);
            this.gridView.DoubleClick += new System.EventHandler(this.OnGridViewDoubleClick);
            // 
            // colControlProcessorName
            // 
            this.colControlProcessorName.Caption = "CP";
            this.colControlProcessorName.FieldName = "ControlProcessorName";
            this.colControlProcessorName.Name = "colControlProcessorName";
            this.colControlProcessorName.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Count, "ControlProcessorName", "Count = {0}")});
            // 
            // colCompoundBlock
            // 
            this.colCompoundBlock.Caption = " ";
            this.colCompoundBlock.FieldName = "CompoundBlock";
            this.colCompoundBlock.Name = "colCompoundBlock";
            this.colCompoundBlock.OptionsColumn.AllowShowHide = false;
            this.colCompoundBlock.Visible = true;
            this.colCompoundBlock.VisibleIndex = 0;
            this.colCompoundBlock.Width = 200;
            // 
            // colCompoundName
            // 
            this.colCompoundName.Caption = "Compound";
            this.colCompoundName.FieldName = "CompoundName";
            this.colCompoundName.Name = "colCompoundName";
            this.colCompoundName.Visible = true;
            this.colCompoundName.VisibleIndex = 1;
            // 
            // colBlockName
            // 
            this.colBlockName.Caption = "Block";
            this.colBlockName.FieldName = "BlockName";
            this.colBlockName.Name = "colBlockName";
            this.colBlockName.Visible = true;
            this.colBlockName.VisibleIndex = 2;
            // 
            // colBlockTypeName
            // 
            this.colBlockTypeName.Caption = "Block Type";
            this.colBlockTypeName.FieldName = "BlockTypeName";
            this.colBlockTypeName.Name = "colBlockTypeName";
            this.colBlockTypeName.Visible = true;
            this.colBlockTypeName.VisibleIndex = 3;
            // 
            // colControlProcessorStationType
            // 
            this.colControlProcessorStationType.Caption = "CP Type";
            this.colControlProcessorStationType.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colControlProcessorStationType.FieldName = "ControlProcessorStationType";
            this.colControlProcessorStationType.Name = "colControlProcessorStationType";
            this.colControlProcessorStationType.UnboundType = DevExpress.Data.UnboundColumnType.Integer;
            this.colControlProcessorStationType.Visible = true;
            this.colControlProcessorStationType.VisibleIndex = 4;
            this.colControlProcessorStationType.AppearanceCell.Options.UseTextOptions = true;
            this.colControlProcessorStationType.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            // 
            // FlatDataSetGrid
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridControl);
            this.Name = "FlatDataSetGrid";
            this.Size = new System.Drawing.Size(807, 397);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
