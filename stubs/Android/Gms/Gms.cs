// Stand-in for Google Play services: the map marker options type and the Common.Apis namespace that 001 names.
using System;

namespace Android.Gms.Maps.Model
{
    public class MarkerOptions : Java.Lang.Object
    {
    }
}

namespace Android.Gms.Common.Apis
{
    public class ApiException : Exception
    {
    }
}
