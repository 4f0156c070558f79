/*
 * Enumerates three protocol kinds with fixed integer values 0, 1 and 2.
 */
namespace Telerik.WebServices.DynamicProxy
{
	public enum ProtocolType
	{
		HttpGet = 0,
		HttpPost =1,
		HttpSoap = 2
	}
}
