/*
 * Loads the example page from the running host and checks its filled placeholders, repeated rows,
 * failure notice and parameter inputs.
 */
using System.Net;
using Xunit;

namespace WebServices.Tests
{
	public class ExamplePageTests
	{
		[Fact]
		public void TheExamplePageShowsTheFilledTemplate()
		{
			// The key is Greet's signature with its space encoded as %20, then an underscore and
			// the parameter name.
			string page = new WebClient().DownloadString(Host.Address + "?Greet(System.String%20name)_name=Ann");

			Assert.Contains("<h1>Hello Ann</h1>", page);
			Assert.Contains("7 - 2 = 5", page);
			Assert.Contains("<a href=\"http://localhost/items/3\">", page);
			Assert.Contains("<td><b>Item 3</b> (2000-01-04)</td>", page);
			Assert.Contains("<tr><td>Item 2</td><td>Owner 2</td></tr>", page);
			Assert.Contains("<tr><td>Row 2</td><td>2000-01-03</td></tr>", page);
			Assert.Contains("Failed: out of stock", page);
			Assert.Contains("ParamLabel_0\">a</span></td><td><input type=\"text\" value=\"7\"", page);
			Assert.Contains("ParamLabel_1\">b</span></td><td><input type=\"text\" value=\"2\"", page);
		}
	}
}
