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
  partial class SelectDisplayManager {
    ComponentModel::IContainer components = null;

    protected override void Dispose(bool disposing) {
      if(disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    void InitializeComponent() {
      this.comboBoxEdit = new DevExpress.XtraEditors.ComboBoxEdit();
      ((ComponentModel::ISupportInitialize)(this.comboBoxEdit.Properties)).BeginInit();
      this.SuspendLayout();
      this.comboBoxEdit.Dock = System.Windows.Forms.DockStyle.Fill;
      this.comboBoxEdit.EditValue = "(Default)";
      this.comboBoxEdit.Location = new Drawing::Point(0, 0);
      this.comboBoxEdit.Name = "comboBoxEdit";
      this.comboBoxEdit.Properties.Appearance.Font = new Drawing::Font("Calibri", 12F);
      this.comboBoxEdit.Properties.Appearance.ForeColor = Drawing::Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
      this.comboBoxEdit.Properties.Appearance.Options.UseFont = true;
      this.comboBoxEdit.Properties.Appearance.Options.UseForeColor = true;
      this.comboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
        new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
      });
      this.comboBoxEdit.Properties.DropDownRows = 10;
      this.comboBoxEdit.Properties.Items.AddRange(new object[] {
        "(Default)"});
      this.comboBoxEdit.Properties.NullText = "(Default)";
      this.comboBoxEdit.Properties.NullValuePrompt = "(Default)";
      this.comboBoxEdit.Properties.NullValuePromptShowForEmptyValue = true;
      this.comboBoxEdit.Properties.ShowNullValuePromptWhenFocused = true;
      this.comboBoxEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
      this.comboBoxEdit.Size = new Drawing::Size(408, 26);
      this.comboBoxEdit.TabIndex = 0;
      this.comboBoxEdit.SelectedValueChanged += new System.EventHandler(this.OnSelectedValueChanged);
      this.AutoScaleDimensions = new Drawing::SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.comboBoxEdit);
      this.Name = "SelectDisplayManager";
      this.Size = new Drawing::Size(408, 26);
      this.Load += new System.EventHandler(this.OnLoadView);
      ((ComponentModel::ISupportInitialize)(this.comboBoxEdit.Properties)).EndInit();
      this.ResumeLayout(false);
    }
    #endregion
    DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit;
  }
}
