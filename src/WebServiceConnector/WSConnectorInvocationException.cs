/*
 * Thrown when a web method call fails; TemplateParser catches it and shows an error-info control
 * instead of output.
 */
using System;

namespace Telerik.WebServices.WebServiceConnector
{
	public class WSConnectorInvocationException : ApplicationException
	{
		public WSConnectorInvocationException() : base()
		{			
		}
		
		public WSConnectorInvocationException(string message) : base(message)
		{			
		}
		
		public WSConnectorInvocationException(string message, Exception innerException) : base (message, innerException)
		{

		}
	}
}
