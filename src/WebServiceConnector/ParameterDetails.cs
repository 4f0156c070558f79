/*
 * Holds one web method parameter's type name, its entered value and whether the value comes from
 * the query string; the fields are set only by the constructors, and the parameterless one gives
 * empty strings and false.
 */
namespace Telerik.WebServices.WebServiceConnector {
	using System;
	
	[Serializable]
	public class ParameterDetails {
		private string _paramType;
		private string _paramValue;
		private bool _useQueryStringValue;

		public ParameterDetails() : this(string.Empty, string.Empty, false){
		}

		public ParameterDetails(string paramType, string paramValue, bool useQueryStringValue) {
			_paramType = paramType;
			_paramValue = paramValue;
			_useQueryStringValue = useQueryStringValue;
		}

		public string ParamValue {
			get {
				return _paramValue;
			}
		}

		public string ParamType {
			get {
				return _paramType;
			}
		}

		public bool UseQueryStringValue {
			get{
				return _useQueryStringValue;
			}
		}
	}
}
