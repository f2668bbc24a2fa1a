namespace SOLVORO.Mobile.Core.Services
{
    /// <summary>
    /// A postal address found for a position (IReverseGeocode).
    /// </summary>
    public class LocationAddress
    {
        public string Name { get; set; }

        public string Address1 { get; set; }

        public string City { get; set; }

        public string Province { get; set; }

        public string ZipCode { get; set; }

        public string Country { get; set; }
    }
}
