using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Input;
using MvvmHelpers.Commands;
using SOLVORO.Mobile.Core.DataServices.DTO;
using SOLVORO.Mobile.Core.DataServices.Interfaces;
using SOLVORO.Mobile.Core.Helpers;
using SOLVORO.Mobile.Data.Entity;

namespace SOLVORO.Mobile.Core.ViewModels
{
    /// <summary>
    /// TicketDetailPage's view model: a ticket and its approval flow through the ticket service.
    /// An issued ticket is approved or rejected (with a reason); an approved one is assigned to
    /// someone; an assigned one is unassigned; an approved or assigned one is completed with the
    /// owner's signature, and without one it is refused.
    /// </summary>
    public class TicketDetailViewModel : ViewModelBase
    {
        private readonly ITicketService _ticketService;
        private Ticket _ticket;
        private bool _hasSignature;
        private string _signature;
        private string _reason;
        private string _assigneeFirstName;
        private string _assigneeLastName;
        private string _assigneeEmail;

        public TicketDetailViewModel(ITicketService ticketService)
        {
            _ticketService = ticketService;
            ApproveCommand = new AsyncCommand(() => UpdateAsync(TicketUpdateAction.Approve));
            RejectCommand = new AsyncCommand(() => UpdateAsync(TicketUpdateAction.Reject));
            AssignCommand = new AsyncCommand(() => UpdateAsync(TicketUpdateAction.Assign));
            UnassignCommand = new AsyncCommand(() => UpdateAsync(TicketUpdateAction.Unassign));
            CompleteCommand = new AsyncCommand(() => UpdateAsync(TicketUpdateAction.Complete), _ => !string.IsNullOrEmpty(Signature));
        }

        public Ticket Ticket
        {
            get => _ticket;
            private set
            {
                SetProperty(ref _ticket, value);
                OnPropertyChanged(nameof(Seat));
                OnPropertyChanged(nameof(Status));
                OnPropertyChanged(nameof(CanApprove));
                OnPropertyChanged(nameof(CanAssign));
                OnPropertyChanged(nameof(CanUnassign));
                OnPropertyChanged(nameof(CanComplete));
            }
        }

        public string Seat => Ticket == null ? null
            : string.Format(LocalisationHelper.TryGetLocalisedTextForKey("TicketDetailPage_Seat"), Ticket.SeatNumber, Ticket.Row);

        public string Status => Ticket == null ? null
            : LocalisationHelper.TryGetLocalisedTextForKey("TicketDetailPage_Status" + Ticket.TicketStatus);

        /// <summary>
        /// An issued ticket can be approved or rejected.
        /// </summary>
        public bool CanApprove => Ticket?.TicketStatus == TicketStatus.Issued;

        public bool CanAssign => Ticket?.TicketStatus == TicketStatus.Approved;

        public bool CanUnassign => Ticket?.TicketStatus == TicketStatus.Assigned;

        public bool CanComplete => CanAssign || CanUnassign;

        /// <summary>
        /// Whether the signature pad holds a signature; the page keeps it up to date.
        /// </summary>
        public bool HasSignature
        {
            get => _hasSignature;
            set => SetProperty(ref _hasSignature, value);
        }

        /// <summary>
        /// The signature as a base64 PNG, set by the page before it completes the ticket.
        /// </summary>
        public string Signature
        {
            get => _signature;
            set => SetProperty(ref _signature, value);
        }

        public string Reason
        {
            get => _reason;
            set => SetProperty(ref _reason, value);
        }

        public string AssigneeFirstName
        {
            get => _assigneeFirstName;
            set => SetProperty(ref _assigneeFirstName, value);
        }

        public string AssigneeLastName
        {
            get => _assigneeLastName;
            set => SetProperty(ref _assigneeLastName, value);
        }

        public string AssigneeEmail
        {
            get => _assigneeEmail;
            set => SetProperty(ref _assigneeEmail, value);
        }

        public ICommand ApproveCommand { get; }

        public ICommand RejectCommand { get; }

        public ICommand AssignCommand { get; }

        public ICommand UnassignCommand { get; }

        /// <summary>
        /// Completes the ticket with the Signature; it cannot run without one.
        /// </summary>
        public ICommand CompleteCommand { get; }

        /// <summary>
        /// Takes the ticket's external reference.
        /// </summary>
        public override async Task InitializeAsync(object navigationData)
        {
            Ticket = await _ticketService.GetTicketByExternalReference(navigationData as string);
            Title = Ticket?.Name;
        }

        private async Task UpdateAsync(TicketUpdateAction action)
        {
            if (IsBusy || Ticket == null)
                return;

            if (action == TicketUpdateAction.Complete && string.IsNullOrEmpty(Signature))
            {
                await ShowErrorAsync(LocalisationHelper.TryGetLocalisedTextForKey("TicketDetailPage_SignatureRequired"));
                return;
            }

            IsBusy = true;
            try
            {
                Ticket = await _ticketService.UpdateTicket(new TicketUpdateDTO
                {
                    Action = action,
                    TicketExternalReference = Ticket.ExternalReference,
                    Reason = Reason,
                    AssignedTo = action == TicketUpdateAction.Assign
                        ? new TicketOwnerDTO { FirstName = AssigneeFirstName, LastName = AssigneeLastName, Email = AssigneeEmail }
                        : null,
                    Signature = action == TicketUpdateAction.Complete ? Signature : null
                });
            }
            catch (Exception ex)
            {
                ex.TrackError();
                // The back end's reason for a refusal is shown; a failed request gets the general text.
                await ShowErrorAsync(ex is HttpRequestException || string.IsNullOrEmpty(ex.Message) ? LocalisationHelper.TryGetLocalisedTextForKey("TicketDetailPage_UpdateFailed") : ex.Message);
            }
            finally
            {
                IsBusy = false;
            }
        }

        private Task ShowErrorAsync(string message)
        {
            return DialogService.ShowAlertAsync(message, LocalisationHelper.TryGetLocalisedTextForKey("Common_Error"),
                LocalisationHelper.TryGetLocalisedTextForKey("Common_OK"));
        }
    }
}
