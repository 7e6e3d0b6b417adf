/*
 * Drives user accounts, sign-in, password changes, menu and screen-access setup and the dashboards
 * through web sessions against the shared AppFixture database. Each test opens its own WebSession,
 * so sign-ins stay apart. Every created name gets a GUID suffix from Unique, because rows from
 * other tests remain in the same tables. Prerequisite rows go in through Insert, which returns the
 * new ID, while users are made through the create form by CreateUser. Dashboard tests read counts
 * before and after adding rows and compare the difference, since the absolute counts include other
 * tests' data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace DalvaLio.Tests
{
    [Collection("App")]
    public class UsersTests
    {
        private readonly AppFixture app;

        public UsersTests(AppFixture app)
        {
            this.app = app;
        }

        private static string Unique(string name)
        {
            // Appends eight hex digits of a new GUID after a space, so "Role" becomes something
            // like "Role 1a2b3c4d".
            return name + " " + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        /// <summary>
        /// Takes strings as name, value, name, value, and keeps repeated names such as IsActive or
        /// model.Index in order; an odd count reads past the array's end and throws.
        /// </summary>
        private static List<KeyValuePair<string, string>> Pairs(params string[] nameValues)
        {
            var list = new List<KeyValuePair<string, string>>();
            for (int i = 0; i < nameValues.Length; i += 2)
                list.Add(new KeyValuePair<string, string>(nameValues[i], nameValues[i + 1]));
            return list;
        }

        /// <summary>Inserts one row with app.Sql and returns its id.</summary>
        private string Insert(string sql, params object[] values)
        {
            // Appending last_insert_rowid() makes the call return the new row's ID, so sql must be
            // a single INSERT using ?n placeholders.
            return app.Sql(sql + "; SELECT last_insert_rowid()", values);
        }

        private string NewEmployee(string name, string typeId = "")
        {
            // NULLIF turns the default empty typeId into NULL, so an employee made without a type
            // has no EmployeementTypeID.
            return Insert("INSERT INTO Employee (EmployeeNumber, FullName, EmployeementTypeID, IsActive) VALUES ('N', ?1, NULLIF(?2, ''), 1)", name, typeId);
        }

        private string NewRole()
        {
            return Insert("INSERT INTO UserRole (UserRoleName, IsActive) VALUES (?1, 1)", Unique("Role"));
        }

        /// <summary>
        /// Gets the create page first and passes it with the post. IsActive is sent twice, the
        /// chosen value then false, the way a checkbox with a hidden field posts; with active =
        /// "false" both values are false.
        /// </summary>
        private void CreateUser(WebSession web, string employeeId, string roleId, string userName, string password, string active = "true")
        {
            string form = web.Get("User/Create");
            web.Post("User/Create", Pairs("EmployeeID", employeeId, "UserRoleID", roleId, "UserName", userName, "Password", password, "IsActive", active, "IsActive", "false"), form);
        }

        private string Login(WebSession web, string userName, string password)
        {
            // Opens the sign-in page before posting; the result is the page after the attempt,
            // which the tests search for Home or the error message.
            web.Get("User/Login");
            return web.Post("User/Login", new { UserName = userName, Password = password });
        }

        [Fact]
        public void UserAccount_IsCreatedListedAndShownInDetails()
        {
            WebSession web = app.NewSession();
            string name = Unique("Hana Saleh"), category = Unique("Welders"), user = Unique("hana");
            string emp = NewEmployee(name);
            app.Sql("UPDATE Employee SET CategoryID = ?1 WHERE EmployeeID = ?2", Insert("INSERT INTO Category (CategoryName, IsActive) VALUES (?1, 1)", category), emp);

            Assert.DoesNotContain(">All<", web.Get("User/Create"));
            CreateUser(web, emp, NewRole(), user, "s3cret");
            Assert.Contains(name, web.Get("User/Index"));
            Assert.Contains(name, web.Get("User/UserDetails"));
            // The stored password must differ from the plain text that was posted.
            Assert.NotEqual("s3cret", app.Sql("SELECT Password FROM [User] WHERE UserName = ?1", user));
            // GetCategory follows the employee to the category set above and returns its name.
            Assert.Contains(category, web.Get("User/GetCategory?EmployeeID=" + emp));
            // One mail domain is accepted and another refused, each answered as a JSON string.
            Assert.Equal("\"true\"", web.Get("User/ValidateEmail?email=hana@companymail.example"));
            Assert.Equal("\"false\"", web.Get("User/ValidateEmail?email=hana@elsewhere.example"));
        }

        [Fact]
        public void SignIn_ShowsTheEmployee_AndLogoutSignsOut()
        {
            WebSession web = app.NewSession();
            string name = Unique("Omar Nasser"), user = Unique("omar");
            CreateUser(web, NewEmployee(name), NewRole(), user, "pw-omar");

            string home = Login(web, user, "pw-omar");
            Assert.Contains("<h2>Home</h2>", home);
            Assert.Contains("<span>" + name + "</span>", home);
            Assert.Contains("<h2>Login</h2>", web.Get("User/Logout"));
            Assert.DoesNotContain(name, web.Get("Home/Index"));
        }

        [Fact]
        public void SignIn_WithWrongPasswordOrInactiveAccount_ShowsTheFormAgain()
        {
            WebSession web = app.NewSession();
            string name = Unique("Lina Haddad"), emp = NewEmployee(name), role = NewRole();
            string active = Unique("lina"), inactive = Unique("lina-off");
            CreateUser(web, emp, role, active, "right");
            CreateUser(web, emp, role, inactive, "right", "false");

            // Three failing cases: wrong password, inactive account, unknown user. Each must bring
            // back the form with the message and without the employee's name.
            foreach (string page in new[] { Login(web, active, "wrong"), Login(web, inactive, "right"), Login(web, Unique("nobody"), "right") })
            {
                Assert.Contains("Invalid user name or password", page);
                Assert.DoesNotContain(name, page);
            }
        }

        [Fact]
        public void ForgotPassword_ResetsByUserName_AndRejectsAnUnknownName()
        {
            WebSession web = app.NewSession();
            string user = Unique("sara");
            CreateUser(web, NewEmployee(Unique("Sara Ali")), NewRole(), user, "old-pw");

            web.Get("User/ForgotPassword");
            // The reset needs only the user name, not the old password, and lands on the sign-in
            // page.
            string page = web.Post("User/ForgotPassword", new { UserName = user, Password = "new-pw" });
            Assert.Contains("Successfully reset new password!", page);
            Assert.Contains("<h2>Login</h2>", page);
            // The old password stops working and the new one signs in.
            Assert.Contains("Invalid user name or password", Login(web, user, "old-pw"));
            Assert.Contains("<h2>Home</h2>", Login(web, user, "new-pw"));
            page = web.Post("User/ForgotPassword", new { UserName = Unique("nobody"), Password = "x" });
            Assert.Contains("Please check your username to reset your password!", page);
        }

        [Fact]
        public void ChangePassword_ShowsEachMessage_AndRefusesUserOne()
        {
            WebSession web = app.NewSession();
            string emp = NewEmployee(Unique("Karim Aziz")), user = Unique("karim");
            // A user with ID 1 must exist for the checks below; when none does, one is created in
            // the expectation that it takes that ID.
            if (app.Sql("SELECT COUNT(*) FROM [User] WHERE UserID = 1") == "0")
                CreateUser(web, emp, NewRole(), Unique("first"), "x");
            CreateUser(web, emp, NewRole(), user, "pw1");
            Login(web, user, "pw1");

            Assert.Contains("<h2>Change password</h2>", web.Get("User/ChangePassword"));
            // Each case has its own message: a wrong old password, then a new password equal to
            // the old one, then a valid change.
            Assert.Contains("<p>Invalid Password</p>", web.Post("User/ChangePassword", new { OldPassword = "bad", Password = "pw2" }));
            Assert.Contains("<p>Enter New Password</p>", web.Post("User/ChangePassword", new { OldPassword = "pw1", Password = "pw1" }));
            Assert.Contains("<p>Password Updated Successfully</p>", web.Post("User/ChangePassword", new { OldPassword = "pw1", Password = "pw2" }));
            Assert.Contains("<h2>Home</h2>", Login(web, user, "pw2"));

            string first = app.Sql("SELECT UserName FROM [User] WHERE UserID = 1");
            // User 1's password is reset by name, so the test can sign in as that user without
            // knowing the old one.
            web.Post("User/ForgotPassword", new { UserName = first, Password = "one-pw" });
            Login(web, first, "one-pw");
            // User 1 can't change its password, and the password set by the reset still signs in
            // afterwards.
            Assert.Contains("<p>Not Allowed</p>", web.Post("User/ChangePassword", new { OldPassword = "one-pw", Password = "other" }));
            Assert.Contains("<h2>Home</h2>", Login(web, first, "one-pw"));
        }

        [Fact]
        public void ChangePassword_ChangesTheSignedInUsersOwn_WhileAnotherUserSignsIn()
        {
            WebSession first = app.NewSession(), second = app.NewSession();
            string emp = NewEmployee(Unique("Rami Fares")), role = NewRole(), a = Unique("rami"), b = Unique("dana");
            if (app.Sql("SELECT COUNT(*) FROM [User] WHERE UserID = 1") == "0")
                CreateUser(first, emp, role, Unique("first"), "x");
            CreateUser(first, emp, role, a, "pw-a");
            CreateUser(first, emp, role, b, "pw-b");
            Login(first, a, "pw-a");
            // Two sessions sign in as a and b, and the change posted from the first must touch
            // only a's account.
            Login(second, b, "pw-b");

            Assert.Contains("<p>Password Updated Successfully</p>", first.Post("User/ChangePassword", new { OldPassword = "pw-a", Password = "pw-a2" }));
            // Fresh sessions check the outcome: a signs in with the new password and b still with
            // the old one.
            Assert.Contains("<h2>Home</h2>", Login(app.NewSession(), a, "pw-a2"));
            Assert.Contains("<h2>Home</h2>", Login(app.NewSession(), b, "pw-b"));
        }

        [Fact]
        public void MenuSetup_ModulesScreensAndTheirMap_AreSavedAndListed()
        {
            WebSession web = app.NewSession();
            string main = Unique("M"), mainName = Unique("Human resources"), sub = Unique("S");
            web.Get("ScreenAccess/MainMenuModule");
            // Saving a main module returns the list with the new name, and its code then appears
            // on the sub-module page.
            Assert.Contains(mainName, web.Post("ScreenAccess/MainMenuModule", new { MainModuleCode = main, MainModuleName = mainName }));
            Assert.Contains(main, web.Get("ScreenAccess/SubMenuModule"));
            Assert.Contains(sub, web.Post("ScreenAccess/SubMenuModule", new { MainModuleCode = main, Module_Code = sub, Module_Name = "Leave" }));
            Assert.Contains(sub, web.Get("ScreenAccess/GetSubmenulist?MainModuleCode=" + main));

            string screen = Unique("Leave list");
            web.Get("ScreenAccess/MenuScreen");
            Assert.Contains(screen, web.Post("ScreenAccess/MenuScreen", new { Screen_Name = screen, ControllerName = "LeaveRegisteration", ActionName = "Index" }));
            Assert.Contains(screen, web.Get("ScreenAccess/ScreenMaster"));
            string code = app.Sql("SELECT Screen_Code FROM MenuScreen WHERE Screen_Name = ?1", screen);
            // model.Index names the single row 3, so the map is read from model[3] although rows 0
            // to 2 aren't sent.
            Assert.Equal("\"Insert\"", web.Post("ScreenAccess/InsertScreenMaster", Pairs("MainModuleCode", main, "Module_Code", sub, "model.Index", "3", "model[3].Screen_Code", code)));
            Assert.Contains(screen, web.Get("ScreenAccess/ScreenMasterDetails"));
        }

        [Fact]
        public void ScreenAccess_GrantsTickedScreens_AndSwitchesAllOfAnEmployeesAccess()
        {
            WebSession web = app.NewSession();
            string name = Unique("Yusuf Karam"), emp = NewEmployee(name), role = NewRole(), main = Unique("A");
            CreateUser(web, emp, role, Unique("yusuf"), "pw");
            web.Post("ScreenAccess/MainMenuModule", new { MainModuleCode = main, MainModuleName = "Access test" });
            string a = Insert("INSERT INTO MenuScreen (Screen_Name) VALUES ('a')"), b = Insert("INSERT INTO MenuScreen (Screen_Name) VALUES ('b')");
            // With no model.Index, the rows are given as 0 and 1 in sequence.
            web.Post("ScreenAccess/InsertScreenMaster", Pairs("MainModuleCode", main, "model[0].Screen_Code", a, "model[1].Screen_Code", b));

            Assert.Contains(name, web.Get("ScreenAccess/GetEmployeelist?UserRoleID=" + role));
            string candidates = "ScreenAccess/GetScreenNamelist?MainModuleCode=" + main + "&EmployeeID=" + emp;
            // Before the grant, screen b is offered for the employee as a JSON item whose Value is
            // its code.
            Assert.Contains("\"Value\":\"" + b + "\"", web.Get(candidates));
            web.Get("ScreenAccess/ScreenAccess");
            // Indexes 0 and 2 are listed, while row 1 has an empty code and no index; Status comes
            // as true then false.
            Assert.Equal("\"Insert\"", web.Post("ScreenAccess/ScreenAccess", Pairs("UserRoleID", role, "EmployeeID", emp, "MainModuleCode", main,
                "model.Index", "0", "model[0].Screen_Code", a, "model[1].Screen_Code", "", "model.Index", "2", "model[2].Screen_Code", b, "Status", "true", "Status", "false")));
            string status = "SELECT COUNT(*), SUM(Status) FROM MenuScreenAccess WHERE EmployeeID = ?1";
            // Two access rows, one per screen, each with Status 1, so the sum is 2.
            Assert.Equal("2|2", app.Sql(status, emp));
            Assert.DoesNotContain("\"Value\":\"" + b + "\"", web.Get(candidates));

            web.Get("ScreenAccess/ScreenAccessDetails");
            // Active 2 sets every access row of the employee to 0 and Active 1 sets them back; the
            // count stays 2, so rows are updated rather than removed.
            web.Post("ScreenAccess/EmployeeAccessIsActive", new { empid = emp, Active = "2" });
            Assert.Equal("2|0", app.Sql(status, emp));
            web.Post("ScreenAccess/EmployeeAccessIsActive", new { empid = emp, Active = "1" });
            Assert.Equal("2|2", app.Sql(status, emp));
        }

        [Fact]
        public void DailyHeadcount_CountsEachDaysMobilisedEmployees_LocalAndOverseas()
        {
            WebSession web = app.NewSession();
            string type = "INSERT INTO EmployeementType (EmployeementTypeName, IsActive) VALUES (?1, 1)";
            string l = NewEmployee("Local One", Insert(type, Unique("Local"))), o = NewEmployee("Overseas One", Insert(type, Unique("Overseas")));
            string mobilised = "INSERT INTO ProjectMonitorEmployee (EmployeeID, StartDate, MobalizationStatus) VALUES (?1, ?2, ?3)";
            // Day 3 has both employees mobilised with status 1; day 28 has the overseas one with
            // status 1 and the local one with status 0.
            app.Sql(mobilised, l, "2031-02-03 00:00:00", "1");
            app.Sql(mobilised, o, "2031-02-03 00:00:00", "1");
            app.Sql(mobilised, o, "2031-02-28 00:00:00", "1");
            app.Sql(mobilised, l, "2031-02-28 00:00:00", "0");

            Assert.Contains("name=\"MONTH\"", web.Get("Home/Index"));
            string json = web.Get("Home/DailyOPS?MONTH=2&YEAR=2031");
            // Builds 28 day counts, all zero except third on day 3 and last on day 28, so days(2,
            // 1) gives [0,0,2,0,...,0,1].
            Func<int, int, string> days = (third, last) => "[0,0," + third + "," + string.Join(",", Enumerable.Repeat("0", 24)) + "," + last + "]";
            // February 2031 has 28 days, so the first array lists days 1 to 28. The next three
            // hold all employees (2, then 1), the local one (1, then 0, since status 0 isn't
            // counted) and the overseas one (1, then 1).
            Assert.Equal("[[" + string.Join(",", Enumerable.Range(1, 28)) + "]," + days(2, 1) + "," + days(1, 0) + "," + days(1, 1) + "]", json);
            Assert.Equal(json, web.Get("Dashboard/DailyOPS?MONTH=2&YEAR=2031"));
            // A month of 13 and a request with no month both give four empty arrays.
            Assert.Equal("[[],[],[],[]]", web.Get("Home/DailyOPS?MONTH=13&YEAR=2031"));
            Assert.Equal("[[],[],[],[]]", web.Get("Home/DailyOPS"));
        }

        [Fact]
        public void LocalDashboard_CountsLocalApplicants_AndTheOtherDashboardsOpen()
        {
            WebSession web = app.NewSession();
            // Fetches the dashboard afresh on each call and parses the first capture group of
            // pattern as an int.
            Func<string, int> count = pattern => int.Parse(Regex.Match(web.Get("Dashboard/LocalDashboard"), pattern).Groups[1].Value);
            string all = "Applicants \\((\\d+) in all\\)", pending = "<td>Interviews</td><td>(\\d+)</td>";
            int total = count(all), interviews = count(pending);
            string type = "INSERT INTO EmployeementType (EmployeementTypeName, IsActive) VALUES (?1, 1)";
            string local = Insert(type, Unique("Local hire")), overseas = Insert(type, Unique("Overseas"));
            string applicant = "INSERT INTO ApplicantCVRegistration (FullName, EmployeementTypeID, Status) VALUES ('x', ?1, 1)";
            // Two local applicants and one overseas, each with status 1; interviews are added for
            // local a and overseas b.
            string a = Insert(applicant, local), b = Insert(applicant, overseas);
            Insert(applicant, local);
            app.Sql("INSERT INTO PreInterview (ApplicantID, Status) VALUES (?1, 1), (?2, 1)", a, b);

            // The total rises by the two local applicants only, and the interview count by a's
            // interview only.
            Assert.Equal(total + 2, count(all));
            Assert.Equal(interviews + 1, count(pending));
            string links = web.Get("Dashboard/Dashboard");
            // Every other dashboard must be linked from the Dashboard page and render a heading.
            foreach (string page in new[] { "OverseasDashboard", "HRDashboard", "ProjectDashboard", "OperationDashboard", "SiteCoOrdinatorDashboard", "TransportationDashboard", "AdminDashboard" })
            {
                Assert.Contains("/Dashboard/" + page, links);
                Assert.Contains("<h2>", web.Get("Dashboard/" + page));
            }
        }

        [Fact]
        public void LocalDashboard_CountsSafetyOrientations_ByTheHiredApplicantsEmployeeId()
        {
            WebSession web = app.NewSession();
            // Returns the two numbers after the orientation label as "pending|approved".
            Func<string> orientation = () => Regex.Match(web.Get("Dashboard/LocalDashboard"), "Safety orientation</td><td>(\\d+)</td><td>(\\d+)").Result("$1|$2");
            int[] before = orientation().Split('|').Select(int.Parse).ToArray();
            // a local applicant hired as employee `hired`, and an employee who never applied, with the applicant's id
            string hired = NewEmployee("Hired"), id = app.Sql("SELECT MAX(IFNULL((SELECT MAX(ApplicantID) FROM ApplicantCVRegistration), 0), (SELECT MAX(EmployeeID) FROM Employee)) + 1");
            app.Sql("INSERT INTO Employee (EmployeeID, FullName, IsActive) VALUES (?1, 'Never applied', 1)", id);
            // The applicant with ApplicantID id, of a fresh local type and status 2, was hired as
            // employee hired.
            app.Sql("INSERT INTO ApplicantCVRegistration (ApplicantID, FullName, EmployeementTypeID, Status, EmployeeID) VALUES (?1, 'x', ?2, 2, ?3)",
                id, Insert("INSERT INTO EmployeementType (EmployeementTypeName, IsActive) VALUES (?1, 1)", Unique("Local")), hired);
            // the orientation screen stores employee ids: pending for the hired applicant, approved for the other employee
            app.Sql("INSERT INTO ApplicantSafetyOrientation (ApplicantID, Status) VALUES (?1, 1), (?2, 2)", hired, id);
            // Pending rises by one for hired's row, and approved stays the same: the row under id,
            // which matches an applicant ID but belongs to the employee who never applied, isn't
            // counted.
            Assert.Equal((before[0] + 1) + "|" + before[1], orientation());
        }
    }
}
