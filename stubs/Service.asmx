<%@ WebService Language="C#" Class="StandIn.Service" %>
// Stand-in for the web service that a page owner connects the library to: each method computes
// its result from its arguments, and between them they return every kind of value that the
// template code reads.
using System;
using System.Data;
using System.Web.Services;

namespace StandIn
{
	public class Person
	{
		public string Name;
		// No method sets it, as a service leaves an optional member unset.
		public string Email;
	}

	public class Item
	{
		public string Name;
		public Person Owner;
		public DateTime Created;
		public string Link;
	}

	public class Order
	{
		public Item[] Lines;
		public DataSet Data;
	}

	[WebService(Namespace = "http://localhost/standin/")]
	public class Service : WebService
	{
		[WebMethod]
		public string Greet(string name)
		{
			return "Hello " + name;
		}

		[WebMethod]
		public int Subtract(int a, int b)
		{
			return a - b;
		}

		[WebMethod]
		public Item GetItem(int id)
		{
			Item item = new Item();
			item.Name = "Item " + id;
			item.Owner = new Person();
			item.Owner.Name = "Owner " + id;
			item.Created = new DateTime(2000, 1, 1).AddDays(id);
			item.Link = "http://localhost/items/" + id;
			return item;
		}

		[WebMethod]
		public Item[] GetItems(int count)
		{
			Item[] items = new Item[count];
			for (int i = 0; i < count; i++)
			{
				items[i] = GetItem(i + 1);
			}
			return items;
		}

		[WebMethod]
		public DataSet GetReport(int count)
		{
			DataTable table = new DataTable("Rows");
			table.Columns.Add("Name", typeof(string));
			table.Columns.Add("Created", typeof(DateTime));
			for (int i = 1; i <= count; i++)
			{
				table.Rows.Add(new object[] {"Row " + i, new DateTime(2000, 1, 1).AddDays(i)});
			}
			DataSet report = new DataSet("Report");
			report.Tables.Add(table);
			return report;
		}

		[WebMethod]
		public Order GetOrder(int id)
		{
			Order order = new Order();
			order.Lines = GetItems(id);
			order.Data = GetReport(id);
			return order;
		}

		[WebMethod]
		public string Fail(string reason)
		{
			throw new InvalidOperationException("Failed: " + reason);
		}
	}
}
