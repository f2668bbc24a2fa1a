using System;
namespace SOLVORO.Mobile.Data.Entity
{
    /// <summary>
    /// A reading is tied to a guest by GuestReference, a Guid, rather than by a database key.
    /// </summary>
    public class TemperatureReading
        : BaseEntity
    {
        public TemperatureReading()
            : base()
        {
        }

        // The temperature value
        public double Temperature { get; set; }

        // The scale of the temperature value (degrees Celcius, Fahrenheit, etc.)
        public TemperatureScale TemperatureScale { get; set; }

		// The source of this temperature reading
		public GuestTemperatureSource DataSource { get; set; }

        /// <summary>
        /// Temperature is meaningless without TemperatureScale, so both must be read together.
        /// </summary>
        public Guid GuestReference { get; set; }
    }
}
