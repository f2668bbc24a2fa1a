using System;

namespace SOLVORO.Mobile.Core.DataServices.Base
{
    /// <summary>
    /// The back end refused the request as unauthenticated or forbidden (HTTP 401 or 403).
    /// </summary>
    public class ServiceAuthenticationException : Exception
    {
        public ServiceAuthenticationException(string content) : base(content)
        {
        }
    }
}
