/*
 * Rebuilds a Products table in a SQLite file and prints the rows a query returns. The connection
 * opens before the data context is built on it, and the nested using blocks dispose them in
 * reverse order. Reruns print the same output.
 */
using System;
using demo1.Models;
using Mono.Data.Sqlite;

// Opens (or creates) a SQLite database file, fills a small Products table through the
// northwind data context and prints the rows of a query.
class Program
{
	class Product
	{
		public long ProductID;
		public string ProductName;
		public double UnitPrice;
	}

	static int Main(string[] args)
	{
		string file = args.Length > 0 ? args[0] : "northwind.db";
		using (SqliteConnection connection = new SqliteConnection("Data Source=" + file))
		{
			connection.Open();
			using (northwindDataContext db = new northwindDataContext(connection))
			{
				db.ExecuteCommand("create table if not exists Products (ProductID integer primary key, ProductName text, UnitPrice real)");
				// Emptying the table first keeps the fixed IDs 1 to 3 from colliding with rows
				// left by an earlier run, since ProductID is the primary key.
				db.ExecuteCommand("delete from Products");
				db.ExecuteCommand("insert into Products (ProductID, ProductName, UnitPrice) values ({0}, {1}, {2})", 1, "Chai", 18.0);
				db.ExecuteCommand("insert into Products (ProductID, ProductName, UnitPrice) values ({0}, {1}, {2})", 2, "Chang", 19.0);
				db.ExecuteCommand("insert into Products (ProductID, ProductName, UnitPrice) values ({0}, {1}, {2})", 3, "Aniseed Syrup", 10.0);
				// With the threshold 15.0, Chai (18) and Chang (19) are printed and Aniseed Syrup
				// (10) is left out.
				foreach (Product p in db.ExecuteQuery<Product>("select ProductID, ProductName, UnitPrice from Products where UnitPrice > {0} order by ProductID", 15.0))
				{
					Console.WriteLine("{0}\t{1}\t{2:0.00}", p.ProductID, p.ProductName, p.UnitPrice);
				}
			}
		}
		return 0;
	}
}
