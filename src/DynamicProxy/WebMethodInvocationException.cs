using System;

namespace Telerik.WebServices.DynamicProxy
{
	/// <summary>
	/// Raised when the service cannot be called or its method fails; the cause is the inner
	/// exception.
	/// </summary>
	public class WebMethodInvocationException : ApplicationException
	{
		public WebMethodInvocationException(string message) : base(message)
		{			
		}
		
		public WebMethodInvocationException(string message, Exception innerException) : base (message, innerException)
		{

		}
	}
}
