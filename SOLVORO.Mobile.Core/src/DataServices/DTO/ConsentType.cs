/*
 * Names the consent channels Email, SMS and PushNotification plus Exclude, numbered 0 to 3.
 */
namespace SOLVORO.Mobile.Core.DataServices.DTO
{
    public enum ConsentType
    {
        Email,
        SMS,
        PushNotification,
        Exclude
    }
}
