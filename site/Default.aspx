<%@ Page Language="C#" %>
<%@ Import Namespace="System.Data" %>
<%@ Register TagPrefix="igtbl" Namespace="Infragistics.WebUI.UltraWebGrid" Assembly="Infragistics.WebUI.UltraWebGrid" %>
<script runat="server">
	// Customers and their orders, related on CustomerId, made in code.
	static DataSet MakeData()
	{
		DataSet ds = new DataSet("Shop");
		DataTable customers = ds.Tables.Add("Customers");
		customers.Columns.Add("Id", typeof(int));
		customers.Columns.Add("Name", typeof(string));
		DataTable orders = ds.Tables.Add("Orders");
		orders.Columns.Add("OrderId", typeof(int));
		orders.Columns.Add("CustomerId", typeof(int));
		orders.Columns.Add("Amount", typeof(decimal));
		string[] names = { "Ada", "Brook", "Carmen", "Dmitri", "Elif" };
		for (int i = 0; i < names.Length; i++)
		{
			customers.Rows.Add(i + 1, names[i]);
			orders.Rows.Add((i + 1) * 100 + 1, i + 1, 12.50m * (i + 1));
			orders.Rows.Add((i + 1) * 100 + 2, i + 1, 7.25m + i);
		}
		ds.Relations.Add("CustomerOrders", customers.Columns["Id"], orders.Columns["CustomerId"]);
		return ds;
	}

	void Page_Load(object sender, EventArgs e)
	{
		if (!IsPostBack)
		{
			Grid1.DataSource = MakeData();
			Grid1.DataBind();
		}
	}
</script>
<html>
<head><title>Customers and orders</title></head>
<body>
<form id="form1" runat="server">
	<igtbl:UltraWebGrid id="Grid1" runat="server">
		<DisplayLayout ViewType="Hierarchical" ColFootersVisibleDefault="Yes">
			<Pager AllowPaging="true" PageSize="3" />
		</DisplayLayout>
	</igtbl:UltraWebGrid>
</form>
</body>
</html>
