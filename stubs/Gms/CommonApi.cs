// Empty stand-ins of the Google Play services types that the game's copied binding interfaces
// name but never call.
namespace Com.Google.Android.Gms.Common.Api
{
    public class Status
    {
    }

    public class PendingResult<T>
    {
    }

    public class GoogleApiClient
    {
    }
}
