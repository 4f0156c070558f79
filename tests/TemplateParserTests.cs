/*
 * Runs TemplateParser over small templates against the host's service through the SOAP proxy and
 * compares what the resulting controls render. The cases cover plain and URL-encoded placeholders,
 * nested spans, span and table-row containers that repeat per item, DataTable columns, and the
 * notices a failing placeholder leaves; only the template, date format and ShowTrace change
 * between them.
 */
using System.Collections;
using System.IO;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.WebServices.Common;
using Telerik.WebServices.DynamicProxy;
using Telerik.WebServices.WebServiceConnector;
using Xunit;
using TemplateParser = Telerik.WebServices.WebServiceConnector.TemplateParser;

namespace WebServices.Tests
{
	public class TemplateParserTests
	{
		/// <summary>
		/// Parses the template against the service, for a request whose query string gives
		/// Greet's name, and renders the result; a DataList, which renders only in a host, is
		/// written as its items' text in brackets.
		/// </summary>
		private static string Parse(string template, string dateTimeFormat, bool showTrace)
		{
			// Greet's entry has useQueryStringValue on and an empty value, so the Ann it returns
			// can only come from this query key, which is the signature, an underscore and the
			// parameter name.
			Host.Request("Greet(System.String name)_name=Ann");
			Hashtable webMethods = new Hashtable();
			OrderedHashtable greetParameters = new OrderedHashtable();
			greetParameters.Add("name", new ParameterDetails("System.String", "", true));
			webMethods["Greet(System.String name)"] = greetParameters;
			webMethods["GetItem(System.Int32 id)"] = Host.Parameters("id", "System.Int32", "3");
			webMethods["GetItems(System.Int32 count)"] = Host.Parameters("count", "System.Int32", "2");
			webMethods["GetReport(System.Int32 count)"] = Host.Parameters("count", "System.Int32", "2");
			webMethods["GetOrder(System.Int32 id)"] = Host.Parameters("id", "System.Int32", "2");
			// The angle brackets in this reason let the ShowTrace case check that the service's
			// message is HTML-encoded.
			webMethods["Fail(System.String reason)"] = Host.Parameters("reason", "System.String", "<boom>");

			PlaceHolder container = new PlaceHolder();
			TemplateParser parser = new TemplateParser(container, Host.Proxy(ProtocolType.HttpSoap), webMethods, dateTimeFormat,
				new EnumerableContainerAppearance(RepeatDirection.Vertical, 1));
			parser.ShowTrace = showTrace;
			parser.ParseGenericTemplate(template);

			StringWriter output = new StringWriter();
			HtmlTextWriter writer = new HtmlTextWriter(output);
			foreach (Control control in container.Controls)
			{
				if (control is DataList)
				{
					foreach (DataListItem item in ((DataList)control).Items)
					{
						writer.Write("[");
						foreach (Control itemControl in item.Controls)
						{
							itemControl.RenderControl(writer);
						}
						writer.Write("]");
					}
				}
				else
				{
					control.RenderControl(writer);
				}
			}
			return output.ToString();
		}

		/// <summary>
		/// The %28, %20 and %29 form of an id matches like the plain one, the style's braces hold
		/// no parenthesis so they stay as text, the slash before a Link placeholder does not reach
		/// the output, and Owner.Email renders as nothing.
		/// </summary>
		[Theory]
		[InlineData("Hi {Greet(System.String name)}!", "Hi Hello Ann!")]
		[InlineData("<span style=\"color:red\">Say: {Greet%28System.String%20name%29} now</span>", "<span style=\"color:red\">Say: Hello Ann now</span>")]
		[InlineData("<span><b>x</b>{Greet(System.String name)} and <span>{GetItem(System.Int32 id).Owner.Name} {GetItem(System.Int32 id).Created}</span></span>",
			"<span><b>x</b>Hello Ann and <span>Owner 3 2000-01-04</span></span>")]
		[InlineData("<a href=\"/{GetItem(System.Int32 id).Link}\">", "<a href=\"http://localhost/items/3\">")]
		[InlineData("<style>a{color:red}</style><span></span>", "<style>a{color:red}</style><span></span>")]
		[InlineData("{GetItem(System.Int32 id).Link}<b>{GetItem(System.Int32 id).Owner.Email}</b>", "http://localhost/items/3<b></b>")]
		public void FillsPlaceHoldersAndKeepsTheMarkupAroundThem(string template, string expected)
		{
			Assert.Equal(expected, Parse(template, "yyyy-MM-dd", false));
		}

