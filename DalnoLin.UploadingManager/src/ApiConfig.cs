/*
 * Holds the upload base address that Main can read from the executable's JSON file.
 */
namespace DalnoLin.UploadingManager
{
    class ApiConfig
    {
        /// <summary>
        /// 上传接口地址主域名
        /// </summary>
        public string UploadBaseUrl { get; set; } = "http://service.logupload.example";
    }
}
