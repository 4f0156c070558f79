/*
 * Converts a Hashtable that maps method signature strings to OrderedHashtables of ParameterDetails
 * into XML and back through the IXmlSerializable hooks. WriteXml emits one webMethod element per
 * signature, with one parameterInfo child per parameter. ReadXml rebuilds that same shape into the
 * Hashtable property, adding to whatever it already holds.
 */
namespace Telerik.WebServices.WebServiceConnector {
	using System.Xml;
	using System.Xml.Serialization;
	using System.Xml.Schema;
	using System.Collections;
	using Telerik.WebServices.Common;

	public class CustomSerializer : IXmlSerializable {

		private Hashtable hashtable;
		public Hashtable Hashtable {
			get {
				return hashtable;
			}
		}

		public CustomSerializer() : this(new Hashtable()) {
		}

		/// <summary>
		/// Keeps the given table by reference, so entries added by ReadXml appear in the caller's
		/// table.
		/// </summary>
		public CustomSerializer(Hashtable hashtable) {
			this.hashtable = hashtable;
		}

		#region IXmlSerializable Members

		public void WriteXml(System.Xml.XmlWriter writer) {
			writer.WriteStartElement("webMethods");

			foreach(string methodSignature in Hashtable.Keys) {
				// Each value must be an OrderedHashtable whose values are ParameterDetails; any
				// other value type makes these casts throw.
				OrderedHashtable orderedHashtable = (OrderedHashtable)Hashtable[methodSignature];
				writer.WriteStartElement("webMethod");
				writer.WriteAttributeString("signature", methodSignature);

				foreach(string parameterKey in orderedHashtable.Keys) {
					ParameterDetails parameterDetails = (ParameterDetails)orderedHashtable[parameterKey];
					writer.WriteStartElement("parameterInfo");
					writer.WriteAttributeString("name", parameterKey);
					writer.WriteElementString("type", parameterDetails.ParamType);
					writer.WriteElementString("value", parameterDetails.ParamValue);
					// bool.ToString writes True or False, which bool.Parse in ReadXml accepts.
					writer.WriteElementString("useQueryStringValue", parameterDetails.UseQueryStringValue.ToString());
					writer.WriteEndElement();
				}
				writer.WriteEndElement();
			}
			writer.WriteEndElement();
		}

		public void ReadXml(System.Xml.XmlReader reader) {
			XmlDocument xmlDocument = new XmlDocument();
			xmlDocument.Load(reader);

			// Expects the webMethods element as the first child of the loaded root; if the root
			// has no children, the indexer yields null and nothing is read.
			XmlNode nodeWebMethods = xmlDocument.DocumentElement.ChildNodes[0];
			if (nodeWebMethods == null) {
				return;
			}

			foreach(XmlNode webMethodNode in nodeWebMethods.ChildNodes) {
				OrderedHashtable orderedHashtable = new OrderedHashtable();
				foreach(XmlNode parameterInfo in webMethodNode.ChildNodes) {
					string parameterKey = parameterInfo.Attributes.GetNamedItem("name").Value;
					// Fields are read by position, so they must stay in the type, value,
					// useQueryStringValue order that WriteXml uses.
					string paramType = parameterInfo.ChildNodes[0].InnerText;
					string paramValue = parameterInfo.ChildNodes[1].InnerText;
					bool useQueryStringValue = bool.Parse(parameterInfo.ChildNodes[2].InnerText);
					orderedHashtable.Add(parameterKey, new ParameterDetails(paramType, paramValue, useQueryStringValue));
				}
				string methodSignature = webMethodNode.Attributes.GetNamedItem("signature").Value;
				// Hashtable.Add throws on a signature that is already present.
				Hashtable.Add(methodSignature, orderedHashtable);
			}
		}

		public XmlSchema GetSchema() {
			return null;
		}

		#endregion
	}
}
