/*
 * An exception with an optional message, named for the case where no locations match.
 */
using System;

namespace SOLVORO.Mobile.Core.DataServices
{
    public class NoMatchingLocationsException : Exception
    {
        public NoMatchingLocationsException() { }
        public NoMatchingLocationsException(string message) : base(message) { }
    }
}
