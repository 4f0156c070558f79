<%@ Page Language="C#" %>
<%@ Import Namespace="System.Configuration" %>
<%@ Import Namespace="System.IO" %>
<%@ Import Namespace="System.Xml" %>
<%@ Import Namespace="Telerik.WebServices.DynamicProxy" %>
<%@ Import Namespace="Telerik.WebServices.WebServiceConnector" %>
<script runat="server">
	void Page_Load(object sender, EventArgs e)
	{
		CustomSerializer settings = new CustomSerializer();
		using (XmlReader reader = XmlReader.Create(Server.MapPath("WebMethods.xml")))
		{
			settings.ReadXml(reader);
		}

		ProtocolType protocol = ProtocolType.HttpSoap;
		if (Request.QueryString["protocol"] != null)
		{
			protocol = (ProtocolType)Enum.Parse(typeof(ProtocolType), Request.QueryString["protocol"]);
		}
		string wsdl = new Uri(Request.Url, ConfigurationManager.AppSettings["ServiceWsdl"]).ToString();
		WebServiceDynamicProxy proxy = new WebServiceDynamicProxy(wsdl, protocol);

		Telerik.WebServices.WebServiceConnector.TemplateParser parser = new Telerik.WebServices.WebServiceConnector.TemplateParser(Output, proxy,
			settings.Hashtable, "yyyy-MM-dd", new EnumerableContainerAppearance(RepeatDirection.Horizontal, 3));
		parser.ShowTrace = true;
		parser.ParseGenericTemplate(File.ReadAllText(Server.MapPath("Template.htm")));

		Parameters.ItemTemplate = new WebMethodParameterItemTemplate();
		Parameters.DataSource = settings.Hashtable["Subtract(System.Int32 a, System.Int32 b)"];
		Parameters.DataBind();
	}
</script>
<html>
<head><title>Web service template</title></head>
<body>
	<form runat="server">
		<asp:PlaceHolder id="Output" runat="server"/>
		<h2>Parameters of Subtract</h2>
		<table><asp:Repeater id="Parameters" runat="server"/></table>
	</form>
</body>
</html>
