/*
 * Builds one table row per bound item, with a label showing the parameter name and a textbox
 * holding its value, both filled during data binding. The handlers cast NamingContainer to
 * RepeaterItem, so the template is meant for a Repeater, and each data item must give a string
 * through "key" and a ParameterDetails through "value".
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.WebServices.WebServiceConnector
{
	public class WebMethodParameterItemTemplate : ITemplate
	{
		public void InstantiateIn(Control container)
		{					
			// Each item writes a full row, so the Repeater's markup must supply the enclosing
			// table tags.
			container.Controls.Add(new LiteralControl("<tr><td>"));
			Label paramLabel = new Label();
			// The fixed IDs stay unique because each RepeaterItem is its own naming container, so
			// FindControl on an item can locate them.
			paramLabel.ID = "ParamLabel";
			paramLabel.DataBinding += new System.EventHandler(paramLabel_DataBinding);
			container.Controls.Add(paramLabel);
			container.Controls.Add(new LiteralControl("</td><td>"));

			TextBox paramValue = new TextBox();
			paramValue.ID = "ParamValue";
			paramValue.DataBinding += new System.EventHandler(paramValue_DataBinding);			
			container.Controls.Add(paramValue);
			container.Controls.Add(new LiteralControl("</td></tr>"));
		}

		#region Event Handlers

		private void paramLabel_DataBinding(object sender, System.EventArgs e)
		{
			Label paramLabel = (Label)sender;
			RepeaterItem container = (RepeaterItem)paramLabel.NamingContainer;
			paramLabel.Text = (string)DataBinder.Eval(container.DataItem, "key");
		}

		private void paramValue_DataBinding(object sender, System.EventArgs e)
		{
			TextBox paramValue = (TextBox)sender;
			RepeaterItem container = (RepeaterItem)paramValue.NamingContainer;
			// Fills the textbox from the stored ParamValue, not from any posted value.
			paramValue.Text = ((ParameterDetails)DataBinder.Eval(container.DataItem, "value")).ParamValue;
		}

		#endregion
	}
}
