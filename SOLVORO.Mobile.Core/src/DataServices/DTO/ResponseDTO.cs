namespace SOLVORO.Mobile.Core.DataServices.DTO
{
    /// <summary>
    /// The outcome of a submission, with what the server stored.
    /// </summary>
    public class ResponseDTO
    {
        public bool Success { get; set; }

        public object Value { get; set; }
    }
}
