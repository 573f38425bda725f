/*
 * Manages the error flyout. The command becomes visible when an ErrorMessage is published, or at
 * construction if the exception handler already holds messages. Executing it opens the flyout. The
 * flyout's Clear button empties the error grid, hides the flyout and hides the command again.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors.ButtonPanel;
using CydaVik.Events;
using CydaVik.Views;

namespace CydaVik.Commands
{
    public class ErrorCommand : CommandBase
    {
        private const string DefaultText = "Error has occurred";
        private readonly IHomeView view;

        public ErrorCommand(IHomeView view)
        {
            this.view = view;

            view.ErrorFlyoutPanel.ButtonClick += OnFlyoutPanelButtonClick;

            EventAggregator.Instance.Subscribe<ErrorMessage>(OnErrorMessage);

            Enabled = true;
            Text = DefaultText;
            // Starts visible when errors were collected before this command was constructed.
            Visible = ExceptionHandler.Instance.ErrorMessages.Count > 0;
        }

        public override void Execute()
        {
            view.ErrorFlyoutPanel.ShowBeakForm();
        }

        private void OnErrorMessage(ErrorMessage error)
        {
            Visible = true;
        }

        private void OnFlyoutPanelButtonClick(object sender, FlyoutPanelButtonClickEventArgs e)
        {
            // The clicked button is identified by its Tag string; tags other than Clear and Copy
            // are ignored.
            var button = (string)((BaseButton)e.Button).Tag;
            switch (button)
            {
                case "Clear":
                    view.ErrorGrid.Clear();
                    view.ErrorFlyoutPanel.HideBeakForm();
                    Visible = false;
                    break;

                case "Copy":
                    view.ErrorGrid.Copy();
                    break;
            }
        }
    }
}
