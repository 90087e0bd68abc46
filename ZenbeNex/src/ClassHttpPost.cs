using System;
using System.IO;
using System.Net.Http;
using System.Text;

namespace ZenbeNex
{
    /// <summary>
    /// HTTP GET and POST of the web service calls. Each returns 0 with the reply's body in page,
    /// or -1 on any failure (no connection, an error status), and never throws.
    /// </summary>
    class ClassHttpPost
    {
        private static readonly HttpClient client = new HttpClient();

        /// <summary>
        /// GET url; a non-empty filePath also receives the body.
        /// </summary>
        public static int GetHttpPageOfGet(string url, string filePath, ref string page)
        {
            return Send(new HttpRequestMessage(HttpMethod.Get, url), filePath, ref page);
        }

        /// <summary>
        /// POST postData (e.g. "EncryptPara=...") as an application/x-www-form-urlencoded form.
        /// </summary>
        public static int GetHttpPageOfPost(string url, string postData, ref string page)
        {
            HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, url);
            request.Content = new StringContent(postData, Encoding.UTF8, "application/x-www-form-urlencoded");
            return Send(request, "", ref page);
        }

        private static int Send(HttpRequestMessage request, string filePath, ref string page)
        {
            try
            {
                using (HttpResponseMessage response = client.Send(request))
                {
                    response.EnsureSuccessStatusCode();
                    page = response.Content.ReadAsStringAsync().Result;
                }
                if (!string.IsNullOrEmpty(filePath))
                {
                    File.WriteAllText(filePath, page);
                }
                return 0;
            }
            catch (Exception ex)
            {
                LoggerBase.Logger.Error(String.Format("HTTP {0} {1} failed.", request.Method, request.RequestUri), ex);
                return -1;
            }
        }
    }
}
