/*
 * Data-source contract: control processors, a processor's compounds, a compound's blocks, and the
 * flattened rows for a set of processors, which LoadDataCommand requests on a worker thread.
 */
using CydaVik.Models;
using System.Collections.Generic;

namespace CydaVik.Services
{
	public interface IAimApiService
	{
		IEnumerable<Block> GetBlocks(Compound compound);
		IEnumerable<Compound> GetCompounds(ControlProcessor controlProcessor);
		IEnumerable<ControlProcessor> GetControlProcessors();
		IEnumerable<FlatDataSet> GetFlatDataSet(IEnumerable<ControlProcessor> controlProcessors);
	}
}
