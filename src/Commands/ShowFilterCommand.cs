/*
 * Command that opens the filter popup of the home view's flat data grid when executed; it starts
 * enabled, visible and with empty caption text.
 */
using CydaVik.Views;

namespace CydaVik.Commands
{
    public class ShowFilterCommand : CommandBase
    {
        private readonly IHomeView view;

        public ShowFilterCommand(IHomeView view)
        {
            this.view = view;

            Enabled = true;
            Text = string.Empty;
            Visible = true;
        }

        public override void Execute()
        {
            view.FlatDataSetGrid.ShowFilterPopup();
        }
    }
}
