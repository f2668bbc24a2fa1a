/*
 * Names the permission areas of an event with fixed numeric values; three members set their number
 * explicitly and each other member counts up from the one before it.
 */
namespace SOLVORO.Mobile.Core.DataServices.Base
{
    public enum EventPermission
    {
        Default,
        Guests,
        AccommodationArrangement,
        TravelArrangement,
        GuestInvitations,
        GetAll,
        GuestGroup,
        GuestActivities,
        Activities,
        EventBrands,
        Airlines,
        Airports,
        SpecialRequirements,
        Events,
        Phrases,
        /// <summary>
        /// EventLocations is 25, so the next line resets the count to 16: LocationGuides is 16 and
        /// FAQ through PointsOfInterest take 17 to 22.
        /// </summary>
        EventLocations = 25,
        LocationGuides = 16,
        FAQ,
        SocialFeedContent,
        SocialFeedSetting,
        LocationGuideSections,
        SocialFeedCredentials,
        PointsOfInterest,
        /// <summary>
        /// AppBuilder jumps to 26, so Tickets is 27 and FootballTournaments 34.
        /// </summary>
        AppBuilder = 26,
        Tickets,
        CustomContent,
        TicketCategory,
        TicketApprovalBrand,
        TicketApprovalAgency,
        TicketApproval,
        TicketOwner,
        FootballTournaments,
    }
}
