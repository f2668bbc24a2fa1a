/*
 * The GuestDTO graph nests the brand, the event with its dates, recurring surveys and travel
 * requirements, the branding configuration, and one list per itinerary feature.
 * ConnectedItineraries holds further GuestDTOs, so the shape is recursive. The other DTOs point
 * back at a guest through its ExternalReference, under names such as GuestExternalReference.
 */
using System;
using System.Collections.Generic;

namespace SOLVORO.Mobile.Core.DataServices.DTO
{
    /// <summary>
    /// A guest with everything the device keeps of them: the event, branding, itinerary, documents
    /// and tickets.
    /// </summary>
    public class GuestDTO
    {
        /// <summary>
        /// The key that other DTOs carry as GuestExternalReference.
        /// </summary>
        public string ExternalReference { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string EventName { get; set; }

        public string ProfilePhotoUri { get; set; }

        public string MobileItineraryPreferredDateFormat { get; set; }

        public string Email { get; set; }

        public string PhoneNumber { get; set; }

        public string UserExternalReference { get; set; }

        public string UniqueCode { get; set; }

        public bool IsActive { get; set; }

        /// <summary>
        /// Set on the main guest of a party.
        /// </summary>
        public bool IsPrimaryGuest { get; set; }

        public DateTime? LastUpdatedDate { get; set; }

        public BrandDTO Brand { get; set; }

        public EventDTO Event { get; set; }

        public AppConfigurationDTO AppConfiguration { get; set; }

        public List<ConsentDTO> Consents { get; set; }

        public List<ActivityDTO> Activities { get; set; }

        public List<TravelArrangementDTO> TravelArrangements { get; set; }

        public List<AccommodationArrangementDTO> AccommodationArrangements { get; set; }

        public List<SpecialRequirementDTO> SpecialRequirements { get; set; }

        public List<GuestDocumentDTO> Documents { get; set; }

        public List<TicketDTO> Tickets { get; set; }

        public List<GuestCustomFieldDTO> CustomFields { get; set; }

        /// <summary>
        /// Plain strings, not GuestGroupDTO objects.
        /// </summary>
        public List<string> GuestGroups { get; set; }

        /// <summary>
        /// The same type nested again, so each connected itinerary can carry its own full set of
        /// lists.
        /// </summary>
        public List<GuestDTO> ConnectedItineraries { get; set; }
    }

    public class BrandDTO
    {
        public string ExternalReference { get; set; }

        public string Name { get; set; }

        public List<NameTranslationDTO> Translations { get; set; }
    }

    public class EventDTO
    {
        /// <summary>
        /// A numeric id, where most other DTOs use a string ExternalReference.
        /// </summary>
        public int Id { get; set; }

        public bool IsGuestCheckinEnabled { get; set; }

        public List<EventDateDTO> EventDates { get; set; }

        public List<RecurringSurveyDTO> RecurringSurveys { get; set; }

        /// <summary>
        /// The travel requirements are set per event, not per guest.
        /// </summary>
        public List<EventTravelRequirementDTO> TravelRequirements { get; set; }
    }

    public class EventDateDTO
    {
        public string ExternalReference { get; set; }

        /// <summary>
        /// Non-nullable, so a missing value stays DateTime.MinValue.
        /// </summary>
        public DateTime StartDate { get; set; }

        public DateTime CreatedDate { get; set; }
    }

    public class ConsentDTO
    {
        public ConsentType ConsentType { get; set; }

        public bool IsConsented { get; set; }
    }
}
