/*
 * Command that expands every row of the home view's flat data grid when executed; it starts
 * enabled, visible and without caption text.
 */
using CydaVik.Views;

namespace CydaVik.Commands
{
    public class ExpandAllCommand : CommandBase
    {
        private readonly IHomeView view;

        public ExpandAllCommand(IHomeView view)
        {
            this.view = view;

            Enabled = true;
            Text = string.Empty;
            Visible = true;
        }

        public override void Execute()
        {
            view.FlatDataSetGrid.ExpandAll();
        }
    }
}
