/*
 * Builds ASP.NET controls from a template string and appends them, in document order, to a
 * container control. ParseGenericTemplate splits the template at regex matches and sends each
 * match to a table-container, enumerable-container or standalone-placeholder parser, recursing
 * into inner HTML. Text outside the matches becomes LiteralControls. A placeholder id holds a
 * web-method signature (up to the first ')') and a dot-separated field path that is walked by
 * reflection over the call result, and DateTime values are formatted with DateTimeFormat.
 * Containers become a Repeater or DataList, bound at once to rows made from an array or DataSet
 * result. Invocation and parsing exceptions are caught and shown as error-info controls where the
 * output would have gone.
 */
using System;
using System.Collections;
using System.Data;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml;

using Telerik.WebServices.Common;
using Telerik.WebServices.DynamicProxy;

namespace Telerik.WebServices.WebServiceConnector
{
	public class TemplateParser
	{
		#region Data Members

		/// <summary>
		/// Every parse method appends to this control's Controls collection, so output order
		/// follows the order of the calls.
		/// </summary>
		private Control _templateContainer;

		/// <summary>
		/// Keyed by web-method signature; WebServiceHelper reads each entry as an OrderedHashtable
		/// of parameter details.
		/// </summary>
		private Hashtable _webMethods;

		private WebServiceDynamicProxy _webServiceProxy;

		private RegexHelper _regexHelper;

		/// <summary>
		/// Passed to DateTime.ToString; a FormatException makes the value become
		/// InvalidDateTimeFormatMessage instead.
		/// </summary>
		private string _dateTimeFormat;

		/// <summary>
		/// Only the five-argument constructor assigns this; SetUpEnumerableContainerAppearance
		/// reads it whenever an enumerable container is built.
		/// </summary>
		private EnumerableContainerAppearance _enumerableContainerAppearance;

		private bool _showTrace;

		/// <summary>
		/// Markup written into the page as a value; ParsePlaceHolder compares output text against
		/// it to skip HTML-encoding for exactly this string.
		/// </summary>
		private const string InvalidDateTimeFormatMessage = "<span style='font:normal 8pt MS Sans Serif;color:red;font-weight:bold;'>Invalid DateTime format!</span>";

		#endregion

		public Control TemplateContainer
		{
			get { return _templateContainer; }
			set { _templateContainer = value; }
		}

		public Hashtable WebMethods
		{
			get { return _webMethods; }
		}

		public WebServiceDynamicProxy WebServiceProxy
		{
			get { return _webServiceProxy; }
		}

		public RegexHelper RegexHelper
		{
			get
			{
				// Created on first access and reused for the parser's lifetime.
				if (_regexHelper == null)
				{
					_regexHelper = new RegexHelper();
				}
				return _regexHelper;
			}
		}

		public string DateTimeFormat
		{
			get { return _dateTimeFormat; }
		}

		public EnumerableContainerAppearance EnumerableContainerAppearance
		{
			get { return _enumerableContainerAppearance; }
		}

		public bool ShowTrace
		{
			get { return _showTrace; }
			set { _showTrace = value; }
		}

		public TemplateParser(Control templateContainer, WebServiceDynamicProxy webServiceProxy, Hashtable webMethodDetails,
			string dateTimeFormat, EnumerableContainerAppearance containerAppearance)
		{
			_templateContainer = templateContainer;
			_webServiceProxy = webServiceProxy;
			_webMethods = webMethodDetails;
			_dateTimeFormat = dateTimeFormat;
			_enumerableContainerAppearance = containerAppearance;
		}

		public TemplateParser(Control templateContainer, WebServiceDynamicProxy webServiceProxy, Hashtable webMethodDetails,
			string dateTimeFormat)
		{
			_templateContainer = templateContainer;
			_webServiceProxy = webServiceProxy;
			_webMethods = webMethodDetails;
			_dateTimeFormat = dateTimeFormat;			
		}

