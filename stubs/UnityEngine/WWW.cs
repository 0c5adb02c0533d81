// Stand-in of the engine: WWW does a real HTTP GET in the background; a coroutine waits on it until it is done.
// While it is pending, each look at it waits up to one frame of real time, so that frames run ahead of real time
// no faster than the engine's own would.
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction, IDisposable
    {
        private static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        private readonly Task<byte[]> request;

        public WWW(string url)
        {
            this.url = url;
            request = client.GetByteArrayAsync(url);
        }

        public string url { get; }
        public bool isDone
        {
            get
            {
                try { request.Wait(TimeSpan.FromSeconds(EngineLoop.FrameTime)); }
                catch (AggregateException) { }
                return request.IsCompleted;
            }
        }
        public override bool keepWaiting => !isDone;
        public byte[] bytes => request.IsCompletedSuccessfully ? request.Result : new byte[0];
        public string text => System.Text.Encoding.UTF8.GetString(bytes);

        public string error
        {
            get
            {
                if (!request.IsCompleted || request.IsCompletedSuccessfully) return null;
                Exception e = request.Exception?.GetBaseException();
                return e?.Message ?? "request cancelled";
            }
        }

        public void Dispose() { }
    }
}
