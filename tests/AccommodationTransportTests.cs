/*
 * Drives the running site over HTTP through WebSession and checks each result twice: in the
 * returned HTML or JSON, and directly in the site's SQLite database through AppFixture.Sql. The
 * private helpers insert rows straight into the database and return their new ids, so each test
 * builds its own buildings, rooms, employees and projects. Those rows are tagged with the random
 * suffix u, so they can be told apart from other tests' rows in the shared database. Spreadsheet
 * uploads are written by Workbook and posted to the upload action; Inputs scrapes the fields of
 * the preview page that comes back, and posting those fields back saves the rows.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace DalvaLio.Tests
{
    /// <summary>
    /// The "App" collection shares one AppFixture, and so one running site and one database, with
    /// every test in this class.
    /// </summary>
    [Collection("App")]
    public class AccommodationTransportTests
    {
        private readonly AppFixture app;
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own 8-hex-character
        /// suffix for the names it inserts.
        /// </summary>
        private readonly string u = Guid.NewGuid().ToString("N").Substring(0, 8);

        public AccommodationTransportTests(AppFixture app)
        {
            this.app = app;
        }

        private string Insert(string sql, params object[] values)
        {
            // Both statements run in one sqlite3 process, so last_insert_rowid gives the id of
            // this insert, returned as text.
            return app.Sql(sql + "; SELECT last_insert_rowid()", values);
        }

        private string[] Room(int capacity)
        {
            // The ids come back in the order AddBeds reads them: building, room, category. The
            // capacity is how many beds adding the room should create.
            return new[] {
                Insert("INSERT INTO Building (BuildingnName, IsActive) VALUES (?1, 1)", "Camp " + u),
                Insert("INSERT INTO Room (RoomNumber, IsActive) VALUES (?1, 1)", "R" + u),
                Insert("INSERT INTO RoomCategory (RoomCategory, RoomCapacity) VALUES (?1, ?2)", "Cat " + u, capacity) };
        }

        private string Employee(string number, string projectId = null)
        {
            // Sql binds a missing value as an empty string, so NULLIF turns the empty project back
            // into NULL.
            string id = Insert("INSERT INTO Employee (EmployeeNumber, FullName, IsActive, ProjectMonitorID) VALUES (?1, ?2, 1, NULLIF(?3, ''))", number, "Name " + number, projectId ?? "");
            if (projectId != null)
                app.Sql("INSERT INTO EmployeeProjectMonitor (EmployeeID, ProjectMonitorID, Status) VALUES (?1, ?2, 1)", id, projectId);
            return id;
        }

        private string Project(string name)
        {
            // Every call adds a new client and location. The project runs through all of 2026 with
            // status 1.
            string client = Insert("INSERT INTO Client (ClientName) VALUES (?1)", "Client " + u);
            string location = Insert("INSERT INTO Location (LocationName, IsActive) VALUES (?1, 1)", "Site " + u);
            return Insert("INSERT INTO ProjectMonitorMaster (PurchaseOrderNumber, ProjectName, CustomerID, Project_StartDate, Project_EndDate, Location, Project_Status) " +
                "VALUES (?1, ?2, ?3, '2026-01-01 00:00:00', '2026-12-31 00:00:00', ?4, 1)", "PO" + u, name, client, location);
        }

        private string AddBeds(WebSession web, string[] room)
        {
            // The form is fetched first only for its anti-forgery token. Redirects are followed,
            // so the returned page is whatever the site shows after saving.
            string form = web.Get("Accommodation/Create");
            return web.Post("Accommodation/Create", new { BuildingID = room[0], RoomID = room[1], RoomCategoryID = room[2] }, form);
        }

        private static List<KeyValuePair<string, string>> Inputs(string page)
        {
            // Matches input tags whose type, if present, is text or hidden and sits before or
            // after the name, each with a value. For example, <input id="x" type="hidden" name="a"
            // value="1&amp;2" gives ("a", "1&2").
            return Regex.Matches(page, "<input (?:id=\"[^\"]*\" )?(?:type=\"(?:text|hidden)\" )?name=\"([^\"]+)\" (?:type=\"(?:text|hidden)\" )?value=\"([^\"]*)\"").Cast<Match>()
                .Select(m => new KeyValuePair<string, string>(m.Groups[1].Value, WebUtility.HtmlDecode(m.Groups[2].Value))).ToList();
        }

        // A one-sheet .xlsx; each row "building|room|employee|check-in|check-out", the check-in as a date cell.
        private static byte[] Workbook(params string[] rows)
        {
            // xl ends with a slash, so the file names below are appended to it directly.
            string dir = Path.Combine(Path.GetTempPath(), "xlsx-" + Guid.NewGuid().ToString("N")), xl = Path.Combine(dir, "xl") + "/";
            string ns = " xmlns=\"http://schemas.openxmlformats.org/", main = ns + "spreadsheetml/2006/main\"", rel = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";
            Func<string, string> t = v => "<c t=\"inlineStr\"><is><t>" + v + "</t></is></c>";
            Directory.CreateDirectory(xl + "_rels");
            Directory.CreateDirectory(xl + "worksheets");
            File.WriteAllText(xl + "workbook.xml", "<workbook" + main + " xmlns:r=\"" + rel + "\"><sheets><sheet name=\"Sheet1\" sheetId=\"1\" r:id=\"r1\"/></sheets></workbook>");
            File.WriteAllText(xl + "_rels/workbook.xml.rels", "<Relationships" + ns + "package/2006/relationships\"><Relationship Id=\"r1\" Type=\"" + rel + "/worksheet\" Target=\"worksheets/sheet1.xml\"/></Relationships>");
            // The second cell format uses built-in number format 14, a date format; the check-in
            // cells point at it with s="1".
            File.WriteAllText(xl + "styles.xml", "<styleSheet" + main + "><cellXfs><xf numFmtId=\"0\"/><xf numFmtId=\"14\"/></cellXfs></styleSheet>");
            // A check-in date becomes its day count from 1899-12-30, e.g. 01/05/2026 becomes
            // 46027. The other cells are inline text, and a row needs all five fields, so a row
            // without a check-out still ends in "|", which leaves r[4] empty.
            File.WriteAllText(xl + "worksheets/sheet1.xml", "<worksheet" + main + "><sheetData><row>" + string.Concat("Building,Room,Employee Number,Check-In,Check-Out,Remarks".Split(',').Select(t)) + "</row>"
                + string.Concat(rows.Select(r => r.Split('|')).Select(r => "<row>" + t(r[0]) + t(r[1]) + t(r[2]) + "<c s=\"1\"><v>" + (DateTime.ParseExact(r[3], "MM/dd/yyyy", null) - new DateTime(1899, 12, 30)).Days
                + "</v></c>" + t(r[4]) + t("note") + "</row>")) + "</sheetData></worksheet>");
            // The entries are named relative to dir, such as xl/workbook.xml. The temporary folder
            // and zip are deleted once their bytes are read.
            ZipFile.CreateFromDirectory(dir, dir + ".xlsx");
            byte[] bytes = File.ReadAllBytes(dir + ".xlsx");
            Directory.Delete(dir, true);
            File.Delete(dir + ".xlsx");
            return bytes;
        }

        [Fact]
        public void Accommodation_BedsAreAddedOncePerRoomListedLookedUpAndCheckedOut()
        {
            WebSession web = app.NewSession();
            string[] room = Room(2);
            string list = AddBeds(web, room);
            // A capacity-2 room gives two bed rows, and each shows the building name.
            Assert.Equal(2, Regex.Matches(list, "<td>Camp " + u + "</td>").Count);
            Assert.Contains("This room is already inserted in system", AddBeds(web, room));
            // Category id 0 has no row, so no beds can be made for the new room; the count below
            // shows nothing was added for it.
            Assert.Contains("Choose a room category that has beds", AddBeds(web, new[] { room[0], Insert("INSERT INTO Room (RoomNumber, IsActive) VALUES (?1, 1)", "N" + u), "0" }));
            Assert.Equal("2", app.Sql("SELECT COUNT(*) FROM Accommodation WHERE BuildingID = ?1", room[0]));
            Assert.Contains("\"RoomNumber\":\"R" + u + "\"", web.Get("Accommodation/GeRooms?BuildingID=" + room[0]));
            string emp = Employee("A" + u);
            Assert.Contains("\"EmployeeNumber\":\"A" + u + "\"", web.Get("Accommodation/GetEmployees?ID=" + emp));

            // Check-out: a date in another form changes nothing; then the date is stored on the stay and the bed is free again.
            string bed = app.Sql("SELECT MIN(AccommodationID) FROM Accommodation WHERE BuildingID = ?1", room[0]);
            // Status 0 marks the bed as taken, so the check-out should set it back to 1.
            app.Sql("UPDATE Accommodation SET Status = 0 WHERE AccommodationID = ?1", bed);
            app.Sql("INSERT INTO EmployeeAcoommdation (AccommodationID, BuildingID, RoomID, EmployeeNumber, CheckINDate, Status) VALUES (?1, ?2, ?3, ?4, '2026-01-05 00:00:00', 1)", bed, room[0], room[1], "A" + u);
            web.Post("Accommodation/ChangeCheckOut", new { AccommodationID = bed, CheckOutDate = "2026-02-15" });
            // sqlite3 prints NULL as empty, so "|1" means no check-out date was saved and the stay
            // is still open after the yyyy-MM-dd date.
            Assert.Equal("|1", app.Sql("SELECT CheckOutDate, Status FROM EmployeeAcoommdation WHERE AccommodationID = ?1", bed));
            web.Post("Accommodation/ChangeCheckOut", new { AccommodationID = bed, CheckOutDate = "02/15/2026" });
            Assert.Equal("2026-02-15|0", app.Sql("SELECT date(CheckOutDate), Status FROM EmployeeAcoommdation WHERE AccommodationID = ?1", bed));
            Assert.Equal("1", app.Sql("SELECT Status FROM Accommodation WHERE AccommodationID = ?1", bed));
        }

        [Fact]
        public void AccommodationVisit_IsRecordedAndListed()
        {
            WebSession web = app.NewSession();
            string building = Room(1)[0];
            string emp = Employee("V" + u);
            string form = web.Get("AccommodationVisit/Create");
            string list = web.Post("AccommodationVisit/Create", new { BuildingID = building, VisiterEmployeeID = emp, VisitDates = "03/04/2026", VisitTimeSpan = "14:30", Reason = "Inspection " + u }, form);
            Assert.Matches("<td>Camp " + u + "</td>\\s*<td>V" + u + "</td>\\s*<td>Name V" + u + "</td>\\s*<td></td>\\s*<td>03/04/2026</td>\\s*<td>14:30</td>\\s*<td>Inspection " + u, list);
        }

        [Fact]
        public void EmployeeAccommodation_ExcelChecksInAndOut_AndShowsTheRoom_OnlyFromExcelFiles()
        {
            WebSession web = app.NewSession();
            string[] room = Room(2);
            AddBeds(web, room);
            Employee("X" + u);
            Employee("Y" + u);
            string c = "Camp " + u + "|R" + u + "|";
            // X checks in, Y checks in, then X checks out: a row for someone staying in that room checks them out.
            string page = web.PostFiles("EmployeeAccommdation/UploadExcelFile", null, Tuple.Create("file", "stays.xlsx", Workbook(
                c + "X" + u + "|01/05/2026|", c + "Y" + u + "|01/06/2026|", c + "X" + u + "|01/05/2026|01/31/2026")));
            // The preview page's fields are posted back as they are; that is what saves the rows.
            Assert.Contains("Insert", web.Post("EmployeeAccommdation/Create", Inputs(page)));
            Assert.Equal("2026-01-05|2026-01-31|0", app.Sql("SELECT date(CheckINDate), date(CheckOutDate), Status FROM EmployeeAcoommdation WHERE EmployeeNumber = ?1", "X" + u));
            Assert.Equal("2026-01-06||1", app.Sql("SELECT date(CheckINDate), CheckOutDate, Status FROM EmployeeAcoommdation WHERE EmployeeNumber = ?1", "Y" + u));
            Assert.Equal("1", app.Sql("SELECT COUNT(*) FROM Accommodation WHERE BuildingID = ?1 AND Status = 0", room[0]));

            string who = web.Get("EmployeeAccommdation/ViewEmployeeAccomdation?BuildingID=" + room[0] + "&RoomID=" + room[1]);
            // X is no longer staying, so X shows "No" with both dates; Y shows "Yes".
            Assert.Matches("<td>X" + u + "</td>\\s*<td>Name X" + u + "</td>\\s*<td>No</td>\\s*<td>01/05/2026</td>\\s*<td>01/31/2026</td>", who);
            Assert.Matches("<td>Y" + u + "</td>\\s*<td>Name Y" + u + "</td>\\s*<td>Yes</td>", who);
            Assert.Contains("Unsupported file type", web.PostFiles("EmployeeAccommdation/UploadExcelFile", null, Tuple.Create("file", "stays.csv", new byte[] { 65 })));
        }

        [Fact]
        public void EmployeeAccommodation_RowsTakeTheirOwnBuildingsRoom_ARowAgainForAStayChangesNothing_AFullRoomSavesNoRow()
        {
            WebSession web = app.NewSession();
            // With a capacity of 1, each room gets exactly one bed.
            string cat = Insert("INSERT INTO RoomCategory (RoomCategory, RoomCapacity) VALUES (?1, 1)", "One " + u);
            // a building whose name holds the other's, and each with its own room row of the same number
            string west = Insert("INSERT INTO Building (BuildingnName, IsActive) VALUES (?1, 1)", "Camp " + u + " West");
            string camp = Insert("INSERT INTO Building (BuildingnName, IsActive) VALUES (?1, 1)", "Camp " + u);
            string westRoom = Insert("INSERT INTO Room (RoomNumber, IsActive) VALUES (?1, 1)", "S" + u);
            // Both rooms have the same number, so only the building in the row can tell them
            // apart.
            string room = Insert("INSERT INTO Room (RoomNumber, IsActive) VALUES (?1, 1)", "S" + u);
            AddBeds(web, new[] { west, westRoom, cat });
            AddBeds(web, new[] { camp, room, cat });
            string c = "Camp " + u + "|S" + u + "|", w = "Camp " + u + " West|S" + u + "|";
            // One full round trip: upload the rows, then post the preview's fields back to save
            // them.
            Func<string[], string> save = rows => web.Post("EmployeeAccommdation/Create", Inputs(web.PostFiles("EmployeeAccommdation/UploadExcelFile", null, Tuple.Create("file", "stays.xlsx", Workbook(rows)))));
            // Gives "building|room|status" for that employee's stays; more than one stay would
            // give several lines, and none gives "".
            Func<string, string> stay = emp => app.Sql("SELECT BuildingID, RoomID, Status FROM EmployeeAcoommdation WHERE EmployeeNumber = ?1", emp + u);

            Assert.Contains("Insert", save(new[] { c + "K" + u + "|01/05/2026|" }));
            Assert.Equal(camp + "|" + room + "|1", stay("K"));
            // the roster again with K still staying, and L into the West room
            Assert.Contains("Insert", save(new[] { c + "K" + u + "|01/05/2026|", w + "L" + u + "|01/06/2026|" }));
            // The unchanged single line shows the repeated row for K added no second stay.
            Assert.Equal(camp + "|" + room + "|1", stay("K"));
            Assert.Equal(west + "|" + westRoom + "|1", stay("L"));
            // the West room's one bed is taken: M's row is refused and K's check-out before it is not kept either
            Assert.Contains("No free bed", save(new[] { c + "K" + u + "|01/05/2026|01/20/2026", w + "M" + u + "|01/07/2026|" }));
            Assert.Equal(camp + "|" + room + "|1", stay("K"));
            Assert.Equal("", stay("M"));
        }

        [Fact]
        public void RoomAndVehicle_EditOfAMissingOneIsNotFound_VehicleEditWithBadCapacityComesBackWithItsChoices()
        {
            WebSession web = app.NewSession();
            // 987654 is used as an id no row is expected to have.
            web.Get("Room/Edit?RoomID=987654");
            Assert.Equal(HttpStatusCode.NotFound, web.LastResponse.StatusCode);
            web.Get("Vehicle/Edit?VehicleID=987654");
            Assert.Equal(HttpStatusCode.NotFound, web.LastResponse.StatusCode);

            // INSERT OR IGNORE, because the shared database may already hold these rows from
            // another test.
            app.Sql("INSERT OR IGNORE INTO Category (CategoryID, CategoryName, IsActive) VALUES (7, 'Driver', 1)");
            app.Sql("INSERT OR IGNORE INTO SYSCODESD (CODEM_ID, CODE_REF, DESCRIPTION, EFFECTIVE) VALUES (13, 903, 'Van', 1)");
            string driver = Insert("INSERT INTO Employee (EmployeeNumber, FullName, CategoryID, IsActive) VALUES (?1, 'Driver', 7, 1)", "G" + u);
            string vehicle = Insert("INSERT INTO Vehicle (VehicleType, VehicleNumber, Capacity, DriverID, IsActive) VALUES (903, ?1, 9, ?2, 1)", "VAN-" + u, driver);
            // "nine" cannot bind to Capacity, so the edit page comes back; it must still preselect
            // the vehicle type and the driver, and the stored capacity stays 9.
            string page = web.Post("Vehicle/Edit", new { VehicleID = vehicle, VehicleType = 903, VehicleNumber = "VAN-" + u, Capacity = "nine", EmployeeID = driver, IsActive = "true" }, web.Get("Vehicle/Edit?VehicleID=" + vehicle));
            Assert.Contains("not valid for Capacity", page);
            Assert.Contains("<option value=\"903\" selected=\"selected\">", page);
            Assert.Contains("<option value=\"" + driver + "\" selected=\"selected\">", page);
            Assert.Equal("9", app.Sql("SELECT Capacity FROM Vehicle WHERE VehicleID = ?1", vehicle));
        }

        [Fact]
        public void ProjectTransport_IsLookedUpRequestedDispatched_AndShowsTheProjectsEmployees()
        {
            WebSession web = app.NewSession();
            // A second project exists so that the look-up has to pick out only the requested one.
            Project("Other " + u);
            string project = Project("Pipeline " + u);
            string client = app.Sql("SELECT CustomerID FROM ProjectMonitorMaster WHERE ProjectMonitorID = ?1", project);
            string building = Room(1)[0];
            Employee("P" + u, project);
            string driver = Employee("D" + u), vehicle = Insert("INSERT INTO Vehicle (VehicleType, VehicleNumber, IsActive) VALUES (1, ?1, 1)", "KSA-" + u);

            // The project look-up gives that project's client, dates and location only.
            string json = web.Get("Transportation/GetProjectMonitor?ProjectMonitorID=" + project);
            // Exactly one ProjectMonitorID key in the JSON means a single project came back.
            Assert.Single(Regex.Matches(json, "\"ProjectMonitorID\":").Cast<Match>());
            Assert.Contains("\"ProjectMonitorID\":" + project + ",\"ProjectID\"", json);
            Assert.Contains("\"CustomerID\":" + client + ",", json);
            Assert.Contains("\"Insert\"", web.Post("Transportation/Create", new { ProjectMonitorID = project, CustomerID = client, FromLocation = building }));
            // The request's id is read from the database for the approval post below.
            string id = app.Sql("SELECT TransportRequestID FROM TransportRequest WHERE ProjectMonitorID = ?1 AND Status = 1", project);
            Assert.Matches("<td>Client " + u + "</td>\\s*<td>Camp " + u + "</td>\\s*<td>Site " + u, web.Get("Transportation/TransportRequestData"));

            // Status 2 is the value that the list then shows as Approved with the chosen driver
            // and vehicle.
            web.Post("Transportation/TransportRequestApproval", new { TransportRequestID = id, EmployeeID = driver, VehicleID = vehicle, Status = 2 });
            Assert.Matches("<td>Approved</td>\\s*<td>Name D" + u + "</td>\\s*<td>KSA-" + u + "</td>", web.Get("Transportation/TransportRequestData"));
            Assert.Contains("<td>P" + u + "</td><td>Name P" + u + "</td>", web.Get("Transportation/ViewTransportEmployeeData?ProjectMonitorID=" + project));
        }

        [Fact]
        public void TransportationRequests_SavedAtTheSameTime_EachKeepItsOwnEmployee()
        {
            Func<string, string, KeyValuePair<string, string>> f = (k, v) => new KeyValuePair<string, string>(k, v);
            // The Employee calls run on this thread while ToList builds the list, before any
            // thread starts. Each thread uses its own session and sends its employee id both as
            // the driver and at the end of ToLocation.
            var threads = Enumerable.Range(0, 16).Select(i => Employee("Q" + i + u)).Select(e => new System.Threading.Thread(() => app.NewSession().Post("TransportationRequest/Index", new[] {
                f("TransportationRequestID", "902"), f("RequestDate", "04/10/2026"), f("FromLocation", "Camp"), f("ToLocation", "Rush " + u + e), f("RequestBy", e), f("Reason", "x"), f("model.Index", "0"), f("model[0].DriverID", e) }))).ToList();
            threads.ForEach(t => t.Start());
            threads.ForEach(t => t.Join());
            // With u = 1a2b3c4d and employee 57, the master's ToLocation is "Rush 1a2b3c4d57". SUM
            // counts the details whose master's ToLocation ends in that detail's own employee id,
            // so "16|16" means all 16 saved, each with its own employee.
            Assert.Equal("16|16", app.Sql("SELECT COUNT(*), SUM(m.ToLocation = 'Rush ' || ?1 || d.EmployeeID) FROM TransportationRequestDetail d JOIN TransportationRequestMaster m ON m.RequestID = d.RequestID WHERE m.ToLocation LIKE 'Rush ' || ?1 || '%'", u));
        }

        [Fact]
        public void TransportationRequest_IsCreatedForChosenEmployeesAndListed_NotWithDateInOtherForm()
        {
            WebSession web = app.NewSession();
            string project = Project("Shuttle " + u);
            string a = Employee("T" + u, project), b = Employee("U" + u, project);
            app.Sql("INSERT OR IGNORE INTO SYSCODESD (CODEM_ID, CODE_REF, DESCRIPTION, EFFECTIVE) VALUES (14, 902, 'Airport run', 1)");
            Assert.Contains("<option value=\"902\">Airport run</option>", web.Get("TransportationRequest/Index"));

            string choose = web.Post("TransportationRequest/EmployeeDetails", new { TransportationRequestID = 902, RequestDate = "04/10/2026", FromLocation = "Camp", ToLocation = "Airport " + u, RequestBy = a, Reason = "Flight", Search = project });
            Assert.Contains("<td>Name U" + u + "</td>", choose);
            // The hidden and text fields of the choosing page carry the request's details back.
            var fields = Inputs(choose);
            // Finds the row index of b's DriverID input and sends b under it; the check below
            // expects b to be the only employee saved in the details.
            string row = Regex.Match(choose, "name=\"model\\[(\\d+)\\]\\.DriverID\" value=\"" + b + "\"").Groups[1].Value;
            fields.Add(new KeyValuePair<string, string>("model[" + row + "].DriverID", b));
            Assert.Contains("Insert", web.Post("TransportationRequest/Index", fields));

            string req = app.Sql("SELECT RequestID FROM TransportationRequestMaster WHERE ToLocation = ?1", "Airport " + u);
            Assert.Equal(b, app.Sql("SELECT group_concat(EmployeeID) FROM TransportationRequestDetail WHERE RequestID = ?1", req));
            // The list shows the type's description and the requester's name, not their ids.
            Assert.Matches("<td>" + req + "</td>\\s*<td>Airport run</td>\\s*<td>04/10/2026</td>\\s*<td>Camp</td>\\s*<td>Airport " + u + "</td>\\s*<td>Name T" + u + "</td>", web.Get("TransportationRequest/TransportationRequestData"));

            // 4/10/2026 lacks the leading zero of MM/dd/yyyy; the count below expects nothing to
            // be saved for it.
            web.Post("TransportationRequest/Index", new { TransportationRequestID = 902, RequestDate = "4/10/2026", FromLocation = "Camp", ToLocation = "Bad " + u, RequestBy = a, Reason = "x" });
            Assert.Equal("0", app.Sql("SELECT COUNT(*) FROM TransportationRequestMaster WHERE ToLocation = ?1", "Bad " + u));
        }
    }
}
