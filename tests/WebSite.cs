using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Hosting;
using System.Web.UI;
using Infragistics.WebUI.Shared;
using Infragistics.WebUI.UltraWebGrid;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Infragistics.WebUI.UltraWebGrid.Tests
{
	/// <summary>
	/// The page that the test site serves: the grid declared in markup as a page author would, the
	/// test's scenario method called at Init, and a DataSet of customers and their orders bound on the
	/// first request.
	/// </summary>
	public class GridPage : Page
	{
		public static MethodInfo Scenario;
		public static List<string> Log = new List<string>();
		public static bool Bind = true;
		protected UltraWebGrid Grid;

		public UltraWebGrid TheGrid { get { return Grid; } }

		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);
			if (Scenario != null)
				Scenario.Invoke(null, new object[] { this });
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			if (Bind && !IsPostBack)
			{
				Grid.DataSource = Data.Customers(3, 2);
				Grid.DataBind();
			}
		}
	}

	public static class Data
	{
		/// <summary>Customers(Id, Name) with Orders(OrderId, CustomerId, Amount) related on CustomerId.</summary>
		public static DataSet Customers(int customers, int ordersEach)
		{
			DataSet ds = new DataSet("Shop");
			DataTable c = ds.Tables.Add("Customers");
			c.Columns.Add("Id", typeof(int));
			c.Columns.Add("Name", typeof(string));
			DataTable o = ds.Tables.Add("Orders");
			o.Columns.Add("OrderId", typeof(int));
			o.Columns.Add("CustomerId", typeof(int));
			o.Columns.Add("Amount", typeof(decimal));
			for (int i = 1; i <= customers; i++)
			{
				c.Rows.Add(i, "Customer" + i);
				for (int j = 1; j <= ordersEach; j++)
					o.Rows.Add(i * 100 + j, i, i * 10 + j);
			}
			ds.Relations.Add("CustomerOrders", c.Columns["Id"], o.Columns["CustomerId"]);
			return ds;
		}
	}

	/// <summary>
	/// Runs in the site's own application domain: takes requests from the tests and hands them to
	/// ASP.NET through HttpRuntime, as a web server would.
	/// </summary>
	public sealed class SiteHost : MarshalByRefObject
	{
		public override object InitializeLifetimeService() { return null; }

		public void Setup(string type, string method, bool bind)
		{
			UltraLicenseProvider.GrantForTests = true;
			GridPage.Scenario = method == null ? null : Type.GetType(type).GetMethod(method);
			GridPage.Bind = bind;
			GridPage.Log.Clear();
		}

		public string[] Log() { return GridPage.Log.ToArray(); }

		public string Process(string page, string userAgent, string form)
		{
			StringWriter output = new StringWriter();
			HttpRuntime.ProcessRequest(new Request(page, userAgent, form, output));
			return output.ToString();
		}

		sealed class Request : SimpleWorkerRequest
		{
			readonly string userAgent;
			readonly byte[] body;

			public Request(string page, string userAgent, string form, TextWriter output) : base(page, "", output)
			{
				this.userAgent = userAgent;
				body = form == null ? null : Encoding.UTF8.GetBytes(form);
			}

			public override string GetHttpVerbName() { return body == null ? "GET" : "POST"; }
			public override byte[] GetPreloadedEntityBody() { return body; }
			public override bool IsEntireEntityBodyIsPreloaded() { return true; }

			public override string GetKnownRequestHeader(int index)
			{
				if (index == HeaderUserAgent)
					return userAgent;
				if (body != null && index == HeaderContentType)
					return "application/x-www-form-urlencoded";
				if (body != null && index == HeaderContentLength)
					return body.Length.ToString();
				return base.GetKnownRequestHeader(index);
			}
		}
	}

	/// <summary>
	/// A test site in a folder of its own: the page, its web.config and, in bin/, the assemblies of the
	/// tests, the grid and the shared library's stand-in. One per test class.
	/// </summary>
	public class WebSite : IDisposable
	{
		public const string CurrentBrowser = "Mozilla/5.0 (X11; Linux x86_64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/120.0 Safari/537.36";
		public const string OldIE = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.1)";

		static SiteHost host;
		static readonly object sync = new object();
		public string UserAgent = CurrentBrowser;
		public string Html;
		string page = "Grid.aspx";

		public WebSite()
		{
			lock (sync)
				if (host == null)
					host = Create();
		}

		static SiteHost Create()
		{
			string dir = Path.Combine(Path.GetTempPath(), "gridsite-" + Guid.NewGuid().ToString("N"));
			string bin = Path.Combine(dir, "bin");
			Directory.CreateDirectory(bin);
			string here = Path.GetDirectoryName(new Uri(typeof(WebSite).Assembly.CodeBase).LocalPath);
			foreach (string file in Directory.GetFiles(here, "*.dll"))
				File.Copy(file, Path.Combine(bin, Path.GetFileName(file)));
			File.WriteAllText(Path.Combine(dir, "web.config"),
				"<?xml version=\"1.0\"?><configuration><system.web><compilation debug=\"true\" /><customErrors mode=\"Off\" /></system.web></configuration>");
			File.WriteAllText(Path.Combine(dir, "Grid.aspx"),
				"<%@ Page Language=\"C#\" Inherits=\"Infragistics.WebUI.UltraWebGrid.Tests.GridPage\" EnableEventValidation=\"false\" %>\n" +
				"<%@ Register TagPrefix=\"igtbl\" Namespace=\"Infragistics.WebUI.UltraWebGrid\" Assembly=\"Infragistics.WebUI.UltraWebGrid\" %>\n" +
				"<html><body><form id=\"form1\" runat=\"server\"><igtbl:UltraWebGrid id=\"Grid\" runat=\"server\" /></form></body></html>");
			// The same page with a templated column declared in the grid's markup.
			File.WriteAllText(Path.Combine(dir, "Templates.aspx"), File.ReadAllText(Path.Combine(dir, "Grid.aspx")).Replace(" /></form>",
				"><Bands><igtbl:UltraGridBand><Columns><igtbl:TemplatedColumn Key=\"Card\" BaseColumnName=\"Name\">" +
				"<HeaderTemplate><b>head</b></HeaderTemplate><CellTemplate><b>card:<%# Container.Text %></b></CellTemplate></igtbl:TemplatedColumn></Columns></igtbl:UltraGridBand></Bands></igtbl:UltraWebGrid></form>"));
			// Templated columns in both bands; band 0's holds a button that logs its row's customer.
			File.WriteAllText(Path.Combine(dir, "Buttons.aspx"), File.ReadAllText(Path.Combine(dir, "Grid.aspx")).Replace(" /></form>",
				"><Bands><igtbl:UltraGridBand><Columns><igtbl:TemplatedColumn Key=\"Go\" BaseColumnName=\"Name\"><CellTemplate><asp:Button runat=\"server\" Text=\"go\" " +
				"CommandArgument='<%# Container.Text %>' OnClick=\"Go\" /></CellTemplate></igtbl:TemplatedColumn></Columns></igtbl:UltraGridBand><igtbl:UltraGridBand><Columns>" +
				"<igtbl:TemplatedColumn Key=\"Card\" BaseColumnName=\"Amount\"><CellTemplate><b><%# Container.Text %></b></CellTemplate></igtbl:TemplatedColumn></Columns></igtbl:UltraGridBand></Bands></igtbl:UltraWebGrid></form>" +
				"<script runat=\"server\">void Go(object sender, EventArgs e) { Log.Add(((Button)sender).CommandArgument); }</script>"));
			// A column declared with the items of its value list.
			File.WriteAllText(Path.Combine(dir, "ValueList.aspx"), File.ReadAllText(Path.Combine(dir, "Grid.aspx")).Replace(" /></form>",
				"><Bands><igtbl:UltraGridBand><Columns><igtbl:UltraGridColumn Key=\"Id\" BaseColumnName=\"Id\" Type=\"DropDownList\"><ValueList><ValueListItems>" +
				"<igtbl:ValueListItem DataValue=\"1\" DisplayText=\"One\" /><igtbl:ValueListItem DataValue=\"2\" DisplayText=\"Two\" /></ValueListItems></ValueList>" +
				"</igtbl:UltraGridColumn></Columns></igtbl:UltraGridBand></Bands></igtbl:UltraWebGrid></form>"));
			// The example site's page, from the repository, beside the test page.
			string root = here;
			while (root != null && !File.Exists(Path.Combine(root, "site", "Default.aspx")))
				root = Path.GetDirectoryName(root);
			File.Copy(Path.Combine(root, "site", "Default.aspx"), Path.Combine(dir, "Default.aspx"));
			return (SiteHost)ApplicationHost.CreateApplicationHost(typeof(SiteHost), "/", dir);
		}

		/// <summary>Sets the scenario (a static method of the test class taking the GridPage) and requests the page.</summary>
		public string Get(Type scenarioType, string scenario, bool bind = true, string page = "Grid.aspx")
		{
			host.Setup(scenarioType.AssemblyQualifiedName, scenario, bind);
			return Html = host.Process(this.page = page, UserAgent, null);
		}

		/// <summary>Requests the example site's page, with the licence granted.</summary>
		public string GetExample()
		{
			host.Setup(typeof(WebSite).AssemblyQualifiedName, null, false);
			return Html = host.Process("Default.aspx", UserAgent, null);
		}

		/// <summary>Posts the page back with the last response's hidden fields and the given fields.</summary>
		public string Post(params string[] fields)
		{
			StringBuilder form = new StringBuilder();
			List<string> posted = new List<string>();
			for (int i = 0; i < fields.Length; i += 2)
				posted.Add(fields[i]);
			foreach (Match m in Regex.Matches(Html, "<input type=\"hidden\" name=\"([^\"]*)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
				if (!posted.Contains(m.Groups[1].Value))
					Append(form, m.Groups[1].Value, HttpUtility.HtmlDecode(m.Groups[2].Value));
			for (int i = 0; i + 1 < fields.Length; i += 2)
				Append(form, fields[i], fields[i + 1]);
			return Html = host.Process(page, UserAgent, form.ToString());
		}

		/// <summary>Posts back a verb of the grid, the way its links call __doPostBack.</summary>
		public string PostEvent(string argument, params string[] fields)
		{
			List<string> all = new List<string>(fields);
			all.AddRange(new[] { "__EVENTTARGET", "Grid", "__EVENTARGUMENT", argument });
			return Post(all.ToArray());
		}

		public string[] Log { get { return host.Log(); } }

		static void Append(StringBuilder form, string name, string value)
		{
			if (form.Length > 0)
				form.Append('&');
			form.Append(HttpUtility.UrlEncode(name)).Append('=').Append(HttpUtility.UrlEncode(value));
		}

		public void Dispose() { }
	}
}
