/*
 * Classifies an event as Unknown (0, the default), Upcoming, Current or Past.
 */
namespace SOLVORO.Mobile.Core.ViewModels
{
    public enum EventStatus
    {
        Unknown,
        Upcoming,
        Current,
        Past
    }
}
