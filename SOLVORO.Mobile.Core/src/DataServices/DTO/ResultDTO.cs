namespace SOLVORO.Mobile.Core.DataServices.DTO
{
    /// <summary>
    /// The outcome of a command: its value on success, else the error text.
    /// </summary>
    public class ResultDTO<T>
    {
        public bool Success { get; set; }

        public T Value { get; set; }

        public string Error { get; set; }
    }
}