		public void ParseGenericTemplate(string templateContents)
		{
			// Each match is handled in order, and lastMatchFinished marks the end of the previous
			// match so that the text between matches is kept.
			MatchCollection templateMatch = RegexHelper.GenericTemplate.Matches(templateContents);

			int lastMatchFinished = 0;

			foreach (Match templateMatched in templateMatch)
			{
				// Example: with lastMatchFinished 0 and a match at Index 5, Length 10, characters
				// 0 to 4 become a literal and lastMatchFinished becomes 15.
				if (templateMatched.Index > lastMatchFinished)
				{
					string plainText = templateContents.Substring(lastMatchFinished, templateMatched.Index - lastMatchFinished);
					TemplateContainer.Controls.Add(new LiteralControl(plainText));
				}
				// The order of these tests matters, because a match is handled by the first
				// pattern that fits; a match that fits none and has an empty group 2 produces no
				// output.
				if (RegexHelper.TableContainer.IsMatch(templateMatched.Value))
				{
					ParseTableContainerTemplate(templateMatched.Value);
				}
				else if(RegexHelper.EnumerableContainer.IsMatch(templateMatched.Value))
				{
					ParseEnumerableContainerTemplate(templateMatched.Value);
				}
				else if (RegexHelper.PlaceHolderStandAlone.IsMatch(templateMatched.Value))
				{
					ParsePlaceHolder(templateMatched.Value);
				}
				else if (TemplateHasInnerHtml(templateMatched))
				{
					// Writes the wrapper markup from the start of the match up to where group 2
					// (the inner HTML) begins, parses the inner HTML recursively, then always
					// closes with "</span>".
					TemplateContainer.Controls.Add(new LiteralControl(templateContents.Substring(templateMatched.Index, 
						templateMatched.Groups[2].Index - templateMatched.Index)));

					ParseGenericTemplate(templateMatched.Groups[2].Value);
					
					TemplateContainer.Controls.Add(new LiteralControl("</span>"));
				}
				lastMatchFinished = templateMatched.Index + templateMatched.Length;
			}

			// With no matches the loop added nothing, so the whole template becomes a single
			// literal.
			if (templateMatch.Count == 0)
			{
				TemplateContainer.Controls.Add(new LiteralControl(templateContents));
				return;
			}

			// Emits any text after the last match.
			if (templateContents.Length > lastMatchFinished)
			{
				TemplateContainer.Controls.Add(new LiteralControl(templateContents.Substring(lastMatchFinished, 
					templateContents.Length - lastMatchFinished)));
			}
		}

		public void ParsePlaceHolder(string placeHolderTemplate)
		{
			// The match may begin after the start of placeholderTemplate, and that leading text is
			// written first so it keeps its place.
			Match placeHolder = RegexHelper.PlaceHolderStandAlone.Match(placeHolderTemplate);
			if (placeHolder.Index > 0)
			{
				TemplateContainer.Controls.Add(new LiteralControl(placeHolderTemplate.Substring(0, placeHolder.Index)));
			}
			// The id is URL-decoded before use, so the signature and field path are read from the
			// decoded text.
			string placeHolderId = HttpContext.Current.Server.UrlDecode(placeHolder.Groups["PlaceHolderId"].Value);
			string webMethodSignature = GetMethodSignatureFromId(placeHolderId);

			// A new helper and a new web service call are made for each placeholder, so two
			// placeholders on the same method call it twice.
			WebServiceHelper webMethodInvoker = new WebServiceHelper(WebServiceProxy, WebMethods);
			object wsMethodResult = null;
			try
			{
				wsMethodResult = webMethodInvoker.InvokeWebMethod(webMethodSignature);
			}
			catch (WSConnectorInvocationException wsInvocationException) 
			{
				Control error = GetErrorInfoControl(wsInvocationException, "An error has occured while calling the service!");
				TemplateContainer.Controls.Add(error);
				return;
			}
			// A null result, which WebServiceHelper returns when a parameter value fails to parse,
			// writes nothing, and the text after the placeholder is dropped as well.
			if (wsMethodResult == null) return;

			object placeHolderValue = null;
			try 
			{
				placeHolderValue = ExtractActualPlaceHolderValue(placeHolderId, wsMethodResult);
				// A field holding null, such as an unset string member, shows nothing.
				if (placeHolderValue == null) return;

				// An array value would print only its type name, so an array here is reported as a
				// parsing error.
				if (placeHolderValue.GetType().IsArray)
				{
					throw new WSConnectorParsingException("You cannot use enumerable WebMethod return types like arrays outside enumerable / table container.");
				}
			} 
			catch (WSConnectorParsingException error) 
			{
				Control errorInfoMessage = GetErrorInfoControl(error, "An error has occured while parsing the template!");
				TemplateContainer.Controls.Add(errorInfoMessage);
				return;
			}            
			// The Count check keeps the index Count-1 from being read on an empty collection.
			if (HyperLinkCleaner.IsHyperLink(placeHolderValue) && TemplateContainer.Controls.Count > 0)
			{
				// Runs after the error checks, so the last control, if any, is the literal written
				// just before this value.
				Control lastAdded = TemplateContainer.Controls[TemplateContainer.Controls.Count-1];
				if (lastAdded is LiteralControl)
				{
					HyperLinkCleaner.CleanUpHyperLink(lastAdded);
				}
			}
			string placeHolderText = placeHolderValue.ToString();
			// Only the exact InvalidDateTimeFormatMessage markup is written raw; every other value
			// is HTML-encoded.
			if (placeHolderText != InvalidDateTimeFormatMessage)
			{
				placeHolderText = HttpUtility.HtmlEncode(placeHolderText);
			}
			TemplateContainer.Controls.Add(new LiteralControl(placeHolderText));

			// Example: a match at Index 3 with Length 20 in a 30-character string leaves
			// characters 23 to 29 to be written after the value.
			if (placeHolderTemplate.Length > placeHolder.Index + placeHolder.Length)
			{
				TemplateContainer.Controls.Add(new LiteralControl(placeHolderTemplate.Substring(placeHolder.Index + placeHolder.Length,
					placeHolderTemplate.Length - (placeHolder.Index + placeHolder.Length))));
			}
		}        

