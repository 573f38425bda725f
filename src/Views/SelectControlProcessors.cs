/*
 * Lets the user tick any number of control processors in a searchable drop-down and reports the
 * ticked set, or the whole list when none are ticked. Loading the view starts a background worker
 * that fetches processors from the service, narrows them by a names file, and hands the result to
 * the completion handler. That handler refills the bound list and re-ticks the names saved in
 * settings. Each selection change refreshes the editor so the display-text handler rebuilds the
 * comma list, and that cached text is written back to settings when the application closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using CydaVik.Events;
using CydaVik.Extensions;
using CydaVik.Models;
using CydaVik.Services;
using DevExpress.Utils.Win;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using Properties = CydaVik.Properties;

namespace CydaVik.Views {
  public partial class SelectControlProcessors : XtraUserControl, ISelectControlProcessors {
    /// <summary>
    /// Last text built by the display-text handler; it is the same comma-separated form that the
    /// completion handler later splits to restore the selection.
    /// </summary>
    string displayText;
    readonly GridCheckMarksSelection selectionHelper;
    /// <summary>
    /// Bound once in the constructor as the lookup's data source, so a reload changes its contents
    /// in place and the binding keeps pointing at this list.
    /// </summary>
    readonly List<ControlProcessor> dataSource = new List<ControlProcessor>();
    readonly IAimApiService service = new AimApiService();
    readonly BackgroundWorker worker = new BackgroundWorker();

    public SelectControlProcessors() {
      InitializeComponent();
      selectionHelper = new GridCheckMarksSelection(searchLookUpEdit.Properties.View);
      selectionHelper.Selection.ListChanged += OnSelectionListChanged;
      searchLookUpEdit.Properties.DataSource = dataSource;
      searchLookUpEdit.Properties.DisplayMember = "NameUpperCase";
      searchLookUpEdit.Properties.ValueMember = "NameUpperCase";
      worker.DoWork += GetControlProcessors;
      worker.RunWorkerCompleted += GetControlProcessorsCompleted;
      EventAggregator.Instance.Subscribe<ApplicationClosingMessage>(OnApplicationExit);
    }

    public IEnumerable<ControlProcessor> GetSelectedControlProcessors() {
      // When nothing is ticked the live data source list itself is returned, matching the "(All
      // CPs)" prompt.
      var selected = selectionHelper?.Selection?.OfType<ControlProcessor>().ToList();
      return selected?.Count > 0 ? selected : dataSource;
    }

    void GetControlProcessors(object sender, DoWorkEventArgs e) {
      var controlProcessors = service.GetControlProcessors().ToList();

      // If file exists with list of CPs, only allow specified CPs from file to be selectable
      var file = new FileInfo(Properties::Settings.Default.ControlProcessorsFilePath);
      if(file.Exists) {
        var content = File.ReadAllText(Properties::Settings.Default.ControlProcessorsFilePath);
        var fileList = content.Split(new[] {"\r\n", "\n"}, StringSplitOptions.RemoveEmptyEntries)
                              .Where(cp => !String.IsNullOrWhiteSpace(cp))
                              .Select(cp => cp.Trim())
                              .ToList();
        // An empty file, or one whose names match nothing from the service, leaves the full
        // service list in place, so a stale file cannot blank the drop-down.
        if(fileList.Count > 0) {
          // If file list of CPs contains a CP not in AIM's list of CPs, do not add it
          var filteredList = controlProcessors.Where(cp => fileList.Contains(cp.Name, StringComparer.OrdinalIgnoreCase)).ToList();
          if(filteredList.Count > 0)
            controlProcessors = filteredList;
        }
      } else
        EventAggregator.Instance.Publish(new ErrorMessage($"Missing file \"{(Properties::Settings.Default.ControlProcessorsFilePath)}\" to identify CPs."));

      e.Result = controlProcessors;
    }

    void GetControlProcessorsCompleted(object sender, RunWorkerCompletedEventArgs e) {
      if(e.Error != null) {
        EventAggregator.Instance.Publish(new ErrorMessage(e.Error));
        return;
      }

      // The list is refilled first so the saved names are matched against the new rows. For
      // example a setting of "AB, CD" splits on the comma and trims to "AB" and "CD", and each row
      // whose Name equals one of them ignoring case is ticked.
      dataSource.Replace((IEnumerable<ControlProcessor>)e.Result);

      var selectedControlProcessorsAsString =
        Properties::Settings.Default.SelectedControlProcessors.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries)
                            .Where(cp => !String.IsNullOrWhiteSpace(cp))
                            .Select(cp => cp.Trim())
                            .ToList();
      var selectedControlProcessorsFromDataSource =
        dataSource.Where(cp => selectedControlProcessorsAsString.Contains(cp.Name, StringComparer.OrdinalIgnoreCase)).ToList();
      selectedControlProcessorsFromDataSource.ForEach(selectionHelper.SelectRow);

      // Published only after a successful load; the error branch above returns before reaching it.
      EventAggregator.Instance.Publish(new ControlProcessorsLoadedMessage());
    }

    void OnApplicationExit(ApplicationClosingMessage e) {
      Properties::Settings.Default.SelectedControlProcessors = displayText;
    }

    void OnCustomDisplayText(object sender, CustomDisplayTextEventArgs e) {
      var selected = selectionHelper?.Selection?.OfType<ControlProcessor>();
      if(selected == null)
        return;
      var text = String.Join(", ", selected.OrderBy(cp => cp.Name).Select(cp => cp.NameUpperCase));
      e.DisplayText = displayText = text;
    }

    void OnLoadView(object sender, EventArgs e) {
      worker.RunWorkerAsync();
    }

    void OnPopup(object sender, EventArgs e) {
      var layoutControl = (sender as IPopupControl).PopupWindow.Controls[2].Controls[0] as LayoutControl;
      // The name check keeps repeated popups from adding a second Clear/Save panel to the same
      // popup window.
      if(layoutControl.Items.FindByName("CustomPanel") == null) {
        var dockPanel = new PanelControl { BorderStyle = BorderStyles.NoBorder };
        var simpleButton = new SimpleButton { Dock = System.Windows.Forms.DockStyle.Right, Text = "Clear" };
        simpleButton.Click += OnPopupClear;
        dockPanel.Controls.Add(simpleButton);
        simpleButton = new SimpleButton { Dock = System.Windows.Forms.DockStyle.Right, Text = "Save" };
        simpleButton.Click += OnPopupSave;
        dockPanel.Controls.Add(simpleButton);
        (layoutControl.AddItem("CustomPanel", dockPanel) as LayoutControlItem).Name = "CustomPanel";
      }
    }

    void OnPopupClear(object sender, EventArgs e) {
      selectionHelper.ClearSelection();
    }

    void OnPopupSave(object sender, EventArgs e) {
      searchLookUpEdit.ClosePopup();
    }

    void OnSelectionListChanged(object sender, ListChangedEventArgs e) {
      searchLookUpEdit.Refresh();
    }
  }
}
