using System.Collections.Generic;

namespace SOLVORO.Mobile.Core.DataServices.DTO
{
    /// <summary>
    /// A paged search request; the filters narrow the results on the server.
    /// </summary>
    public class RequestDTO
    {
        public int PageNumber { get; set; }

        public int PageSize { get; set; }

        public List<SearchFilterDTO> FilterDescriptors { get; set; } = new List<SearchFilterDTO>();
    }
}
