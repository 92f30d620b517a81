// Stand-in for UnityEngine.Networking's DownloadHandler and DownloadHandlerBuffer: keeps the bytes a request received.

namespace UnityEngine.Networking
{
    public class DownloadHandler
    {
        byte[] received = new byte[0];

        public byte[] data => received;

        internal void Receive(byte[] bytes) => received = bytes;
    }

    public class DownloadHandlerBuffer : DownloadHandler
    {
    }
}
