namespace CydaVik.Views
{
    partial class HomeView
    {
        private System.ComponentModel.IContainer components = null;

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
            this.components = new System.ComponentModel.Container();
            this.toolBar = new System.Windows.Forms.FlowLayoutPanel();
            this.selectControlProcessors = new CydaVik.Views.SelectControlProcessors();
            this.selectDisplayManager = new CydaVik.Views.SelectDisplayManager();
            this.refreshButton = new DevExpress.XtraEditors.SimpleButton();
            this.searchTextBox = new System.Windows.Forms.TextBox();
            this.expandAllButton = new DevExpress.XtraEditors.SimpleButton();
            this.collapseAllButton = new DevExpress.XtraEditors.SimpleButton();
            this.showFilterButton = new DevExpress.XtraEditors.SimpleButton();
            this.openFoxViewButton = new DevExpress.XtraEditors.SimpleButton();
            this.errorButton = new DevExpress.XtraEditors.SimpleButton();
            this.flatDataSetGrid = new CydaVik.Views.FlatDataSetGrid();
            this.errorFlyoutPanel = new DevExpress.Utils.FlyoutPanel();
            this.errorGrid = new CydaVik.Views.ErrorGrid();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.toolBar.SuspendLayout();
            this.errorFlyoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolBar
            // 
            this.toolBar.AutoSize = true;
            this.toolBar.Controls.Add(this.selectControlProcessors);
            this.toolBar.Controls.Add(this.selectDisplayManager);
            this.toolBar.Controls.Add(this.refreshButton);
            this.toolBar.Controls.Add(this.searchTextBox);
            this.toolBar.Controls.Add(this.expandAllButton);
            this.toolBar.Controls.Add(this.collapseAllButton);
            this.toolBar.Controls.Add(this.showFilterButton);
            this.toolBar.Controls.Add(this.openFoxViewButton);
            this.toolBar.Controls.Add(this.errorButton);
            this.toolBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.toolBar.Name = "toolBar";
            // 
            // selectControlProcessors
            // 
            this.selectControlProcessors.MinimumSize = new System.Drawing.Size(220, 26);
            this.selectControlProcessors.Name = "selectControlProcessors";
            // 
            // selectDisplayManager
            // 
            this.selectDisplayManager.Name = "selectDisplayManager";
            this.selectDisplayManager.Size = new System.Drawing.Size(140, 26);
            // 
            // refreshButton
            // 
            this.refreshButton.Name = "refreshButton";
            this.refreshButton.Size = new System.Drawing.Size(190, 26);
            // 
            // searchTextBox
            // 
            this.searchTextBox.Name = "searchTextBox";
            this.searchTextBox.Size = new System.Drawing.Size(200, 26);
            this.searchTextBox.TextChanged += new System.EventHandler(this.OnSearchTextChanged);
            // 
            // expandAllButton
            // 
            this.expandAllButton.Name = "expandAllButton";
            this.expandAllButton.Size = new System.Drawing.Size(26, 26);
            this.toolTip.SetToolTip(this.expandAllButton, "Expand all");
            // 
            // collapseAllButton
            // 
            this.collapseAllButton.Name = "collapseAllButton";
            this.collapseAllButton.Size = new System.Drawing.Size(26, 26);
            this.toolTip.SetToolTip(this.collapseAllButton, "Collapse all");
            // 
            // showFilterButton
            // 
            this.showFilterButton.Name = "showFilterButton";
            this.showFilterButton.Size = new System.Drawing.Size(26, 26);
            this.toolTip.SetToolTip(this.showFilterButton, "Filter");
            // 
            // openFoxViewButton
            // 
            this.openFoxViewButton.Name = "openFoxViewButton";
            this.openFoxViewButton.Size = new System.Drawing.Size(120, 26);
            // 
            // errorButton
            // 
            this.errorButton.ForeColor = System.Drawing.Color.Firebrick;
            this.errorButton.Name = "errorButton";
            this.errorButton.Size = new System.Drawing.Size(140, 26);
            // 
            // flatDataSetGrid
            // 
            this.flatDataSetGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flatDataSetGrid.Name = "flatDataSetGrid";
            // 
            // errorFlyoutPanel
            // 
            this.errorFlyoutPanel.Controls.Add(this.errorGrid);
            this.errorFlyoutPanel.Name = "errorFlyoutPanel";
            this.errorFlyoutPanel.OptionsButtonPanel.Buttons.AddRange(new DevExpress.XtraEditors.ButtonPanel.BaseButton[] {
            new DevExpress.XtraEditors.ButtonPanel.BaseButton { Caption = "Clear", Tag = "Clear" },
            new DevExpress.XtraEditors.ButtonPanel.BaseButton { Caption = "Copy", Tag = "Copy" }});
            this.errorFlyoutPanel.OptionsButtonPanel.ShowButtonPanel = true;
            this.errorFlyoutPanel.OwnerControl = this.errorButton;
            this.errorFlyoutPanel.Size = new System.Drawing.Size(660, 270);
            // 
            // errorGrid
            // 
            this.errorGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.errorGrid.Name = "errorGrid";
            // 
            // HomeView
            // 
            this.ClientSize = new System.Drawing.Size(1200, 700);
            this.Controls.Add(this.flatDataSetGrid);
            this.Controls.Add(this.toolBar);
            this.Name = "HomeView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "CydaVik";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            this.Shown += new System.EventHandler(this.OnShown);
            this.toolBar.ResumeLayout(false);
            this.toolBar.PerformLayout();
            this.errorFlyoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.FlowLayoutPanel toolBar;
        private CydaVik.Views.SelectControlProcessors selectControlProcessors;
        private CydaVik.Views.SelectDisplayManager selectDisplayManager;
        private DevExpress.XtraEditors.SimpleButton refreshButton;
        private System.Windows.Forms.TextBox searchTextBox;
        private DevExpress.XtraEditors.SimpleButton expandAllButton;
        private DevExpress.XtraEditors.SimpleButton collapseAllButton;
        private DevExpress.XtraEditors.SimpleButton showFilterButton;
        private DevExpress.XtraEditors.SimpleButton openFoxViewButton;
        private DevExpress.XtraEditors.SimpleButton errorButton;
        private CydaVik.Views.FlatDataSetGrid flatDataSetGrid;
        private DevExpress.Utils.FlyoutPanel errorFlyoutPanel;
        private CydaVik.Views.ErrorGrid errorGrid;
        private System.Windows.Forms.ToolTip toolTip;
    }
}
