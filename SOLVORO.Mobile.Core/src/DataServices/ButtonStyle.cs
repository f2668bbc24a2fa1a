/*
 * Chooses a round (0, the default) or square (1) button shape.
 */
namespace SOLVORO.Mobile.Core.DataServices
{
    public enum ButtonStyle
    {
        Round,
        Square,
    }
}
