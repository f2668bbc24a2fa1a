using Xamarin.Forms;

namespace SOLVORO.Mobile.Core.Messages
{
    /// <summary>
    /// Tells listeners that the site (here the event) of the guest just checked in is the one to
    /// show, with its time zone. Sent through the MessagingCenter under its class name.
    /// </summary>
    public class ChangeSiteMessage
    {
        public ChangeSiteMessage(int siteId, string siteTimeZone, string siteIanaTimeZone)
        {
            SiteId = siteId;
            SiteTimeZone = siteTimeZone;
            SiteIanaTimeZone = siteIanaTimeZone;
        }

        public int SiteId { get; }

        public string SiteTimeZone { get; }

        public string SiteIanaTimeZone { get; }

        public void Send()
        {
            MessagingCenter.Send(this, nameof(ChangeSiteMessage));
        }
    }
}
