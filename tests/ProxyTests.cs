/*
 * Calls the host's service through WebServiceHelper and checks three things: arguments go in
 * signature order for each protocol, a new call drops arguments left by a failed one, and failures
 * reach the caller wrapped twice.
 */
using System;
using System.Collections;
using Telerik.WebServices.DynamicProxy;
using Telerik.WebServices.WebServiceConnector;
using Xunit;

namespace WebServices.Tests
{
	public class ProxyTests
	{
		private const string Subtract = "Subtract(System.Int32 a, System.Int32 b)";

		private const string Greet = "Greet(System.String name)";

		/// <summary>
		/// Each call makes a fresh request context and a one-method table; the proxy for a protocol
		/// is built once in Host and shared.
		/// </summary>
		private object Invoke(ProtocolType protocol, string signature, params string[] parameters)
		{
			Host.Request("");
			Hashtable webMethods = new Hashtable();
			webMethods[signature] = Host.Parameters(parameters);
			return new WebServiceHelper(Host.Proxy(protocol), webMethods).InvokeWebMethod(signature);
		}

		[Theory]
		[InlineData(ProtocolType.HttpSoap)]
		[InlineData(ProtocolType.HttpGet)]
		[InlineData(ProtocolType.HttpPost)]
		public void CallsTheMethodWithItsParametersInSignatureOrder(ProtocolType protocol)
		{
			Assert.Equal(5, Convert.ToInt32(Invoke(protocol, Subtract, "a", "System.Int32", "7", "b", "System.Int32", "2")));
		}

		[Fact]
		public void ANewMethodNameDropsTheArgumentsOfACallThatStoppedEarly()
		{
			// "x" cannot become an Int32, so this call stops early and yields null; Greet then
			// succeeds only if what the failed call added is not passed along.
			Assert.Null(Invoke(ProtocolType.HttpSoap, Subtract, "a", "System.Int32", "7", "b", "System.Int32", "x"));
			Assert.Equal("Hello Ann", Invoke(ProtocolType.HttpSoap, Greet, "name", "System.String", "Ann"));
		}

		[Theory]
		[InlineData("Fail(System.String reason)", "Failed: boom")]
		[InlineData("Missing(System.String reason)", "no method Missing")]
		public void AFailedCallReachesTheCallerAsWSConnectorInvocationException(string signature, string cause)
		{
			WSConnectorInvocationException error = Assert.Throws<WSConnectorInvocationException>(delegate { Invoke(ProtocolType.HttpSoap, signature, "reason", "System.String", "boom"); });

			Assert.IsType<WebMethodInvocationException>(error.InnerException);
			Assert.Contains(cause, error.InnerException.ToString());
		}
	}
}
