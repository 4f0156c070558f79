using System.Text.RegularExpressions;

namespace Telerik.WebServices.WebServiceConnector
{
	/// <summary>
	/// The patterns that split a template into its regions and a placeholder id into its parts.
	/// A placeholder is {Signature.Field...}, with [] after an array and (DataTable)Table.Column
	/// after a DataSet.
	/// </summary>
	public class RegexHelper
	{
		private const RegexOptions Options = RegexOptions.IgnoreCase;

		private const string PlaceHolder = @"\{(?<PlaceHolderId>\w+(?:\(|%28)[^{}]*)\}";

		private const string TableStart = @"<table\b[^>]*>(?:(?!</table>)[\s\S])*?";

		private const string TableRowContainer = @"<tr\b[^>]*\sid=""TableRowContainer""[^>]*>[\s\S]*?</tr>";

		/// <summary>
		/// Group 1 is a span's opening tag and group 2 its inner HTML, nested spans included.
		/// </summary>
		private const string Span = @"(<span\b[^>]*>)((?>(?!</?span\b)[\s\S]|<span\b[^>]*>(?<Depth>)|</span>(?<-Depth>))+)(?(Depth)(?!))</span>";

		/// <summary>
		/// A table container, a span (enumerable container or not) or a placeholder.
		/// </summary>
		public readonly Regex GenericTemplate = new Regex(TableStart + TableRowContainer + @"[\s\S]*?</table>|" + Span + "|" + PlaceHolder, Options);

		public readonly Regex TableContainer = new Regex("^(?<TableStart>" + TableStart + ")(?<TableRowContainer>" + TableRowContainer + @")(?<TableEnd>[\s\S]*)$", Options);

		public readonly Regex EnumerableContainer = new Regex(@"^<span\b[^>]*\sid=""EnumerableContainer""[^>]*>(?<ContainerContents>[\s\S]*)</span>$", Options);

		public readonly Regex PlaceHolderStandAlone = new Regex("^" + PlaceHolder + "$", Options);

		public readonly Regex PlaceHolderInContainer = new Regex(PlaceHolder, Options);

		/// <summary>
		/// A step of an id that names a field; the signature's own steps give no name.
		/// </summary>
		public readonly Regex FieldInfo = new Regex(@"^(?<FieldName>[A-Za-z_]\w*)$", Options);

		public readonly Regex TableName = new Regex(@"(?<=\(DataTable\))[^.]*", Options);

		public readonly Regex ColumnName = new Regex(@"(?<=\(DataTable\)[^.]*\.).*", Options);

		public readonly Regex DataSetPath = new Regex(@"^.*(?=\(DataTable\))", Options);

		public readonly Regex ArrayPath = new Regex(@"^.*(?=\[\])", Options);

		public readonly Regex ArrayItemPath = new Regex(@"(?<=\[\])[^\[\]]*$", Options);
	}
}
