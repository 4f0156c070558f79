using System;
using System.Collections;
using System.IO;
using System.Web;
using System.Web.Hosting;
using Telerik.WebServices.Common;
using Telerik.WebServices.DynamicProxy;
using Telerik.WebServices.WebServiceConnector;

namespace WebServices.Tests
{
	/// <summary>
	/// The stand-in service that ./serve starts, on the port of SERVE_PORT (8089 when unset).
	/// </summary>
	public static class Host
	{
		public static readonly string Address = "http://127.0.0.1:" + (Environment.GetEnvironmentVariable("SERVE_PORT") ?? "8089") + "/";

		public static readonly string Wsdl = Address + "service/Service.asmx?wsdl";

		private static Hashtable proxies = new Hashtable();

		public static WebServiceDynamicProxy Proxy(ProtocolType protocol)
		{
			if (!proxies.Contains(protocol))
			{
				proxies[protocol] = new WebServiceDynamicProxy(Wsdl, protocol);
			}
			return (WebServiceDynamicProxy)proxies[protocol];
		}

		/// <summary>
		/// A request for x.aspx with the query string, as the current context.
		/// </summary>
		public static void Request(string query)
		{
			// A host sets the application's virtual path; without it, Mono cannot map the web
			// configuration that SOAP calls read inside a request.
			AppDomain.CurrentDomain.SetData(".appVPath", "/");
			HttpContext.Current = new HttpContext(new WorkerRequest(query));
		}

		private class WorkerRequest : SimpleWorkerRequest
		{
			public WorkerRequest(string query) : base("/", Path.GetTempPath(), "x.aspx", query, new StringWriter())
			{
			}

			public override string MapPath(string path)
			{
				return Path.GetTempPath();
			}
		}

		/// <summary>
		/// One entry per "name", "type", "value" triple, with useQueryStringValue off.
		/// </summary>
		public static OrderedHashtable Parameters(params string[] details)
		{
			OrderedHashtable parameters = new OrderedHashtable();
			for (int i = 0; i < details.Length; i += 3)
			{
				parameters.Add(details[i], new ParameterDetails(details[i + 1], details[i + 2], false));
			}
			return parameters;
		}
	}
}
