/*
 * Signals template content that cannot be resolved; TemplateParser catches it and shows an
 * error-info control instead of output.
 */
using System;

namespace Telerik.WebServices.WebServiceConnector
{
	public class WSConnectorParsingException : ApplicationException
	{
		public WSConnectorParsingException() : base()
		{			
		}
		
		public WSConnectorParsingException(string message) : base(message)
		{			
		}
		
		public WSConnectorParsingException(string message, Exception innerException) : base (message, innerException)
		{

		}
	}
}
