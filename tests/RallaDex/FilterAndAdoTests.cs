/*
 * Exercises the entity filter, computed expressions, master-child relations and the ADO helper,
 * using small in-memory entity lists and a temporary SQLite file. Each entity class sets FieldList
 * and an NFieldValues array of the same length, and its other constructor then fills values
 * through the string indexer. The shared Orders list feeds the filter, compute and relation tests.
 */
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using RallaDex.DBAccess.AdoAccess;
using RallaDex.Entity;
using RallaDex.Entity.Filter;
using Xunit;

namespace Tests
{
    public class FilterAndAdoTests
    {
        class Order : EntityBase
        {
            /// <summary>
            /// NFieldValues is given one slot per name in FieldList before the chained constructor
            /// assigns through the indexer.
            /// </summary>
            public Order() { FieldList = new[] { "Id", "Name", "Qty" }; NFieldValues = new object[3]; }
            public Order(int id, string name, object qty) : this() { this["Id"] = id; this["Name"] = name; this["Qty"] = qty; }
        }

        class Line : EntityBase
        {
            public Line() { FieldList = new[] { "OrderId", "Item" }; NFieldValues = new object[2]; }
            public Line(int orderId, string item) : this() { this["OrderId"] = orderId; this["Item"] = item; }
        }

        /// <summary>
        /// Apricot has a null Qty and O'Neil's name carries a quote, so the filters also cover null
        /// comparison and quote escaping.
        /// </summary>
        static readonly List<Order> Orders = new List<Order> {
            new Order(1, "apple", 5), new Order(2, "banana", 10), new Order(3, "Apricot", null), new Order(4, "O'Neil", 7) };

        [Fact]
        public void FilterKeepsMatchingEntities()
        {
            // Trace: apple has 5 > 3 and matches 'a%', so it is kept; banana has 10 > 3 but fails
            // the LIKE; Apricot's Qty is null; O'Neil matches the equality, where the doubled
            // quote stands for one quote. That leaves ids 1 and 4.
            IList<Order> kept = new FilterExpression<Order>(Orders, "Qty > 3 AND Name LIKE 'a%' OR Name = 'O''Neil'").GetFilterList();
            Assert.Equal(new object[] { 1, 4 }, kept.Select(o => o["Id"]));
            // A null field makes the comparison null, and the entity is left out.
            Assert.Equal(2, new FilterExpression<Order>(Orders, "NOT (Qty < 7)").GetFilterList().Count);
        }

        [Fact]
        public void ComputeResultGivesTheValue()
        {
            // (1 + 2) * 3.5 gives 10.5, and the decimal expected value means the result must come
            // back as that decimal. The entity list plays no part in the value.
            Assert.Equal(10.5m, new FilterExpression<Order>(Orders, "(1 + 2) * 3.5").GetComputeResult());
        }

        [Fact]
        public void RelationBuildsChildTableOfMaster()
        {
            // The lines are typed as EntityBase, and OrderId 2 appears twice with another order's
            // line between them.
            var lines = new EntityTable<EntityBase>(new List<EntityBase> { new Line(2, "x"), new Line(1, "y"), new Line(2, "z") });
            var relation = new EntityRelation<Order>("Lines", new EntityTable<Order>(Orders), "Id", lines, "OrderId");
            // Orders[1] has Id 2, so the child table holds the lines whose OrderId is 2, which are
            // x and z, in their list order.
            Assert.Equal(new object[] { "x", "z" }, relation.CreateChildEntityTable(Orders[1]).Select(l => l["Item"]));
        }

        [Fact]
        public void AdoReadsTableAndWritesChangedRowBack()
        {
            // The fixed temp path is deleted first, so each run starts without the table from an
            // earlier run.
            string file = Path.Combine(Path.GetTempPath(), "ralladex_ado_test.db");
            File.Delete(file);
            var db = new AdoDbDirect("Provider=Mono.Data.Sqlite;Data Source=" + file);
            db.Open();
            db.CreateCommand("create table stock(code varchar(10) primary key, qty integer)").ExecuteNonQuery();
            db.CreateCommand("insert into stock values('A', 3), ('B', 4)").ExecuteNonQuery();
            // ExecuteDataTable and UpdateDataTable are then called with this connection closed.
            db.Close();

            DataTable table = db.ExecuteDataTable(db.CreateCommand("select * from stock order by code"), "stock");
            // Only row B (qty 4 to 40) changes, so the write-back reports one affected row.
            table.Rows[1]["qty"] = 40;
            Assert.Equal(1, db.UpdateDataTable(table, "stock"));

            DataTable back = db.ExecuteDataTable(db.CreateCommand("select qty from stock order by code"), "stock");
            // SQLite integers are read back as long, hence 3L and 40L; row A keeps 3.
            Assert.Equal(new object[] { 3L, 40L }, back.Rows.Cast<DataRow>().Select(r => r[0]));
        }
    }
}
