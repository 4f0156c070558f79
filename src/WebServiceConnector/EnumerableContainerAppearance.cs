/*
 * Holds a RepeatDirection and a column count as one mutable value; the constructor sets both and
 * the properties allow later changes, with no check on the column count, so zero or negative
 * numbers are stored as given.
 */
namespace Telerik.WebServices.WebServiceConnector {
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;

	public class EnumerableContainerAppearance {

		private RepeatDirection _repeatDirection;
		public RepeatDirection RepeatDirection {
			get {
				return _repeatDirection;
			}
			set {
				_repeatDirection = value;
			}
		}

		private int _repeatColumns;
		public int RepeatColumns {
			get {
				return _repeatColumns;
			}
			set {
				_repeatColumns = value;
			}
		}

		public EnumerableContainerAppearance(RepeatDirection repeatDirection, int repeatColumns) {
			_repeatDirection = repeatDirection;
			_repeatColumns = repeatColumns;
		}
	}
}
