/*
 * Sends one HTTP request through HttpWebRequest and returns its body text and status code as an
 * HttpClientResponse. The async and synchronous paths mirror each other: create the request, set
 * content type and method, write a body only when one is given, then get the response and read its
 * whole stream into a string. A WebException that carries a response is treated as an ordinary
 * reply, so callers get 4xx and 5xx statuses and bodies instead of an exception. Failures with no
 * response at all still throw.
 */
using System;
using System.IO;
using System.Net;
using System.Threading.Tasks;

namespace Backpack.Helpers
{
    /// <summary>
    /// A simple http helper that executes requests and parses their responses.
    /// </summary>
    public class HttpClientHelper
    {
        #region Async request methods

        public static async Task<HttpClientResponse> ExecuteRequestAsync(string url, string method = "GET", string body = null, string contentType = null)
        {
            var request = (HttpWebRequest)WebRequest.Create(url);

            // Headers and method are set before any body is written, because opening the request
            // stream commits them and later changes throw.
            request.ContentType = contentType;
            request.Method = method;

            // A null body sends no request stream, as for a plain GET; an empty string still opens
            // and writes an empty stream.
            if (body != null)
            {
                await WriteRequestAsync(body, request);
            }

            // The response is disposed only after ParseResponseAsync has finished reading it,
            // since the await runs inside the using block.
            using (var response = await GetResponseAsync(request))
            {
                return await ParseResponseAsync(response);
            }
        }

        #endregion

        #region Synchronous request methods

        public static HttpClientResponse ExecuteRequest(string url, string method = "GET", string body = null, string contentType = null)
        {
            var request = (HttpWebRequest)WebRequest.Create(url);

            request.ContentType = contentType;
            request.Method = method;

            if (body != null)
            {
                // Closing the writer and stream here completes the upload before GetResponse is
                // called.
                using (Stream stream = request.GetRequestStream())
                {
                    using (StreamWriter requestWriter = new StreamWriter(stream))
                    {
                        requestWriter.Write(body);
                        requestWriter.Flush();
                        requestWriter.Close();
                    }
                }
            }

            using (var response = GetResponse(request))
            {
                return ParseResponse(response);
            }
        }

        #endregion

        #region Internal methods (async)

        private static async Task WriteRequestAsync(string body, HttpWebRequest request)
        {
            using (Stream requestStream = await request.GetRequestStreamAsync())
            {
                using (StreamWriter writer = new StreamWriter(requestStream))
                {
                    await writer.WriteAsync(body);
                    writer.Flush();
                    writer.Close();
                }
            }
        }

        private static async Task<HttpWebResponse> GetResponseAsync(HttpWebRequest request)
        {
            try
            {
                var response = await request.GetResponseAsync();
                return (HttpWebResponse)response;
            }
            catch (WebException ex) when (ex.Response != null)
            {
                // Returning the response inside the exception lets the caller read the error
                // status and body rather than catch. A failure with no response at all, such as a
                // refused connection, is rethrown as it is.
                return (HttpWebResponse)ex.Response;
            }
        }

        private static async Task<HttpClientResponse> ParseResponseAsync(HttpWebResponse response)
        {
            // With no encoding given, the reader decodes as UTF-8 unless the body starts with a
            // byte order mark, whatever charset the response header names.
            using (StreamReader reader = new StreamReader(response.GetResponseStream()))
            {
                var result = await reader.ReadToEndAsync();

                // Status comes from the response itself, so an error reply recovered in
                // GetResponseAsync keeps its code.
                return new HttpClientResponse()
                {
                    Result = result,
                    Status = response.StatusCode
                };
            }
        }

        #endregion

        #region Helper methods (synchronous)

        private static HttpWebResponse GetResponse(HttpWebRequest request)
        {
            try
            {
                return (HttpWebResponse)request.GetResponse();
            }
            catch (WebException ex) when (ex.Response != null)
            {
                // Same rule as the async path: error replies are returned, while failures with no
                // response are rethrown.
                return (HttpWebResponse)ex.Response;
            }
        }

        private static HttpClientResponse ParseResponse(HttpWebResponse response)
        {
            using (StreamReader reader = new StreamReader(response.GetResponseStream()))
            {
                var result = reader.ReadToEnd();

                return new HttpClientResponse()
                {
                    Result = result,
                    Status = response.StatusCode
                };
            }
        }

        #endregion
    }
}