		private void ParseEnumerableContainerTemplate(string containerTemplate) 
		{
			// The template is URL-decoded before matching, so the regex groups and the XML parsed
			// later see the decoded markup.
			Match enumContainerMatch = RegexHelper.EnumerableContainer.Match(HttpContext.Current.Server.UrlDecode(containerTemplate));
			
			StringBuilder htmlContainerTag = GetContainerStyle(enumContainerMatch.Value);
			// When no attributes remain, the bare "<span>" is not written, and the closing tag at
			// the end is skipped to match.
			if (htmlContainerTag.ToString() != "<span>")
			{
				TemplateContainer.Controls.Add(new LiteralControl(htmlContainerTag.ToString()));
			}

			string containerContents = enumContainerMatch.Groups["ContainerContents"].Value;

			DataList enumerableContainer = null;
			try
			{
				enumerableContainer = SetUpEnumerableContainer(containerContents);
			}
			catch (WSConnectorInvocationException wsInvocationException) 
			{
				Control error = GetErrorInfoControl(wsInvocationException, "An error has occured while calling the service!");
				TemplateContainer.Controls.Add(error);
				return;
			}
			catch (WSConnectorParsingException parsingException)
			{
				Control error = GetErrorInfoControl(parsingException, "An error has occured while parsing the template!");
				TemplateContainer.Controls.Add(error);
				return;
			}

			TemplateContainer.Controls.Add(enumerableContainer);
			if (htmlContainerTag.ToString() != "<span>")
			{
				TemplateContainer.Controls.Add(new LiteralControl("</span>"));
			}
		}
		
		/// <summary>
		/// Parses the match as XML, removes the dotted-border declarations from its style, drops
		/// the style if nothing is left, then copies every attribute except id into a new span tag.
		/// Example: an element with only an id and style "border: 1px dotted black;" gives
		/// "&lt;span&gt;".
		/// </summary>
		private StringBuilder GetContainerStyle(string containerTemplate)
		{
			XmlElement enumContainer = GetEnumerableContainerElement(containerTemplate);
			string styleAttribute = enumContainer.GetAttribute("style");
			CleanUpStyleAttribute(ref styleAttribute);
			if (styleAttribute.Trim() == string.Empty)
			{
				enumContainer.RemoveAttribute("style");
			}
			else 
			{
				enumContainer.SetAttribute("style", styleAttribute);
			}

			StringBuilder htmlContainerTag = new StringBuilder("<span");
			foreach(XmlAttribute attribute in enumContainer.Attributes)
			{
				if (attribute.Name == "id") continue;
				htmlContainerTag.Append(" " + attribute.OuterXml);
			}
			htmlContainerTag.Append(">"); 
			return htmlContainerTag;
		}

