/*
 * Exercises the employee, document, headcount, on-boarding, offer letter, end-of-service, leave
 * and timesheet pages end to end. Each test uses one web session, seeds rows straight into the
 * database through the fixture's SQL helper, and reads them back to check what the pages stored.
 * Every test instance gets an eight-character suffix that is appended to the numbers and names it
 * creates, so lookups ignore rows from other tests and earlier runs in the shared database.
 * Project creates a client and its project, Register posts the employee form and finds the new id
 * by number, and Applicant inserts CV rows. Form rebuilds a page's inputs into a post, so
 * on-boarding and timesheet saves can be replayed with chosen rows left out.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace DalvaLio.Tests
{
    /// <summary>
    /// Runs in the "App" xUnit collection, so it shares one AppFixture, and with it the application
    /// and database, with the other classes of that collection and does not run in parallel with
    /// them.
    /// </summary>
    [Collection("App")]
    public class EmployeesTests
    {
        private readonly AppFixture app;
        /// <summary>
        /// Created once per test instance, since xUnit builds a new instance for each test; every
        /// request a test makes goes through this one session.
        /// </summary>
        private readonly WebSession web;
        /// <summary>
        /// Eight hex characters of a new GUID, appended to the numbers and names the tests create
        /// so lookups by name or number find only this test's rows; Register("A") for example
        /// stores the number "A" followed by these characters.
        /// </summary>
        private readonly string u = Guid.NewGuid().ToString("N").Substring(0, 8);

        public EmployeesTests(AppFixture app)
        {
            this.app = app;
            web = app.NewSession();
        }

        /// <summary>
        /// The expected strings in these tests read the result as columns joined by '|' and rows by
        /// newlines, with NULL as an empty string.
        /// </summary>
        private string Sql(string sql, params object[] values) { return app.Sql(sql, values); }
        private string Insert(string table, string column, string value)
        {
            // Only the value is a bound parameter and gets the suffix; table and column are
            // spliced into the text, so callers pass fixed identifiers. The second statement
            // returns the new row id, e.g. Insert("ManpowerAgency", "AgencyName", "Agency ")
            // stores "Agency " plus the suffix and yields its id.
            return Sql("INSERT INTO " + table + " (" + column + ") VALUES (?1); SELECT last_insert_rowid()", value + u);
        }

        /// <summary>A project of a new client.</summary>
        private string Project()
        {
            // The inner Sql call runs first and inserts an active client, whose id becomes ?2 of
            // the outer insert; both names carry the suffix, and the headcount test matches these
            // exact names in its report row.
            return Sql("INSERT INTO ProjectMonitorMaster (ProjectName, CustomerID, Project_StartDate, Project_EndDate) VALUES (?1, ?2, '2030-01-01 00:00:00', '2030-12-31 00:00:00'); SELECT last_insert_rowid()", "Project " + u, Sql("INSERT INTO Client (ClientName, IsActive) VALUES (?1, 1); SELECT last_insert_rowid()", "Client " + u));
        }

        /// <summary>Registers an employee on Employee/Create; returns its id.</summary>
        private string Register(string number, string type = "3", string category = "0", string supplier = "0", string agency = "0", string unique = null)
        {
            // Passing unique "" keeps the number exactly as given, which the timesheet test needs
            // in order to match the fixed numbers inside the spreadsheet; the null default appends
            // the suffix.
            number += unique ?? u;
            // The birth date goes out in month/day/year form, and the first test expects it stored
            // as 1990-03-25 00:00:00; the agency is posted under the field name Id, separately
            // from SupplierID.
            web.Post("Employee/Create", new { EmployeeNumber = number, FullName = "Name " + number, EmployeementTypeID = type, SupplierID = supplier, Id = agency, CategoryID = category, DateofBirth = "03/25/1990" });
            // The id is read back by the suffixed number rather than taken from the response.
            return Sql("SELECT EmployeeID FROM Employee WHERE EmployeeNumber = ?1", number);
        }

        /// <summary>What a browser posts from a form's inputs, with the listed rows (model.Index values) unticked.</summary>
        private static List<KeyValuePair<string, string>> Form(string page, params string[] unticked)
        {
            // Takes every self-closing input tag, turns its double-quoted attributes into a
            // dictionary, keeps the inputs that have a name and emits name/value pairs, using ""
            // where there is no value attribute. A model.Index input whose value is listed in
            // unticked is dropped, so the server sees that row as unselected: with unticked "1",
            // name="model.Index" value="1" disappears while the row's other fields are still
            // posted. Inputs without the closing slash are not picked up, and an input that
            // repeats an attribute name makes ToDictionary throw.
            return Regex.Matches(page, "<input ([^>]*)/>").Cast<Match>()
                .Select(m => Regex.Matches(m.Groups[1].Value, "(\\w+)=\"([^\"]*)\"").Cast<Match>().ToDictionary(a => a.Groups[1].Value, a => a.Groups[2].Value))
                .Where(a => a.ContainsKey("name") && !(a["name"] == "model.Index" && unticked.Contains(a["value"])))
                .Select(a => new KeyValuePair<string, string>(a["name"], a.ContainsKey("value") ? a["value"] : "")).ToList();
        }

        [Fact]
        public void Employee_IsRegisteredDirectly()
        {
            string agency = Insert("ManpowerAgency", "AgencyName", "Agency ");
            string id = Register("D1", "2", agency: agency);
            Assert.Contains("Project Employees", web.Get("Employee/Index"));
            // Employment type 2 with an agency keeps the posted agency id and stores the employee
            // as a direct recruitment and active, with the birth date turned into a timestamp.
            Assert.Equal("2|" + agency + "|1|1|1990-03-25 00:00:00", Sql("SELECT EmployeementTypeID, AgencyID, DirectRecruitment, IsActive, DateofBirth FROM Employee WHERE EmployeeID = ?1", id));
            // type 1 takes the supplier, type 3 no agency at all
            string supplier = Insert("Supplier", "SupplierName", "Supplier ");
            Assert.Equal(supplier, Sql("SELECT AgencyID FROM Employee WHERE EmployeeID = ?1", Register("S", "1", supplier: supplier, agency: "99")));
            // An empty result means AgencyID is NULL, even though a supplier and an agency were
            // both posted.
            Assert.Equal("", Sql("SELECT AgencyID FROM Employee WHERE EmployeeID = ?1", Register("N", "3", supplier: supplier, agency: "99")));
        }

        [Fact]
        public void FirstProjectsEmployees_AreListedDeactivatedAndReactivated()
        {
            Project(); // the first project: id 1, which "All" must not stand for
            // MIN picks the lowest project id in the shared database, which may belong to a
            // project an earlier test made; A and B are moved onto it directly in SQL, while F
            // stays without a project.
            string project = Sql("SELECT MIN(ProjectMonitorID) FROM ProjectMonitorMaster"), a = Register("A"), b = Register("B");
            Register("F");
            Sql("UPDATE Employee SET ProjectMonitorID = ?1 WHERE EmployeeID IN (?2, ?3)", project, a, b);
            // Searching by project lists only that project's employees; "-1" below is expected to
            // list every employee, including F, who has no project.
            string list = web.Post("Employee/EmployeeDetails", new { Search = project });
            Assert.Contains("<td>B" + u + "</td>", list);
            Assert.DoesNotContain("F" + u, list);
            Assert.Contains("F" + u, web.Post("Employee/EmployeeDetails", new { Search = "-1" }));

            // Posting Active "2" must return a response containing "sucess", spelled that way, and
            // set the employee's IsActive to 0.
            Assert.Contains("sucess", web.Post("Employee/EmployeeIsActive", new { empid = a, Active = "2" }));
            Assert.Equal("0", Sql("SELECT IsActive FROM Employee WHERE EmployeeID = ?1", a));
            // The lazy pattern crosses line breaks to find, after A's number, a button with value
            // 1 labelled Activate, so the deactivated row now offers reactivation.
            Assert.Matches("A" + u + "(.|\\n)*?value=\"1\">Activate", web.Post("Employee/EmployeeDetails", new { Search = project }));
        }

        [Fact]
        public void Documents_AreUploadedListedAndServed_ButNotWithoutFile()
        {
            string emp = Register("D3"), type = Insert("DocumentType", "DocumentTypeName", "Passport ");
            Assert.Contains("<option value=\"" + emp + "\">", web.Get("Employee/EmployeeDocument"));
            // The later Get of the public upload path must return exactly the content uploaded
            // here.
            web.PostFiles("Employee/EmployeeDocument", new { EmployeeID = emp, DocumentTypeID = type }, Tuple.Create("postedFile", "scan.pdf", new byte[] { 37, 80, 68, 70 }));
            string list = web.Get("Employee/EmployeeDocumentDetails?EmployeeID=" + emp);
            Assert.Contains("Passport " + u, list);
            Assert.Contains("/Upload/EmployeeDocs/" + emp + "/scan.pdf", list);
            Assert.Equal("%PDF", web.Get("Upload/EmployeeDocs/" + emp + "/scan.pdf"));

            // A second post without a file must show the form again with its file input and leave
            // the count at the single document from the first upload.
            Assert.Contains("name=\"postedFile\"", web.PostFiles("Employee/EmployeeDocument", new { EmployeeID = emp, DocumentTypeID = type }));
            Assert.Equal("1", Sql("SELECT COUNT(*) FROM EmployeesDcoument WHERE EmployeeID = ?1", emp));
        }

        [Fact]
        public void Document_OfAnotherType_IsRefused()
        {
            string emp = Register("D3R"), type = Insert("DocumentType", "DocumentTypeName", "Visa ");
            // A .txt upload is refused with a message naming the allowed kinds, and no document
            // row is written.
            Assert.Contains("Only PDF, Word and image files", web.PostFiles("Employee/EmployeeDocument", new { EmployeeID = emp, DocumentTypeID = type }, Tuple.Create("postedFile", "notes.txt", new byte[] { 65 })));
            Assert.Equal("0", Sql("SELECT COUNT(*) FROM EmployeesDcoument WHERE EmployeeID = ?1", emp));
        }

        [Fact]
        public void Headcount_CountsTheActiveEmployeesOfEachCategory()
        {
            // Both categories carry the suffix, so no other test's employees can add to their
            // counts, even in the all-projects report below.
            string project = Project(), welder = Sql("INSERT INTO Category (CategoryName, IsActive) VALUES (?1, 1); SELECT last_insert_rowid()", "Welder " + u), fitter = Sql("INSERT INTO Category (CategoryName, IsActive) VALUES (?1, 1); SELECT last_insert_rowid()", "Fitter " + u);
            Register("W1", category: welder);
            Register("W2", category: welder);
            string w3 = Register("W3", category: welder);
            Register("F1", category: fitter);
            // Moves all four employees onto the project in one statement: every number registered
            // here ends with the suffix, and LIKE with a leading % matches on that ending.
            Sql("UPDATE Employee SET ProjectMonitorID = ?1 WHERE EmployeeNumber LIKE '%' || ?2", project, u);
            // Deactivating W3 is what brings three welders down to the expected count of 2.
            web.Post("Employee/EmployeeIsActive", new { empid = w3, Active = "2" });

            Assert.Contains("ProjectMonitorID", web.Get("Employee/EmployeeCategoryWise"));
            string page = web.Post("Employee/EmployeeCategoryWise", new { ProjectMonitorID = project });
            // A report row reads project, client, category and the count of active employees: 3
            // welders minus the deactivated one gives 2, and the single fitter gives 1.
            Assert.Contains("<td>Project " + u + "</td><td>Client " + u + "</td><td>Welder " + u + "</td><td>2</td>", page);
            Assert.Contains("<td>Fitter " + u + "</td><td>1</td>", page);
            // "-1" covers all projects, and the welder count stays 2 because this category exists
            // only in this test.
            Assert.Contains("<td>Welder " + u + "</td><td>2</td>", web.Post("Employee/EmployeeCategoryWise", new { ProjectMonitorID = "-1" }));
        }

        private string Applicant(string project, string name, int type)
        {
            // FullName and IqumaID both take ?1, the name plus suffix; the on-boarding test later
            // finds the created employee under that same string as EmployeeNumber.
            return Sql("INSERT INTO ApplicantCVRegistration (FullName, IqumaID, EmployeementTypeID, ProjectMonitorID) VALUES (?1, ?1, ?2, ?3); SELECT last_insert_rowid()", name + u, type, project);
        }

        [Fact]
        public void OverseasApplicants_AreOnBoardedAsEmployees_OnceEach()
        {
            // raj (type 2) gets an offer letter below and jose (type 3) does not, while the type 1
            // applicant must not appear on the overseas page at all.
            string project = Project(), raj = Applicant(project, "Raj", 2), jose = Applicant(project, "Jose", 3);
            Applicant(project, "Local", 1);
            Sql("INSERT INTO EmployeeOfferDetail (ApplicantID, OfferLetterNo) VALUES (?1, ?2)", raj, "OL-" + u);
            Assert.Contains("ViewOverseasOnBoard", web.Get("EmployeeOnBoard/OverseasEmployeeOnBoard"));
            string page = web.Get("EmployeeOnBoard/ViewOverseasOnBoard?ProjectMonitorID=" + project);
            Assert.Contains("Jose" + u, page);
            Assert.DoesNotContain("Local" + u, page);
            // Replays the page's inputs with row index 1 unticked, drops the page's own date
            // inputs and adds the two dates in month/day/year form; the asserts below expect only
            // raj to be on-boarded and jose to get no row.
            var fields = Form(page, "1").Where(f => !f.Key.EndsWith("Date")).Concat(new Dictionary<string, string> { { "JoiningDate", "01/15/2027" }, { "ArrivalDate", "01/10/2027" } });
            Assert.Contains("Insert", web.Post("EmployeeOnBoard/OverseasEmployeeOnBoard", fields));

            string emp = Sql("SELECT EmployeeID FROM Employee WHERE EmployeeNumber = ?1", "Raj" + u);
            // The on-board row copies the offer letter number from EmployeeOfferDetail, stores
            // both dates and links to the new employee, whose EmployeeNumber is the applicant's
            // name.
            Assert.Equal("OL-" + u + "|2027-01-15 00:00:00|2027-01-10 00:00:00|" + emp, Sql("SELECT OfferLetterNo, JoiningDate, ArrivalDate, EmployeeID FROM EmployeeOnBoard WHERE ApplicantID = ?1", raj));
            // The applicant gets status 2 and the new employee id, and an EmployeeProjectMonitor
            // row ties that employee to the applicant's project.
            Assert.Equal("2|" + emp + "|" + project, Sql("SELECT a.Status, a.EmployeeID, m.ProjectMonitorID FROM ApplicantCVRegistration a JOIN EmployeeProjectMonitor m ON m.EmployeeID = a.EmployeeID WHERE a.ApplicantID = ?1", raj));
            Assert.Equal("0", Sql("SELECT COUNT(*) FROM EmployeeOnBoard WHERE ApplicantID = ?1", jose));

            // on-boarding the same applicant again only moves the joining date
            web.Post("EmployeeOnBoard/OverseasEmployeeOnBoard", new Dictionary<string, string> { { "model.Index", "0" }, { "model[0].ApplicantID", raj }, { "JoiningDate", "02/01/2027" }, { "ArrivalDate", "01/20/2027" }, { "EmployeeOnBoarding", "false" } });
            // The repost sent 01/20/2027 as the arrival date, yet 2027-01-10 is expected to stay,
            // alongside a single on-board row.
            Assert.Equal("1|2027-02-01 00:00:00|2027-01-10 00:00:00", Sql("SELECT COUNT(*), JoiningDate, ArrivalDate FROM EmployeeOnBoard WHERE ApplicantID = ?1", raj));
            Assert.Equal("1", Sql("SELECT COUNT(*) FROM Employee WHERE EmployeeNumber = ?1", "Raj" + u));
        }

        [Fact]
        public void CandidateFromTheCvScreen_IsOnBoardedOnItsAgencysRfqProject()
        {
            string project = Project(), agency = Insert("ManpowerAgency", "AgencyName", "Agency "), category = Insert("Category", "CategoryName", "Rigger ");
            // This request ties the agency and the category to the project; the candidate posted
            // below carries no project, so it can reach this project only through the request,
            // with its agency sent as SupplierID.
            Sql("INSERT INTO RFQ_ManpowerRequest (ProjectMonitorID, AgencyID, CategoryID) VALUES (?1, ?2, ?3)", project, agency, category);
            var fields = new { FullName = "Cand", IqumaID = "CV" + u, EmployeementTypeID = "2", CategoryID = category, SupplierID = agency };
            string form = web.Get("CandidateCVRegister/Create");
            // Every field about to be posted must exist as a named input on the form, so a renamed
            // field fails here.
            foreach (var f in WebSession.Fields(fields))
                Assert.Contains("name=\"" + f.Key + "\"", form);
            web.PostFiles("CandidateCVRegister/Create", fields);
            string id = Sql("SELECT ApplicantID FROM ApplicantCVRegistration WHERE IqumaID = ?1", "CV" + u);
            Sql("INSERT INTO EmployeeOfferDetail (ApplicantID, OfferLetterNo) VALUES (?1, ?2)", id, "OL-" + u);
            // The project's overseas applicant list must link to the candidate, and once an offer
            // exists the on-boarding page shows its offer letter number.
            Assert.Contains("OverseasApplicantData?ApplicantID=" + id, web.Get("ApplicantInformation/GetOverseasApplicantDetails?ProjectMonitorID=" + project));
            Assert.Contains("OL-" + u, web.Get("EmployeeOnBoard/ViewOverseasOnBoard?ProjectMonitorID=" + project));
        }

        [Fact]
        public void OfferLetter_IsAPdf_EvenWithoutJoiningDate()
        {
            string project = Project(), raj = Applicant(project, "Raj", 2), jose = Applicant(project, "Jose", 3);
            // raj gets both an offer and an on-board joining date; jose gets neither, and the
            // second report must still come out as a PDF.
            Sql("INSERT INTO EmployeeOfferDetail (ApplicantID, OfferLetterNo) VALUES (?1, ?2); INSERT INTO EmployeeOnBoard (ApplicantID, JoiningDate) VALUES (?1, '2027-01-15 00:00:00')", raj, "OL-" + u);
            string pdf = web.Get("EmployeeOnBoard/OfferLetterReport?ApplicantID=" + raj);
            // LastResponse exposes the raw response, so the content type is checked as well as the
            // body.
            Assert.Equal("application/pdf", web.LastResponse.Content.Headers.ContentType.MediaType);
            Assert.StartsWith("%PDF", pdf);
            // The parentheses match how literal strings are written inside PDF content; the
            // joining date is printed month/day/year without leading zeros.
            Assert.Contains("(OfferLetterNo: OL-" + u + ")", pdf);
            Assert.Contains("JoiningDate: 1/15/2027", pdf);
            pdf = web.Get("EmployeeOnBoard/OfferLetterReport?ApplicantID=" + jose);
            Assert.StartsWith("%PDF", pdf);
            Assert.Contains("(FullName: Jose" + u + ")", pdf);
        }

        [Fact]
        public void OfferLetter_EndsWithThePdf()
        {
            // The applicant here has no offer or on-board rows, and the body must still end with
            // the PDF end-of-file marker followed by a newline.
            Assert.EndsWith("%%EOF\n", web.Get("EmployeeOnBoard/OfferLetterReport?ApplicantID=" + Applicant(Project(), "Raj", 2)));
        }

        [Fact]
        public void EndOfService_IsRecordedAndListed()
        {
            string emp = Register("D7");
            // OR IGNORE lets this seed statement run again without failing when it would duplicate
            // a unique key; the create form must then list the code as an option.
            Sql("INSERT OR IGNORE INTO SYSCODESD (CODEM_ID, CODE_REF, DESCRIPTION, EFFECTIVE) VALUES (16, 9001, 'Resignation', 1)");
            Assert.Contains("<option value=\"9001\">Resignation</option>", web.Get("EmployeeEndService/Create"));
            string list = web.Post("EmployeeEndService/Create", new { EmployeeID = emp, EndServiceType = "9001", LastDateWork = "12/31/2026", StopSalaryDate = "01/05/2027", Reason = "Moving " + u });
            // The returned list row shows number, name, the description looked up from the code,
            // and the last working day in month/day/year form.
            Assert.Contains("<td>D7" + u + "</td><td>Name D7" + u + "</td><td>Resignation</td><td>12/31/2026</td>", list);
        }

        [Fact]
        public void Leave_IsRegisteredWithItsOwnRejoinDate()
        {
            string emp = Register("D8"), type = Insert("LeaveTypeMaster", "LeaveTypeName", "Annual ");
            // The next application number is one above the highest stored, or 1 on an empty table
            // through IFNULL; with 41 as the maximum, for example, the form posts 42.
            string no = Sql("SELECT IFNULL(MAX(LeaveApplicationNo), 0) + 1 FROM LeaveRegisteration");
            Assert.Contains("RejoinDate", web.Get("LeaveRegisteration/Create"));
            string list = web.Post("LeaveRegisteration/Create", new { LeaveApplicationNo = no, EmployeeID = emp, LeaveTypeID = type, FromDate = "03/01/2027", ToDate = "03/10/2027", RejoinDate = "03/14/2027", Reason = "Family" });
            Assert.Contains("<td>" + no + "</td><td>Name D8" + u + "</td><td>Annual " + u + "</td>", list);
            // The rejoin date is kept as posted, four days after ToDate rather than derived from
            // it, and a new leave starts with status 1.
            Assert.Equal("2027-03-01 00:00:00|2027-03-10 00:00:00|2027-03-14 00:00:00|1", Sql("SELECT FromDate, ToDate, RejoinDate, Status FROM LeaveRegisteration WHERE LeaveApplicationNo = ?1", no));
        }

        /// <summary>Data/timesheet.xlsx: EmployeeNumber, FullName, 1..31; rows TS-A 8,8,0; TS-B 10; TS-C 9; TS-NOBODY 8.</summary>
        private static readonly byte[] Sheet = File.ReadAllBytes(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "timesheet.xlsx"));

        [Fact]
        public void Timesheet_IsUploadedPreviewedAndSavedPerEmployeeAndDay()
        {
            // Registered without the suffix, because these numbers must equal the ones written in
            // the spreadsheet.
            string project = Project(), a = Register("TS-A", unique: ""), b = Register("TS-B", unique: ""), c = Register("TS-C", unique: "");
            Assert.Contains("name=\"file\"", web.Get("Timesheet/EmployeeTimesheet"));
            // February 2027 has 28 days, so the preview stops at column 28.
            string preview = web.PostFiles("Timesheet/UploadExcelFile", new { ProjectMonitorID = project, Month = "2", Year = "2027" }, Tuple.Create("file", "sheet.xlsx", Sheet));
            Assert.Contains("<th>28</th>", preview);
            Assert.DoesNotContain("<th>29</th>", preview);
            // Row index 2 is unticked; the asserts below expect TS-C to get no attendance rows.
            Assert.Contains("Insert", web.Post("Timesheet/SaveTimesheet", Form(preview, "2")));

            // TS-A's 8, 8, 0 become one row per day from 1 February; the zero-hour day is still
            // stored, but with attStatus 0 where worked days get 1.
            Assert.Equal("2027-02-01 00:00:00|8|1|" + project + "\n2027-02-02 00:00:00|8|1|" + project + "\n2027-02-03 00:00:00|0|0|" + project,
                Sql("SELECT StartDate, Hours, attStatus, ProjectMonitorID FROM EmployeeAttendance WHERE EmployeeID = ?1 ORDER BY StartDate", a));
            Assert.Equal("2027-02-01 00:00:00|10", Sql("SELECT StartDate, Hours FROM EmployeeAttendance WHERE EmployeeID = ?1", b));
            Assert.Equal("0", Sql("SELECT COUNT(*) FROM EmployeeAttendance WHERE EmployeeID = ?1", c));
            // saving the same sheet again keeps one row per employee and day
            web.Post("Timesheet/SaveTimesheet", Form(preview, "2"));
            Assert.Equal("3", Sql("SELECT COUNT(*) FROM EmployeeAttendance WHERE EmployeeID = ?1", a));
        }

        [Fact]
        public void Timesheet_KeepsTheDaysOfTheMonth_AndSkipsOtherFiles()
        {
            var sheet = Tuple.Create("file", "s.xlsx", Sheet);
            // No project is posted here; April 2027 has 30 days, so the header stops at 30.
            string april = web.PostFiles("Timesheet/UploadExcelFile", new { Month = "4", Year = "2027" }, sheet);
            Assert.Contains("<th>30</th>", april);
            Assert.DoesNotContain("<th>31</th>", april);
            // 2028 is a leap year, so February shows a 29th day.
            Assert.Contains("<th>29</th>", web.PostFiles("Timesheet/UploadExcelFile", new { Month = "2", Year = "2028" }, sheet));
            // A non-Excel file must not produce a preview, and a post with no file at all gets the
            // no-files message.
            Assert.DoesNotContain("preview", web.PostFiles("Timesheet/UploadExcelFile", new { Month = "4", Year = "2027" }, Tuple.Create("file", "notes.txt", new byte[] { 65 })));
            Assert.Contains("No files to upload", web.PostFiles("Timesheet/UploadExcelFile", new { Month = "4", Year = "2027" }));
        }
    }
}
