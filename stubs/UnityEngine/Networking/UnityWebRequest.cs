// Stand-in for the Unity engine's UnityWebRequest and its texture and audio handlers: reads local files; no network.
using System;
using System.IO;
using NLayer;

namespace UnityEngine.Networking
{
    // file:// URLs and plain paths are read when the request is sent; with no network, any other URL fails to connect.
    public class UnityWebRequest : IDisposable
    {
        public enum Result
        {
            InProgress = 0,
            Success = 1,
            ConnectionError = 2,
            ProtocolError = 3,
            DataProcessingError = 4
        }

        readonly string url;

        internal UnityWebRequest(string url, DownloadHandler downloadHandler)
        {
            this.url = url;
            this.downloadHandler = downloadHandler;
        }

        public DownloadHandler downloadHandler { get; private set; }

        public Result result { get; private set; }

        [Obsolete("UnityWebRequest.isNetworkError is deprecated. Use (UnityWebRequest.result == UnityWebRequest.Result.ConnectionError) instead.")]
        public bool isNetworkError
        {
            get { return result == Result.ConnectionError; }
        }

        [Obsolete("UnityWebRequest.isHttpError is deprecated. Use (UnityWebRequest.result == UnityWebRequest.Result.ProtocolError) instead.")]
        public bool isHttpError
        {
            get { return result == Result.ProtocolError; }
        }

        // Reads the file at once: the operation is done when it is handed back.
        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            string path = LocalPath(url);
            if (path == null || !File.Exists(path))
            {
                result = Result.ConnectionError;
            }
            else if (downloadHandler == null || downloadHandler.Receive(File.ReadAllBytes(path), path))
            {
                result = Result.Success;
            }
            else
            {
                result = Result.DataProcessingError;
            }
            UnityWebRequestAsyncOperation operation = new UnityWebRequestAsyncOperation();
            operation.Complete();
            return operation;
        }

        // The file a file:// URL or a plain path names; null for any URL of another scheme.
        static string LocalPath(string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return null;
            }
            if (url.StartsWith("file:", StringComparison.OrdinalIgnoreCase))
            {
                string path = Uri.UnescapeDataString(url.Substring("file:".Length)).Replace('\\', '/');
                path = "/" + path.TrimStart('/');
                // file:///C:/... names a Windows drive.
                if (path.Length > 2 && path[2] == ':')
                {
                    path = path.Substring(1);
                }
                return path;
            }
            int scheme = url.IndexOf("://", StringComparison.Ordinal);
            return scheme > 0 ? null : url;
        }

        public void Dispose()
        {
        }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        internal UnityWebRequestAsyncOperation()
        {
        }
    }

    public abstract class DownloadHandler
    {
        // Takes the file's bytes; false when they can't be used.
        internal abstract bool Receive(byte[] bytes, string path);
    }

    public sealed class DownloadHandlerTexture : DownloadHandler
    {
        Texture2D texture;

        internal override bool Receive(byte[] bytes, string path)
        {
            Texture2D decoded = new Texture2D(2, 2, TextureFormat.RGBA32, false);
            if (!decoded.LoadImage(bytes))
            {
                return false;
            }
            texture = decoded;
            return true;
        }

        public static Texture2D GetContent(UnityWebRequest www)
        {
            return ((DownloadHandlerTexture)www.downloadHandler).texture;
        }
    }

    public sealed class DownloadHandlerAudioClip : DownloadHandler
    {
        readonly AudioType audioType;

        AudioClip audioClip;

        internal DownloadHandlerAudioClip(AudioType audioType)
        {
            this.audioType = audioType;
        }

        // An MP3's length, channels and rate come from decoding it; no other kind is read here.
        internal override bool Receive(byte[] bytes, string path)
        {
            if (audioType != AudioType.MPEG)
            {
                return false;
            }
            // An MP3 starts with its ID3 tag or its first frame's sync bits; the decoder alone would take stray
            // bytes of other files for frames.
            bool tagged = bytes.Length > 3 && bytes[0] == 'I' && bytes[1] == 'D' && bytes[2] == '3';
            bool framed = bytes.Length > 2 && bytes[0] == 0xFF && (bytes[1] & 0xE0) == 0xE0;
            if (!tagged && !framed)
            {
                return false;
            }
            try
            {
                using (MpegFile mp3 = new MpegFile(new MemoryStream(bytes)))
                {
                    // Length counts the decoded float samples of all channels, in bytes.
                    long samples = mp3.Length / (mp3.Channels * sizeof(float));
                    if (samples <= 0)
                    {
                        return false;
                    }
                    audioClip = AudioClip.Create(Path.GetFileNameWithoutExtension(path), (int)samples, mp3.Channels, mp3.SampleRate, false);
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        public static AudioClip GetContent(UnityWebRequest www)
        {
            return ((DownloadHandlerAudioClip)www.downloadHandler).audioClip;
        }
    }

    public static class UnityWebRequestTexture
    {
        public static UnityWebRequest GetTexture(string uri)
        {
            return new UnityWebRequest(uri, new DownloadHandlerTexture());
        }
    }

    public static class UnityWebRequestMultimedia
    {
        public static UnityWebRequest GetAudioClip(string uri, AudioType audioType)
        {
            return new UnityWebRequest(uri, new DownloadHandlerAudioClip(audioType));
        }
    }
}