		private void ParseTableContainerTemplate(string containerTemplate)
		{
			// TableStart and TableEnd are written as they are, around the Repeater that produces
			// the rows.
			Match tableContainerMatch = RegexHelper.TableContainer.Match(HttpContext.Current.Server.UrlDecode(containerTemplate));

			TemplateContainer.Controls.Add(new LiteralControl(tableContainerMatch.Groups["TableStart"].Value));
			string tableRowContainer = tableContainerMatch.Groups["TableRowContainer"].Value;
			// Removes only this exact substring, so an id written with other spacing or quotes
			// stays in every generated row.
			tableRowContainer = tableRowContainer.Replace(" id=\"TableRowContainer\"", "");
			Repeater tableContainer = null;
			try 
			{
				tableContainer = SetUpTableContainer(tableRowContainer);
			}
			catch (WSConnectorInvocationException wsInvocationException) 
			{
				Control error = GetErrorInfoControl(wsInvocationException, "An error has occured while calling the service!");
				TemplateContainer.Controls.Add(error);
				return;
			}
			catch (WSConnectorParsingException parsingException)
			{
				Control error = GetErrorInfoControl(parsingException, "An error has occured while parsing the template!");
				TemplateContainer.Controls.Add(error);
				return;
			}

			TemplateContainer.Controls.Add(tableContainer);
			TemplateContainer.Controls.Add(new LiteralControl(tableContainerMatch.Groups["TableEnd"].Value));
		}

		/// <summary>
		/// DataBind runs here, so the web service is called while the template is parsed, and its
		/// exceptions reach the caller's catch blocks.
		/// </summary>
		private DataList SetUpEnumerableContainer(string containerContents)
		{
			DataList enumerableContainer = new DataList();

			SetUpEnumerableContainerAppearance(enumerableContainer);

			EnumerableContainerItemTemplate itemTemplate = new EnumerableContainerItemTemplate(this, containerContents);
			enumerableContainer.ItemTemplate = itemTemplate;
			ArrayList enumerablePlaceHolderIdList = GetEnumerablePlaceHolderIdList(containerContents);
			enumerableContainer.DataSource = SetUpContainerDataSource(enumerablePlaceHolderIdList);
			enumerableContainer.DataBind();
			
			return enumerableContainer;
		}		

		/// <summary>
		/// Same as SetUpEnumerableContainer but with a Repeater, so no appearance settings are
		/// applied.
		/// </summary>
		private Repeater SetUpTableContainer(string tableRowTemplate)
		{
			Repeater tableContainer = new Repeater();

			EnumerableContainerItemTemplate itemTemplate = new EnumerableContainerItemTemplate(this, tableRowTemplate);
			tableContainer.ItemTemplate = itemTemplate;			
			ArrayList enumerablePlaceHolderIdList = GetEnumerablePlaceHolderIdList(tableRowTemplate);
			tableContainer.DataSource = SetUpContainerDataSource(enumerablePlaceHolderIdList);
			tableContainer.DataBind();

			return tableContainer;
		}

		/// <summary>
		/// The web-method signature and the array or DataSet path come only from the first
		/// enumerable id; the other ids add only their item path or column name. An empty id list
		/// or a null result gives an empty data source, and with an empty id list no call is made.
		/// </summary>
		private ArrayList SetUpContainerDataSource(ArrayList enumerablePlaceHolderIdList)
		{
			ArrayList dataSource = new ArrayList();
			if (enumerablePlaceHolderIdList.Count == 0)
			{
				return dataSource;
			}
			string webMethodSignature = GetMethodSignatureFromId((string)enumerablePlaceHolderIdList[0]);
			WebServiceHelper webMethodInvoker = new WebServiceHelper(WebServiceProxy, WebMethods);
			object wsMethodResult = webMethodInvoker.InvokeWebMethod(webMethodSignature);

			//Invoke the Web Service Method and bind the result to the DataSource
			if (wsMethodResult is Array)
			{
				dataSource = PopulateDataSource((Array)wsMethodResult, enumerablePlaceHolderIdList);
			}
			else if (wsMethodResult is DataSet)
			{
				dataSource = PopulateDataSource((DataSet)wsMethodResult, enumerablePlaceHolderIdList);
			}
			else if (wsMethodResult != null)
			{
				// These getters return an empty string when their regex does not match, so an
				// empty DataSet path sends the result down the array path.
				string dataSetPath = GetDataSetPathFromId((string)enumerablePlaceHolderIdList[0]);
				if(dataSetPath != string.Empty) 
				{				
					DataSet dataSet = (DataSet)ExtractActualPlaceHolderValue(dataSetPath, wsMethodResult);
					dataSource = PopulateDataSource(dataSet, enumerablePlaceHolderIdList);
				}
				else 
				{
					string arrayPath = GetArrayPathFromId((string)enumerablePlaceHolderIdList[0]);
					Array wsMethodResultArray = (Array)ExtractActualPlaceHolderValue(arrayPath, wsMethodResult);
					dataSource = PopulateDataSource(wsMethodResultArray, enumerablePlaceHolderIdList);
				}
			}
			return dataSource;
		}
		
