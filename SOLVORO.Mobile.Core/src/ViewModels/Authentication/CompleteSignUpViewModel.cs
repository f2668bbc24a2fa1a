/*
 * Drives the registration-completion form. On initialisation it builds field rows, four standard
 * ones and then the server's custom fields in order, prefilled from the guest passed in. It also
 * loads the guest groups, with the guest's memberships selected. One submit command either looks
 * up an account by the e-mail row (search mode) or validates every row and sends the guest,
 * answers, groups and photo to the server. Rows are found again by FieldType, so each standard
 * type needs its row. IsBusy gates the submit command while loading or sending.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using MvvmHelpers;
using MvvmHelpers.Commands;
using SOLVORO.Mobile.Core.DataServices.DTO;
using SOLVORO.Mobile.Core.DataServices.Interfaces;
using SOLVORO.Mobile.Core.Helpers;
using SOLVORO.Mobile.Core.Validations;
using SOLVORO.Mobile.Core.ViewModels.Base;
using SOLVORO.Mobile.Data.Enums;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace SOLVORO.Mobile.Core.ViewModels.Authentication
{
    /// <summary>
    /// Where CompleteSignUpPage's profile photo comes from.
    /// </summary>
    public enum CaptureScreenFrom
    {
        Gallery,
        Camera
    }

    /// <summary>
    /// CompleteSignUpPage's view model: the guest's standard and custom registration fields, guest
    /// groups and profile photo, sent to the server on submit; or, in search mode, the e-mail of an
    /// existing account whose details fill the form.
    /// </summary>
    public class CompleteSignUpViewModel : ViewModelBase
    {
        private readonly IGuestService _guestService;
        private readonly ICustomFieldService _customFieldService;
        private readonly IGuestGroupService _guestGroupService;
        /// <summary>
        /// The guest being completed; its ExternalReference identifies the guest in both update
        /// calls on submit.
        /// </summary>
        private GuestDTO _guest;
        private bool _isSearchForUser;
        private string _profilePhoto;

        public CompleteSignUpViewModel()
        {
            // The services come from the ViewModelLocator, so the constructor takes no arguments.
            _guestService = ViewModelLocator.Resolve<IGuestService>();
            _customFieldService = ViewModelLocator.Resolve<ICustomFieldService>();
            _guestGroupService = ViewModelLocator.Resolve<IGuestGroupService>();

            Title = LocalisationHelper.TryGetLocalisedTextForKey("CompleteSignUpPage_Title");
            IconImageTappedCommand = new AsyncCommand<CaptureScreenFrom>(PickProfilePhotoAsync);
            // Tapping a group toggles its selection; the selected groups are read on submit.
            GuestGroupTappedCommand = new Xamarin.Forms.Command<GuestGroupViewModel>(group => group.IsSelected = !group.IsSelected);
            SearchForUserCommand = new Xamarin.Forms.Command(() => IsSearchForUser = !IsSearchForUser);
            // The one command serves both modes, picked by IsSearchForUser when it runs; its
            // can-execute check tests IsBusy.
            SubmitCommand = new AsyncCommand(() => IsSearchForUser ? SearchUserAsync() : SubmitAsync(), _ => !IsBusy);
        }

        public ObservableCollection<RegistrationFieldViewModel> Fields { get; } = new ObservableCollection<RegistrationFieldViewModel>();

        public ObservableCollection<GuestGroupViewModel> GuestGroups { get; } = new ObservableCollection<GuestGroupViewModel>();

        /// <summary>
        /// Search mode: only the e-mail row shows, and submitting looks the account up.
        /// </summary>
        public bool IsSearchForUser
        {
            get => _isSearchForUser;
            set => SetProperty(ref _isSearchForUser, value);
        }

        /// <summary>
        /// The picked photo's path on the device, uploaded on submit.
        /// </summary>
        public string ProfilePhoto
        {
            get => _profilePhoto;
            set => SetProperty(ref _profilePhoto, value);
        }

        public ICommand IconImageTappedCommand { get; }

        public ICommand GuestGroupTappedCommand { get; }

        public ICommand SearchForUserCommand { get; }

        public ICommand SubmitCommand { get; }

        /// <summary>
        /// navigationData is the guest as registration returned it: its details and answers fill
        /// the fields.
        /// </summary>
        public override async Task InitializeAsync(object navigationData)
        {
            // Without a GuestDTO parameter, a new one is made with the stored guest reference, so
            // every prefilled value starts empty.
            _guest = navigationData as GuestDTO ?? new GuestDTO { ExternalReference = Settings.GuestReference.ToString() };

            IsBusy = true;
            try
            {
                // The phone row has no required-message key, so it gets no rule and may stay
                // empty.
                Fields.Add(StandardField(RegistrationFieldTypes.FirstName, "ProfilePage_FirstName", _guest.FirstName, Keyboard.Text, "Validation_FirstNameEmpty"));
                Fields.Add(StandardField(RegistrationFieldTypes.LastName, "ProfilePage_LastName", _guest.LastName, Keyboard.Text, "Validation_LastNameEmpty"));
                Fields.Add(StandardField(RegistrationFieldTypes.Email, "ProfilePage_Email", _guest.Email, Keyboard.Email, "Validation_EmailEmpty"));
                Fields.Add(StandardField(RegistrationFieldTypes.PhoneNumber, "CompleteSignUpPage_PhoneNumber", _guest.PhoneNumber, Keyboard.Telephone, null));

                // Custom rows follow in ascending Order. Each is prefilled with the guest's answer
                // that has the same ExternalReference, or null.
                foreach (var customField in (await _customFieldService.GetAllByEntityTypeAsync(default)).OrderBy(a => a.Order))
                {
                    Fields.Add(CustomField(customField, _guest.CustomFields?.FirstOrDefault(a => a.ExternalReference == customField.ExternalReference)?.Value));
                }

                foreach (var group in await _guestGroupService.GetGuestGroups())
                {
                    // A group's name uses its translation for the settings language and falls back
                    // to the base Name. The group starts selected when the guest already belongs
                    // to it.
                    GuestGroups.Add(new GuestGroupViewModel
                    {
                        ExternalReference = group.ExternalReference,
                        Name = group.Translations?.FirstOrDefault(a => a.Culture == Settings.LanguageCode)?.Name ?? group.Name,
                        Description = group.Description,
                        IsSelected = _guest.GuestGroups?.Contains(group.ExternalReference) == true
                    });
                }
            }
            catch (Exception ex)
            {
                // A failure part-way keeps the rows and groups already added and shows the
                // exception message in an alert.
                ex.TrackError();
                await DialogService.ShowAlertAsync(ex.Message, LocalisationHelper.TryGetLocalisedTextForKey("Common_Error"), LocalisationHelper.TryGetLocalisedTextForKey("Common_OK"));
            }
            finally
            {
                IsBusy = false;
            }
        }

        private static RegistrationFieldViewModel StandardField(RegistrationFieldTypes type, string nameKey, string value, Keyboard keyboard, string requiredMessageKey)
        {
            var field = new RegistrationFieldViewModel
            {
                FieldType = type,
                FieldName = LocalisationHelper.TryGetLocalisedTextForKey(nameKey),
                Keyboard = keyboard
            };
            field.Placeholder = field.FieldName;
            field.ValidatableObject.Value = value;

            if (requiredMessageKey != null)
            {
                // A required standard row fails when its value is null or only blanks, showing the
                // localised message.
                field.ValidatableObject.Validations.Add(new IsNotNullOrEmptyRule<object> { ValidationMessage = LocalisationHelper.TryGetLocalisedTextForKey(requiredMessageKey) });
            }

            return field;
        }

        private static RegistrationFieldViewModel CustomField(CustomFieldTypeDTO customField, string value)
        {
            var field = new RegistrationFieldViewModel
            {
                FieldType = RegistrationFieldTypes.CustomField,
                CustomField = customField,
                FieldName = customField.Translations?.FirstOrDefault(a => a.Culture == Settings.LanguageCode)?.Name ?? customField.Translations?.FirstOrDefault()?.Name,
                Keyboard = Keyboard.Text
            };
            field.Placeholder = field.FieldName;

            // Stored answers are comma-joined, e.g. "a,b" selects the options whose Value is "a"
            // or "b"; a null answer selects none.
            var values = value?.Split(',') ?? new string[0];
            switch (customField.Type)
            {
                case CustomFieldType.Boolean:
                    // Only a stored "true", in any letter case, turns the switch on; anything
                    // else, null included, gives false.
                    field.ValidatableObject.Value = bool.TryParse(value, out var isOn) && isOn;
                    break;
                case CustomFieldType.Dropdown:
                    // A missing option list is replaced by an empty one, so the selection steps
                    // below never see null.
                    customField.DropdownOptions ??= new List<CustomFieldDropdownOptionDTO>();
                    customField.DropdownOptions.ForEach(a => a.IsSelected = values.Contains(a.Value));
                    // Multi-select rows keep their choices in the options' IsSelected flags;
                    // single-select rows hold the first matching option.
                    field.SelectedDropdownOption = customField.AllowMultiple ? null : customField.DropdownOptions.FirstOrDefault(a => a.IsSelected);
                    break;
                default:
                    // Every other type keeps the raw answer string.
                    field.ValidatableObject.Value = value;
                    break;
            }

            // A required boolean row gets no rule. The failure message of a required custom row is
            // its field name.
            if (customField.IsRequired && customField.Type != CustomFieldType.Boolean)
            {
                field.ValidatableObject.Validations.Add(new IsNotNullOrEmptyRule<object> { ValidationMessage = field.FieldName });
            }

            return field;
        }

        private async Task PickProfilePhotoAsync(CaptureScreenFrom from)
        {
            try
            {
                // A cancelled pick yields null, so the previous photo stays; errors are only
                // tracked, with no alert.
                ProfilePhoto = await PickPhotoPathAsync(from) ?? ProfilePhoto;
            }
            catch (Exception ex)
            {
                ex.TrackError();
            }
        }

        /// <summary>
        /// The photo's path, or null when the guest cancels.
        /// </summary>
        private static Task<string> PickPhotoPathAsync(CaptureScreenFrom from)
        {
            var photo = from == CaptureScreenFrom.Camera ? MediaPicker.CapturePhotoAsync() : MediaPicker.PickPhotoAsync();
            // A failed pick makes Result throw and faults the returned task, which
            // PickProfilePhotoAsync catches.
            return photo.ContinueWith(a => a.Result?.FullPath, TaskScheduler.Default);
        }

        /// <summary>
        /// Finds the account with the entered e-mail and fills the names from it.
        /// </summary>
        private async Task SearchUserAsync()
        {
            // The e-mail is trimmed. A blank one skips the server call and shows the not-found
            // alert.
            var email = (Fields.First(a => a.FieldType == RegistrationFieldTypes.Email).ValidatableObject.Value as string)?.Trim();
            // Only a result whose e-mail equals the entry, ignoring letter case, counts; other
            // search hits are ignored.
            var found = string.IsNullOrEmpty(email) ? null : (await _guestService.SearchGuest(email)).FirstOrDefault(a => string.Equals(a.Email, email, StringComparison.OrdinalIgnoreCase));

            if (found == null)
            {
                await DialogService.ShowAlertAsync(LocalisationHelper.TryGetLocalisedTextForKey("CompleteSignUpPage_UserNotFound"), LocalisationHelper.TryGetLocalisedTextForKey("Common_Error"), LocalisationHelper.TryGetLocalisedTextForKey("Common_OK"));
                return;
            }

            // Only the names are copied, and search mode ends so that the next submit sends the
            // form.
            Fields.First(a => a.FieldType == RegistrationFieldTypes.FirstName).ValidatableObject.Value = found.FirstName;
            Fields.First(a => a.FieldType == RegistrationFieldTypes.LastName).ValidatableObject.Value = found.LastName;
            IsSearchForUser = false;
        }

        /// <summary>
        /// Validates every field, sends the details, answers, groups and photo, syncs the guest
        /// and goes on to the home page. Invalid fields stay on the page with their error line.
        /// </summary>
        private async Task SubmitAsync()
        {
            // Dropdown choices are written into each row's value first, so validation and the
            // update see them. Multi-select rows join the selected Values with commas, e.g.
            // options "a" and "c" give "a,c". Single-select rows take the chosen option's Value,
            // or null.
            foreach (var field in Fields.Where(a => a.CustomField?.Type == CustomFieldType.Dropdown))
            {
                field.ValidatableObject.Value = field.CustomField.AllowMultiple
                    ? string.Join(",", field.CustomField.DropdownOptions.Where(a => a.IsSelected).Select(a => a.Value))
                    : field.SelectedDropdownOption?.Value;
            }

            // ToList runs Validate on every row before All checks the results, so every invalid
            // row gets its errors instead of stopping at the first.
            if (!Fields.Select(a => a.ValidatableObject.Validate()).ToList().All(a => a))
            {
                await DialogService.ShowAlertAsync(LocalisationHelper.TryGetLocalisedTextForKey("CompleteSignUpPage_PleaseFix"), LocalisationHelper.TryGetLocalisedTextForKey("Common_Error"), LocalisationHelper.TryGetLocalisedTextForKey("Common_OK"));
                return;
            }

            // Checked after validation, so an offline guest sees field errors first.
            if (!App.IsOnline)
            {
                await DialogService.ShowAlertAsync(LocalisationHelper.TryGetLocalisedTextForKey("SignUpPage_ErrorOffline"), LocalisationHelper.TryGetLocalisedTextForKey("Common_Error"), LocalisationHelper.TryGetLocalisedTextForKey("Common_OK"));
                return;
            }

            IsBusy = true;
            try
            {
                // Reads a standard row's value as a string; a row holding a non-string value
                // yields null.
                string Value(RegistrationFieldTypes type) => Fields.First(a => a.FieldType == type).ValidatableObject.Value as string;

                // Custom answers are sent as strings, with booleans as "true" or "false"; only the
                // references of selected groups are sent.
                await _guestService.UpdateAsync(new GuestDTO
                {
                    ExternalReference = _guest.ExternalReference,
                    FirstName = Value(RegistrationFieldTypes.FirstName),
                    LastName = Value(RegistrationFieldTypes.LastName),
                    Email = Value(RegistrationFieldTypes.Email),
                    PhoneNumber = Value(RegistrationFieldTypes.PhoneNumber),
                    CustomFields = Fields.Where(a => a.CustomField != null)
                        .Select(a => new GuestCustomFieldDTO { ExternalReference = a.CustomField.ExternalReference, Value = a.ValidatableObject.Value is bool isOn ? (isOn ? "true" : "false") : a.ValidatableObject.Value as string })
                        .ToList(),
                    GuestGroups = GuestGroups.Where(a => a.IsSelected).Select(a => a.ExternalReference).ToList()
                });

                if (!string.IsNullOrEmpty(ProfilePhoto))
                {
                    // The photo goes in a second call, only when one was picked, with the device
                    // path as ProfilePhotoUri.
                    await _guestService.UpdateProfilePhotoAsync(new GuestDTO { ExternalReference = _guest.ExternalReference, ProfilePhotoUri = ProfilePhoto });
                }

                // The names are also stored in settings. The guest is then fetched again, with
                // true as the second argument, before navigation.
                Settings.FirstName = Value(RegistrationFieldTypes.FirstName);
                Settings.LastName = Value(RegistrationFieldTypes.LastName);
                await _guestService.GetGuestById(_guest.ExternalReference, true);

                // The start page for a registered guest: the home page.
                await NavigationService.InitializeAsync();
            }
            catch (Exception ex)
            {
                ex.TrackError();
                // Any failure in the calls above shows the exception message and leaves the guest
                // on this page.
                await DialogService.ShowAlertAsync(ex.Message, LocalisationHelper.TryGetLocalisedTextForKey("Common_Error"), LocalisationHelper.TryGetLocalisedTextForKey("Common_OK"));
            }
            finally
            {
                IsBusy = false;
            }
        }
    }

    /// <summary>
    /// One row of CompleteSignUpPage: a standard field, or a custom one (text, dropdown or
    /// boolean) described by CustomField.
    /// </summary>
    public class RegistrationFieldViewModel : ObservableObject
    {
        /// <summary>
        /// The single-select choice of a dropdown row; SubmitAsync copies its Value into the
        /// validated value.
        /// </summary>
        private CustomFieldDropdownOptionDTO _selectedDropdownOption;

        public RegistrationFieldTypes FieldType { get; set; }

        public string FieldName { get; set; }

        public string Placeholder { get; set; }

        public Keyboard Keyboard { get; set; }

        public bool IsReadOnly { get; set; }

        public CustomFieldTypeDTO CustomField { get; set; }

        /// <summary>
        /// Typed as object, so a row can hold a string or a bool; it is get-only, so bindings
        /// always reach the same instance.
        /// </summary>
        public ValidatableObject<object> ValidatableObject { get; } = new ValidatableObject<object>();

        public CustomFieldDropdownOptionDTO SelectedDropdownOption
        {
            get => _selectedDropdownOption;
            set => SetProperty(ref _selectedDropdownOption, value);
        }
    }

    /// <summary>
    /// A guest group the guest can join on CompleteSignUpPage.
    /// </summary>
    public class GuestGroupViewModel : ObservableObject
    {
        private bool _isSelected;

        public string ExternalReference { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public bool IsSelected
        {
            get => _isSelected;
            set => SetProperty(ref _isSelected, value);
        }
    }
}
