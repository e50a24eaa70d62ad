/*
 * Lets callers get an IRestClient<T> without choosing its web client or base address.
 */
namespace Melrezo.Web.RestClient
{
	public interface IRestClientFactory<T>
	{
		IRestClient<T> Create();
	}
}
