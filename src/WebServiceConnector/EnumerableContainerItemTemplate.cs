/*
 * Builds the controls for one repeated item from a URL-decoded markup string by splitting it at
 * placeholder matches. Text between matches becomes literal controls. Placeholders naming an array
 * or DataTable field become literals that hold the placeholder id until data binding swaps in the
 * HTML-encoded field value. All other placeholders go to a TemplateParser that shares the sending
 * parser's proxy, methods, date format and trace setting.
 */
namespace Telerik.WebServices.WebServiceConnector {
	using System;
	using System.Collections;
	using System.Data;
	using System.Text.RegularExpressions;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;

	internal class EnumerableContainerItemTemplate : ITemplate {
		private string containerContents;
		private TemplateParser sender;

		#region RegexHelper
		private RegexHelper _regexHelper;
		public RegexHelper RegexHelper {
			get {
				// Created on first use and then reused for every InstantiateIn call on this
				// template.
				if (_regexHelper == null) {
					_regexHelper = new RegexHelper();
				}

				return _regexHelper;
			}
		}
		#endregion

		public EnumerableContainerItemTemplate(TemplateParser sender, string containerContents) {
			this.containerContents = HttpContext.Current.Server.UrlDecode(containerContents);
			this.sender = sender;
		}

		public void InstantiateIn(Control container) {
			TemplateParser templateParser = new TemplateParser(container, sender.WebServiceProxy, sender.WebMethods, sender.DateTimeFormat);
			templateParser.ShowTrace = sender.ShowTrace;

			MatchCollection matchCollection = RegexHelper.PlaceHolderInContainer.Matches(containerContents);
			// index marks the end of the last consumed match; for example, a match at Index 5 with
			// Length 10 first emits characters 0 to 4 as text, then moves index to 15.
			int index = 0;

			foreach (Match match in matchCollection) {
				if (match.Index > index) {
					container.Controls.Add(new LiteralControl(containerContents.Substring(index, match.Index - index)));
				}

				// Placeholder ids are URL-decoded again, after the whole contents were already
				// decoded in the constructor.
				string placeHolderId = HttpContext.Current.Server.UrlDecode(match.Groups["PlaceHolderId"].Value);

				if (EnumerablePlaceHolder(placeHolderId)) {
					//placeholder within a webservice's enumerable/datatable returntype
					LiteralControl literalControl = new LiteralControl();
					literalControl.Text = placeHolderId;
					literalControl.DataBinding += new EventHandler(enumerablePlaceHolder_DataBinding);
					container.Controls.Add(literalControl);
				}
				else {
					templateParser.ParsePlaceHolder(match.Value);
				}

				index = match.Index + match.Length;
			}

			// We need to add the remaining part of the container contents if any remains.
			if (containerContents.Length > index) {
				container.Controls.Add(new LiteralControl(containerContents.Substring(index, containerContents.Length - index)));
			}
		}

		private void enumerablePlaceHolder_DataBinding(object sender, EventArgs e) {
			LiteralControl placeHolder = (LiteralControl)sender;

			// Only Repeater and DataList items are handled; under any other naming container the
			// literal keeps showing the placeholder id.
			if (placeHolder.NamingContainer is RepeaterItem) {
				RepeaterItem container = (RepeaterItem)placeHolder.NamingContainer;
				// The item's DataItem must be a Hashtable keyed by placeholder id; a missing key or a
				// field holding null gives null, written as nothing.
				object dataItem = ((Hashtable)container.DataItem)[placeHolder.Text];

				if (HyperLinkCleaner.IsHyperLink(dataItem)) {
					CleanUpHyperLink(container, placeHolder);
				}

				placeHolder.Text = HttpUtility.HtmlEncode(Convert.ToString(dataItem));
			}
			else if (placeHolder.NamingContainer is DataListItem) {
				DataListItem container = (DataListItem)placeHolder.NamingContainer;
				object dataItem = ((Hashtable)container.DataItem)[placeHolder.Text];

				if (HyperLinkCleaner.IsHyperLink(dataItem)) {
					CleanUpHyperLink(container, placeHolder);
				}

				placeHolder.Text = HttpUtility.HtmlEncode(Convert.ToString(dataItem));
			}
		}

		private static bool EnumerablePlaceHolder(string placeHolderId) {
			// True when the id contains [] or (DataTable) anywhere in it, not only at the end.
			return (placeHolderId.IndexOf("[]") != -1 || placeHolderId.IndexOf("(DataTable)") != -1);
		}

		private void CleanUpHyperLink(Control container, LiteralControl enumerablePlaceHolder) {
			int index = container.Controls.IndexOf(enumerablePlaceHolder);
			// A placeholder at position 0 has no preceding literal to clean.
			if (index != 0) {
				Control previousToEnumerableControl = container.Controls[index-1];
				if (previousToEnumerableControl is LiteralControl) {
					HyperLinkCleaner.CleanUpHyperLink(previousToEnumerableControl);
				}
			}
		}
	}
}
