/*
 * Event carrying the newly selected grid row, which may be null; OpenFoxViewCommand stores it and
 * enables or disables itself accordingly.
 */
using CydaVik.Models;

namespace CydaVik.Events
{
    public class SelectionChangedMessage : IApplicationEvent
    {
        public SelectionChangedMessage(FlatDataSet selectedRow)
        {
            SelectedRow = selectedRow;
        }

        public FlatDataSet SelectedRow { get; private set; }
    }
}