		/// <summary>
		/// The container span drops its id and the dotted border but keeps its other styles, each
		/// of the two items gets its own bracketed copy with non-array placeholders filled too, and
		/// an inner container leaves only its items inside the outer span.
		/// </summary>
		[Theory]
		[InlineData("<p><span id=\"EnumerableContainer\" style=\"border: 1px dotted black;color:blue\">{GetItems(System.Int32 count)[].Name}: {Greet(System.String name)}</span></p>",
			"<p><span style=\"color:blue\">[Item 1: Hello Ann][Item 2: Hello Ann]</span></p>")]
		[InlineData("<span class=\"k\"><span id=\"EnumerableContainer\">{GetItems(System.Int32 count)[].Owner.Name}</span></span>",
			"<span class=\"k\">[Owner 1][Owner 2]</span>")]
		public void AnEnumerableContainerRepeatsItsContentsForEachItem(string template, string expected)
		{
			Assert.Equal(expected, Parse(template, "yyyy-MM-dd", false));
		}

		[Theory]
		[InlineData("{GetReport(System.Int32 count)(DataTable)Rows.Name}|{GetReport(System.Int32 count)(DataTable)Rows.Created}", "Row 1|02.01.2000", "Row 2|03.01.2000")]
		[InlineData("{GetOrder(System.Int32 id).Lines[].Name}|<a href=\"/{GetOrder(System.Int32 id).Lines[].Link}\">", "Item 1|<a href=\"http://localhost/items/1\">", "Item 2|<a href=\"http://localhost/items/2\">")]
		[InlineData("{GetOrder(System.Int32 id).Data(DataTable)Rows.Name}", "Row 1", "Row 2")]
		[InlineData("{GetItems(System.Int32 count)[].Owner.Email}|", "|", "|")]
		public void ATableContainerRepeatsItsRowForEachItem(string cells, string first, string second)
		{
			// The header row stays once, and the row marked TableRowContainer loses its id and
			// appears once per item, two in every case; DataTable dates use the dd.MM.yyyy format
			// passed to Parse.
			string template = "<table><tr><th>h</th></tr><tr class=\"r\" id=\"TableRowContainer\"><td>" + cells + "</td></tr></table>";

			Assert.Equal("<table><tr><th>h</th></tr><tr class=\"r\"><td>" + first + "</td></tr><tr class=\"r\"><td>" + second + "</td></tr></table>",
				Parse(template, "dd.MM.yyyy", false));
		}

		/// <summary>
		/// % alone is not a valid date format, so formatting Created fails; a whole array or an
		/// array part outside a container is refused, a missing field inside a container gets that
		/// same notice, and a service failure is named by its signature.
		/// </summary>
		[Theory]
		[InlineData("{GetItems(System.Int32 count)}", "parsing the template!</b><br/>You cannot use enumerable WebMethod return types like arrays")]
		[InlineData("{GetItems(System.Int32 count)[].Name}", "parsing the template!</b><br/>You cannot use enumerable WebMethod return parts")]
		[InlineData("{Fail(System.String reason)}", "calling the service!</b><br/>Exception has been thrown by the target of an invocation: Fail(System.String reason)")]
		[InlineData("{GetItem(System.Int32 id).Created}", "Invalid DateTime format!")]
		[InlineData("<table><tr id=\"TableRowContainer\"><td>{GetItems(System.Int32 count)[].Missing}</td></tr></table>", "parsing the template!</b><br/>You cannot use enumerable WebMethod return parts")]
		[InlineData("<span id=\"EnumerableContainer\">{GetItems(System.Int32 count)[].Missing}</span>", "parsing the template!</b><br/>You cannot use enumerable WebMethod return parts")]
		public void AFailedPlaceHolderShowsANotice(string template, string notice)
		{
			Assert.Contains(notice, Parse(template, "%", false));
		}

		[Fact]
		public void TheNoticeShowsTheServicesOwnErrorEncodedOnlyWithShowTrace()
		{
			// With ShowTrace the notice holds the service's own message, encoded; without it the
			// reason appears nowhere in the output.
			Assert.Contains("Failed: &lt;boom&gt;", Parse("{Fail(System.String reason)}", "d", true));
			Assert.DoesNotContain("boom", Parse("{Fail(System.String reason)}", "d", false));
		}
	}
}
