/*
 * Source of the checked control processors that LoadDataCommand passes to the service.
 */
using CydaVik.Models;
using System.Collections.Generic;

namespace CydaVik.Views
{
    public interface ISelectControlProcessors
    {
        IEnumerable<ControlProcessor> GetSelectedControlProcessors();
    }
}
