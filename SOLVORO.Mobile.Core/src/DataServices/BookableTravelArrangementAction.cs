/*
 * Picks whether a bookable travel arrangement is booked (0) or cancelled (1).
 */
namespace SOLVORO.Mobile.Core.DataServices
{
    public enum BookableTravelArrangementAction
    {
        Book,
        Cancel
    }
}
