/*
 * Exercises the master-data screens end to end. Each test opens a WebSession from the shared
 * AppFixture, fetches a page, posts a form, and then checks both the returned HTML and the rows
 * read back through app.Sql. Rows are found again by names built with U and codes built with Code,
 * so rows made by other tests or earlier runs are not picked up by mistake. Create and Edit wrap
 * the usual fetch-then-post pair. app.Sql answers as text, with columns joined by "|" and rows by
 * a newline, and the assertions compare against that text directly.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace DalvaLio.Tests
{
    /// <summary>
    /// Classes in the "App" collection share one AppFixture instance, and xUnit runs the tests of
    /// one collection one after another, not in parallel.
    /// </summary>
    [Collection("App")]
    public class MastersTests
    {
        /// <summary>
        /// Shared fixture: the source of fresh WebSessions and of the direct SQL used to check what
        /// the pages saved.
        /// </summary>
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
            // The Create form is fetched first and handed to Post with the fields, so the post
            // goes with the page it was filled from. The page that comes back is the list, which
            // must show the "Inserted" message and the new name.
            string list = web.Post("Department/Create", new { DepartmentName = "Civil Works", IsActive = "true" }, form);
            Assert.Contains("Inserted", list);
            Assert.Contains("Civil Works", list);
            // The new row's key is read back by its name; "?1" stands for the first extra argument
            // to app.Sql.
            string id = app.Sql("SELECT DepartmentID FROM Department WHERE DepartmentName = ?1", "Civil Works");

            form = web.Get("Department/Edit?DepartmentID=" + id);
            // IsActive "false" is expected to be stored as 0, and the two columns come back joined
            // by "|", giving "Civil and Roads|0".
            list = web.Post("Department/Edit", new { DepartmentID = id, DepartmentName = "Civil and Roads", IsActive = "false" }, form);
            Assert.Contains("Civil and Roads", list);
            Assert.Equal("Civil and Roads|0", app.Sql("SELECT DepartmentName, IsActive FROM Department WHERE DepartmentID = ?1", id));

            // The delete is posted with the list page from the edit, and success is judged by the
            // row count alone.
            web.Post("Department/Delete", new { DepartmentID = id }, list);
            Assert.Equal("0", app.Sql("SELECT COUNT(*) FROM Department WHERE DepartmentID = ?1", id));
        }

        [Fact]
        public void Department_WithoutName_IsNotSaved()
        {
            WebSession web = app.NewSession();
            string form = web.Get("Department/Create");
            // An empty name is posted, and the check looks for any row with an empty name rather
            // than at the returned page.
            web.Post("Department/Create", new { DepartmentName = "", IsActive = "true" }, form);
            Assert.Equal("0", app.Sql("SELECT COUNT(*) FROM Department WHERE DepartmentName = ''"));
        }

        /// <summary>
        /// Appends a space and the first 8 hex digits of a new GUID, e.g. U("Engineer") gives
        /// something like "Engineer 1a2b3c4d", so each name is all but certain to be new in a
        /// shared database.
        /// </summary>
        private static string U(string prefix)
        {
            return prefix + " " + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        /// <summary>
        /// Returns a number from 100000 to 899999. The hash modulo 800000 lies strictly between
        /// -800000 and 800000, and its absolute value is added to 100000. Math.Abs cannot overflow
        /// here because the remainder is never int.MinValue. Callers that add 1 reach at most
        /// 900000.
        /// </summary>
        private static int Code()
        {
            return 100000 + Math.Abs(Guid.NewGuid().GetHashCode() % 800000);
        }

        /// <summary>
        /// Fetches the controller's Create page and posts the fields with it in the same session,
        /// then returns the page the post yields (for most masters, the list).
        /// </summary>
        private static string Create(WebSession web, string controller, object fields)
        {
            return web.Post(controller + "/Create", fields, web.Get(controller + "/Create"));
        }

        /// <summary>
        /// Same pair for Edit, where query picks the row: "ProjectID=5" fetches
        /// "Project/Edit?ProjectID=5" before posting.
        /// </summary>
        private static string Edit(WebSession web, string controller, string query, object fields)
        {
            return web.Post(controller + "/Edit", fields, web.Get(controller + "/Edit?" + query));
        }

        [Fact]
        public void Designation_IsInsertedListedUpdatedAndDeleted()
        {
            WebSession web = app.NewSession();
            string name = U("Engineer");
            // Designation uses Insert, Update and Delete actions that answer with "true" or
            // "false" text, and they are posted without a fetched form.
            Assert.Contains("true", web.Post("Designation/Insert", new { DesignationName = name }));
            string id = app.Sql("SELECT DesignationID FROM Designation WHERE DesignationName = ?1", name);
            web.Post("Designation/Update", new { DesignationID = id, DesignationName = name + " II" });
            // The list is read from the GetEmployee action, which must carry the renamed
            // designation.
            Assert.Contains(name + " II", web.Get("Designation/GetEmployee"));
            // Delete takes the key under the field name "id", unlike the other actions.
            Assert.Contains("true", web.Post("Designation/Delete", new { id = id }));
            // Once the row is gone, an update of that key must report "false", and the count below
            // shows that no row came back.
            Assert.Contains("false", web.Post("Designation/Update", new { DesignationID = id, DesignationName = "gone" }));
            Assert.Equal("0", app.Sql("SELECT COUNT(*) FROM Designation WHERE DesignationID = ?1", id));
        }

        [Fact]
        public void SimpleMasters_AreCreatedListedAndEdited()
        {
            WebSession web = app.NewSession();
            // controller, table, key, name field
            string[][] masters = {
                new[] { "Category", "Category", "CategoryID", "CategoryName" },
                new[] { "EmployementType", "EmployeementType", "EmployeementTypeID", "EmployeementTypeName" },
                new[] { "Room", "Room", "RoomID", "RoomNumber" },
                new[] { "Location", "Location", "LocationID", "LocationName" },
                new[] { "Building", "Building", "BuildingID", "BuildingnName" },
                new[] { "UserRole", "UserRole", "UserRoleID", "UserRoleName" },
            };
            // Each row gives the controller, table, key column and name column. Table and column
            // names are used as they stand in the database, even where they differ from the
            // controller. Dictionary fields are needed because the field names come from the array
            // at run time, which an anonymous object cannot express.
            foreach (string[] m in masters)
            {
                string name = U(m[0]);
                string list = web.Post(m[0] + "/Create", new Dictionary<string, string> { { m[3], name }, { "IsActive", "true" } }, web.Get(m[0] + "/Create"));
                Assert.Contains(name, list);
                // The SQL text is built from the array's fixed names; only the value goes in as
                // the ?1 parameter.
                string id = app.Sql("SELECT " + m[2] + " FROM " + m[1] + " WHERE " + m[3] + " = ?1", name);
                // the list links to the edit page by the row's own key (UserRole's list left it out)
                Assert.Contains("/" + m[0] + "/Edit?" + m[2] + "=" + id + "\"", list);
                string form = web.Get(m[0] + "/Edit?" + m[2] + "=" + id);
                // The edit posts the key, a renamed value and IsActive false, which the check
                // after it expects to read back as "name B|0".
                list = web.Post(m[0] + "/Edit", new Dictionary<string, string> { { m[2], id }, { m[3], name + " B" }, { "IsActive", "false" } }, form);
                Assert.Contains(name + " B", list);
                Assert.Equal(name + " B|0", app.Sql("SELECT " + m[3] + ", IsActive FROM " + m[1] + " WHERE " + m[2] + " = ?1", id));
            }
        }

        [Fact]
        public void Client_IsCreatedAndEditedThroughItsEditForm()
        {
            WebSession web = app.NewSession();
            string name = U("Client");
            // ClientID is a code the user types ("C9"); the row's own key is the ID column read
            // back next.
            Assert.Contains(name, Create(web, "Client", new { ClientID = "C9", ClientName = name, PhoneNumber = "555", Fax = "556", IsActive = "true" }));
            string id = app.Sql("SELECT ID FROM Client WHERE ClientName = ?1", name);
            // The Client edit page takes the key as a route segment, not a query string.
            string form = web.Get("Client/Edit/" + id);
            // Fax is left out of this post, and the check below expects the saved 556 to survive
            // while the name and phone change.
            web.Post("Client/Edit", new { ID = id, ClientID = "C9", ClientName = name + " B", PhoneNumber = "557", IsActive = "true" }, form);
            Assert.Equal(name + " B|557|556", app.Sql("SELECT ClientName, PhoneNumber, Fax FROM Client WHERE ID = ?1", id));
        }

        [Fact]
        public void Project_IsCreatedWithItsLocationEditedAndDeleted_AndLocationDeleted()
        {
            WebSession web = app.NewSession();
            string loc = U("Jubail"), loc2 = U("Yanbu"), proj = U("Refinery");
            // Only the first location gets coordinates; the second posts just a name and IsActive.
            Create(web, "Location", new { LocationName = loc, Latitude = "27.0", Longitude = "49.6", IsActive = "true" });
            Create(web, "Location", new { LocationName = loc2, IsActive = "true" });
            string l1 = app.Sql("SELECT LocationID FROM Location WHERE LocationName = ?1", loc);
            string l2 = app.Sql("SELECT LocationID FROM Location WHERE LocationName = ?1", loc2);

            // The project's Location field carries the location key, while the returned list must
            // show the location's name.
            string list = Create(web, "Project", new { ProjectCode = "P1", ProjectName = proj, Location = l1, IsActive = "true" });
            Assert.Contains(loc, list);
            string p = app.Sql("SELECT ProjectID FROM Project WHERE ProjectName = ?1", proj);
            // The edit page must preselect the project's current location in its dropdown.
            Assert.Contains("selected=\"selected\" value=\"" + l1 + "\"", web.Get("Project/Edit?ProjectID=" + p));
            Edit(web, "Project", "ProjectID=" + p, new { ProjectID = p, ProjectCode = "P1", ProjectName = proj, Location = l2, IsActive = "true" });
            Assert.Equal(l2, app.Sql("SELECT Location FROM Project WHERE ProjectID = ?1", p));

            // The project goes first because it refers to l1. Each delete posts from a freshly
            // fetched Index page of its own controller.
            web.Post("Project/Delete", new { ProjectID = p }, web.Get("Project/Index"));
            web.Post("Location/Delete", new { LocationID = l1 }, web.Get("Location/Index"));
            // Both counts come from one query as "projects|locations", so "0|0" means each row is
            // gone.
            Assert.Equal("0|0", app.Sql("SELECT (SELECT COUNT(*) FROM Project WHERE ProjectID = ?1), (SELECT COUNT(*) FROM Location WHERE LocationID = ?2)", p, l1));
        }

        [Fact]
        public void ItemMaster_IsCreatedEditedAndDeleted()
        {
            WebSession web = app.NewSession();
            string name = U("Helmet");
            // ItemMaster needs only a name to be created.
            Assert.Contains(name, Create(web, "ItemMaster", new { ItemName = name }));
            string id = app.Sql("SELECT ItemID FROM ItemMaster WHERE ItemName = ?1", name);
            Assert.Contains(name + " B", Edit(web, "ItemMaster", "ItemID=" + id, new { ItemID = id, ItemName = name + " B" }));
            web.Post("ItemMaster/Delete", new { ItemID = id }, web.Get("ItemMaster/Index"));
            Assert.Equal("0", app.Sql("SELECT COUNT(*) FROM ItemMaster WHERE ItemID = ?1", id));
        }

        [Fact]
        public void SupplierAndManpowerAgency_AreCreatedAndListed()
        {
            WebSession web = app.NewSession();
            string supplier = U("Acme"), agency = U("StaffCo");
            Assert.Contains(supplier, Create(web, "Supplier", new { SupplierName = supplier, PhoneNumber = "1", Email = "s@x.sa", ContactPerson = "Omar Said", Address = "Riyadh" }));
            // The agency list returned must show the "Inserted" message as well as the new name.
            string list = Create(web, "ManpowerAgency", new { AgencyName = agency, PhoneNumber = "5", Email = "m@x.sa", Website = "staff.example", ContactPerson = "Sam", Local = "Yes", Address = "Jeddah" });
            Assert.Contains("Inserted", list);
            Assert.Contains(agency, list);
        }

        [Fact]
        public void WarningCodeAndLetter_TypeIsEditedAndALetterIsIssuedPending()
        {
            WebSession web = app.NewSession();
            string type = U("Late");
            // Controller and table are spelled WarringCode. The key column, also named
            // WarringCode, is looked up by the unique type.
            Create(web, "WarringCode", new { WarringCodeType = type, IsActive = "true" });
            string code = app.Sql("SELECT WarringCode FROM WarringCode WHERE WarringCodeType = ?1", type);
            // Edit saves the changed type (it used to write the key back and drop the type)
            Assert.Contains(type + " B", Edit(web, "WarringCode", "WarringCode=" + code, new { WarringCode = code, WarringCodeType = type + " B", IsActive = "false" }));
            // The key is unchanged, so the row is read by it and must show the new type and
            // IsActive 0.
            Assert.Equal(type + " B|0", app.Sql("SELECT WarringCodeType, IsActive FROM WarringCode WHERE WarringCode = ?1", code));

            string emp = U("Employee");
            // The employee is written straight to the database, as no employee page is used here.
            app.Sql("INSERT INTO Employee (EmployeeNumber, FullName, IsActive) VALUES ('W-1', ?1, 1)", emp);
            string empId = app.Sql("SELECT EmployeeID FROM Employee WHERE FullName = ?1", emp);
            // The date is typed MM/dd/yyyy. The returned list must echo it in the same form,
            // together with the employee's name, a Pending status and the edited warning type.
            string list = web.Post("WarringLetter/Create", new { EmployeeID = empId, WarringCode = code, WarringDate = "12/01/2026", Reason = "Late twice" }, web.Get("WarringLetter/Create"));
            Assert.Contains("<td>" + emp + "</td>", list);
            Assert.Contains("<td>12/01/2026</td>", list);
            Assert.Contains("<td>Pending</td>", list);
            Assert.Contains(type + " B", list);
        }

        [Fact]
        public void SystemCodes_MastersAndDetailsAreAddedAndEdited_BadCodeShowsTheFormAgain()
        {
            WebSession web = app.NewSession();
            // Two consecutive codes from Code(), e.g. 345678 and 345679, so the ORDER BY CODEM_ID
            // at the end puts m1's row first.
            int m1 = Code(), m2 = m1 + 1;
            // The SystemCode posts go without a fetched form page.
            web.Post("SystemCode/Create", new { CODEM_ID = m1, DESCRIPTION = "Shift" });
            // a code taken or no number: the form comes back (it used to look for a view that is not there)
            Assert.Contains("action=\"/SystemCode/Create\"", web.Post("SystemCode/Create", new { CODEM_ID = m1, DESCRIPTION = "Again" }));
            // A code that is no number fails binding, and the page shows the validation message
            // naming CODEM_ID.
            Assert.Contains("not valid for CODEM_ID", web.Post("SystemCode/Create", new { CODEM_ID = "abc", DESCRIPTION = "Bad" }));
            // A free code returns the master list with the new description.
            Assert.Contains("<td>Shift</td>", web.Post("SystemCode/Create", new { CODEM_ID = m2, DESCRIPTION = "Shift" }));
            // The master edit page takes the code as a route segment and shows the current
            // description in its input.
            Assert.Contains("value=\"Shift\"", web.Get("SystemCode/EditMasterCode/" + m2));
            Assert.Contains("<td>Grade</td>", web.Post("SystemCode/EditMasterCode", new { CODEM_ID = m2, DESCRIPTION = "Grade" }));
            // both masters have a detail code 1: the list's edit link must load the one of its own master
            web.Post("SystemCode/Add", new { CODEM_ID = m1, CODE_REF = 1, DESCRIPTION = "Night", EFFECTIVE = "true" });
            string details = web.Post("SystemCode/Add", new { CODEM_ID = m2, CODE_REF = 1, DESCRIPTION = "Senior", EFFECTIVE = "true" });
            Assert.Contains("<td>Senior</td>", details);
            // The first detail edit link on the page is taken as it stands. The HTML-escaped
            // "&amp;" is turned back into "&" so that both of its parameters reach the server.
            // Substring(1) drops the leading slash, to match the other paths given to Get, which
            // have none.
            string link = System.Text.RegularExpressions.Regex.Match(details, "/SystemCode/EditDetailCode/[^\"]*").Value.Replace("&amp;", "&");
            Assert.Contains("value=\"Senior\"", web.Get(link.Substring(1)));
            web.Post("SystemCode/EditDetailCode", new { CODEM_ID = m2, CODE_REF = 1, DESCRIPTION = "Senior grade", EFFECTIVE = "false" });
            // The rows come back joined by a newline, m1 first. m1's detail keeps "Night" and 1,
            // while only m2's is changed, to "Senior grade" and 0.
            Assert.Equal("Night|1\nSenior grade|0", app.Sql("SELECT DESCRIPTION, EFFECTIVE FROM SYSCODESD WHERE CODEM_ID IN (?1, ?2) ORDER BY CODEM_ID", m1, m2));
        }

        [Fact]
        public void SystemCodes_ATakenCodeIsNotSaved_AndTheFormSaysSo()
        {
            WebSession web = app.NewSession();
            // One random code per test keeps this check apart from other SystemCode rows.
            int m = Code();
            web.Post("SystemCode/Create", new { CODEM_ID = m, DESCRIPTION = "Trade" });
            // A second post with the same code must not overwrite: the page must say so and keep
            // what was typed.
            string page = web.Post("SystemCode/Create", new { CODEM_ID = m, DESCRIPTION = "Trade again" });
            Assert.Contains("The master code was not saved.", page);
            Assert.Contains("value=\"Trade again\"", page);
            web.Post("SystemCode/Add", new { CODEM_ID = m, CODE_REF = 1, DESCRIPTION = "Welder", EFFECTIVE = "true" });
            // A second detail with the same master and CODE_REF is refused in the same way.
            page = web.Post("SystemCode/Add", new { CODEM_ID = m, CODE_REF = 1, DESCRIPTION = "Fitter", EFFECTIVE = "true" });
            Assert.Contains("The detail code was not saved.", page);
            Assert.Contains("value=\"Fitter\"", page);
            // The join yields one line only if a single detail exists, so "Trade|Welder" shows
            // that neither the master nor the detail was replaced.
            Assert.Equal("Trade|Welder", app.Sql("SELECT m.DESCRIPTION, d.DESCRIPTION FROM SYSCODESM m JOIN SYSCODESD d ON d.CODEM_ID = m.CODEM_ID WHERE m.CODEM_ID = ?1", m));
        }

        [Fact]
        public void WarningLetter_WithADateNotTypedMMddyyyy_IsNotSavedAndTheFormComesBack()
        {
            WebSession web = app.NewSession();
            string reason = U("Absent");
            // Read as MM/dd/yyyy, "31/12/2026" has month 31, so binding fails. The unique Reason
            // lets the count below see only this post.
            string page = web.Post("WarringLetter/Create", new { EmployeeID = "0", WarringCode = "0", WarringDate = "31/12/2026", Reason = reason }, web.Get("WarringLetter/Create"));
            Assert.Contains("not valid for WarringDate", page);
            // The returned form must still carry its employee dropdown, whose prompt reads "Select
            // Employee Name".
            Assert.Contains("Select Employee Name", page);
            Assert.Equal("0", app.Sql("SELECT COUNT(*) FROM WarringLetter WHERE Reason = ?1", reason));
        }

        [Fact]
        public void MasterDeletes_PostFromTheListsForm_AFollowedLinkDeletesNothing()
        {
            WebSession web = app.NewSession();
            string loc = U("Dammam"), proj = U("Plant"), item = U("Gloves"), dep = U("Survey");
            Create(web, "Location", new { LocationName = loc, IsActive = "true" });
            string l = app.Sql("SELECT LocationID FROM Location WHERE LocationName = ?1", loc);
            Create(web, "Project", new { ProjectCode = "P2", ProjectName = proj, Location = l, IsActive = "true" });
            Create(web, "ItemMaster", new { ItemName = item });
            Create(web, "Department", new { DepartmentName = dep, IsActive = "true" });
            // a second row in each list, so that a token made per row would not match the page's cookie
            Create(web, "Location", new { LocationName = loc + "2", IsActive = "true" });
            Create(web, "Project", new { ProjectCode = "P3", ProjectName = proj + "2", Location = l, IsActive = "true" });
            Create(web, "ItemMaster", new { ItemName = item + "2" });
            Create(web, "Department", new { DepartmentName = dep + "2", IsActive = "true" });
            // Project comes before Location in the loop because the first project refers to l.
            string[][] rows = {
                new[] { "Project", "ProjectID", app.Sql("SELECT ProjectID FROM Project WHERE ProjectName = ?1", proj) },
                new[] { "Location", "LocationID", l },
                new[] { "ItemMaster", "ItemID", app.Sql("SELECT ItemID FROM ItemMaster WHERE ItemName = ?1", item) },
                new[] { "Department", "DepartmentID", app.Sql("SELECT DepartmentID FROM Department WHERE DepartmentName = ?1", dep) },
            };
            foreach (string[] r in rows)
            {
                string count = "SELECT COUNT(*) FROM " + r[0] + " WHERE " + r[1] + " = ?1";
                // a link followed (a prefetch, a bookmark) deletes nothing
                web.Get(r[0] + "/Delete?" + r[1] + "=" + r[2]);
                // After the GET, the row must still be there.
                Assert.Equal("1", app.Sql(count, r[2]));
                // from a first visit to the list, in a new session
                WebSession first = app.NewSession();
                string list = first.Get(r[0] + "/Index");
                // The page must contain a post form aimed at the Delete action, and the key is
                // then posted with this page as the form source.
                Assert.Contains("<form action=\"/" + r[0] + "/Delete\" method=\"post\"", list);
                first.Post(r[0] + "/Delete", new Dictionary<string, string> { { r[1], r[2] } }, list);
                // A count of 1 before and 0 after shows that only the post removed the row.
                Assert.Equal("0", app.Sql(count, r[2]));
            }
        }

        [Fact]
        public void Vehicle_IsCreatedAndEditingKeepsItsTypeAndDriver_BadCapacityIsRefused()
        {
            WebSession web = app.NewSession();
            string bus = U("Bus"), driver = U("Driver"), number = U("ABC");
            // The vehicle type is a detail code under master 13. Code() makes it unique, and it is
            // posted as the CODE_REF.
            string type = Code().ToString();
            web.Post("SystemCode/Add", new { CODEM_ID = 13, CODE_REF = type, DESCRIPTION = bus, EFFECTIVE = "true" });
            // INSERT OR IGNORE leaves an existing category 7 as it is, so reruns do not fail on
            // the key. The driver employee is then placed in category 7.
            app.Sql("INSERT OR IGNORE INTO Category (CategoryID, CategoryName, IsActive) VALUES (7, 'Driver', 1)");
            app.Sql("INSERT INTO Employee (EmployeeNumber, FullName, CategoryID, IsActive) VALUES ('D-1', ?1, 7, 1)", driver);
            string emp = app.Sql("SELECT EmployeeID FROM Employee WHERE FullName = ?1", driver);
            // The list must show the type's description and the driver's name rather than their
            // keys.
            string list = Create(web, "Vehicle", new { VehicleType = type, VehicleNumber = number, Capacity = "40", EmployeeID = emp, IsActive = "true" });
            Assert.Contains(bus, list);
            Assert.Contains(driver, list);
            string id = app.Sql("SELECT VehicleID FROM Vehicle WHERE VehicleNumber = ?1", number);
            string form = web.Get("Vehicle/Edit?VehicleID=" + id);
            Assert.Contains("<option value=\"" + type + "\" selected=\"selected\">", form);
            Assert.Contains("<option value=\"" + emp + "\" selected=\"selected\">", form);
            // The EmployeeID posted on the form must land in the DriverID column, as the check
            // after it reads.
            web.Post("Vehicle/Edit", new { VehicleID = id, VehicleType = type, VehicleNumber = number, Capacity = "45", EmployeeID = emp, IsActive = "true" }, form);
            Assert.Equal(type + "|45|" + emp, app.Sql("SELECT VehicleType, Capacity, DriverID FROM Vehicle WHERE VehicleID = ?1", id));
            // a capacity that is no number: the form comes back with its lists and choices, and nothing is saved
            string page = Create(web, "Vehicle", new { VehicleType = type, VehicleNumber = number + "X", Capacity = "many", EmployeeID = emp, IsActive = "true" });
            Assert.Contains("not valid for Capacity", page);
            Assert.Contains("<option value=\"" + type + "\" selected=\"selected\">", page);
            Assert.Contains("<option value=\"" + emp + "\" selected=\"selected\">", page);
            Assert.Equal("0", app.Sql("SELECT COUNT(*) FROM Vehicle WHERE VehicleNumber = ?1", number + "X"));
        }

        [Fact]
        public void SampleDocument_IsUploadedListedAndDownloaded()
        {
            WebSession web = app.NewSession();
            // two uploads through the form as the page renders it: the second lands too, though the folder exists by then
            string page = web.Get("SampleDocument/Index"), token = WebSession.Token(page);
            // The action path is captured without its leading slash, to fit PostFiles.
            string action = Regex.Match(page, "<form method=\"post\" action=\"/([^\"]+)\"").Groups[1].Value;
            string name = U("Offer template"), file = Guid.NewGuid().ToString("N") + ".pdf";
            // Each file is a tuple of form field name, file name and bytes; the GUID file name
            // keeps stored names apart across runs.
            web.PostFiles(action, new { DocumentName = name, __RequestVerificationToken = token }, Tuple.Create("postedFile", file, Encoding.UTF8.GetBytes("hello sample")));
            string list = web.PostFiles(action, new { DocumentName = name + " 2", __RequestVerificationToken = token }, Tuple.Create("postedFile", "2" + file, Encoding.UTF8.GetBytes("second")));
            Assert.Contains(name + " 2", list);
            // The download link must end in "_" plus the original file name, with a prefix of its
            // own before it.
            Assert.Matches("href=\"/SampleDocument/[^\"/]*_" + file + "\"", list);
            // Fetching the second file's link must return exactly the bytes uploaded, "second".
            Assert.Equal("second", web.Get(Regex.Match(list, "href=\"/(SampleDocument/[^\"/]*_2" + file + ")\"").Groups[1].Value));
            // without a file nothing is saved and the upload form comes back
            string name2 = U("No file");
            // This post carries no file, and the returned page must be the upload form again.
            Assert.Contains("Upload Sample Document", web.PostFiles("SampleDocument/Index", new { DocumentName = name2, __RequestVerificationToken = token }));
            Assert.Equal("0", app.Sql("SELECT COUNT(*) FROM SampleDocument WHERE DocumentName = ?1", name2));
        }

        [Fact]
        public void SampleDocument_SameFileNameKeepsBothFiles_TextFileIsRefused()
        {
            WebSession web = app.NewSession();
            string token = WebSession.Token(web.Get("SampleDocument/Index"));
            string name = U("Form"), file = Guid.NewGuid().ToString("N") + ".pdf";
            web.PostFiles("SampleDocument/Index", new { DocumentName = name, __RequestVerificationToken = token }, Tuple.Create("postedFile", file, Encoding.UTF8.GetBytes("first")));
            // Both uploads use the same file name; the two stored paths, in insert order, must
            // lead to different files.
            web.PostFiles("SampleDocument/Index", new { DocumentName = name, __RequestVerificationToken = token }, Tuple.Create("postedFile", file, Encoding.UTF8.GetBytes("second")));
            string[] paths = app.Sql("SELECT DocumentPath FROM SampleDocument WHERE DocumentName = ?1 ORDER BY ID", name).Split('\n');
            // The first two characters of each stored path are dropped to make a request path, and
            // each file must still return its own content.
            Assert.Equal("first|second", web.Get(paths[0].Substring(2)) + "|" + web.Get(paths[1].Substring(2)));
            // a file of another type is not saved, and the user is told
            string page = web.PostFiles("SampleDocument/Index", new { DocumentName = name + " txt", __RequestVerificationToken = token }, Tuple.Create("postedFile", "notes.txt", Encoding.UTF8.GetBytes("plain")));
            Assert.Contains("Only PDF, Word and Excel files", page);
            Assert.Equal("0", app.Sql("SELECT COUNT(*) FROM SampleDocument WHERE DocumentName = ?1", name + " txt"));
        }
    }
}
