/*
 * Declares a check on a value of type T, with a settable validation message.
 */
namespace SOLVORO.Mobile.Core.Validations
{
    public interface IValidationRule<T>
    {
        string ValidationMessage
        {
            get;
            set;
        }

        bool Check(T value);
    }
}
