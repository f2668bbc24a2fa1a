/*
 * Drives sign-up end to end on a fresh device and back end for each test. A test enters a unique
 * code by setting the view model, by typing, by a QR scan or by an NFC tag, then checks the page
 * shown, the guest reference kept in Settings and, for the full form, what the back end stored.
 * Disposing the harness after each test gives every test its own device and back end.
 */
using System.IO;
using System.Linq;
using System.Net.Http;
using SOLVORO.Mobile.Core.Helpers;
using SOLVORO.Mobile.Core.Pages;
using SOLVORO.Mobile.Core.ViewModels.Authentication;
using SOLVORO.Mobile.Tests.Harness;
using Xunit;

namespace SOLVORO.Mobile.Tests.Guest
{
    /// <summary>
    /// Sign-up through the app as launched: register by code or QR, the code's errors, completing
    /// the sign-up.
    /// </summary>
    public class SignUpTests
    {
        [Fact]
        public void RegisterWithSampleCodeLandsOnCompleteSignUpPage()
        {
            // The using block disposes the harness, which stops the back end, restores HOME and
            // SOLVORO_API_URL and deletes the device folder.
            using var app = AppHarness.Launch();
            // The app opens on the sign-up page, so its BindingContext is a SignUpViewModel; the
            // cast throws if another page shows first.
            var viewModel = (SignUpViewModel)app.Device.CurrentPage.BindingContext;

            // Setting the view model's code does not register by itself, so registration comes
            // only from the Register tap below, not from the keyboard's Done key.
            app.Device.Step(() => viewModel.UniqueCode.Value = "ANNA01");
            app.Device.Tap("Register");

            Assert.IsType<CompleteSignUpPage>(app.Device.CurrentPage);
            // This is the reference stored for ANNA01, and it is the value the check-in tests hold
            // as their Anna constant.
            Assert.Equal("a0000000-0000-0000-0000-000000000001", Settings.GuestReference.ToString());
            // The completion page's text shows the registered guest's name in brackets.
            Assert.Contains("[Anna]", app.Device.Show());
            // An empty Crashes list means the whole sign-up ran without the device recording a
            // crash.
            Assert.Empty(app.Device.Crashes);
        }

        [Fact]
        public void WrongCodeShowsTheErrorAndStays()
        {
            using var app = AppHarness.Launch();

            // Typing ends with the keyboard's Done key, which registers.
            app.Device.Type(3, "NOPE99");

            // A rejected code shows the back end's message, and no completion page is opened.
            Assert.Contains("The code is not valid.", app.Device.Show());
            Assert.IsType<SignUpPage>(app.Device.CurrentPage);
        }

        [Fact]
        public void ScannedCodeRegisters()
        {
            using var app = AppHarness.Launch();

            // A scanned code registers at once, with no Register tap.
            app.Device.Scan("BEN02");

            Assert.IsType<CompleteSignUpPage>(app.Device.CurrentPage);
            Assert.Equal("a0000000-0000-0000-0000-000000000002", Settings.GuestReference.ToString());
        }

        [Fact]
        public void NfcTagRegisters()
        {
            using var app = AppHarness.Launch();

            // The tag carries the same code as the scan above and gives the same reference.
            app.Device.Nfc("BEN02");

            Assert.IsType<CompleteSignUpPage>(app.Device.CurrentPage);
            Assert.Equal("a0000000-0000-0000-0000-000000000002", Settings.GuestReference.ToString());
        }

        [Fact]
        public void SubmittedFieldsAreStoredOnTheBackEnd()
        {
            using var app = AppHarness.Launch();
            // Element 3 is the code entry; Done registers and opens the completion page.
            app.Device.Type(3, "ANNA01");
            var photo = Path.Combine(app.Home, "me.png");
            // The image comes from the back end's files and is written under the device's Home, so
            // the gallery pick below has a real file to choose.
            File.WriteAllBytes(photo, new HttpClient().GetByteArrayAsync(app.ApiUrl + "/files/anna.png").Result);

            var viewModel = (CompleteSignUpViewModel)app.Device.CurrentPage.BindingContext;
            // The ?. skips fields without a custom field; Single throws unless exactly one field
            // has the reference cf-company.
            var company = viewModel.Fields.Single(a => a.CustomField?.ExternalReference == "cf-company");
            app.Device.Step(() => company.SelectedDropdownOption = company.CustomField.DropdownOptions.First());
            // Choosing this group is what puts grp-partner in the stored guest.
            app.Device.Tap("Partner");
            // This is the image field before any pick; tapping it offers the gallery.
            app.Device.Tap("(image (none))");
            app.Device.Tap("Choose from gallery");
            app.Device.Pick(photo);
            // After the pick, the image field shows the picked file's path.
            Assert.Contains($"(image {photo})", app.Device.Show());
            app.Device.Tap("Submit");

            // The store is read as raw text, so the checks below are substring matches.
            var guests = new HttpClient().GetStringAsync(app.ApiUrl + "/store/Guests").Result;
            Assert.Contains("Northwind", guests);
            Assert.Contains("grp-partner", guests);
            // The stored photo name ends in -me.png, so the picked file's name is kept with
            // something added in front of it.
            Assert.Contains("-me.png", guests);
            Assert.IsType<HomePage>(app.Device.CurrentPage);

            // The registered guest's phone opens the home page when switched on again.
            app.Restart();
            // After the restart the same Home is used, so the stored registration makes the app
            // open on the home page.
            Assert.IsType<HomePage>(app.Device.CurrentPage);
            Assert.Empty(app.Device.Crashes);
        }

        [Fact]
        public void SubmitWithoutARequiredFieldStays()
        {
            using var app = AppHarness.Launch();
            app.Device.Type(3, "ANNA01");

            // Nothing on the form is filled in, so the required company field is empty.
            app.Device.Tap("Submit");

            Assert.Contains("Please fill in the required fields.", app.Device.Show());
            Assert.IsType<CompleteSignUpPage>(app.Device.CurrentPage);
        }
    }
}
