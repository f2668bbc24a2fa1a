namespace SOLVORO.Mobile.Core.DataServices.DTO
{
    /// <summary>
    /// A name, with an optional description, in one culture.
    /// </summary>
    public class NameTranslationDTO
    {
        public string Culture { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }
    }
}
