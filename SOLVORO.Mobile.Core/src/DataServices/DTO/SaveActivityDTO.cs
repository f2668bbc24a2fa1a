namespace SOLVORO.Mobile.Core.DataServices.DTO
{
    /// <summary>
    /// An activity to save: a guest's personal activity carries the guest's reference.
    /// </summary>
    public class SaveActivityDTO : ActivityDTO
    {
        public string Name { get; set; }

        public string Description { get; set; }

        public string GuestExternalReference { get; set; }
    }
}
