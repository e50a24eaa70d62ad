/*
 * Two factories that pair a new ProxyWebClient with a fixed base address. The generic one builds a
 * JSON-deserializing RestClient<T>, and the non-generic one builds a RestClient that returns raw
 * strings.
 */
namespace Melrezo.Web.RestClient
{
	public class ProxyRestClientFactory<T> : IRestClientFactory<T>
	{
		private readonly System.Uri baseUri;

		public ProxyRestClientFactory(string baseUri)
		{
			// The Uri constructor parses here, so a malformed or relative string throws at
			// construction rather than in Create.
			this.baseUri = new System.Uri(baseUri);
		}

		public ProxyRestClientFactory(System.Uri baseUri)
		{
			this.baseUri = baseUri;
		}

		public IRestClient<T> Create()
		{
			// Each call builds a new web client, so clients never share a query string, proxy
			// credentials or event subscriptions.
			return new RestClient<T>(new ProxyWebClient(), this.baseUri);
		}
	}

	public class ProxyRestClientFactory : IRestClientFactory<string>
	{
		private readonly System.Uri baseUri;

		public ProxyRestClientFactory(string baseUri)
		{
			this.baseUri = new System.Uri(baseUri);
		}

		public ProxyRestClientFactory(System.Uri baseUri)
		{
			this.baseUri = baseUri;
		}

		public IRestClient<string> Create()
		{
			return new RestClient(new ProxyWebClient(), this.baseUri);
		}
	}
}
