/*
 * Exposes a settable IsValid flag.
 */
namespace SOLVORO.Mobile.Core.Validations
{
    public interface IValidity
    {
        bool IsValid
        {
            get;
            set;
        }
    }
}
