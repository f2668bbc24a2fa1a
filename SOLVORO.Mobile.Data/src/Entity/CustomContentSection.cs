namespace SOLVORO.Mobile.Data.Entity
{
    /// <summary>
    /// One section of a CustomContent page, shown in Order.
    /// </summary>
    public class CustomContentSection : BaseEntity
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public int Order { get; set; }
        public int ContentType { get; set; }
        public string ImageUrl { get; set; }
        public string LocalImagePath { get; set; }
        public string LocalContentPath { get; set; }
        public string UploadedFileUrl { get; set; }
    }
}
