using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.WebServices.WebServiceConnector
{
	/// <summary>
	/// Shows a failure in the page: its title and message and, with ShowTrace, the full exception
	/// text with stack traces and inner exceptions.
	/// </summary>
	public class ErrorInfoMessage : WebControl
	{
		private Exception _error;

		private string _title;

		private bool _showTrace;

		public string Title
		{
			get { return _title; }
			set { _title = value; }
		}

		public bool ShowTrace
		{
			get { return _showTrace; }
			set { _showTrace = value; }
		}

		public ErrorInfoMessage(Exception error) : base(HtmlTextWriterTag.Div)
		{
			_error = error;
			Style["color"] = "red";
		}

		protected override void RenderContents(HtmlTextWriter writer)
		{
			writer.Write("<b>" + HttpUtility.HtmlEncode(Title) + "</b><br/>" + HttpUtility.HtmlEncode(_error.Message));
			if (ShowTrace)
			{
				writer.Write("<pre>" + HttpUtility.HtmlEncode(_error.ToString()) + "</pre>");
			}
		}
	}
}
