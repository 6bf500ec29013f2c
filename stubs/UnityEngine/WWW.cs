// Stand-in for the Unity engine: WWW/WWWForm as real HTTP requests through HttpClient; asset bundles and the cache are inert.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction, IDisposable
    {
        static readonly HttpClient s_Client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
        static readonly List<WWW> s_Pending = new List<WWW>();

        readonly string m_Url;
        Task m_Task;
        byte[] m_Bytes = new byte[0];
        string m_Error;
        volatile bool m_Done;

        public WWW(string url) : this(url, null, null) { }

        public WWW(string url, WWWForm form) : this(url, form == null ? null : form.data, form == null ? null : form.headers) { }

        public WWW(string url, byte[] postData) : this(url, postData, null) { }

        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            m_Url = url;
            var req = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, url);
            if (postData != null) req.Content = new ByteArrayContent(postData);
            string contentType = "application/x-www-form-urlencoded";
            if (headers != null)
            {
                foreach (var kv in headers)
                {
                    if (string.Equals(kv.Key, "Content-Type", StringComparison.OrdinalIgnoreCase)) contentType = kv.Value;
                    else req.Headers.TryAddWithoutValidation(kv.Key, kv.Value);
                }
            }
            if (req.Content != null) req.Content.Headers.TryAddWithoutValidation("Content-Type", contentType);
            lock (s_Pending) s_Pending.Add(this);
            m_Task = Send(req);
        }

        WWW(string url, string error)
        {
            m_Url = url;
            m_Error = error;
            m_Done = true;
        }

        async Task Send(HttpRequestMessage req)
        {
            try
            {
                using (var resp = await s_Client.SendAsync(req).ConfigureAwait(false))
                {
                    m_Bytes = await resp.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                    if (!resp.IsSuccessStatusCode) m_Error = (int)resp.StatusCode + " " + resp.ReasonPhrase;
                }
            }
            catch (Exception e)
            {
                m_Error = e is TaskCanceledException ? "Request timeout" : e.Message;
            }
            finally
            {
                m_Done = true;
                lock (s_Pending) s_Pending.Remove(this);
            }
        }

        // The headless loop waits for every request in flight before a frame, so replies arrive deterministically.
        internal static void WaitPending()
        {
            WWW[] pending;
            lock (s_Pending) pending = s_Pending.ToArray();
            foreach (var w in pending)
                if (w.m_Task != null) w.m_Task.Wait(TimeSpan.FromSeconds(35));
        }

        public override bool keepWaiting { get { return !m_Done; } }

        public string url { get { return m_Url; } }

        public bool isDone { get { return m_Done; } }

        /// <summary>
        /// Jumps from 0 to 1 when the reply is in, where Unity reports partial download progress.
        /// </summary>
        public float progress { get { return m_Done ? 1f : 0f; } }

        public string error { get { return m_Done ? m_Error : null; } }

        public byte[] bytes { get { return m_Done ? m_Bytes : new byte[0]; } }

        public string text { get { return m_Done ? Encoding.UTF8.GetString(m_Bytes) : ""; } }

        public AssetBundle assetBundle { get { return null; } }

        /// <summary>
        /// Does not cancel a request in flight, unlike Unity, which aborts it; the reply still
        /// arrives and is stored.
        /// </summary>
        public void Dispose() { }

        public static WWW LoadFromCacheOrDownload(string url, int version) { return LoadFromCacheOrDownload(url, version, 0u); }

        /// <summary>
        /// No download is made: the returned object is already done and carries only an error,
        /// where Unity would fetch and cache the bundle.
        /// </summary>
        public static WWW LoadFromCacheOrDownload(string url, int version, uint crc)
        {
            return new WWW(url, "Asset bundles are not available headless: " + url);
        }

        public static WWW LoadFromCacheOrDownload(string url, Hash128 hash, uint crc)
        {
            return new WWW(url, "Asset bundles are not available headless: " + url);
        }

    }

    public class WWWForm
    {
        readonly List<KeyValuePair<string, string>> m_Fields = new List<KeyValuePair<string, string>>();

        public void AddField(string fieldName, string value) { m_Fields.Add(new KeyValuePair<string, string>(fieldName, value ?? "")); }

        public byte[] data
        {
            get
            {
                var sb = new StringBuilder();
                foreach (var kv in m_Fields)
                {
                    if (sb.Length > 0) sb.Append('&');
                    sb.Append(Uri.EscapeDataString(kv.Key)).Append('=').Append(Uri.EscapeDataString(kv.Value));
                }
                return Encoding.UTF8.GetBytes(sb.ToString());
            }
        }

        internal Dictionary<string, string> headers
        {
            get { return new Dictionary<string, string> { { "Content-Type", "application/x-www-form-urlencoded" } }; }
        }
    }

    public struct Hash128
    {
        readonly string m_Text;

        Hash128(string text) { m_Text = text; }

        internal static Hash128 Parse(string hashString) { return new Hash128(hashString); }

        public override string ToString() { return m_Text ?? "00000000000000000000000000000000"; }
    }

    public sealed class AssetBundle : Object
    {
        /// <summary>
        /// Always null here, as if loading failed; Unity would read the bundle from disk.
        /// </summary>
        public static AssetBundle LoadFromFile(string path) { return null; }

        public Object LoadAsset(string name) { return null; }

        public Object LoadAsset(string name, Type type) { return null; }

        public AssetBundleRequest LoadAssetAsync(string name, Type type)
        {
            var r = new AssetBundleRequest();
            r.Complete();
            return r;
        }

        public string[] GetAllAssetNames() { return new string[0]; }

        public string[] GetAllScenePaths() { return new string[0]; }

        public void Unload(bool unloadAllLoadedObjects) { }
    }

    public class AssetBundleRequest : AsyncOperation
    {
        internal AssetBundleRequest() { }

        public Object asset { get { return null; } }

    }

    public class AssetBundleManifest : Object
    {
        public string[] GetAllAssetBundles() { return new string[0]; }

        public Hash128 GetAssetBundleHash(string assetBundleName) { return new Hash128(); }
    }

    public static class Caching
    {
        public static bool CleanCache() { return true; }

        public static bool IsVersionCached(string url, int version) { return false; }

        public static bool IsVersionCached(string url, Hash128 hash) { return false; }
    }
}
