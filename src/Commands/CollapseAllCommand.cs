/*
 * Command that collapses every row of the home view's flat data grid when executed; it starts
 * enabled, visible and with no caption text.
 */
using CydaVik.Views;

namespace CydaVik.Commands
{
    public class CollapseAllCommand : CommandBase
    {
        private readonly IHomeView view;

        public CollapseAllCommand(IHomeView view)
        {
            this.view = view;

            Enabled = true;
            Text = string.Empty;
            Visible = true;
        }

        public override void Execute()
        {
            view.FlatDataSetGrid.CollapseAll();
        }
    }
}
