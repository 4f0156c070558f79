using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Net;
using System.Reflection;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using Microsoft.CSharp;

namespace Telerik.WebServices.DynamicProxy
{
	/// <summary>
	/// Client for the service that a WSDL describes: the proxy class is imported for the chosen
	/// protocol and compiled in memory once, then each call names a method and adds its arguments
	/// in order.
	/// </summary>
	public class WebServiceDynamicProxy
	{
		private object _proxy;

		private string _methodName;

		private ArrayList _parameters = new ArrayList();

		/// <summary>
		/// Setting the name begins a new call: arguments added for an earlier one are dropped.
		/// </summary>
		public string MethodName
		{
			get { return _methodName; }
			set
			{
				_methodName = value;
				_parameters.Clear();
			}
		}

		public WebServiceDynamicProxy(string wsdlUrl, ProtocolType protocol)
		{
			ServiceDescription serviceDescription;
			using (Stream wsdl = new WebClient().OpenRead(wsdlUrl))
			{
				serviceDescription = ServiceDescription.Read(wsdl);
			}

			ServiceDescriptionImporter importer = new ServiceDescriptionImporter();
			importer.ProtocolName = GetProtocolName(protocol);
			importer.AddServiceDescription(serviceDescription, null, null);
			CodeNamespace codeNamespace = new CodeNamespace();
			CodeCompileUnit compileUnit = new CodeCompileUnit();
			compileUnit.Namespaces.Add(codeNamespace);
			importer.Import(codeNamespace, compileUnit);

			CompilerParameters parameters = new CompilerParameters(new string[] {"System.dll", "System.Xml.dll", "System.Data.dll", "System.Web.Services.dll"});
			parameters.GenerateInMemory = true;
			CompilerResults results = new CSharpCodeProvider().CompileAssemblyFromDom(parameters, compileUnit);
			if (results.Errors.HasErrors)
			{
				throw new WebMethodInvocationException("The proxy for " + wsdlUrl + " does not compile: " + results.Errors[0]);
			}

			foreach (Type type in results.CompiledAssembly.GetTypes())
			{
				if (type.IsSubclassOf(typeof(WebClientProtocol)))
				{
					_proxy = Activator.CreateInstance(type);
				}
			}
			if (_proxy == null)
			{
				throw new WebMethodInvocationException("The service at " + wsdlUrl + " offers no " + importer.ProtocolName + " binding.");
			}
		}

		public void AddWebMethodParameter(object parameter)
		{
			_parameters.Add(parameter);
		}

		/// <summary>
		/// Calls MethodName with the added arguments, each converted to its parameter's type
		/// (HttpGet and HttpPost proxies take strings).
		/// </summary>
		public object InvokeWebMethodCall()
		{
			MethodInfo method = _proxy.GetType().GetMethod(MethodName);
			if (method == null)
			{
				throw new WebMethodInvocationException("The service has no method " + MethodName + ".");
			}
			try
			{
				ParameterInfo[] parameterInfos = method.GetParameters();
				object[] arguments = new object[_parameters.Count];
				for (int i = 0; i < arguments.Length; i++)
				{
					arguments[i] = Convert.ChangeType(_parameters[i], parameterInfos[i].ParameterType, CultureInfo.InvariantCulture);
				}
				return method.Invoke(_proxy, arguments);
			}
			catch (TargetInvocationException invocationException)
			{
				throw new WebMethodInvocationException(invocationException.InnerException.Message, invocationException.InnerException);
			}
			catch (Exception error)
			{
				throw new WebMethodInvocationException(error.Message, error);
			}
		}

		private static string GetProtocolName(ProtocolType protocol)
		{
			if (protocol == ProtocolType.HttpSoap)
			{
				return "Soap";
			}
			return protocol.ToString();
		}
	}
}
