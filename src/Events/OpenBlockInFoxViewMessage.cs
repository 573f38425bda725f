/*
 * Event requesting a block display; OpenFoxViewCommand handles it with openCompound false.
 */
using CydaVik.Models;

namespace CydaVik.Events
{
    public class OpenBlockInFoxViewMessage : IApplicationEvent
    {
        public OpenBlockInFoxViewMessage(FlatDataSet selection)
        {
            Selection = selection;
        }

        public FlatDataSet Selection { get; set; }
    }
}
