/*
 * Resolves relative API paths against a fixed base address, sends them through an injected
 * IWebClient, and turns the response text into T, by default by JSON deserialization with
 * JavaScriptSerializer. Synchronous calls return the value or let the web client's exception
 * propagate. Asynchronous calls return at once, and the handlers subscribed in the constructor
 * turn each completion into one RequestCompleted event. The string subclass returns the body
 * without deserializing it.
 */
using System;
using System.Collections.Specialized;
using System.Net;
using System.Web.Script.Serialization;

namespace Melrezo.Web.RestClient
{
	public class RestClient<T> : IRestClient<T>
	{
		public event EventHandler<ResponseEventArgs<T>> RequestCompleted;

		private readonly Uri baseAddress;

		/// <summary>
		/// Dispose disposes this client, and the constructor subscribes to its completion events.
		/// </summary>
		private readonly IWebClient webClient;

		/// <param name="baseAddress">Base uri to perform requests against, using the api and parameters given in the methods</param>
		public RestClient(IWebClient webClient, string baseAddress)
			: this(webClient, new Uri(baseAddress))
		{
		}

		/// <param name="baseAddress">Base uri to perform requests against, using the api and parameters given in the methods</param>
		public RestClient(IWebClient webClient, Uri baseAddress)
		{
			this.baseAddress = baseAddress;
			this.webClient = webClient;
			// These subscriptions are the only link from GetItemAsync and PostItemAsync to
			// RequestCompleted.
			webClient.UploadStringCompleted += OnUploadCompleted;
			webClient.DownloadStringCompleted += OnDownloadCompleted;
		}

		public void GetItemAsync(string api)
		{
			webClient.DownloadStringAsync(new Uri(baseAddress, api));
		}

		public T GetItem(string api)
		{
			string response = webClient.DownloadString(new Uri(baseAddress, api));
			return DeserializeResponse(response);
		}

		public void PostItemAsync(string api, string data, NameValueCollection queryParameters)
		{
			Uri address = new Uri(baseAddress, api);
			// The query string is stored on the web client and is not cleared afterwards.
			webClient.QueryString = queryParameters;
			webClient.UploadStringAsync(address, data);
		}

		public T PostItem(string api, string data, NameValueCollection queryParameters)
		{
			Uri address = new Uri(baseAddress, api);
			webClient.QueryString = queryParameters;
			string response = webClient.UploadString(address, data);
			return DeserializeResponse(response);
		}

		private void OnUploadCompleted(object o, UploadStringCompletedEventArgs args)
		{
			var unauthorized = WasUnauthorized(args.Error as WebException);
			var error = ErrorMessage(args.Error);
			var value = default(T);
			// Result is read only when there is no error, because AsyncCompletedEventArgs.Result
			// throws when Error is set; on failure Value stays default(T).
			if (args.Error == null)
			{
				value = DeserializeResponse(args.Result);
			}

			var responseEventArgs = new ResponseEventArgs<T>(value, error, unauthorized);
			RequestCompleted?.Invoke(this, responseEventArgs);
		}

		protected virtual T DeserializeResponse(string response)
		{
			var serializer = new JavaScriptSerializer();
			return serializer.Deserialize<T>(response);
		}

		private void OnDownloadCompleted(object o, DownloadStringCompletedEventArgs args)
		{
			var unauthorized = WasUnauthorized(args.Error as WebException);
			var error = ErrorMessage(args.Error);
			var value = default(T);
			if (args.Error == null)
			{
				value = DeserializeResponse(args.Result);
			}

			var responseEventArgs = new ResponseEventArgs<T>(value, error, unauthorized);
			RequestCompleted?.Invoke(this, responseEventArgs);
		}

		/// <summary>
		/// True only for a WebException whose response is an HttpWebResponse with status 401; an
		/// error with no response gives false.
		/// </summary>
		private bool WasUnauthorized(Exception error)
		{
			if (!(error is WebException webException))
			{
				return false;
			}

			var response = webException.Response as HttpWebResponse;
			return response != null && response.StatusCode == HttpStatusCode.Unauthorized;
		}

		/// <summary>
		/// Returns an empty string on success, the localized UNAUTHORIZED_ERROR text for a 401, and
		/// otherwise the exception's own message.
		/// </summary>
		private string ErrorMessage(Exception error)
		{
			if (error == null)
			{
				return "";
			}

			if (!WasUnauthorized(error))
			{
				return error.Message;
			}

			return Strings.UNAUTHORIZED_ERROR;
		}

		public void Dispose()
		{
			webClient?.Dispose();
		}
	}

	/// <summary>
    /// RestClient that parses requests and responses as strings
    /// </summary>
    public class RestClient : RestClient<string>
    {
        /// <param name="baseAddress">Base uri to perform requests against, using the api and parameters given in the methods</param>
        public RestClient(IWebClient webClient, string baseAddress)
            : base(webClient, baseAddress)
        {
        }

        /// <param name="baseAddress">Base uri to perform requests against, using the api and parameters given in the methods</param>
        public RestClient(IWebClient webClient, Uri baseAddress)
            : base(webClient, baseAddress)
        {
        }


        /// <summary>
        /// Returns the body unchanged, so this client yields the raw response text.
        /// </summary>
        protected override string DeserializeResponse(string response)
        {
            return response;
        }
    }
}
