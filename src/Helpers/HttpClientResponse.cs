using System.Net;

namespace Backpack.Helpers
{
    /// <summary>
    /// The body and status of a response read by the <see cref="HttpClientHelper"/>.
    /// </summary>
    public class HttpClientResponse
    {
        /// <summary>
        /// The response body as text.
        /// </summary>
        public string Result { get; set; }

        /// <summary>
        /// The response status code.
        /// </summary>
        public HttpStatusCode Status { get; set; }
    }
}
