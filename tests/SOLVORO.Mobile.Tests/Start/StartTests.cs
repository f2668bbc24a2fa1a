using SOLVORO.Mobile.Core.Pages;
using SOLVORO.Mobile.Core.ViewModels.Authentication;
using SOLVORO.Mobile.Tests.Harness;
using Xunit;

namespace SOLVORO.Mobile.Tests.Start
{
    /// <summary>
    /// The start: the app launched as Android launches it shows SignUpPage to a device where no
    /// guest has registered.
    /// </summary>
    public class StartTests
    {
        [Fact]
        public void FirstStartShowsSignUpPageBoundToItsViewModel()
        {
            using var app = AppHarness.Launch();

            var page = Assert.IsType<SignUpPage>(app.Device.CurrentPage);
            Assert.IsType<SignUpViewModel>(page.BindingContext);

            var screen = app.Device.Show();
            Assert.Contains("Welcome!", screen);
            Assert.Contains("[Enter code]", screen);
            Assert.Contains("(Register)", screen);
            Assert.DoesNotContain("SignUpPage_", screen);
            Assert.Empty(app.Device.Crashes);
        }
    }
}
