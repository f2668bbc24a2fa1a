/*
 * Selects a Light, Regular or Solid font weight, numbered 0 to 2.
 */
namespace SOLVORO.Mobile.Core.DataServices
{
    public enum FontWeight
    {
        Light,
        Regular,
        Solid
    }
}
