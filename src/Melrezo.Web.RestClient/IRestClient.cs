using System;
using System.Collections.Specialized;

namespace Melrezo.Web.RestClient
{
	/// <summary>
	/// Disposing also disposes the underlying web client.
	/// </summary>
	public interface IRestClient<T> : IDisposable
    {
        /// <summary>
        /// Raised once for every async request that finishes, after any proxy retries; synchronous
        /// calls do not raise it.
        /// </summary>
        event EventHandler<ResponseEventArgs<T>> RequestCompleted;

        /// <summary>
        /// Perform an asynchronous HTTP GET request.  When the request is complete the RequestCompleted event is raised.
        /// </summary>
        /// <param name="api">Api sub directory, combined with the address given in the constructor.  Can include query string parameters</param>
        void GetItemAsync(string api);

        /// <summary>
        /// Perform an asynchronous HTTP POST request.  When the request is complete the RequestCompleted event is raised.
        /// </summary>
        /// <param name="api">Api sub directory, combined with the address given in the constructor</param>
        /// <param name="data">Data to send with the http request, passed in the Content of the request body.</param>
        /// <param name="queryParameters">Query string parameters to send with request</param>
        void PostItemAsync(string api, string data, NameValueCollection queryParameters);

        /// <summary>
        /// Perform a synchronous HTTP POST request.
        /// </summary>
        /// <param name="api">Api sub directory, combined with the address given in the constructor</param>
        /// <param name="data">Data to send with the http request, passed in the Content of the request body.</param>
        /// <param name="queryParameters">Query string parameters to send with request</param>
        T PostItem(string api, string data, NameValueCollection queryParameters);

        /// <summary>
        /// Perform a synchronous HTTP GET request.
        /// </summary>
        /// <param name="api">Api sub directory, combined with the address given in the constructor.  Can include query string parameters</param>
        T GetItem(string api);
    }
}
