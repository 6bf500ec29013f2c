/*
 * Sends POST requests to PHP endpoints one at a time through a lazily created singleton component,
 * queuing calls made while a request is in flight. A finished request decodes its Base64 BZip2
 * response, hands it to the caller's callback, fires any extra callback registered for that
 * request number and then starts the oldest queued request. The busy flag, request counter, queue
 * and extra-callback table are static and shared by every caller. On failure, ProtocolManager
 * decides whether to retry through RetryRequest. When the app regains focus after a day boundary,
 * the character is entered again.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using ICSharpCode.SharpZipLib.BZip2;
using System;
using System.Text;
using UnityEngine;

public class HttpManager : MonoBehaviour
{
    /// <summary>
    /// When true, the server is told with an ignore_bz field and the response is used as plain text
    /// without decoding.
    /// </summary>
    public bool ignore_bz = false;
    public bool log_json = false;
    public bool log_block = false;
    public bool log_result = true;

    /// <summary>
    /// Incremented for each new request, so the first request is number 1.
    /// </summary>
    private static int request_count = 0;

    /// <summary>
    /// True from the start of SendRequest until its callbacks have run; while true, SendPostRequest
    /// queues instead of sending.
    /// </summary>
    public static bool is_busy = false;

    /// <summary>
    /// Set when each request starts and compared with the focus time to detect a new day.
    /// </summary>
    private static DateTime last_alive_time = System.DateTime.Now;

    public static float last_http_cost = 0f;
    public static float last_network_cost = 0f;

    /// <summary>
    /// Extra callbacks keyed by request number; an entry is removed once it has fired.
    /// </summary>
    private static Dictionary<int, requestCallBack> callback_list = new Dictionary<int, requestCallBack>();

    /// <summary>
    /// First in, first out: SendRequest always dequeues index 0.
    /// </summary>
    private static List<requestPackage> pending_request = new List<requestPackage>();

    /// <summary>
    /// Test switch: each response is delayed 1 to 5 seconds, and a delay over 4 seconds, about one
    /// in four, is treated as a failure.
    /// </summary>
    public static bool testBadNetwork = false;
    // Use this for initialization
    void Start()
    {
        ServerNofityManager.RegisterServerEvents();
    }

    /// <summary>
    /// Overwritten at the start of each SendRequest, so it describes the request in flight.
    /// </summary>
    public static requestPackage currentRequestPkg = new requestPackage();

    private static HttpManager _instance = null;

    public static HttpManager Instance
    {
        get
        {
            // Created on first use with DontDestroyOnLoad, so the instance and its running
            // coroutines survive scene loads.
            if (_instance == null)
            {
                GameObject go = new GameObject("HttpManager");
                _instance = go.AddComponent<HttpManager>();
                DontDestroyOnLoad(go);
            }
            return _instance;
        }
    }

    public void RetryRequest(string protocol_name, ProtocolCallbackDelegate callback, Dictionary<string, string> parameters = null, int current_request = 0)
    {
        // The retry keeps the failed request's own number, so its extra callbacks stay attached to it.
        StartCoroutine(DelayRetryRequest(protocol_name, callback, parameters, current_request));
    }
    
    public IEnumerator DelayRetryRequest(string protocol_name, ProtocolCallbackDelegate callback, Dictionary<string, string> parameters = null, int current_request = 0)
    {
        // Clearing the UI block and is_busy after the wait lets SendPostRequest send the retry at
        // once instead of queuing it behind the failed request.
        yield return new WaitForSeconds(1.5f);
        ProtocolManager.RemoveProtocolBlock((int)ENUM_PROTOCOL_BLOCK.ENUM_PROTOCOL_BLOCK_UI);
        is_busy = false;
        Instance.SendPostRequest(protocol_name, callback, parameters, current_request);
    }

    public void SendPostRequest(string protocol_name, ProtocolCallbackDelegate callback, Dictionary<string, string> parameters, int current_request = 0)
    {
        // A positive number marks a retry or dequeued request that keeps its number; 0 takes a new
        // one, e.g. after requests 1 and 2 the next new call becomes 3.
        if (current_request > 0)
        {
            // 重试请求，request 序号单独处理
        }
        else
        {
            request_count++;
            current_request = request_count;
        }

        if (!is_busy)
        {
            StartCoroutine(SendRequest(protocol_name, callback, parameters, current_request));
        }
        else
        {
            // The queued package keeps its number so callbacks added with AddCallback still match
            // when it is sent.
            requestPackage pkg = new requestPackage();
            pkg.protocol_name = protocol_name;
            pkg.callback = callback;
            pkg.parameters = parameters;
            pkg.request_count = current_request;
            pending_request.Add(pkg);
        }
    }

    private IEnumerator SendRequest(string protocol_name, ProtocolCallbackDelegate callback, Dictionary<string, string> parameters, int current_request)
    {
        GameDebug.BeginSample("SendRequest " + protocol_name);
        is_busy = true;

        currentRequestPkg.protocol_name = protocol_name;
        currentRequestPkg.callback = callback;
        currentRequestPkg.parameters = parameters;
        currentRequestPkg.request_count = current_request;

        last_alive_time = System.DateTime.Now;
        // For a protocol name "login" this requests baseUrl followed by "login.php".
        string url = ProtocolManager.baseUrl + protocol_name + ".php";

        WWWForm webForm = new WWWForm();
        if (parameters != null)
        {
            foreach (KeyValuePair<string, string> kvp in parameters)
                webForm.AddField(kvp.Key, kvp.Value);
        }

        // 增加一个字段，标示请求来自客户端
        webForm.AddField("FromClient", "1");

        if (ignore_bz)
            webForm.AddField("ignore_bz", "1");

        WWW getData;

        // With a character loaded, the access token goes in a character_access_token header
        // alongside the form bytes.
        if(DataStorage.Instance.my_character_info!=null)
        {
            Dictionary<string, string> tmp = new Dictionary<string, string>();
            tmp.Add("character_access_token", DataStorage.Instance.my_character_info.access_token);
            getData = new WWW(url, webForm.data, tmp);  
        }
        else
        {
            getData = new WWW(url, webForm);
        }

        GameDebug.EndSample();

        yield return getData;

        // 0 means success; every failure reaches the callback as 404 with empty data.
        int error_code = 0;
        string data = string.Empty;
        if (testBadNetwork)
        {
            float delay = UnityEngine.Random.Range(1f, 5f);
            if (delay > 4f)
            {
                error_code = 405;
            }

            yield return new WaitForSeconds(delay);
        }

        if (getData.error != null || error_code > 0)
        {
            error_code = 404;
            Debug.LogError(protocol_name + " failed:" + getData.error);

            // If ConfirmRetryRequest returns true the coroutine ends here, skipping the callbacks
            // and the queue; the retry path later clears is_busy and sends again.
            if (ProtocolManager.ConfirmRetryRequest(protocol_name, callback, parameters, current_request))
            {
                yield break;
            }
        }
        else
        {
            if (!ignore_bz)
            {
                // zip解码
                try
                {
                    // If Base64 or BZip2 decoding throws, the raw response text is passed on
                    // instead.
                    data = HttpManager.DeCompress(getData.text);
                }
                catch(System.Exception err)
                {
                    Debug.Log(err.ToString());
                    data = getData.text;
                }
            }
            else
            {
                // 不用zip解码
                data = getData.text;
            }

        }

        // The callback's return value chooses between the registered success and failure
        // callbacks.
        bool success = callback(data, error_code, protocol_name, parameters);

        if(callback_list.ContainsKey(current_request))
        {
            if(success)
            {
                if (callback_list[current_request].successCallback != null)
                    callback_list[current_request].successCallback();
            }
            else
            {
                if (callback_list[current_request].failedCallback != null)
                    callback_list[current_request].failedCallback();
            }
            // Removal makes each registered pair fire at most once.
            callback_list.Remove(current_request);
        }

        is_busy = false;

        // is_busy is already false, so SendPostRequest starts this request immediately; the entry
        // is then removed from the front.
        if (pending_request.Count > 0)
        {
            SendPostRequest(pending_request[0].protocol_name, pending_request[0].callback, pending_request[0].parameters, pending_request[0].request_count);
            pending_request.Remove(pending_request[0]);
        }
    }

    /// <summary>
    /// Keys on request_count, the number of the newest new request, so it must be called right
    /// after the matching SendPostRequest; a second registration for the same number is ignored.
    /// </summary>
    public void AddCallback(requestCallBack cb)
    {
        if (!callback_list.ContainsKey(request_count))
        {
            callback_list.Add(request_count, cb);
        }
    }

    /// <summary>
    /// One 400 KB read buffer shared by every DeCompress call.
    /// </summary>
    static byte[] writeData = new byte[409600];


    /// <summary>
    /// Compresses the bytes.
    /// </summary>
    /// <param name="bytesToCompress">The bytes to compress.</param>
    public static byte[] Compress(byte[] bytesToCompress)
    {
        GameDebug.BeginSample("Compress");

        MemoryStream memStream = new MemoryStream();
        Stream outStream = OutputStream(memStream);
        outStream.Write(bytesToCompress, 0, bytesToCompress.Length);
        // Closing flushes the final BZip2 block into memStream; ToArray before that would return
        // incomplete data.
        outStream.Close();

        GameDebug.EndSample();

        return memStream.ToArray();
    }

    /// <summary>
    /// Sets up an output stream based on the given stream (raw data).
    /// </summary>
    /// <param name="inputStream">The raw data stream.</param>
    /// <returns>A Stream to pass to the compression routine.</returns>
    private static Stream OutputStream(Stream inputStream)
    {
        return new BZip2OutputStream(inputStream);
    }

    /// <summary>
    /// UTF-8 bytes are compressed and Base64 encoded, the reverse of DeCompress(string).
    /// </summary>
    public static string Compress(string stringToCompress)
    {
        byte[] bytesEncoded = CompressToByte(stringToCompress);
        return Convert.ToBase64String(bytesEncoded);
    }

    public static byte[] CompressToByte(string stringToCompress)
    {
        byte[] input = System.Text.Encoding.UTF8.GetBytes(stringToCompress);
        return Compress(input);
    }

    /// <summary>
    /// Decompresses the bytes.
    /// </summary>
    /// <param name="bytesToDecompress">The bytes to decompress.</param>
    public static byte[] DeCompress(byte[] bytesToDecompress)
    {
        GameDebug.BeginSample("DeCompress");

        Stream inStream = InputStream(new MemoryStream(bytesToDecompress));
        MemoryStream memStream = new MemoryStream();
        int cnt;
        // Reads up to 409600 bytes at a time until Read returns 0, appending each chunk.
        while ((cnt = inStream.Read(writeData, 0, writeData.Length)) > 0)
        {
            memStream.Write(writeData, 0, cnt);
        }

        inStream.Close();
        byte[] bytesDecompressed = memStream.ToArray();

        memStream.Close();

        GameDebug.EndSample();
        return bytesDecompressed;
    }

    public static string DeCompress(string stringToDecompress)
    {
        GameDebug.BeginSample("DeCompress");

        string decompressedText = String.Empty;

        // A null string throws; SendRequest catches this and falls back to the raw text.
        if (stringToDecompress == null)
        {
            throw new ArgumentNullException("stringToDecompress", "You tried to use an empty string");
        }

        try
        {
            // Surrounding whitespace is trimmed before Base64 decoding; format or BZip2 errors are
            // not caught here and reach the caller.
            byte[] bytesEncoded = Convert.FromBase64String(stringToDecompress.Trim());
            decompressedText = System.Text.Encoding.UTF8.GetString(DeCompress(bytesEncoded));
        }
        catch (NullReferenceException ex)
        {
            GameDebug.EndSample();
            return ex.Message;
        }

        GameDebug.EndSample();

        return decompressedText;
    }

    /// <summary>
    /// Sets up an input stream based on the given stream (compressed data).
    /// </summary>
    /// <param name="inputStream">The raw data stream.</param>
    /// <returns>A Stream to pass to the compression routine.</returns>
    private static Stream InputStream(Stream inputStream)
    {
        return new BZip2InputStream(inputStream);
    }

    private void OnApplicationFocus(bool hasFocus)
    {
        if (hasFocus)
        {
            //重新刷新时间了一次，可用于判断时间是否跨天了
            var current_time = System.DateTime.Now;
            // Both times are shifted back 5 hours so the day changes at 05:00: last alive Monday
            // 23:00 and focus Tuesday 06:00 give different dates, while a focus at Tuesday 04:00
            // does not.
            var utc_time = current_time.AddHours(-5);
            if (utc_time.Date != last_alive_time.AddHours(-5).Date && DataManager.my_character_id != 0)
            {
                // Entering the character again uses the stored account token and happens only when
                // a character id is set.
                string token = DataStorage.Instance.my_account_info.account_token;
                Protocol_login.EnterCharacter(token, DataManager.my_character_id);
            }
        }
    }
}
