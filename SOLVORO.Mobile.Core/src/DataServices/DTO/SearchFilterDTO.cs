using System;
using SOLVORO.Mobile.Core.DataServices.Base;

namespace SOLVORO.Mobile.Core.DataServices.DTO
{
    /// <summary>
    /// One search filter: PropertyName compared with Term by Operator, where Type is the property's
    /// type; or, instead, Func, a predicate over the searched item written as a C# lambda.
    /// </summary>
    public class SearchFilterDTO
    {
        public string PropertyName { get; set; }

        public object Term { get; set; }

        public FilterOperatorDto Operator { get; set; }

        public Type Type { get; set; }

        public string Func { get; set; }
    }
}
