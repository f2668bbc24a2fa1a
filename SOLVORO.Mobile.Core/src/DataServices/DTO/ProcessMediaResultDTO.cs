namespace SOLVORO.Mobile.Core.DataServices.DTO
{
    /// <summary>
    /// Where the server keeps an uploaded file: the processed and the original image or media.
    /// </summary>
    public class ProcessMediaResultDTO
    {
        public string ImageUrl { get; set; }

        public string MediaUrl { get; set; }

        public string OriginalImageUrl { get; set; }

        public string OriginalMediaUrl { get; set; }
    }
}
