// Stand-in for the Unity engine: UnityWebRequest (UnityEngine.Networking). There is no network here:
// every request completes on the next frame with a connection error.
using System;

namespace UnityEngine.Networking
{
    public class UnityWebRequest : IDisposable
    {
        public string url { get; set; }

        public string error { get; private set; }

        public bool isDone { get; private set; }

        public DownloadHandler downloadHandler { get; set; }

        public static UnityWebRequest Get(string uri)
        {
            return new UnityWebRequest { url = uri, downloadHandler = new DownloadHandler() };
        }

        /// <summary>Completes on the next frame with "Cannot connect to destination host".</summary>
        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            var op = new UnityWebRequestAsyncOperation { webRequest = this };
            EngineHost.NextFrame(() =>
            {
                error = "Cannot connect to destination host";
                isDone = true;
                op.isDone = true;
            });
            return op;
        }

        public void Dispose() { }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        public UnityWebRequest webRequest { get; internal set; }
    }

    /// <summary>What a request received: nothing, as no request reaches a host.</summary>
    public class DownloadHandler : IDisposable
    {
        public byte[] data { get { return null; } }

        public string text { get { return null; } }

        public void Dispose() { }
    }
}
