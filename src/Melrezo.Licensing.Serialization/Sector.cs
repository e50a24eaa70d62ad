/*
 * Lists the sectors a license holder can be classified under.
 */
namespace Melrezo.Licensing.Serialization
{
	public enum Sector
	{
		Educational,
		Commercial,
		Research,
		Mixed
	}
}
