/*
 * Calls one web method through a shared dynamic proxy. InvokeWebMethod sets the proxy's method
 * name from the signature, adds the parameter values in the order stored in WebMethods, then
 * invokes the call, wrapping proxy failures in WSConnectorInvocationException. Each value comes
 * from the query string or the stored details, is converted by ParameterValueParser, and a failed
 * conversion stops the call and returns null.
 */
using System;
using System.Collections;
using System.Web;
using System.Collections.Specialized;

using Telerik.WebServices.Common;
using Telerik.WebServices.DynamicProxy;

namespace Telerik.WebServices.WebServiceConnector
{
	public class WebServiceHelper
	{
		private WebServiceDynamicProxy _webServiceProxy;

		private Hashtable _webMethods;

		public WebServiceDynamicProxy WebServiceProxy
		{
			get { return _webServiceProxy; }
		}

		public Hashtable WebMethods
		{
			get { return _webMethods; }
		}

		public WebServiceHelper(WebServiceDynamicProxy webServiceProxy, Hashtable webMethods)
		{
			_webServiceProxy = webServiceProxy;
			_webMethods = webMethods;
		}

		public object InvokeWebMethod(string webMethodSignature)
		{
			//Obtain the method name
			string methodName = GetMethodNameFromSignature(webMethodSignature);
			// The method name is set before the parameters are added, and AddWebMethodParameter
			// appends them, so key order in the OrderedHashtable is the argument order.
			WebServiceProxy.MethodName = methodName;

			//Get the method parameter names and values
			if (WebMethods.Contains(webMethodSignature))
			{
				OrderedHashtable webMethodParameters = (OrderedHashtable)WebMethods[webMethodSignature];
			
				//For each method parameter, try to obtain its value
			    foreach(string paramName in webMethodParameters.Keys)
				{
					bool useQueryStringValue = ((ParameterDetails)webMethodParameters[paramName]).UseQueryStringValue;
					string paramType = ((ParameterDetails)webMethodParameters[paramName]).ParamType;

					string paramValue = string.Empty;
					if (useQueryStringValue)
					{
						NameValueCollection queryString = HttpContext.Current.Request.QueryString;
						// Example: signature "GetUser(id)" with parameter "id" reads the key
						// "GetUser(id)_id"; a missing key gives null.
						paramValue = queryString[webMethodSignature + "_" + paramName];
					}
					else
					{
						paramValue = ((ParameterDetails)webMethodParameters[paramName]).ParamValue;			
					}

					object paramConvertedVal = ParameterValueParser.Parse(paramType, paramValue);
					
					// If one of the function parameters has not been specified, return null
					if (paramConvertedVal == null) return null;
					
					WebServiceProxy.AddWebMethodParameter(paramConvertedVal);
				}
			}

			//Invoke the WebService
			object webMethodResult = null;
			try 
			{
				webMethodResult = WebServiceProxy.InvokeWebMethodCall();
			}
			catch (WebMethodInvocationException invocationException)
			{
				string errorMessage = string.Format("Exception has been thrown by the target of an invocation: {0}", webMethodSignature);				
				// The signature goes into the message and the proxy exception is kept as the inner
				// exception.
				throw new WSConnectorInvocationException(errorMessage, invocationException);
			}
			return webMethodResult;
		}

		#region Helper Methods

		private string GetMethodNameFromSignature(string webMethodSignature)
		{
			// Example: " GetUser (id)" gives "GetUser". With no '(', IndexOf returns -1 and
			// Substring throws ArgumentOutOfRangeException.
			return webMethodSignature.Substring(0, webMethodSignature.IndexOf('(')).Trim();
		}
		#endregion
	}
}
