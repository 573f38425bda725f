/*
 * Event requesting a compound display; OpenFoxViewCommand handles it by building the compound form
 * of the command line.
 */
using CydaVik.Models;

namespace CydaVik.Events
{
    public class OpenCompoundInFoxViewMessage : IApplicationEvent
    {
        public OpenCompoundInFoxViewMessage(FlatDataSet selection)
        {
            Selection = selection;
        }

        public FlatDataSet Selection { get; set; }
    }
}
