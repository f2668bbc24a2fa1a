namespace SOLVORO.Mobile.Core.DataServices.DTO
{
    public class ApplicationUserDTO
    {
        public string ProfilePhotoUri { get; set; }
    }
}
