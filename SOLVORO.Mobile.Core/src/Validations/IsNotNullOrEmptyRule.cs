namespace SOLVORO.Mobile.Core.Validations
{
    /// <summary>
    /// Fails for null, an empty string or blanks.
    /// </summary>
    public class IsNotNullOrEmptyRule<T> : IValidationRule<T>
    {
        public string ValidationMessage { get; set; }

        public bool Check(T value)
        {
            return value != null && !string.IsNullOrWhiteSpace(value.ToString());
        }
    }
}
