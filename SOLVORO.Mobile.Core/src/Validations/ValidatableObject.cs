/*
 * Holds one value with its rules and records the outcome of the last check. IsValid and Errors
 * raise change notifications, so bound views show the result.
 */
using System.Collections.Generic;
using System.Linq;
using MvvmHelpers;

namespace SOLVORO.Mobile.Core.Validations
{
    /// <summary>
    /// A value with its validation rules; Validate() checks every rule and keeps the failing
    /// rules' messages in Errors.
    /// </summary>
    public class ValidatableObject<T> : ObservableObject, IValidity
    {
        private T _value;
        /// <summary>
        /// Starts true, so a field shows no error before its first Validate.
        /// </summary>
        private bool _isValid = true;
        private List<string> _errors = new List<string>();

        public List<IValidationRule<T>> Validations { get; } = new List<IValidationRule<T>>();

        public T Value
        {
            get => _value;
            set => SetProperty(ref _value, value);
        }

        public bool IsValid
        {
            get => _isValid;
            set => SetProperty(ref _isValid, value);
        }

        public List<string> Errors
        {
            get => _errors;
            set => SetProperty(ref _errors, value);
        }

        public bool Validate()
        {
            // A new list replaces Errors on every call; e.g. with two failing rules it holds both
            // messages in rule order, and IsValid becomes false.
            Errors = Validations.Where(v => !v.Check(Value)).Select(v => v.ValidationMessage).ToList();
            IsValid = !Errors.Any();
            return IsValid;
        }
    }
}
