using Com.Google.Android.Gms.Common.Api;

namespace Com.Google.Android.Gms.Common.Api
{
    /// <summary>The base class for all result objects.</summary>
    public interface Result
    {
        /// <summary>Retrieves the <code>Status</code> object associated with this operation result.</summary>
        Com.Google.Android.Gms.Common.Api.Status getStatus();
    }
}
