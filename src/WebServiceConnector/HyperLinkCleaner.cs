namespace Telerik.WebServices.WebServiceConnector {
	using System;
	using System.Web;
	using System.Web.UI;

	internal class HyperLinkCleaner {
		public static string ApplicationPath {
			get {
				return HttpContext.Current.Request.ApplicationPath;
			}
		}

		/// <summary>
		/// Strips a trailing application path from a literal ending in an href or src attribute, so
		/// an absolute value written after it is not preceded by that path.
		/// </summary>
		public static void CleanUpHyperLink(Control control) {
			LiteralControl hyperlinkStartLiteral = (LiteralControl)control;
			string cleanedUp = hyperlinkStartLiteral.Text;

			// The value displayed in a HyperLink starts with application path.
			// We need to get rid of that part because we already have it added.
			if (cleanedUp.EndsWith(string.Format("href=\"{0}", ApplicationPath))
				|| cleanedUp.EndsWith(string.Format("src=\"{0}", ApplicationPath))) {
					// LastIndexOf targets the path at the very end, which the EndsWith check has
					// just confirmed.
					cleanedUp = cleanedUp.Remove(cleanedUp.LastIndexOf(ApplicationPath), ApplicationPath.Length);
					hyperlinkStartLiteral.Text = cleanedUp;
				}
		}

		public static bool IsHyperLink(object value) {
			return value is string && ((string)value).StartsWith("http://");
		}
	}
}
