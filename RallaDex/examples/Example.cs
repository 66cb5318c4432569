// A caller of RallaDex: an entity class and its CRUD through DataAccess, on SQLite.
// The connection comes from Example.exe.config (ConnTypeKey names the database type, the key of
// that name holds the connection string). Build and run as the README says.
using System;
using RallaDex.DBAccess;
using RallaDex.Entity;

class Book : EntityBase
{
    public Book()
    {
        TableName = "Book";
        PrimaryKeyFields = new[] { "Id" };
        AutoIncrements = "Id";
        FieldList = new[] { "Id", "Title" };
        FieldDefineTypes = new[] { typeof(int), typeof(string) };
        NFieldValues = new object[2];
    }
    public int Id { get { return Convert.ToInt32(this["Id"]); } }
    public string Title { get { return (string)this["Title"]; } set { this["Title"] = value; } }
}

static class Example
{
    static void Main()
    {
        using (IDataAccess da = DBFactory.GetDataManager())
        {
            da.TableName = "Book";
            da.DBCon.ExecuteNonQuery("CREATE TABLE IF NOT EXISTS Book (Id INTEGER PRIMARY KEY AUTOINCREMENT, Title TEXT)");
            Book book = new Book { Title = "Dream of the Red Chamber" };
            da.Insert(book);
            Console.WriteLine("inserted Book " + book.Id);
            book.Title = "红楼梦";
            da.Update(book);
            foreach (Book b in da.GetList<Book>("Title", "红楼梦"))
                Console.WriteLine("found " + b.Id + " " + b.Title);
            da.Delete("Id", book.Id);
            Console.WriteLine("deleted, " + da.GetRecordCount("Id", book.Id) + " left");
        }
    }
}
