/*
 * Lets a page receive one untyped parameter through InitializeWith.
 */
namespace SOLVORO.Mobile.Core.Pages
{
    public interface IPageWithParameters
    {
        void InitializeWith(object parameter);
    }
}
