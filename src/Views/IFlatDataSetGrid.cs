/*
 * Grid of flattened rows; the collapse, expand, filter and load commands drive it through these
 * members.
 */
using CydaVik.Models;
using System.Collections.Generic;

namespace CydaVik.Views
{
	public interface IFlatDataSetGrid
	{
		void CollapseAll();
		void ExpandAll();
		void Search(string searchString);
		void ShowFilterPopup();
		void UpdateDataSource(IEnumerable<FlatDataSet> collection);
	}
}
