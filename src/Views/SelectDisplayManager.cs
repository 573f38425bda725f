/*
 * Offers a single display manager choice read from a names file, with "(Default)" meaning none. A
 * background worker started on load reads the file, and the completion handler fills the combo and
 * selects the command-line value or the saved setting. Every later selection change is written
 * back to settings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using CydaVik.Events;
using CydaVik.Services;
using DevExpress.XtraEditors;
using Properties = CydaVik.Properties;

namespace CydaVik.Views {
  public partial class SelectDisplayManager : XtraUserControl, ISelectDisplayManager {
    readonly IAimApiService service = new AimApiService();
    readonly BackgroundWorker worker = new BackgroundWorker();

    public SelectDisplayManager() {
      InitializeComponent();
      worker.DoWork += GetDisplayManagers;
      worker.RunWorkerCompleted += GetDisplayManagersCompleted;
    }

    public string GetSelectedDisplayManager() {
      // Index 0 is always the "(Default)" item, so it maps to null; any other index returns the
      // shown text.
      return comboBoxEdit.SelectedIndex != 0 ? comboBoxEdit.Text : null;
    }

    void GetDisplayManagers(object sender, DoWorkEventArgs e) {
      var file = new FileInfo(Properties::Settings.Default.DisplayManagersFilePath);
      if(!file.Exists) {
        EventAggregator.Instance.Publish(new ErrorMessage($"Missing file \"{(Properties::Settings.Default.DisplayManagersFilePath)}\" to identify display managers."));
        // Cancelling makes the completion handler return early, leaving only the designer's
        // "(Default)" item in the combo.
        e.Cancel = true;
        return;
      }
      var content = File.ReadAllText(Properties::Settings.Default.DisplayManagersFilePath);
      // Names are separated by spaces or line breaks.
      var displayManagers = content.Split(new[] { ' ', '\r', '\n' }).Where(dm => !String.IsNullOrWhiteSpace(dm)).Select(dm => dm.Trim()).ToList();
      if(displayManagers.Count == 0) {
        EventAggregator.Instance.Publish(new ErrorMessage($"Empty display manager file \"{(Properties::Settings.Default.DisplayManagersFilePath)}\"."));
        e.Cancel = true;
        return;
      }
      e.Result = displayManagers;
    }

    void GetDisplayManagersCompleted(object sender, RunWorkerCompletedEventArgs e) {
      if(e.Error != null) {
        EventAggregator.Instance.Publish(new ErrorMessage(e.Error));
        return;
      }
      if(e.Cancelled)
        return;
      comboBoxEdit.Properties.BeginUpdate();
      try {
        comboBoxEdit.Properties.Items.Clear();
        // Re-adding "(Default)" first keeps it at index 0, which GetSelectedDisplayManager relies
        // on.
        comboBoxEdit.Properties.Items.Add("(Default)");
        comboBoxEdit.Properties.Items.AddRange((System.Collections.ICollection)e.Result);
        // A command-line value takes precedence over the saved one.
        if(Arguments.Instance.DisplayManager != null)
          comboBoxEdit.SelectedItem = Arguments.Instance.DisplayManager;
        else
          comboBoxEdit.SelectedItem = Properties::Settings.Default.SelectedDisplayManager;
      } finally {
        comboBoxEdit.Properties.EndUpdate();
      }
    }

    void OnLoadView(object sender, EventArgs e) {
      worker.RunWorkerAsync();
    }

    void OnSelectedValueChanged(object sender, EventArgs e) {
      Properties::Settings.Default.SelectedDisplayManager = comboBoxEdit.SelectedItem as string;
    }
  }
}
