/*
 * Error list view; ErrorCommand calls Clear and Copy from the flyout's buttons.
 */
namespace CydaVik.Views
{
    public interface IErrorGrid
    {
        void Clear();
        void Copy();
    }
}
