/*
 * Checks that OrderedHashtable keeps its order through Add, Insert and RemoveAt, and that
 * CustomSerializer writes a method's parameters and reads them back in the same order.
 */
using System.Collections;
using System.IO;
using System.Xml;
using Telerik.WebServices.Common;
using Telerik.WebServices.WebServiceConnector;
using Xunit;

namespace WebServices.Tests
{
	public class OrderedHashtableTests
	{
		/// <summary>
		/// Enumerating the table yields DictionaryEntry items, so their Key is taken; Keys yields
		/// the keys themselves.
		/// </summary>
		private static string Order(IEnumerable keys)
		{
			string order = "";
			foreach (object key in keys)
			{
				order += key is DictionaryEntry ? ((DictionaryEntry)key).Key : key;
			}
			return order;
		}

		[Fact]
		public void KeepsTheOrderThroughAddInsertAndRemoveAt()
		{
			OrderedHashtable table = new OrderedHashtable();
			table.Add("c", 3);
			table.Add("a", 1);
			// Trace: c,a becomes c,b,a, then x,c,b,a, and RemoveAt(0) drops x again.
			table.Insert(1, "b", 2);
			table.Insert(0, "x", 0);
			table.RemoveAt(0);
			table.Add("zeta", 4);
			table.Add("alpha", 5);
			table.Add("m", 6);

			Assert.Equal("cbazetaalpham", Order(table.Keys));
			Assert.Equal("cbazetaalpham", Order((IEnumerable)table));
			Assert.Equal(2, table["b"]);
		}

		[Fact]
		public void CustomSerializerWritesAndReadsTheParametersInOrder()
		{
			Hashtable webMethods = new Hashtable();
			// z is given before a, so reading back za shows that the written order survived rather
			// than a sorted one.
			webMethods["M(System.Int32 z, System.Int32 a)"] = Host.Parameters("z", "System.Int32", "1", "a", "System.Int32", "2");
			StringWriter text = new StringWriter();
			XmlWriter writer = XmlWriter.Create(text);
			writer.WriteStartElement("settings");
			new CustomSerializer(webMethods).WriteXml(writer);
			writer.WriteEndElement();
			writer.Close();

			CustomSerializer read = new CustomSerializer();
			read.ReadXml(XmlReader.Create(new StringReader(text.ToString())));

			OrderedHashtable parameters = (OrderedHashtable)read.Hashtable["M(System.Int32 z, System.Int32 a)"];
			Assert.Equal("za", Order(parameters.Keys));
			Assert.Equal("2", ((ParameterDetails)parameters["a"]).ParamValue);
		}
	}
}
