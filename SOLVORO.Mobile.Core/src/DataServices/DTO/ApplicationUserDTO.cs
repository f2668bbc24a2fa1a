namespace SOLVORO.Mobile.Core.DataServices.DTO
{
    public class ApplicationUserDTO
    {
        public string ProfilePhotoUri { get; set; }

        // The user's name, for the host's chat list
        public string FirstName { get; set; }

        public string LastName { get; set; }
    }
}
