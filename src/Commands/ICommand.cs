/*
 * Command contract: observable Enabled, Visible, Text, ToolTip and ImageIndex state, plus Execute
 * to perform the action.
 */
using System.ComponentModel;

namespace CydaVik.Commands
{
    public interface ICommand : INotifyPropertyChanged
    {
        bool Enabled { get; set; }
        void Execute();
        int ImageIndex { get; set; }
        string Text { get; set; }
        string ToolTip { get; set; }
        bool Visible { get; set; }
    }
}
