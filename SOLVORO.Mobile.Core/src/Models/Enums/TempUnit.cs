namespace SOLVORO.Mobile.Core.Models.Enums
{
    /// <summary>
    /// Fahrenheit is 0, so an unset unit reads as Fahrenheit.
    /// </summary>
    public enum TempUnit
    {
        /// <summary>
        /// Unit: Fahrenheit
        /// </summary>
        Fahrenheit,
        /// <summary>
        /// Unit: Celsius
        /// </summary>
        Celsius,
        /// <summary>
        /// Unit: Kelvin
        /// </summary>
        Kelvin
    }
}
