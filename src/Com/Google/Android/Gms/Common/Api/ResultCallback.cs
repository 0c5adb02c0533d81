using Com.Google.Android.Gms.Common.Api;

namespace Com.Google.Android.Gms.Common.Api
{
    /// <summary>Interface used for receiving asynchronous API call results.</summary>
    public interface ResultCallback<R> where R : Com.Google.Android.Gms.Common.Api.Result
    {
        /// <summary>
        /// R is constrained to Result, so result.getStatus() is always callable here.
        /// </summary>
        void onResult(R result);
    }
}
