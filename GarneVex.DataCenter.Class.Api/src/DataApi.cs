/*
 * Data-center client built on BaseApiClient: it lists published data one page at a time and
 * downloads a data item's index file into the local download folder. Both calls need
 * LoginApi.Instance.LoginResponse to be set, because its Authorization value goes into the request
 * header. Both also put the cached Url in front of a relative path.
 */
using Newtonsoft.Json.Linq;
using GarneVex.CommonTools;
using GarneVex.CommonTools.Http;
using GarneVex.DataCenter.Class.Api.Model;

namespace GarneVex.DataCenter.Class.Api
{
    public class DataApi : BaseApiClient
    {
        private static DataApi _dataListApi;

        private static object instanceLock = new object();

        /// <summary>
        /// Shared instance created on first read; the lock ensures concurrent first reads create
        /// only one object. The constructor is public, so other instances can still be made.
        /// </summary>
        public static DataApi Instance
        {
            get
            {
                lock (instanceLock)
                {
                    if (_dataListApi == null)
                    {
                        _dataListApi = new DataApi();
                    }
                }
                return _dataListApi;
            }
        }

        private HttpHelp httpHelp;

        public DataApi()
        {
            httpHelp = new HttpHelp();
            httpHelp.IsHttps = false;
        }

        /// <summary>
        /// Requests one page with status 52, which is the DataStatus value 发布成功. Code "0" means the
        /// server's code was 0. Code "-1" with Data set carries the server's msg, and "-1" without
        /// Data means the reply could not be parsed.
        /// </summary>
        public Response<DataListResponse> GetDataList(int pageSize, int pageIndex)
        {
            var result = new Response<DataListResponse>();
            var queryRequest = new DataListRequest() { Current = pageIndex.ToString(), Size = pageSize.ToString(), Status=52 };

            var dataHeader = new DataListHeader() { Authorization = LoginApi.Instance.LoginResponse.Authorization };
            var relativeUrl = "/api/admin/tx/data/page";

            var wholeUrl = Url + relativeUrl + "?" + queryRequest.GetQuery();
            var response = HttpGet(wholeUrl, dataHeader.GetHeaders());
            var repose = JsonHelp.JsonToObject<DataListResponse>(response);
            if (repose != null)
            {
                if (repose.code == 0)
                {
                    result.Code = "0";
                    result.Message = "获取成功";
                    result.Data = repose;
                }
                else
                {
                    result.Code = "-1";
                    result.Message = repose.msg;
                    result.Data = repose;
                }
            }
            else
            {
                result.Code = "-1";
                result.Message = "获取失败";
            }

            return result;
        }


        /// <summary>
        /// Returns the server's msg when the reply JSON has code "1", and the saved file path on
        /// success. Returns "" when there is no file name or when the target path falls outside the
        /// download folder.
        /// </summary>
        public string DownLoadIndexFile(Data data) {
            var queryRequest = new DataDownRequest() {  DataId = data.id };

            var dataHeader = new DataListHeader() { Authorization = LoginApi.Instance.LoginResponse.Authorization };
            var relativeUrl = "/api/admin/tx/data/downloadIndex";

           var wholeUrl = Url + relativeUrl + "?" + queryRequest.GetQuery();
            var response = this.HttpDownload(wholeUrl, dataHeader.GetHeaders());
            //查看是否输出异常返回值
            dynamic resultMsg = JsonHelp.JsonToObject<object>(response?.Item1);

            if (resultMsg != null && resultMsg.code == "1") {
                return resultMsg.msg;
            }
            if (!string.IsNullOrEmpty(response?.Item2))
            {
                var extensionName = System.IO.Path.GetExtension(response.Item2);
                // The file is named after data.name with the server's extension, so name "roads"
                // and server file "index.json" give DownLoadPathDir\roads.json.
                var path = System.IO.Path.Combine(DataCenterConfigPath.DownLoadPathDir, data.name + extensionName);
                // Rejects names that resolve to somewhere else, such as "..\x".
                if (!IsInsideFolder(DataCenterConfigPath.DownLoadPathDir, path))
                {
                    return "";
                }
                var dirpath = System.IO.Path.GetDirectoryName(path);
                if (!System.IO.Directory.Exists(dirpath)) {
                    System.IO.Directory.CreateDirectory(dirpath);
                }
                // Writes the text as HttpDownload decoded it and overwrites any existing file.
                System.IO.File.WriteAllText(path, response.Item1);
                return path;
            }
            else
                return "";
        }

        /// <summary>
        /// Resolves both paths to full form before comparing. The trailing separator stops
        /// "C:\data2" from passing as inside "C:\data", and the check ignores case. An empty
        /// baseDir means the current directory.
        /// </summary>
        private static bool IsInsideFolder(string baseDir, string path)
        {
            var baseFull = System.IO.Path.GetFullPath(string.IsNullOrEmpty(baseDir) ? "." : baseDir);
            if (!baseFull.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
            {
                baseFull += System.IO.Path.DirectorySeparatorChar;
            }
            var fullPath = System.IO.Path.GetFullPath(path);
            return fullPath.StartsWith(baseFull, System.StringComparison.OrdinalIgnoreCase);
        }
    }
}
