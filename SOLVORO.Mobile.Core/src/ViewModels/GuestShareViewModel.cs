/*
 * Collects a guest's first name, last name, contact number and email, checks the three required
 * fields, and sends all four with the stored guest and event references to the guest service.
 * SubmitCommand runs SubmitAsync, which calls Validate first; only an empty error string lets the
 * service call go ahead, and every outcome ends in a localised alert. InitializeAsync sets the
 * page title from the navigation data and sends the user to the home page when the app is offline.
 * The constructor creates the four field objects and then attaches their rules, so bindings see
 * ready objects from the start.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using SOLVORO.Mobile.Core.DataServices.Base;
using SOLVORO.Mobile.Core.DataServices.DTO;
using SOLVORO.Mobile.Core.DataServices.Interfaces;
using SOLVORO.Mobile.Core.Helpers;
using SOLVORO.Mobile.Core.Validations;
using MvvmHelpers.Commands;
using HomeViewModel = SOLVORO.Mobile.Core.ViewModels.HomePageViewModel;

namespace SOLVORO.Mobile.Core.ViewModels
{
    public class GuestShareViewModel : ViewModelBase
    {
        private string _status;

        private bool _isValid;

        private ValidatableObject<string> _firstName;

        private ValidatableObject<string> _lastName;

        private ValidatableObject<string> _contactNumber;

        private ValidatableObject<string> _email;

        private readonly IGuestService _guestService;

        public GuestShareViewModel(IGuestService guestService)
        {
            // The fields must exist before AddValidations runs, because it adds rules to their
            // Validations lists and would fail on a null field.
            _guestService = guestService;

            _firstName = new ValidatableObject<string>();
            _lastName = new ValidatableObject<string>();
            _contactNumber = new ValidatableObject<string>();
            _email = new ValidatableObject<string>();

            AddValidations();
        }

        /// <summary>
        /// Each read builds a new AsyncCommand, and the object parameter it passes is ignored by
        /// SubmitAsync.
        /// </summary>
        public ICommand SubmitCommand =>
            new AsyncCommand<object>(SubmitAsync);

        private async Task SubmitAsync(object obj)
        {
            IsBusy = true;
            // Resetting to true clears the flag left by an earlier failed attempt; only the
            // validation-failure branch sets it back to false, so service errors leave it true.
            IsValid = true;
            var errors = Validate();
            // Validate returns an empty string exactly when all three rules pass.
            var isValid = string.IsNullOrEmpty(errors);
            var isSuccess = false;
            if (isValid)
            {
                try
                {
                    // ContactNumber has no rule, so PhoneNumber may be sent null or empty;
                    // GuestReference is turned into a string while EventExternalReference is
                    // passed as it is.
                    var dto = new GuestShareDTO()
                    {
                        FirstName = FirstName.Value,
                        LastName = LastName.Value,
                        Email = Email.Value,
                        PhoneNumber = ContactNumber.Value,
                        GuestExternalReference = Settings.GuestReference.ToString(),
                        EventExternalReference = Settings.EventExternalReference
                    };

                    isSuccess = await _guestService.GuestShareAsync(dto);

                    // A false result shows the signup error and keeps the user on the page so they
                    // can submit again.
                    if (isSuccess)
                    {
                        await UserDialogs.Instance.AlertAsync(LocalisationHelper.TryGetLocalisedTextForKey("GuestSharePage_Success"));
                        // The alert is awaited first, so the page is left only after the success
                        // message is dismissed.
                        await NavigationService.NavigateBackAsync(true);
                    }
                    else
                    {
                        await UserDialogs.Instance.AlertAsync(LocalisationHelper.TryGetLocalisedTextForKey("GuestSharePage_SignupError"),
                        LocalisationHelper.TryGetLocalisedTextForKey("Common_Error"),
                        LocalisationHelper.TryGetLocalisedTextForKey("Common_TryAgain"));
                    }
                }
                catch (ServiceAuthenticationException)
                {
                    // An authentication failure shows the same message as a false result from the
                    // service.
                    await UserDialogs.Instance.AlertAsync(LocalisationHelper.TryGetLocalisedTextForKey("GuestSharePage_SignupError"),
                            LocalisationHelper.TryGetLocalisedTextForKey("Common_Error"),
                            LocalisationHelper.TryGetLocalisedTextForKey("Common_TryAgain"));
                }
                catch (Exception ex) when (ex is WebException || ex is HttpRequestException)
                {
                    // The filter catches only network-level failures here, which get a
                    // communication message; any other exception falls through to the last
                    // handler.
                    await UserDialogs.Instance.AlertAsync(LocalisationHelper.TryGetLocalisedTextForKey("GuestSharePage_CommunicationError"),
                            LocalisationHelper.TryGetLocalisedTextForKey("Common_Error"),
                            LocalisationHelper.TryGetLocalisedTextForKey("Common_TryAgain"));
                }
                catch (Exception ex)
                {
                    // Only unexpected exceptions are sent to CrashHelper; the earlier cases are
                    // shown to the user but not tracked.
                    CrashHelper.TrackError(ex, null);

                    await UserDialogs.Instance.AlertAsync(LocalisationHelper.TryGetLocalisedTextForKey("GuestSharePage_UnknownError"),
                            LocalisationHelper.TryGetLocalisedTextForKey("Common_Error"),
                            LocalisationHelper.TryGetLocalisedTextForKey("Common_TryAgain"));
                }
            }
            else
            {
              // Each error from Validate starts with a new line and "- ", so with an empty email
              // and last name the heading is followed by two bullet lines, the email message
              // first.
              await UserDialogs.Instance.AlertAsync(LocalisationHelper.TryGetLocalisedTextForKey("GuestSharePage_PleaseFix") + errors,
                            LocalisationHelper.TryGetLocalisedTextForKey("Common_Error"),
                            LocalisationHelper.TryGetLocalisedTextForKey("Common_TryAgain"));
                IsValid = false;
            }

            IsBusy = false;
        }

        /// <summary>
        /// All three fields are validated even after one fails, so each Errors list is refreshed
        /// and the message always lists failures in the order email, first name, last name.
        /// </summary>
        public string Validate()
        {
            var errorMessage = "";

            bool isValidEmailAddress = _email.Validate();

            if (!isValidEmailAddress)
                errorMessage += string.Join("", _email.Errors.Select(error => Environment.NewLine + "- " + error));

            bool isValidFirstName = _firstName.Validate();

            if (!isValidFirstName)
                errorMessage += string.Join("", _firstName.Errors.Select(error => Environment.NewLine + "- " + error));

            bool isValidLastName = _lastName.Validate();

            if (!isValidLastName)
                errorMessage += string.Join("", _lastName.Errors.Select(error => Environment.NewLine + "- " + error));

            return errorMessage;
        }

        /// <summary>
        /// Each required field gets one non-empty rule, and the messages are looked up once, when
        /// the view model is built.
        /// </summary>
        private void AddValidations()
        {
            _email.Validations.Add(new IsNotNullOrEmptyRule<string>
            {
                ValidationMessage = LocalisationHelper.TryGetLocalisedTextForKey("Validation_EmailEmpty")
            });

            _firstName.Validations.Add(new IsNotNullOrEmptyRule<string>
            {
                ValidationMessage = LocalisationHelper.TryGetLocalisedTextForKey("Validation_FirstNameEmpty")
            });

            _lastName.Validations.Add(new IsNotNullOrEmptyRule<string>
            {
                ValidationMessage = LocalisationHelper.TryGetLocalisedTextForKey("Validation_LastNameEmpty")
            });
        }

        /// <summary>
        /// The cast needs a string: a null argument gives a null title, and any other type throws.
        /// </summary>
        public override async Task InitializeAsync(object navigationData)
        {
            IsBusy = true;

            Title = (string)navigationData;

            // When online nothing else is loaded; when offline the user is sent to the home page
            // after the alert.
            if (!App.IsOnline)
            {
              await UserDialogs.Instance.AlertAsync(LocalisationHelper.TryGetLocalisedTextForKey("GuestSharePage_ErrorOfflineMessage"),
                LocalisationHelper.TryGetLocalisedTextForKey("SignUpPage_ErrorOffline"), "OK");
              await NavigationService.NavigateToAsync<HomeViewModel>();
            }
            IsBusy = false;
        }

        public bool IsValid
        {
            get => _isValid;
            set
            {
                _isValid = value;
                RaisePropertyChanged(() => IsValid);
            }
        }

        /// <summary>
        /// These setters replace the whole object and notify the view; a replacement loses the
        /// rules added in AddValidations unless it brings its own.
        /// </summary>
        public ValidatableObject<string> FirstName
        {
            get => _firstName;
            set
            {
                _firstName = value;
                RaisePropertyChanged(() => FirstName);
            }
        }

        public ValidatableObject<string> LastName
        {
            get => _lastName;
            set
            {
                _lastName = value;
                RaisePropertyChanged(() => LastName);
            }
        }

        public ValidatableObject<string> ContactNumber
        {
            get => _contactNumber;
            set
            {
                _contactNumber = value;
                RaisePropertyChanged(() => ContactNumber);
            }
        }

        public ValidatableObject<string> Email
        {
            get => _email;
            set
            {
                _email = value;
                RaisePropertyChanged(() => Email);
            }
        }

        public string Status
        {
            get => _status;
            set
            {
                _status = value;
                RaisePropertyChanged(() => Status);
            }
        }
    }
}
