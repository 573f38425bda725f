/*
 * Main view contract exposing the error grid, error flyout, data grid and the two selectors that
 * the commands read from or drive.
 */
using DevExpress.Utils;

namespace CydaVik.Views
{
    public interface IHomeView
    {
        IErrorGrid ErrorGrid { get; }
        FlyoutPanel ErrorFlyoutPanel { get; }
        IFlatDataSetGrid FlatDataSetGrid { get; }

        ISelectControlProcessors SelectControlProcessors { get; }

        ISelectDisplayManager SelectDisplayManager { get; }
    }
}
