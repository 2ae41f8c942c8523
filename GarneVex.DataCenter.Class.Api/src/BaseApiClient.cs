/*
 * Base class for the HTTP API clients. It works out the server root URL once from the login
 * config, turns objects or JSON into query or form strings, and sends blocking GET, POST, DELETE
 * and download requests. Each request method builds its own HttpClient, copies the caller's header
 * dictionary into the default headers, waits on the task synchronously and reads the body as UTF-8
 * text whatever the status code. Failures are not thrown: GET, POST and DELETE return a serialized
 * ErrorResult, and the download returns null.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Web;
using GarneVex.CommonTools;
using GarneVex.DataCenter.Class.Api.Model;

namespace GarneVex.DataCenter.Class.Api
{
    public class BaseApiClient
    {
        /// <summary>
        /// Cached root URL; while it is null or empty, the next read of Url builds it from the
        /// config file.
        /// </summary>
        private string _url;

        public string ContentType = "application/x-www-form-urlencoded";

        public string Url
        {
            get
            {
                if (string.IsNullOrEmpty(_url))
                {
                    var jsonPath = DataCenterConfigPath.ConfigPath;
                    var config = JsonHelp.ReadjsonDec<LoginConfig>(jsonPath) ?? new LoginConfig();
                    if (config != null)
                    {
                        if (config.LinkType == 0)
                        {
                            _url = "http://" + config.Ip + ":" + config.Port;
                        }
                        else
                        {
                            _url = config.RealmName;
                        }
                    }
                }
                return _url;
            }
            set
            {
                _url = value;
            }
        }

        /// <summary>
        /// Builds "name=value&amp;name=value" from the public properties of T, leaving out null
        /// ones; names and values are URL-encoded.
        /// </summary>
        public string ObjectToFormData<T>(T obj)
        {
            Dictionary<string, object> dicParam = ObjectToDic(obj);
            return DicToStringXXX(dicParam);
        }

        /// <summary>
        /// Copies the top-level properties of a JObject into name/string pairs. Nested objects or
        /// arrays become their JSON text, and a null JObject gives an empty dictionary.
        /// </summary>
        public Dictionary<string, object> ObjectToDic(JObject obj) { 
            Dictionary<string, object> dicParam = new Dictionary<string, object>();
            if (obj != null) {
               var ll= obj.Properties().ToList();
                for (int i = 0; i < ll.Count; i++)
                {
                    dicParam.Add(ll[i].Name, ll[i].Value.ToString());
                }
            }
            return dicParam;
        }

        /// <summary>
        /// Reads the public properties of the compile-time type T, not the runtime type, so a
        /// derived object passed as its base type loses the derived properties. Properties whose
        /// value is null are left out, and values keep their own types.
        /// </summary>
        public Dictionary<string, object> ObjectToDic<T>(T obj)
        {
            Dictionary<string, object> dicParam = new Dictionary<string, object>();
            Type type = typeof(T);
            PropertyInfo[] key_pair = type.GetProperties();
            foreach (PropertyInfo pair in key_pair)
            {
                object value = pair.GetValue(obj);
                if (value != null)
                {
                    dicParam.Add(pair.Name, value);
                }
            }
            return dicParam;
        }

        /// <summary>
        /// Joins the pairs as key=value with "&amp;" between them. For example, {"q":"a b&amp;c"}
        /// gives "q=a+b%26c", and an empty dictionary gives "".
        /// </summary>
        public string DicToStringXXX(Dictionary<string, object> dic)
        {
            // Keys and values are URL-encoded before joining, so "&" or "=" in a value keeps its
            // meaning.
            string range = string.Join("&", dic.Select(o => string.Format("{0}={1}", HttpUtility.UrlEncode(o.Key), HttpUtility.UrlEncode(Convert.ToString(o.Value))))) ?? "";
            return range;
        }

        /// <summary>
        /// Works like ObjectToFormData but does no URL encoding, and it also skips properties whose
        /// text is empty. For example, Name "ab", Code "" and Age 3 give "Name=ab&amp;Age=3".
        /// </summary>
        public string ObjectToUrlData<T>(T obj)
        {
            List<string> lis = new List<string>();
            Type type = typeof(T);
            PropertyInfo[] key_pair = type.GetProperties();
            foreach (PropertyInfo pair in key_pair)
            {
                object value = pair.GetValue(obj);
                if (value != null && value.ToString() != "")
                {
                    lis.Add(string.Format("{0}={1}", pair.Name, value));
                }
            }
            return string.Join("&", lis);
        }

        /// <summary>
        /// post方法
        /// </summary>
        /// <param name="url">url地址</param>
        /// <param name="body">body值</param>
        /// <returns></returns>
        public string HttpPost(string url, Dictionary<string, string> body, Dictionary<string, string> header)
        {
            // Sends the body entries as multipart/form-data text parts named by their keys, not as
            // URL-encoded form data. A null body or header dictionary, a header that HttpClient
            // rejects, a network error or the 3-second timeout all end in the catch and return the
            // error JSON.
            try
            {
                using (var handler = new HttpClientHandler())
                {
                    //Post调用
                    using (var client = new HttpClient(handler))
                    {
                        MultipartFormDataContent form = new MultipartFormDataContent();
                        foreach (var kv in body)
                        {
                            form.Add(new StringContent(kv.Value), kv.Key);
                        }
                        foreach (var kv in header)
                        {
                            client.DefaultRequestHeaders.Add(kv.Key, kv.Value);
                        }
                        client.Timeout = TimeSpan.FromSeconds(3);
                        // Wait blocks the calling thread. A faulted or canceled task makes Wait
                        // throw, which is how a timeout reaches the catch.
                        var res = client.PostAsync(url, form);
                        res.Wait();
                        if (res.IsCompleted)
                        {
                            // The body comes back for any status code, so callers must read the
                            // error code from the JSON itself.
                            var data = res.Result.Content.ReadAsByteArrayAsync().Result;
                            var str = Encoding.UTF8.GetString(data);
                            return str;
                        }
                        else
                        {
                            return null;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                var resultstr = JsonHelp.ObjectToJson(new ErrorResult<string>("连接失败！"));
                return resultstr;
            }
        }

        /// <summary>
        /// get方法
        /// </summary>
        /// <param name="url">url地址</param>
        /// <param name="header">header值</param>
        /// <returns></returns>
        public string HttpGet(string url,Dictionary<string,string> header)
        {
            // Follows the same steps as HttpPost but with no body: 3-second timeout, headers from
            // the dictionary, UTF-8 body text for any status, and error JSON on any exception.
            try
            {
                //Get调用
                HttpClient client = new HttpClient();
                client.Timeout = TimeSpan.FromSeconds(3);
                foreach (var kv in header)
                {
                    client.DefaultRequestHeaders.Add(kv.Key, kv.Value);
                }
                var res = client.GetAsync(url);
                res.Wait();
                if (res.IsCompleted)
                {
                    var data = res.Result.Content.ReadAsByteArrayAsync().Result;
                    var str = Encoding.UTF8.GetString(data);
                    return str;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                var resultstr = JsonHelp.ObjectToJson(new ErrorResult<string>("连接失败！"));
                return resultstr;
            }
        }

        /// <summary>
        /// Same as HttpGet, but with the DELETE verb.
        /// </summary>
        public string HttpDelete(string url, Dictionary<string, string> header)
        {
            try
            {
                //Delete调用
                HttpClient client = new HttpClient();
                client.Timeout = TimeSpan.FromSeconds(3);
                foreach (var kv in header)
                {
                    client.DefaultRequestHeaders.Add(kv.Key, kv.Value);
                }
                var res = client.DeleteAsync(url);
                res.Wait();
                if (res.IsCompleted)
                {
                    var data = res.Result.Content.ReadAsByteArrayAsync().Result;
                    var str = Encoding.UTF8.GetString(data);
                    return str;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                var resultstr = JsonHelp.ObjectToJson(new ErrorResult<string>("连接失败！"));
                return resultstr;
            }
        }


        /// <summary>
        /// GETs a file and returns the body as UTF-8 text together with a file name. The name is
        /// taken URL-decoded from Content-Disposition, or is "" when that header is absent. No
        /// timeout is set, so HttpClient's default applies, and any exception returns null rather
        /// than error JSON.
        /// </summary>
        public Tuple<string,string> HttpDownload(string url, Dictionary<string, string> header)
        {
            try
            {
                var handler = new HttpClientHandler();
                HttpClient client = new HttpClient(handler);
                foreach (var kv in header)
                {
                    client.DefaultRequestHeaders.Add(kv.Key, kv.Value);
                }
                var res = client.GetAsync(url);
                res.Wait();
                if (res.IsCompleted)
                {
                    var data = res.Result.Content.ReadAsByteArrayAsync().Result;
                    var str = Encoding.UTF8.GetString(data);
                    var fileName = "";
                    if (res?.Result?.Content?.Headers?.ContentDisposition != null)
                    {
                        // UrlDecode turns a percent-encoded name such as "a%20b.json" back into "a
                        // b.json".
                        fileName =HttpUtility.UrlDecode( res.Result.Content.Headers.ContentDisposition.FileName);
                    }
                    return new Tuple<string, string>(str, fileName);
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                return null;
            }
        }

    }
}
