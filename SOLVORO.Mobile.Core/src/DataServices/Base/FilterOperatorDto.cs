/*
 * Lists the operators a filter can use, from None at 0 to IsNotContainedIn at 16, numbered in
 * declaration order because none is set explicitly.
 */
namespace SOLVORO.Mobile.Core.DataServices.Base
{
    public enum FilterOperatorDto
    {
        None,
        IsLike,
        IsNotLike,
        IsLessThan,
        IsLessThanOrEqualTo,
        IsEqualTo,
        IsNotEqualTo,
        IsGreaterThanOrEqualTo,
        IsGreaterThan,
        StartsWith,
        EndsWith,
        Contains,
        NotContains,
        IsNull,
        IsNotNull,
        IsContainedIn,
        IsNotContainedIn
    }
}
