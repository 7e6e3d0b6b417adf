using Xunit;

namespace DalvaLio.Tests
{
    [Collection("App")]
    public class MastersTests
    {
        private readonly AppFixture app;

        public MastersTests(AppFixture app)
        {
            this.app = app;
        }

        [Fact]
        public void Department_IsCreatedListedEditedAndDeleted()
        {
            WebSession web = app.NewSession();
            string form = web.Get("Department/Create");
            string list = web.Post("Department/Create", new { DepartmentName = "Civil Works", IsActive = "true" }, form);
            Assert.Contains("Inserted", list);
            Assert.Contains("Civil Works", list);
            string id = app.Sql("SELECT DepartmentID FROM Department WHERE DepartmentName = ?1", "Civil Works");

            form = web.Get("Department/Edit?DepartmentID=" + id);
            list = web.Post("Department/Edit", new { DepartmentID = id, DepartmentName = "Civil and Roads", IsActive = "false" }, form);
            Assert.Contains("Civil and Roads", list);
            Assert.Equal("Civil and Roads|0", app.Sql("SELECT DepartmentName, IsActive FROM Department WHERE DepartmentID = ?1", id));

            web.Get("Department/Delete?DepartmentID=" + id);
            Assert.Equal("0", app.Sql("SELECT COUNT(*) FROM Department WHERE DepartmentID = ?1", id));
        }

        [Fact]
        public void Department_WithoutName_IsNotSaved()
        {
            WebSession web = app.NewSession();
            string form = web.Get("Department/Create");
            web.Post("Department/Create", new { DepartmentName = "", IsActive = "true" }, form);
            Assert.Equal("0", app.Sql("SELECT COUNT(*) FROM Department WHERE DepartmentName = ''"));
        }
    }
}
