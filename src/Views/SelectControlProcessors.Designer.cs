using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using ComponentModel = System.ComponentModel;
using Control = System.Windows.Forms.Control;
using DataObject = System.Windows.Forms.DataObject;
using DateTime = System.DateTime;
using Drawing = System.Drawing;
using IDataObject = System.Windows.Forms.IDataObject;
using Task = System.Threading.Tasks.Task;
using TaskStatus = System.Threading.Tasks.TaskStatus;
using Windows = System.Windows;

namespace CydaVik.Views {
  partial class SelectControlProcessors {
    ComponentModel::IContainer components = null;

    protected override void Dispose(bool disposing) {
      if(disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    void InitializeComponent() {
      this.searchLookUpEdit = new DevExpress.XtraEditors.SearchLookUpEdit();
      this.searchLookUpEdit1View = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.colControlProcessor = new DevExpress.XtraGrid.Columns.GridColumn();
      ((ComponentModel::ISupportInitialize)(this.searchLookUpEdit.Properties)).BeginInit();
      ((ComponentModel::ISupportInitialize)(this.searchLookUpEdit1View)).BeginInit();
      this.SuspendLayout();
      this.searchLookUpEdit.Dock = System.Windows.Forms.DockStyle.Top;
      this.searchLookUpEdit.EditValue = "";
      this.searchLookUpEdit.Location = new Drawing::Point(0, 0);
      this.searchLookUpEdit.Name = "searchLookUpEdit";
      this.searchLookUpEdit.Properties.Appearance.FontSizeDelta = 1;
      this.searchLookUpEdit.Properties.Appearance.ForeColor = Drawing::Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
      this.searchLookUpEdit.Properties.Appearance.Options.UseFont = true;
      this.searchLookUpEdit.Properties.Appearance.Options.UseForeColor = true;
      this.searchLookUpEdit.Properties.AutoHeight = false;
      this.searchLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
        new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
      });
      this.searchLookUpEdit.Properties.NullText = "";
      this.searchLookUpEdit.Properties.NullValuePrompt = "(All CPs)";
      this.searchLookUpEdit.Properties.NullValuePromptShowForEmptyValue = true;
      this.searchLookUpEdit.Properties.PopupFilterMode = DevExpress.XtraEditors.PopupFilterMode.StartsWith;
      this.searchLookUpEdit.Properties.PopupFindMode = DevExpress.XtraEditors.FindMode.Always;
      this.searchLookUpEdit.Properties.ShowClearButton = false;
      this.searchLookUpEdit.Properties.View = this.searchLookUpEdit1View;
      this.searchLookUpEdit.Size = new Drawing::Size(408, 26);
      this.searchLookUpEdit.TabIndex = 1;
      this.searchLookUpEdit.Popup += new System.EventHandler(this.OnPopup);
      this.searchLookUpEdit.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.OnCustomDisplayText);
      this.searchLookUpEdit1View.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
        this.colControlProcessor
      });
      this.searchLookUpEdit1View.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
      this.searchLookUpEdit1View.Name = "searchLookUpEdit1View";
      this.searchLookUpEdit1View.OptionsFind.FindDelay = 300;
      this.searchLookUpEdit1View.OptionsFind.FindMode = DevExpress.XtraEditors.FindMode.Always;
      this.searchLookUpEdit1View.OptionsFind.ShowClearButton = false;
      this.searchLookUpEdit1View.OptionsFind.ShowCloseButton = false;
      this.searchLookUpEdit1View.OptionsSelection.EnableAppearanceFocusedCell = false;
      this.searchLookUpEdit1View.OptionsSelection.MultiSelect = true;
      this.searchLookUpEdit1View.OptionsView.ShowGroupPanel = false;
      this.colControlProcessor.Caption = "Control Processor";
      this.colControlProcessor.FieldName = "NameUpperCase";
      this.colControlProcessor.Name = "colControlProcessor";
      this.colControlProcessor.OptionsColumn.AllowEdit = false;
      this.colControlProcessor.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
      this.colControlProcessor.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
      this.colControlProcessor.OptionsColumn.AllowMove = false;
      this.colControlProcessor.OptionsColumn.AllowShowHide = false;
      this.colControlProcessor.OptionsColumn.AllowSize = false;
      this.colControlProcessor.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
      this.colControlProcessor.Visible = true;
      this.colControlProcessor.VisibleIndex = 0;
      this.AutoScaleDimensions = new Drawing::SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.AutoSize = true;
      this.Controls.Add(this.searchLookUpEdit);
      this.Name = "SelectControlProcessors";
      this.Size = new Drawing::Size(408, 26);
      this.Load += new System.EventHandler(this.OnLoadView);
      ((ComponentModel::ISupportInitialize)(this.searchLookUpEdit.Properties)).EndInit();
      ((ComponentModel::ISupportInitialize)(this.searchLookUpEdit1View)).EndInit();
      this.ResumeLayout(false);
    }
    #endregion
    DevExpress.XtraEditors.SearchLookUpEdit searchLookUpEdit;
    DevExpress.XtraGrid.Views.Grid.GridView searchLookUpEdit1View;
    DevExpress.XtraGrid.Columns.GridColumn colControlProcessor;
  }
}
