// Stand-in for the Unity engine: UnityWebRequest (UnityEngine.Networking). There is no network here:
// every request completes on the next frame with a connection error.
namespace UnityEngine.Networking
{
    public class UnityWebRequest
    {
        public string error { get; private set; }

        public DownloadHandler downloadHandler { get; set; }

        public static UnityWebRequest Get(string uri)
        {
            return new UnityWebRequest { downloadHandler = new DownloadHandler() };
        }

        /// <summary>Completes on the next frame with "Cannot connect to destination host".</summary>
        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            var op = new UnityWebRequestAsyncOperation();
            EngineHost.NextFrame(() =>
            {
                error = "Cannot connect to destination host";
                op.isDone = true;
            });
            return op;
        }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
    }

    /// <summary>What a request received: nothing, as no request reaches a host.</summary>
    public class DownloadHandler
    {
        public byte[] data { get { return null; } }
    }
}
