/*
 * Drives the project (purchase order) workflow through the ProjectMonitor and EmployeeMobilization
 * pages and checks the rows they write. Each test instance gets a fresh tag and a category of its
 * own, and every name it creates ends in that tag, so Has and HasNot look for tagged names only.
 * Project saves a project in a session, and Line then adds detail lines to the project saved last
 * in that session. Link ties employees to a project, and Mobilise books their days. Days counts
 * the per-day ProjectMonitorEmployee rows that later steps end, extend or mark.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace DalvaLio.Tests
{
    /// <summary>Projects (PO), assigning, mobilising, extending, attendance and work history.</summary>
    [Collection("App")]
    public class ProjectsTests
    {
        private readonly AppFixture app;
        private readonly WebSession web;
        /// <summary>
        /// Eight hex digits from a GUID, appended to every number and name this class creates.
        /// xUnit builds a new instance for each test, so each test has its own tag.
        /// </summary>
        private readonly string tag = Guid.NewGuid().ToString("N").Substring(0, 8);
        /// <summary>
        /// Key of a category made for this instance; employees default to it.
        /// </summary>
        private readonly string cat;

        public ProjectsTests(AppFixture app)
        {
            this.app = app;
            web = app.NewSession();
            cat = Insert("INSERT INTO Category (CategoryName, IsActive) VALUES (?1, 1)", "Cat" + tag);
        }

        /// <summary>
        /// Pairs alternating keys and values into an ordered list, e.g. F("a","1","b","2") gives
        /// a=1, b=2. An odd last item is dropped by the integer division. Unlike a dictionary, the
        /// list lets a key such as "model.Index" repeat.
        /// </summary>
        private static List<KeyValuePair<string, string>> F(params string[] kv)
        {
            return Enumerable.Range(0, kv.Length / 2).Select(i => new KeyValuePair<string, string>(kv[2 * i], kv[2 * i + 1])).ToList();
        }

        /// <summary>
        /// Appends last_insert_rowid() to the statement, so the string returned is the new row's
        /// key.
        /// </summary>
        private string Insert(string sql, params object[] values) { return app.Sql(sql + "; SELECT last_insert_rowid()", values); }

        /// <summary>
        /// Employee type defaults to "3" and category to this instance's category. Both number and
        /// name end in the tag, e.g. "A" gives number "A"+tag and name "Name A"+tag.
        /// </summary>
        private string Emp(string number, string type = "3", string category = null)
        {
            return Insert("INSERT INTO Employee (EmployeeNumber, FullName, EmployeementTypeID, CategoryID, IsActive) VALUES (?1, ?2, ?3, ?4, 1)",
                number + tag, "Name " + number + tag, type, category ?? cat);
        }

        /// <summary>
        /// Creates a client and a project in the given session, or in this class's session when
        /// none is given. It expects the Inserted message and returns the project's key by its
        /// tagged name. The session matters because Line adds its detail to the project saved last
        /// in the same session.
        /// </summary>
        private string Project(string name, string start, string end, WebSession session = null)
        {
            session = session ?? web;
            string client = Insert("INSERT INTO Client (ClientName, IsActive) VALUES (?1, 1)", "Client" + tag);
            session.Get("ProjectMonitor/Create");
            Assert.Contains("Inserted", session.Post("ProjectMonitor/Create", new { PurchaseOrderNumber = "PO-" + name + tag, ProjectName = name + tag,
                CustomerID = client, PurchaseOrderValue = "1000", Project_StartDate = start, Project_EndDate = end, Location = "0" }));
            return app.Sql("SELECT ProjectMonitorID FROM ProjectMonitorMaster WHERE ProjectName = ?1", name + tag);
        }

        /// <summary>
        /// Posts one detail line as model[0] with type 3, pay type 1 and price 12.5. No project key
        /// is sent, so the line goes to the project the session saved last.
        /// </summary>
        private string Line(string category, string quantity)
        {
            return web.Post("ProjectMonitor/AddProjectDetail", F("model[0].Category", category, "model[0].Quantity", quantity,
                "model[0].EmployeementTypeID", "3", "model[0].PayTypeID", "1", "model[0].Price", "12.5"));
        }

        /// <summary>
        /// Puts every employee under model.Index with its position, so all of them bind, and
        /// expects an Insert message.
        /// </summary>
        private void Link(string project, params string[] employees)
        {
            var f = F("ProjectMonitorID", project);
            for (int i = 0; i < employees.Length; i++)
                f.AddRange(F("model.Index", "" + i, "model[" + i + "].EmployeeID", employees[i]));
            Assert.Contains("Insert", M("NotAssignedProjectEmployees", f));
        }

        /// <summary>
        /// Mobilises one employee over the inclusive range. One ProjectMonitorEmployee row per day
        /// is expected, e.g. 05/02 to 05/10 gives 9.
        /// </summary>
        private void Mobilise(string project, string from, string to, string employee)
        {
            Assert.Contains("Insert", M("AddProjectMonitorEmployee", F("ProjectMonitorID", project, "model.Index", "0",
                "model[0].EmployeeID", employee, "model[0].CategoryID", cat, "MobalizationDate", from, "Project_EndDate", to)));
        }

        private string M(string action, List<KeyValuePair<string, string>> fields) { return web.Post("EmployeeMobilization/" + action, fields); }

        private string G(string path) { return web.Get("EmployeeMobilization/" + path); }

        private void Has(string page, params string[] n) { foreach (string x in n) Assert.Contains(x + tag, page); }

        private void HasNot(string page, params string[] n) { foreach (string x in n) Assert.DoesNotContain(x + tag, page); }

        /// <summary>
        /// Counts the employee's day rows on the project with the given MobalizationStatus: 1 for
        /// active days, 0 for ended ones.
        /// </summary>
        private string Days(string p, string e, string status = "1")
        {
            return app.Sql("SELECT COUNT(*) FROM ProjectMonitorEmployee WHERE ProjectMonitorID = ?1 AND EmployeeID = ?2 AND MobalizationStatus = ?3", p, e, status);
        }

        [Fact]
        public void Project_IsCreatedWithLines_Listed_Viewed_AndALineEdited()
        {
            string p = Project("Refinery", "03/01/2030", "03/31/2030");
            Line(cat, "4");
            Line(cat, "2");
            string index = web.Get("ProjectMonitor/Index");
            Has(index, "Refinery");
            // The index must link to the project's view page by its key.
            Assert.Contains("ViewProjectMonitor/" + p + "\"", index);
            string view = web.Get("ProjectMonitor/ViewProjectMonitor/" + p);
            Has(view, "PO-Refinery");
            Assert.Contains("value=\"12.5\"", view);

            // The highest PMD_ID is the second line (quantity 2), which is the one edited.
            string line = app.Sql("SELECT MAX(PMD_ID) FROM ProjectMonitorDetail WHERE ProjectMonitorID = ?1", p);
            Assert.Contains("/ProjectMonitor/ViewProjectMonitor/" + p, web.Post("ProjectMonitor/UpdateProjectDetails",
                F("ProjectMonitorID", p, "PMD_ID", line, "CategoryID", cat, "Quantity", "5", "EmployeementTypeID", "3", "PayTypeID", "1", "Price", "11")));
            // The first line keeps 4 and 12.5; the second now reads 5 and 11.
            Assert.Equal("4|12.5\n5|11", app.Sql("SELECT Quantity, Price FROM ProjectMonitorDetail WHERE ProjectMonitorID = ?1 ORDER BY PMD_ID", p));
        }

        [Fact]
        public void ProjectLines_GoToTheProjectSavedLastInTheSameSession()
        {
            string mine = Project("Mine", "03/01/2030", "03/05/2030");
            // Theirs is saved later but in another session, so the line must still go to Mine.
            Project("Theirs", "03/01/2030", "03/05/2030", app.NewSession());
            Line(cat, "1");
            // The detail is found by this instance's category, which only this line uses.
            Assert.Equal(mine + "|PO-Mine" + tag, app.Sql("SELECT ProjectMonitorID, PurchaseOrderNumber FROM ProjectMonitorDetail WHERE Category = ?1", cat));
        }

        [Fact]
        public void ProjectLine_WithoutAProjectSavedInTheSession_IsRefused()
        {
            // A fresh instance's session has no saved project, so the line is refused and nothing
            // is written.
            Assert.Contains("Save the project first", Line(cat, "1"));
            Assert.Equal("0", app.Sql("SELECT COUNT(*) FROM ProjectMonitorDetail WHERE Category = ?1", cat));
        }

        [Fact]
        public void ProjectEmployees_AreAssignedFromTheProjectPage_AndTheirDaysListed()
        {
            string p = Project("Tower", "04/01/2030", "04/10/2030");
            Line(cat, "3");
            string a = Emp("A"), b = Emp("B");
            Link(p, a, b);
            string url = "ProjectMonitor/AddProjectMonitorEmployee?ProjectMonitorID=" + p + "&StartDate=2030-04-01&EndDate=2030-04-10";
            Has(web.Get(url), "A", "B");
            // model.Index lists only 0, so model[1] (employee b) is not bound. a gets 04/01 to
            // 04/03, three days, and b gets none.
            Assert.Contains("Insert", web.Post("ProjectMonitor/AddProjectMonitorEmployee", F("ProjectMonitorID", p, "model.Index", "0", "model[0].EmployeeID", a,
                "model[0].Category", cat, "model[1].EmployeeID", b, "model[1].Category", cat, "Project_StartDate", "04/01/2030", "Project_EndDate", "04/03/2030")));
            Assert.Equal("3", Days(p, a));
            Assert.Equal("0", Days(p, b));
            string page = web.Get(url);
            // The employee table on the project page must show these three cells in a row.
            Assert.Contains("<td>3</td><td>1</td><td>2</td>", page);
            // The page links to a's work details with the query's "&" HTML-escaped.
            Assert.Contains("GetEmployeeWorkDetails?ProjectMonitorID=" + p + "&amp;EmployeeID=" + a, page);
            Assert.Contains("04/03/2030", web.Get("ProjectMonitor/GetEmployeeWorkDetails?ProjectMonitorID=" + p + "&EmployeeID=" + a));
        }

        [Fact]
        public void Mobilisation_ListsLinkedEmployeesOfTheType_AndMobilisesThem()
        {
            string type = Insert("INSERT INTO EmployeementType (EmployeementTypeName, IsActive) VALUES (?1, 1)", "Type" + tag);
            string p = Project("Road", "05/01/2030", "05/10/2030");
            // Only a has the new type; b keeps the default type 3.
            string a = Emp("A", type), b = Emp("B");
            Link(p, a, b);
            // The mobilisation list filters linked employees by type, so a appears and b does not.
            string list = M("EmployeeMobilization", F("ProjectMonitorID", p, "EmployeementTypeID", type, "Project_StartDate", "05/01/2030", "Project_EndDate", "05/10/2030"));
            Has(list, "A");
            HasNot(list, "B");
            Mobilise(p, "05/02/2030", "05/10/2030", a);
            Mobilise(p, "05/01/2030", "05/10/2030", b);
            // 05/02 to 05/10 is 9 days; 05/01 to 05/10 is 10.
            Assert.Equal("9", Days(p, a));
            Assert.Equal("10", Days(p, b));
            // a's link row becomes Status 1, with the first mobilised day as MobilizationDate.
            Assert.Equal("1|2030-05-02 00:00:00", app.Sql("SELECT Status, MobilizationDate FROM EmployeeProjectMonitor WHERE EmployeeID = ?1", a));
            // The project data returned must hold a date serialised in the "Date(...)" form.
            Assert.Contains("Date(", G("GetProjectMonitor?ProjectMonitorID=" + p));
        }

        [Fact]
        public void DeMobilisation_EndsTheDaysFromTheDate_AndFreesTheEmployee()
        {
            string p = Project("Paint", "06/01/2030", "06/10/2030");
            string a = Emp("A"), b = Emp("B");
            Link(p, a, b);
            Mobilise(p, "06/01/2030", "06/10/2030", a);
            Mobilise(p, "06/01/2030", "06/10/2030", b);
            string url = "EmployeeMobilization/EmployeeMobalizingData?EmployeementTypeID=0&ProjectMonitorID=" + p;
            Has(web.Get(url), "A", "B");
            // model.Index lists only 1, so only b is de-mobilised. model[0] for a is not bound,
            // and a keeps all 10 days.
            Assert.Contains("Insert", M("EmployeeDeMobalization", F("ProjectMonitorID", p, "model.Index", "1", "model[1].EmployeeID", b,
                "model[0].EmployeeID", a, "DeMobalizationDate", "06/07/2030", "Project_EndDate", "06/10/2030", "Remarks", "Done")));
            // From 06/07 on, b's days end: 06/01 to 06/06 stay active (6), and 06/07 to 06/10 end
            // (4).
            Assert.Equal("6|4", Days(p, b) + "|" + Days(p, b, "0"));
            Assert.Equal("10", Days(p, a));
            // b's link row turns Status 0, and the employee's ProjectMonitorID is emptied, which
            // reads as an empty second column.
            Assert.Equal("0|", app.Sql("SELECT m.Status, e.ProjectMonitorID FROM EmployeeProjectMonitor m JOIN Employee e ON e.EmployeeID = m.EmployeeID WHERE e.EmployeeID = ?1", b));
            HasNot(web.Get(url), "B");
            // The not-assigned page must list the Paint project by name.
            Has(G("NotAssignedProjectEmployee"), "Paint");
        }

        [Fact]
        public void DeMobilisation_PastTheMobilisedDays_EndsTheDaysThereAre()
        {
            string p = Project("Dock", "06/01/2030", "06/10/2030"), a = Emp("A");
            Link(p, a);
            // Mobilised 06/01 to 06/08, which is 8 days. De-mobilising from 06/05 ends 06/05 to
            // 06/08 (4) and keeps 06/01 to 06/04 (4). The employee is freed even though
            // Project_EndDate 06/10 lies past the last booked day.
            Mobilise(p, "06/01/2030", "06/08/2030", a);
            Assert.Contains("Insert", M("EmployeeDeMobalization", F("ProjectMonitorID", p, "model.Index", "0", "model[0].EmployeeID", a,
                "DeMobalizationDate", "06/05/2030", "Project_EndDate", "06/10/2030", "Remarks", "Done")));
            Assert.Equal("4|4|", Days(p, a) + "|" + Days(p, a, "0") + "|" + app.Sql("SELECT ProjectMonitorID FROM Employee WHERE EmployeeID = ?1", a));
        }

        [Fact]
        public void ProjectExtension_AddsDaysToTheNewEnd_AndMobilisesLinkedEmployees()
        {
            string p = Project("Plant", "07/01/2030", "07/05/2030");
            string a = Emp("A"), b = Emp("B");
            Link(p, a, b);
            Mobilise(p, "07/01/2030", "07/05/2030", a);
            Has(G("ProjectEmployeeData?ProjectMonitorID=" + p + "&EmployeementTypeID=0"), "A", "B");
            // The extension moves the end from 07/05 to ActualDate 07/08, adding 07/06 to 07/08 (3
            // days) for each listed employee. a goes from 5 to 8 days, and b, never mobilised
            // before, gets 3 from 07/06. model.Index appears twice in F's list, once per employee.
            Assert.Contains("Insert", M("ProjectExtension", F("ProjectMonitorID", p, "model.Index", "0", "model[0].EmployeeID", a, "model[0].CategoryID", cat,
                "model.Index", "1", "model[1].EmployeeID", b, "model[1].CategoryID", cat, "Project_EndDate", "07/05/2030", "ActualDate", "07/08/2030", "Remarks", "Late")));
            Assert.Equal("8|3", Days(p, a) + "|" + Days(p, b));
            Assert.Equal("1|2030-07-06 00:00:00", app.Sql("SELECT Status, MobilizationDate FROM EmployeeProjectMonitor WHERE EmployeeID = ?1", b));
            // The project row records the new actual date, the extension flag and its remarks.
            Assert.Equal("2030-07-08 00:00:00|1|Late", app.Sql("SELECT ActualDate, ExtendProject, ExtendRemarks FROM ProjectMonitorMaster WHERE ProjectMonitorID = ?1", p));
        }

        [Fact]
        public void UnassignedEmployees_AreAssigned_AndOneAlreadyOnAProjectIsSkipped()
        {
            string p1 = Project("First", "08/01/2030", "08/05/2030"), p2 = Project("Second", "08/01/2030", "08/05/2030");
            string a = Emp("A"), b = Emp("B");
            // Fresh employees with no project appear on the not-assigned page.
            Has(G("NotAssignedProjectEmployee"), "A", "B");
            Link(p1, a, b);
            HasNot(G("NotAssignedProjectEmployee"), "A", "B");
            // a is already on p1. Linking it to p2 must leave both the employee's project and its
            // single link row on p1.
            Link(p2, a);
            Assert.Equal(p1 + "|" + p1, app.Sql("SELECT e.ProjectMonitorID, group_concat(m.ProjectMonitorID) FROM Employee e JOIN EmployeeProjectMonitor m ON m.EmployeeID = e.EmployeeID WHERE e.EmployeeID = ?1", a));
        }

        [Fact]
        public void Availability_ListsLinkedEmployeesOfTheCategoryNotMobilisedInThePeriod()
        {
            string other = Insert("INSERT INTO Category (CategoryName, IsActive) VALUES (?1, 1)", "Other" + tag);
            string p1 = Project("Busy", "09/01/2030", "09/30/2030"), p2 = Project("Next", "09/01/2030", "09/30/2030");
            string a = Emp("A"), b = Emp("B"), c = Emp("C", "3", other);
            Link(p1, a);
            Mobilise(p1, "09/01/2030", "09/10/2030", a);
            // A link row of a to p2 is written directly, without going through Link.
            app.Sql("INSERT INTO EmployeeProjectMonitor (EmployeeID, ProjectMonitorID) VALUES (?1, ?2)", a, p2);
            Link(p2, b, c);
            Assert.Contains("Availability", G("EmployeeAvailablity"));
            // Looks up availability on p2 for this instance's category from a given day to 09/20.
            Func<string, string> look = from => M("EmployeeAvailablity",
                F("ProjectMonitorID", p2, "Category", cat, "Project_StartDate", from, "Project_EndDate", "09/20/2030"));
            // On 09/05, a is still mobilised on p1 (09/01 to 09/10) and c is in the other
            // category, so only b shows.
            string during = look("09/05/2030");
            Has(during, "B");
            HasNot(during, "A", "C");
            // From 09/11 the period no longer overlaps a's days on p1, so a shows.
            Has(look("09/11/2030"), "A");
        }

        [Fact]
        public void Attendance_IsSavedForTheDay_AndShownInTheWorkHistory()
        {
            string p = Project("Site", "10/01/2030", "10/05/2030");
            // c has employee type 2; the others have 3.
            string a = Emp("A"), b = Emp("B"), c = Emp("C", "2");
            Link(p, a, b, c);
            Mobilise(p, "10/01/2030", "10/05/2030", a);
            Mobilise(p, "10/03/2030", "10/05/2030", b);
            Mobilise(p, "10/01/2030", "10/05/2030", c);
            Has(G("EmployeeAttendance"), "Site");
            // b starts on 10/03, so the day list for 10/02 holds a and c only.
            string day = M("EmployeeAttendance", F("ProjectMonitorID", p, "Project_StartDate", "10/02/2030"));
            Has(day, "A", "C");
            HasNot(day, "B");
            Assert.Contains("Insert", M("SaveEmployeeAttendance", F("ProjectMonitorID", p, "Project_StartDate", "10/02/2030",
                "model[0].EmployeeID", a, "model[0].attStatus", "true", "model[1].EmployeeID", c, "model[1].attStatus", "false")));
            // Present is stored as attStatus 1 with 8 hours.
            Assert.Equal("1|8", app.Sql("SELECT attStatus, Hours FROM EmployeeAttendance WHERE EmployeeID = ?1", a));
            // c's absence is written on its own day row for 10/02.
            Assert.Equal("0", app.Sql("SELECT attStatus FROM ProjectMonitorEmployee WHERE EmployeeID = ?1 AND StartDate = '2030-10-02 00:00:00'", c));

            Has(G("EmployeeWorkDetails"), "Name C");
            string q = "EmployeeMobilization/GetLocalApplicantDetails?StartDate=10/01/2030&EndDate=10/02/2030&EmployeeID=";
            string history = web.Get(q + c + "&EmployeementTypeID=0");
            Assert.Contains("Absent", history);
            // Splitting on c's tagged number cell gives 3 parts, i.e. 2 rows, one each for 10/01
            // and 10/02.
            Assert.Equal(3, history.Split(new[] { "<td>C" + tag + "<" }, StringSplitOptions.None).Length);
            HasNot(history, "A");
            // Filtering by type 3 leaves c, of type 2, out.
            HasNot(web.Get(q + c + "&EmployeementTypeID=3"), "C");
            // EmployeeID -1 returns all employees, here both a and c.
            Has(web.Get(q + "-1&EmployeementTypeID=0"), "A", "C");
            HasNot(web.Get(q + "1&EmployeementTypeID=0"), "C"); // employee 1 alone, never "All"
        }
    }
}