		/// <summary>
		/// Each array element becomes one Hashtable row keyed by full placeholder id. Example: 3
		/// elements and 2 placeholders give 3 rows of 2 entries.
		/// </summary>
		private ArrayList PopulateDataSource(Array webMethodResult, ArrayList enumerablePlaceHolderIdList)
		{
			ArrayList dataSource = new ArrayList();

			foreach(object resultArrayItem in webMethodResult)
			{
				Hashtable dataRow = new Hashtable();
				foreach(string placeHolderId in enumerablePlaceHolderIdList)
				{
					string arrayItemPath = GetArrayItemPathFromId(placeHolderId);
					object placeHolderValue = ExtractActualPlaceHolderValue(arrayItemPath, resultArrayItem);
					dataRow[placeHolderId] = placeHolderValue;
				}
				dataSource.Add(dataRow);
			}

			return dataSource;
		}

		private ArrayList PopulateDataSource(DataSet dataSet, ArrayList enumerablePlaceHolderIdList)
		{
			ArrayList dataSource = new ArrayList();

			// The table name is taken from the first id, and every placeholder reads its column
			// from that same table.
			string tableName = GetTableNameFromId((string)enumerablePlaceHolderIdList[0]);
			DataTable dataTable = dataSet.Tables[tableName];

			foreach(DataRow dataRow in dataTable.Rows)
			{
				Hashtable dataItem = new Hashtable();
				foreach(string placeHolderId in enumerablePlaceHolderIdList)
				{
					string columnName = GetColumnNameFromId(placeHolderId);
					// DateTime cells are formatted here, because ExtractActualPlaceHolderValue is
					// not used on DataSet rows.
					if (dataRow[columnName] is DateTime)
					{
						DateTime columnValue = (DateTime)dataRow[columnName];
						try 
						{
							dataItem[placeHolderId] = columnValue.ToString(DateTimeFormat);
						}
						catch (FormatException)
						{
							dataItem[placeHolderId] = InvalidDateTimeFormatMessage;
						}
						continue;
					}
					// Other cell values, including DBNull, are stored as they are.
					dataItem[placeHolderId] = dataRow[columnName];
				}
				dataSource.Add(dataItem);
			}

			return dataSource;
		}

		/// <summary>
		/// Splits the id on '.', and each step with a non-empty FieldName group moves to that
		/// public field of the current object by reflection; other steps are skipped. A missing
		/// field or a null value partway through raises NullReferenceException, which is rethrown
		/// as a parsing error.
		/// </summary>
		private object ExtractActualPlaceHolderValue(string placeHolderId, object webMethodResult)
		{
			string[] placeHolderSteps = placeHolderId.Split('.');
			object webMethodIntermediateResult = webMethodResult;
			foreach(string placeHolderStep in placeHolderSteps)
			{
				string fieldName = GetFieldName(placeHolderStep);
				if (fieldName != string.Empty)
				{
					try 
					{
						webMethodIntermediateResult = webMethodIntermediateResult.GetType().GetField(fieldName).GetValue(webMethodIntermediateResult);
					}
					catch (NullReferenceException nullReference)
					{
						throw new WSConnectorParsingException("You cannot use enumerable WebMethod return parts (array items, DataColumns) outside enumerable / table container.",
							nullReference);
					}
				}
			}

			// A DateTime found at the end of the path is returned as formatted text, so callers
			// get a string and not a DateTime.
			if (webMethodIntermediateResult is DateTime) 
			{
				DateTime placeHolderValue = (DateTime)webMethodIntermediateResult;
				try 
				{
					return placeHolderValue.ToString(DateTimeFormat);
				}
				catch (FormatException)
				{
					return InvalidDateTimeFormatMessage;
				}
			}
			return webMethodIntermediateResult;
		}

		/// <summary>
		/// Collects, in template order, the ids that contain "[]" or "(DataTable)". The test runs
		/// on the raw id and the decoded id is stored, and order matters because the first id
		/// drives the data source.
		/// </summary>
		private ArrayList GetEnumerablePlaceHolderIdList(string containerContents)
		{
			MatchCollection placeHolderMatch = RegexHelper.PlaceHolderInContainer.Matches(containerContents);

			ArrayList enumerablePlaceHolderIdList = new ArrayList();
			foreach (Match placeHolder in placeHolderMatch)
			{
				if (EnumerablePlaceHolder(placeHolder.Groups["PlaceHolderId"].Value))
				{
					string placeHolderId = HttpContext.Current.Server.UrlDecode(placeHolder.Groups["PlaceHolderId"].Value);
					enumerablePlaceHolderIdList.Add(placeHolderId);
				}
			}

			return enumerablePlaceHolderIdList;
		}

