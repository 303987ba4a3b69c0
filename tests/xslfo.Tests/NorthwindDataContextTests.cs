/*
 * Opens an in-memory SQLite connection and passes it to northwindDataContext. It checks that
 * values bound to {0}-style placeholders, including a name with apostrophes, round-trip intact. It
 * also checks that ExecuteQuery fills the nested Product fields from the columns of the same
 * names.
 */
using System.Linq;
using demo1.Models;
using Mono.Data.Sqlite;
using Xunit;

public class NorthwindDataContextTests
{
	class Product
	{
		public long ProductID;
		public string ProductName;
	}

	[Fact]
	public void RunsParameterisedCommandsAndQueriesOverTheCallersConnection()
	{
		// An in-memory SQLite database exists only while this connection stays open, so every
		// command must run inside this using block.
		using (SqliteConnection connection = new SqliteConnection("Data Source=:memory:"))
		{
			connection.Open();
			using (northwindDataContext db = new northwindDataContext(connection))
			{
				db.ExecuteCommand("create table Products (ProductID integer primary key, ProductName text)");
				db.ExecuteCommand("insert into Products values ({0}, {1})", 1, "Chai");
				db.ExecuteCommand("insert into Products values ({0}, {1})", 2, "O'Brien's Tea");

				Product[] rows = db.ExecuteQuery<Product>("select ProductID, ProductName from Products where ProductID >= {0} order by ProductID", 2).ToArray();

				Assert.Single(rows);
				Assert.Equal("O'Brien's Tea", rows[0].ProductName);
			}
		}
	}
}
