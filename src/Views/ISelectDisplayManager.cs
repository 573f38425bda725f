/*
 * Source of the chosen display manager name; null means none, giving an empty prefix.
 */
namespace CydaVik.Views
{
    public interface ISelectDisplayManager
    {
        string GetSelectedDisplayManager();
    }
}
