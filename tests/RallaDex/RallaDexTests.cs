/*
 * Runs DBConnect, BLLManager and DataAccess against both a MySQL server and a temporary SQLite
 * file. Each test starts from a freshly dropped and recreated Product table. Product describes
 * that table to the entity layer. ProductManager fills DataManager's abstract query members only
 * with throwing stubs, and ProductBll wires it to a connection so that CRUD runs through inherited
 * base code. Cmd adapts '@' placeholders to the provider's parameter prefix.
 */
using System;
using System.Data;
using System.IO;
using RallaDex.Common;
using RallaDex.DBAccess;
using RallaDex.Entity;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Id is the auto-increment key, so new products leave it unset and read it after insert. The
    /// getter converts rather than casts, so any numeric type stored there yields an int.
    /// </summary>
    public class Product : EntityBase
    {
        public Product()
        {
            TableName = "Product";
            PrimaryKeyFields = new[] { "Id" };
            AutoIncrements = "Id";
            FieldList = new[] { "Id", "Name" };
            FieldDefineTypes = new[] { typeof(int), typeof(string) };
            NFieldValues = new object[2];
        }
        public int Id { get { return Convert.ToInt32(this["Id"]); } }
        public string Name { get { return (string)this["Name"]; } set { this["Name"] = value; } }
    }

    /// <summary>
    /// All eight query overrides throw NotSupportedException, so the tests depend only on members
    /// the base classes implement.
    /// </summary>
    class ProductManager : DataManager<Product, string>
    {
        public override System.Collections.Generic.List<Product> GetList(string c) { throw new NotSupportedException(); }
        public override System.Collections.Generic.List<Product> GetList(string c, string s, ScriptQuery.SortEnum e) { throw new NotSupportedException(); }
        public override System.Collections.Generic.List<Product> GetPageList(string c, Pagination p) { throw new NotSupportedException(); }
        public override System.Collections.Generic.List<Product> GetPageList(string c, Pagination p, string s, ScriptQuery.SortEnum e) { throw new NotSupportedException(); }
        public override DataTable GetTable(string c) { throw new NotSupportedException(); }
        public override DataTable GetTable(string c, string s, ScriptQuery.SortEnum e) { throw new NotSupportedException(); }
        public override DataTable GetPageTable(string c, Pagination p) { throw new NotSupportedException(); }
        public override DataTable GetPageTable(string c, Pagination p, string s, ScriptQuery.SortEnum e) { throw new NotSupportedException(); }
    }

    class ProductBll : BLLManager<Product, string>
    {
        /// <summary>
        /// The connection from Open becomes the manager's DBCon, so every call on this BLL runs on
        /// that connection.
        /// </summary>
        public ProductBll(DBConnect dbc) { TDALManager = new ProductManager { DBCon = dbc }; }
    }

    /// <summary>RallaDex on MariaDB (started on 127.0.0.1 by build.sh) and on SQLite.</summary>
    public class RallaDexTests
    {
        /// <summary>
        /// Dropping and recreating Product makes each test independent of earlier runs. The two
        /// dialects differ only in how the auto-increment key is declared.
        /// </summary>
        static DBConnect Open(string db)
        {
            DBConnect dbc = db == "mysql"
                ? new DBConnect(DBTypeEnum.MySql, "Server=127.0.0.1;Port=3306;Database=ralladex;Uid=ralladex;Pwd=ralladex;SslMode=None")
                : new DBConnect(DBTypeEnum.SQLite, "Data Source=" + Path.Combine(Path.GetTempPath(), "ralladex-test.db"));
            dbc.ExecuteNonQuery("DROP TABLE IF EXISTS Product");
            dbc.ExecuteNonQuery(db == "mysql" ? "CREATE TABLE Product (Id INT AUTO_INCREMENT PRIMARY KEY, Name VARCHAR(40))"
                : "CREATE TABLE Product (Id INTEGER PRIMARY KEY AUTOINCREMENT, Name TEXT)");
            return dbc;
        }

        static IDbCommand Cmd(DBConnect dbc, string sql, object value)
        {
            // Every '@' in sql is replaced by ParamPreFix, not only the placeholder, and the
            // single parameter is always named prefix plus "v".
            IDbCommand cmd = dbc.CreateCmd(sql.Replace("@", dbc.ParamPreFix));
            dbc.AddCmdParamWithValue(cmd, dbc.ParamPreFix + "v", value);
            return cmd;
        }

        [Theory, InlineData("mysql"), InlineData("sqlite")]
        public void DBConnectRunsParametersTransactionsAndTableUpdates(string db)
        {
            using (DBConnect dbc = Open(db))
            {
                dbc.BeginTrans();
                dbc.ExecuteNonQuery(Cmd(dbc, "INSERT INTO Product (Name) VALUES (@v)", "kept"));
                dbc.CommitTrans();
                dbc.BeginTrans();
                dbc.ExecuteNonQuery(Cmd(dbc, "INSERT INTO Product (Name) VALUES (@v)", "dropped"));
                dbc.RollBackTrans();
                // The rollback discards "dropped", and comparing against an empty string counts
                // every non-empty name, so only "kept" gives the expected 1.
                Assert.Equal(1, Convert.ToInt32(dbc.GetScalar(Cmd(dbc, "SELECT COUNT(*) FROM Product WHERE Name <> @v", ""))));

                DataTable dt = dbc.GetDataTable("SELECT * FROM Product");
                // UpdateDataTable is called without a table name, so the table is named Product
                // here first.
                dt.TableName = "Product";
                dt.Rows[0]["Name"] = "changed";
                Assert.Equal(1, dbc.UpdateDataTable(dt));
                Assert.Equal("changed", dbc.GetScalar("SELECT Name FROM Product"));

                // A page into a DataSet with no table name.
                DataSet ds = new DataSet();
                dbc.FillDataSet(ds, "SELECT Name FROM Product", 0, 1, null);
                Assert.Equal("changed", ds.Tables[0].Rows[0]["Name"]);
            }
        }

        [Theory, InlineData("mysql"), InlineData("sqlite")]
        public void BllManagerDoesEntityCrudAndReportsAFailingCall(string db)
        {
            using (ProductBll bll = new ProductBll(Open(db)))
            {
                // a.Id is read after Insert, so the test expects Insert to store the generated key
                // back into the entity.
                Product a = new Product { Name = "a" };
                bll.Insert(a);
                bll.Insert(new Product { Name = "b" });
                bll.Insert(new Product { Name = "c" });
                Assert.False(bll.IsFail);
                Assert.Equal("a", bll.GetSingle(a.Id).Name);
                // The check before saving an edit of a: another row's name counts, its own does not.
                Assert.True(bll.CheckRecord("Name", "b", a.Id));
                Assert.False(bll.CheckRecord("Name", "a", a.Id));

                // With two rows per page and ids ascending, page 2 holds only the third row, c.
                // RecordCount is set on the passed Pagination to the total of 3.
                Pagination page = new Pagination { PageIndex = 2, PageSize = 2 };
                Assert.Equal("c", Assert.Single(bll.GetPageList(page, "Id", ScriptQuery.SortEnum.asc)).Name);
                Assert.Equal(3, page.RecordCount);

                a.Name = "a2";
                // Update writes a's changed Name back under a's key, and the read after it sees
                // a2.
                bll.Update(a);
                Assert.Equal("a2", bll.GetSingle(a.Id).Name);
                bll.Delete(a.Id);
                Assert.False(bll.IsFail);
                Assert.Null(bll.GetSingle(a.Id));

                // Deleting the same key again affects no rows. That is reported through IsFail and
                // RallaDexException with UnRowAffected rather than thrown.
                bll.Delete(a.Id);
                Assert.True(bll.IsFail);
                Assert.Equal(ErrorCode.UnRowAffected, bll.RallaDexException.ErrorCode);
            }
        }

        [Fact]
        public void StoredProcedureParametersAreDerivedAndFilledFromAnObject()
        {
            // The test runs on MySQL only, because it creates a stored procedure there.
            using (DBConnect dbc = Open("mysql"))
            {
                dbc.ExecuteNonQuery("DROP PROCEDURE IF EXISTS AddProduct");
                dbc.ExecuteNonQuery("CREATE PROCEDURE AddProduct(IN Name VARCHAR(40)) INSERT INTO Product (Name) VALUES (Name)");
                // The parameters come from the procedure's definition, and the Name value is taken
                // from the anonymous object's property of that name.
                IDbDataParameter[] ps = dbc.GetSpParamSetValue("AddProduct", false, new { Name = "sp" });
                dbc.ExecuteNonQuery(CommandType.StoredProcedure, "AddProduct", ps);
                Assert.Equal("sp", dbc.GetScalar("SELECT Name FROM Product"));
            }
        }

        [Fact]
        public void LogWritesTheDailyFileInTheMonthFolder()
        {
            // A fresh GUID marks this call's entry, so it is told apart from other lines in the
            // same daily file.
            string marker = Guid.NewGuid().ToString();
            RallaDex.Logger.Log.Error(marker, new InvalidOperationException("boom"));
            DateTime now = DateTime.Now;
            // Year and month are joined without padding or separator, so month 3 follows the year
            // digits directly; the file name starts with the unpadded day.
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log", "" + now.Year + now.Month, now.Day + "_ErrorLog.txt");
            // The loop polls up to 50 times at 100 ms, about five seconds, so the test does not
            // assume the write has finished when Error returns.
            for (int i = 0; i < 50 && !(File.Exists(file) && File.ReadAllText(file).Contains(marker)); i++)
                System.Threading.Thread.Sleep(100);
            Assert.Contains("错误信息：" + marker, File.ReadAllText(file));
        }

        [Theory, InlineData("mysql"), InlineData("sqlite")]
        public void DataAccessCancelledBeforeUpdateLeavesTheRow(string db)
        {
            using (DataAccess da = new DataAccess("Product") { DBCon = Open(db) })
            {
                Product p = new Product { Name = "x" };
                Assert.True(da.Insert(p));
                // The handler cancels every later update. Update still returns true, but the
                // stored name stays x.
                da.BeforeUpdate += (s, e) => e.Cancel = true;
                p.Name = "y";
                Assert.True(da.Update(p));
                Assert.Equal("x", da.GetSingle<Product>(new object[] { p.Id }).Name);
                // Delete by the Id field then leaves no row with that key, so the count is 0.
                Assert.True(da.Delete("Id", p.Id));
                Assert.Equal(0, da.GetRecordCount("Id", p.Id));
            }
        }
    }
}
