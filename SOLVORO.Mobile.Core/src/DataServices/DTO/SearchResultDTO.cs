using System.Collections.Generic;

namespace SOLVORO.Mobile.Core.DataServices.DTO
{
    /// <summary>
    /// One page of search results, with the total number of matches.
    /// </summary>
    public class SearchResultDTO<T>
    {
        public List<T> Results { get; set; }

        public int Total { get; set; }
    }
}
