/*
 * Converts a parameter value string to the primitive named by its full type name and uses that
 * conversion to decide whether a parameter's input is usable. Parse returns null instead of
 * throwing, and InputIsValid treats any non-null result as valid.
 */
namespace Telerik.WebServices.WebServiceConnector {
	using System;
	using System.Globalization;

	public class ParameterValueParser {
		public static object Parse(string parameterType, string parameterValue) {
			// strings don't need parsing. return the same string
			if (parameterType == typeof(string).ToString()) {
				return parameterValue;
			}

			// Stays null for any type name not listed below, such as System.Decimal, so
			// InputIsValid rejects such parameters unless the query string value is used.
			object result = null;

			try {
				if (parameterType == typeof(System.Int16).ToString()) {
					result = Int16.Parse(parameterValue);
				}
				else if (parameterType == typeof(System.UInt16).ToString()) {
					result = UInt16.Parse(parameterValue);
				}
				else if (parameterType == typeof(System.Int32).ToString()) {
					result = Int32.Parse(parameterValue);
				}
				else if (parameterType == typeof(System.UInt32).ToString()) {
					result = System.UInt32.Parse(parameterValue);
				}
				else if (parameterType == typeof(System.Int64).ToString()) {
					result = Int64.Parse(parameterValue);
				}
				else if (parameterType == typeof(System.UInt64).ToString()) {
					result = System.UInt64.Parse(parameterValue);
				}
				else if (parameterType == typeof(System.Byte).ToString()) {
					result = Byte.Parse(parameterValue);
				}
				else if (parameterType == typeof(System.SByte).ToString()) {
					result = SByte.Parse(parameterValue);
				}
				else if (parameterType == typeof(System.Char).ToString()) {
					result = Char.Parse(parameterValue);
				}
				else if (parameterType == typeof(System.Boolean).ToString()) {
					result = Boolean.Parse(parameterValue);
				}
				else if (parameterType == typeof(System.Single).ToString()) {
					// Single and Double use the invariant culture, so 1.5 parses with a dot in
					// every locale, while the integer types use the current culture.
					result = Single.Parse(parameterValue, NumberFormatInfo.InvariantInfo);
				}
				else if (parameterType == typeof(System.Double).ToString()) {
					result = Double.Parse(parameterValue, NumberFormatInfo.InvariantInfo);
				}
			}
			catch(Exception) {
				// Format, overflow and null-value failures all end here; for example, System.Byte
				// with 300 overflows and yields null.
				result = null;
			}

			return result;
		}

		public static bool InputIsValid(string parameterType, string parameterValue, bool useQueryStringValue) {
			if (useQueryStringValue) {
				// Query string values are accepted without checking the stored value at all.
				return true;
			}

			if (parameterValue == string.Empty && !useQueryStringValue) {
				// there is no valid input for the parameter
				return false;
			}
			
			object convertedValue = ParameterValueParser.Parse(parameterType, parameterValue);
			if (convertedValue != null) {
				// we could parse the parameter value
				return true;
			}
			else {
				// we could not parse the parameter value
				return false;
			}
		}
	}
}