		public Control GetErrorInfoControl(Exception error, string errorInfoTitle)
		{
			// ShowTrace is copied when the control is made, so changing the parser's ShowTrace
			// later does not affect controls already created.
			ErrorInfoMessage errorInfoControl = new ErrorInfoMessage(error);
			errorInfoControl.Title = errorInfoTitle;
			errorInfoControl.ShowTrace = this.ShowTrace;
			return errorInfoControl;
		}

		private void SetUpEnumerableContainerAppearance(DataList enumerableContainer)
		{
			enumerableContainer.RepeatDirection = EnumerableContainerAppearance.RepeatDirection;
			enumerableContainer.RepeatColumns = EnumerableContainerAppearance.RepeatColumns;
		}	
		
		/// <summary>
		/// Only these exact strings are removed, so they must match in case and spacing; the
		/// bottom-border text has no semicolon and also matches when one follows it.
		/// </summary>
		private void CleanUpStyleAttribute(ref string styleAttribute) 
		{
			styleAttribute = styleAttribute.Replace("BORDER-RIGHT: black 1px dotted;", string.Empty);
			styleAttribute = styleAttribute.Replace("BORDER-TOP: black 1px dotted;", string.Empty);
			styleAttribute = styleAttribute.Replace("BORDER-LEFT: black 1px dotted;", string.Empty);
			styleAttribute = styleAttribute.Replace("BORDER-BOTTOM: black 1px dotted", string.Empty);
			styleAttribute = styleAttribute.Replace("border: 1px dotted black;", string.Empty);
		}

		private XmlElement GetEnumerableContainerElement(string enumerableContainer)
		{
			System.IO.StringReader containerReader = new System.IO.StringReader(enumerableContainer);
			XmlDocument containerParser = new XmlDocument();
			// With a null resolver, Load does not fetch external resources that the markup refers
			// to.
			containerParser.XmlResolver = null;
			containerParser.Load(containerReader);
			// SelectSingleNode returns null when no span has id EnumerableContainer.
			return (XmlElement)containerParser.SelectSingleNode("//span[@id='EnumerableContainer']");
		}

		#region Static Helper Methods
		private static bool EnumerablePlaceHolder(string placeHolderId)
		{
			// Plain substring tests, so "[]" or "(DataTable)" anywhere in the id makes it
			// enumerable.
			return (placeHolderId.IndexOf("[]") != -1 || placeHolderId.IndexOf("(DataTable)") != -1);
		}

		private static bool TemplateHasInnerHtml(Match templateMatch)
		{
			// Group 2 holds inner HTML; a non-empty value makes ParseGenericTemplate recurse into
			// it.
			return templateMatch.Groups[2].Value != string.Empty;
		}
		#endregion

		#region Regex Helper Methods

		private string GetMethodSignatureFromId(string placeHolderId)
		{
			// Example: in "GetUser(id).Name" the first ')' is at index 10, giving "GetUser(id)".
			// With no ')', IndexOf returns -1 and the result is an empty string.
			return placeHolderId.Substring(0, placeHolderId.IndexOf(')')+1);
		}

		private string GetFieldName(string placeHolderStep)
		{
			return RegexHelper.FieldInfo.Match(placeHolderStep).Groups["FieldName"].Value;
		}

		private string GetTableNameFromId(string placeHolderId)
		{
			// This getter and the ones below return the whole match value, or an empty string when
			// the regex does not match.
			return this.RegexHelper.TableName.Match(placeHolderId).Value;
		}

		private string GetColumnNameFromId(string placeHolderId)
		{
			return this.RegexHelper.ColumnName.Match(placeHolderId).Value;
		}

		private string GetDataSetPathFromId(string placeHolderId)
		{
			return this.RegexHelper.DataSetPath.Match(placeHolderId).Value;
		}

		private string GetArrayPathFromId(string placeHolderId)
		{
			return this.RegexHelper.ArrayPath.Match(placeHolderId).Value;
		}

		private string GetArrayItemPathFromId(string placeHolderId)
		{
			return this.RegexHelper.ArrayItemPath.Match(placeHolderId).Value;
		}

		#endregion
	}
}
