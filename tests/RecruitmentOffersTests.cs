/*
 * Drives the recruitment pages end to end through a web session from the shared AppFixture, then
 * checks the HTTP replies and the database rows. The constructor seeds lookup codes and builds a
 * fresh client, project, category, agency, request and four applicants: two overseas and two
 * local. Every name carries a random eight-character suffix, so tests sharing the fixture's
 * database only find their own rows. Tests build posts with Form and Hidden, which follow a bulk
 * list's model.Index/model[i] field names, and read results back through app.Sql, whose replies
 * are compared as columns joined by '|'. Imports send an in-memory .xlsx from Xlsx through Upload.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace DalvaLio.Tests
{
    /// <summary>Recruitment from PPE kit to travel ticket, as a person uses it: each test has its own project and applicants.</summary>
    [Collection("App")]
    public class RecruitmentOffersTests
    {
        private readonly AppFixture app;
        /// <summary>
        /// Created per test instance, so no session state carries from one test to the next.
        /// </summary>
        private readonly WebSession web;
        /// <summary>
        /// Eight hex characters of a GUID in "N" format, appended to every name and number inserted
        /// here; pm holds the new project's key as text.
        /// </summary>
        private readonly string u = Guid.NewGuid().ToString("N").Substring(0, 8), pm;
        /// <summary>
        /// ovs are overseas applicants (type 2, supplier set, no project); loc are local applicants
        /// (type 1, on project pm, no supplier).
        /// </summary>
        private readonly string[] ovs, loc;

        public RecruitmentOffersTests(AppFixture app)
        {
            this.app = app;
            web = app.NewSession();
            // INSERT OR IGNORE leaves codes that an earlier test already added untouched; ids 1
            // and 2 are the EmployeementTypeID values that the lists filter on.
            app.Sql("INSERT OR IGNORE INTO EmployeementType (EmployeementTypeID, EmployeementTypeName) VALUES (1, 'Local'), (2, 'Overseas')");
            // Reference codes the forms post by CODE_REF: 901 under 6 is the InterviewType used,
            // 901/902 under 7 are the medical statuses shown as Fit/Unfit, and 901 under 8 is the
            // accommodation type rendered as Camp.
            app.Sql("INSERT OR IGNORE INTO SYSCODESD (CODEM_ID, CODE_REF, DESCRIPTION, EFFECTIVE) VALUES (6, 901, 'Panel', 1), (7, 901, 'Fit', 1), (7, 902, 'Unfit', 1), (8, 901, 'Camp', 1)");
            string cat = Id("INSERT INTO Category (CategoryName, IsActive) VALUES (?1, 1)", u), ag = Id("INSERT INTO ManpowerAgency (AgencyName) VALUES (?1)", u);
            // The inner Id call inserts the client first, and its key becomes ?2 for the project
            // row.
            pm = Id("INSERT INTO ProjectMonitorMaster (ProjectName, CustomerID, Project_StartDate, Project_EndDate) VALUES (?1, ?2, '2030-01-01 00:00:00', '2030-12-31 00:00:00')", u, Id("INSERT INTO Client (ClientName, IsActive) VALUES (?1, 1)", u));
            Id("INSERT INTO RFQ_ManpowerRequest (ProjectMonitorID, AgencyID, CategoryID) VALUES (?1, ?2, ?3)", pm, ag, cat);
            // ?1 fills both FullName and IqumaID. NULLIF turns an empty argument into NULL, which
            // is how overseas rows get no project and local rows get no supplier.
            string add = "INSERT INTO ApplicantCVRegistration (FullName, IqumaID, EmployeementTypeID, CategoryID, SupplierID, ProjectMonitorID) VALUES (?1, ?1, ?2, ?3, NULLIF(?4, ''), NULLIF(?5, ''))";
            ovs = new[] { "O1", "O2" }.Select(n => Id(add, n + u, 2, cat, ag, "")).ToArray();
            loc = new[] { "L1", "L2" }.Select(n => Id(add, n + u, 1, cat, "", pm)).ToArray();
        }

        /// <summary>
        /// Runs the insert and SELECT last_insert_rowid() in one Sql call, so the reply is the new
        /// row's key; SQLite keeps that value per connection.
        /// </summary>
        private string Id(string insert, params object[] values)
        {
            return app.Sql(insert + "; SELECT last_insert_rowid()", values);
        }

        private string Employee(string name, string project = null)
        {
            // Number and name are both name+u; the employee is local, active and on pm unless
            // another project is passed.
            return Id("INSERT INTO Employee (EmployeeNumber, FullName, EmployeementTypeID, ProjectMonitorID, IsActive) VALUES (?1, ?1, 1, ?2, 1)", name + u, project ?? pm);
        }

        private string List(string path, string more = "")
        {
            // Fixes the project and the local type; more is appended verbatim, so it must begin
            // with "&".
            return web.Get(path + "?ProjectMonitorID=" + pm + "&EmployeementTypeID=1" + more);
        }

        /// <summary>
        /// Only e1 is ticked, as row 0. The post also carries the hidden model2 fields from the
        /// list rendered for the helmet.
        /// </summary>
        [Fact]
        public void PpeKit_IsIssuedToTheTickedEmployeesOnly()
        {
            string e1 = Employee("E1"), e2 = Employee("E2"), helmet = Id("INSERT INTO ItemMaster (ItemName) VALUES (?1)", "Helmet" + u);
            Assert.Contains("Helmet" + u, web.Get("ApplicantPPEKit/Index"));
            string list = List("ApplicantPPEKit/ViewPPEKitData", "&ItemID=" + helmet);
            Assert.Contains("E2" + u, list);
            Assert.Equal("\"Insert\"", web.Post("ApplicantPPEKit/Index", Hidden(list).Where(h => h.Key.StartsWith("model2")).Concat(Form(new[] { e1 }, "Status", "1"))));
            // SUM over a comparison counts the matching rows: one row for e1 and none for e2.
            Assert.Equal("1|0", app.Sql("SELECT SUM(ApplicantID = ?1), SUM(ApplicantID = ?2) FROM ApplicantPPEKit", e1, e2));
            Assert.Contains("Helmet" + u, List("ApplicantPPEKit/ViewPPEKitData"));
        }

        /// <summary>
        /// The second post for e2 changes its status instead of adding a row, so each employee ends
        /// with one row (2 and 3), and the list then shows "Cancel".
        /// </summary>
        [Fact]
        public void PlantId_IsIssuedAndItsStatusChangedLater()
        {
            string e1 = Employee("E1"), e2 = Employee("E2");
            Assert.Contains("Plant ID issue", web.Get("ApplicantPlantID/Index"));
            Assert.Equal("\"Insert\"", web.Post("ApplicantPlantID/Index", Form(new[] { e1, e2 }, "Status", "2")));
            web.Post("ApplicantPlantID/Index", Form(new[] { e2 }, "Status", "3"));
            Assert.Equal("2|3", app.Sql("SELECT group_concat(Status, '|') FROM ApplicantPlantID WHERE ApplicantID IN (?1, ?2)", e1, e2));
            Assert.Contains("Cancel", List("ApplicantPlantID/ViewApplPlantData"));
        }

        /// <summary>
        /// Posting every hidden field from the rendered list, but no model.Index entry, must save
        /// nothing.
        /// </summary>
        [Fact]
        public void BulkForm_AsRendered_ActsOnNoRowWhenNothingIsTicked_AndOnlyOnTheTickedOne()
        {
            string e1 = Employee("E1"), e2 = Employee("E2"), list = List("ApplicantPlantID/ViewApplPlantData");
            web.Post("ApplicantPlantID/Index", Hidden(list).Concat(Form(null, "Status", "3")));
            Assert.Equal("0", app.Sql("SELECT COUNT(*) FROM ApplicantPlantID WHERE ApplicantID IN (?1, ?2)", e1, e2));
            // Finds the checkbox whose hidden ApplicantID is e2 and takes its index, because row
            // order in the rendered list is not fixed here.
            string box = Regex.Match(list, "type=\"checkbox\" name=\"model.Index\" value=\"(\\d+)\" /><input type=\"hidden\" name=\"model\\[\\d+\\].ApplicantID\" value=\"" + e2 + "\"").Groups[1].Value;
            // Form(null, ...) adds no rows of its own, so box becomes the only model.Index value
            // posted.
            web.Post("ApplicantPlantID/Index", Hidden(list).Concat(Form(null, "model.Index", box, "Status", "3")));
            Assert.Equal(e2 + ":3", app.Sql("SELECT group_concat(ApplicantID || ':' || Status) FROM ApplicantPlantID WHERE ApplicantID IN (?1, ?2)", e1, e2));
        }

        /// <summary>
        /// "02/03/2027" is read month-first as 3 February, stored as 2027-02-03 and rendered back
        /// in the same form.
        /// </summary>
        [Fact]
        public void SafetyOrientation_DateTypedMonthFirst_IsSavedAndListed()
        {
            string e1 = Employee("E1");
            Assert.Contains("Safety orientation", web.Get("ApplicantSafetyOrientation/Index"));
            web.Post("ApplicantSafetyOrientation/Index", Form(new[] { e1 }, "SafetyOrientationDate", "02/03/2027", "Status", "2"));
            Assert.Equal("2027-02-03", app.Sql("SELECT date(SafetyOrientationDate) FROM ApplicantSafetyOrientation WHERE ApplicantID = ?1", e1));
            Assert.Contains("02/03/2027", List("ApplicantSafetyOrientation/ViewSaftyOrientation"));
        }

        [Fact]
        public void InterviewPlan_ListsApplicantsWithoutInterview_PlansOnceAndApproves()
        {
            string boss = Employee("Boss");
            Assert.Contains("Overseas interview plan", web.Get("InterviewPlan/OverseasInterviewPlan"));
            // With EmployeementTypeID=0 the list still includes the overseas applicants of pm.
            string page = web.Get("InterviewPlan/ViewInterviewPlan?EmployeementTypeID=0&ProjectMonitorID=" + pm);
            Assert.Contains("O2" + u, page);
            // Both posts tick both overseas applicants with different locations; one row per
            // applicant holding Cebu shows the second post updated the plan instead of adding one.
            foreach (string place in new[] { "Manila", "Cebu" })
                Assert.Equal("\"Insert\"", web.Post("InterviewPlan/OverseasInterviewPlan", Form(ovs, "model2[0].InterviewTakenBy", boss,
                    "InterviewType", "901", "InterviewDate", "01/20/2027", "InterviewLocation", place, "Status", "1"), page));
            Assert.Equal("1|Cebu|2027-01-20", app.Sql("SELECT COUNT(*), max(InterviewLocation), max(date(InterviewDate)) FROM InterviewPlan WHERE ApplicantID = ?1", ovs[0]));
            // The list shows the interviewer's name resolved from the posted employee key.
            Assert.Contains("Boss" + u, web.Get("InterviewPlan/ViewInterviewPlan?EmployeementTypeID=2&ProjectMonitorID=" + pm));
            // The reply is compared against the exact text the action returns.
            Assert.Equal("\"sucess\"", web.Post("InterviewPlan/InterviewStatusApproval", new { ID = ovs[1], Status = 2 }, page));
            Assert.Equal("2", app.Sql("SELECT Status FROM InterviewPlan WHERE ApplicantID = ?1", ovs[1]));
        }

        [Fact]
        public void PreInterview_SelectingALocalApplicantHiresThem_PendingDoesNot()
        {
            string boss = Employee("Boss");
            Assert.Contains("Local pre-interview", web.Get("PreInterview/Index"));
            Assert.Contains("L2" + u, List("PreInterview/ViewPreInterview"));
            // loc[0] is posted with Status 2 and loc[1] with Status 1, each in its own request.
            for (int i = 0; i < 2; i++)
                web.Post("PreInterview/Index", Form(new[] { loc[i] }, "model2[0].InterviewTakenBy", boss, "InterviewType", "901", "ClientID", "0",
                    "ProjectMonitorID", pm, "EmployeementTypeID", "1", "InterviewDates", "01/21/2027", "InterviewLocation", "Site", "Status", i == 0 ? "2" : "1"));
            // The selected applicant is linked to a new Employee numbered as its name (also its
            // IqumaID here), on pm, with one EmployeeProjectMonitor row.
            Assert.Equal("L1" + u + "|" + pm + "|1", app.Sql("SELECT e.EmployeeNumber, e.ProjectMonitorID, COUNT(p.ID) FROM ApplicantCVRegistration a "
                + "JOIN Employee e USING (EmployeeID) JOIN EmployeeProjectMonitor p USING (EmployeeID) WHERE a.ApplicantID = ?1", loc[0]));
            // An empty reply means loc[1] was left with no EmployeeID.
            Assert.Equal("", app.Sql("SELECT EmployeeID FROM ApplicantCVRegistration WHERE ApplicantID = ?1", loc[1]));
            Assert.Contains("Boss" + u, List("PreInterview/ViewPreInterview"));
        }

        [Fact]
        public void ListsOfEveryEmploymentType_KeepTheChosenProject()
        {
            Employee("E1");
            // Employee X sits on a copy of pm with the same client and dates, so only the project
            // key tells the two apart.
            Employee("X", Id("INSERT INTO ProjectMonitorMaster (ProjectName, CustomerID, Project_StartDate, Project_EndDate) "
                + "SELECT ?1, CustomerID, Project_StartDate, Project_EndDate FROM ProjectMonitorMaster WHERE ProjectMonitorID = ?2", "X" + u, pm));
            foreach (string path in new[] { "ApplicantPPEKit/ViewPPEKitData", "ApplicantPlantID/ViewApplPlantData", "ApplicantSafetyOrientation/ViewSaftyOrientation" })
            {
                string list = web.Get(path + "?EmployeementTypeID=0&ProjectMonitorID=" + pm);
                Assert.Contains("E1" + u, list);
                Assert.DoesNotContain("X" + u, list);
            }
        }

        [Fact]
        public void InterviewLists_PassOverAnInterviewerWhoIsGoneOrLeftEmpty()
        {
            string boss = Employee("Boss"), gone = Employee("Gone");
            app.Sql("DELETE FROM Employee WHERE EmployeeID = ?1", gone);
            // InterviewTakenBy holds a comma-separated list of employee keys: here a deleted one
            // followed by boss, and for the second applicant an empty string.
            app.Sql("INSERT INTO InterviewPlan (ApplicantID, InterviewTakenBy) VALUES (?1, ?3), (?2, '')", ovs[0], ovs[1], gone + "," + boss);
            app.Sql("INSERT INTO PreInterview (ApplicantID, InterviewTakenBy) VALUES (?1, ?3), (?2, '')", loc[0], loc[1], gone + "," + boss);
            Assert.Contains("Boss" + u, web.Get("InterviewPlan/ViewInterviewPlan?EmployeementTypeID=0&ProjectMonitorID=" + pm));
            Assert.Contains("Boss" + u, List("PreInterview/ViewPreInterview"));
        }

        [Fact]
        public void PreInterview_HiringPassesOverAGoneRegistration_AndLinksEachApplicantToItsOwnNewEmployee()
        {
            string boss = Employee("Boss");
            // loc[0]'s registration is removed but its key is still posted below.
            app.Sql("DELETE FROM ApplicantCVRegistration WHERE ApplicantID = ?1", loc[0]);
            // another request's employee is added right after this one's
            app.Sql("CREATE TRIGGER T" + u + " AFTER INSERT ON Employee WHEN NEW.FullName = 'L2" + u + "' BEGIN INSERT INTO Employee (EmployeeNumber, FullName, EmployeementTypeID, ProjectMonitorID, IsActive) VALUES ('Other', 'Other', 1, " + pm + ", 1); END");
            string saved = web.Post("PreInterview/Index", Form(loc, "model2[0].InterviewTakenBy", boss, "InterviewType", "901", "ClientID", "0",
                "ProjectMonitorID", pm, "EmployeementTypeID", "1", "InterviewDates", "01/21/2027", "InterviewLocation", "Site", "Status", "2"));
            // Dropped before the asserts, so a failing assertion does not leave the trigger in the
            // shared database.
            app.Sql("DROP TRIGGER T" + u);
            Assert.Equal("\"Insert\"", saved);
            Assert.Equal("L2" + u + "|1", app.Sql("SELECT e.EmployeeNumber, COUNT(p.ID) FROM ApplicantCVRegistration a "
                + "JOIN Employee e USING (EmployeeID) JOIN EmployeeProjectMonitor p USING (EmployeeID) WHERE a.ApplicantID = ?1", loc[1]));
        }

        [Fact]
        public void JobOffer_OneAndBulk_AreListedThoughBulkSetsNoExpiry_AndApproved()
        {
            Assert.Contains("O1" + u, web.Get("JobOffer/Create"));
            // The reply lists the saved offer, including its expiry date.
            Assert.Contains("02/25/2027", web.Post("JobOffer/Create", Form(null, "ApplicantID", ovs[0], "OfferLetterNo", "OL" + u, "WorkLocation", "0",
                "LeaveCycle", "0", "OfferDate", "01/25/2027", "OfferExpireDate", "02/25/2027", "TotalSalary", "3500")));
            Assert.Contains("O2" + u, List("JobOffer/ViewApplicantOfferData"));
            Offer(ovs[1]);
            Assert.Contains("O2" + u, web.Get("JobOffer/Index"));
            string id = app.Sql("SELECT ID FROM EmployeeOfferDetail WHERE ApplicantID = ?1", ovs[0]);
            web.Post("JobOffer/ApprovalStatus", new { ID = id, Status = 2 });
            Assert.Equal("2", app.Sql("SELECT OfferStatus FROM EmployeeOfferDetail WHERE ID = ?1", id));
        }

        private string Offer(params string[] ids)
        {
            // No OfferLetterNo is posted, so the number read back for the first id is the one the
            // server assigned.
            Assert.Equal("\"Insert\"", web.Post("JobOffer/OverseasJobOffer", Form(ids, "OfferDate", "01/26/2027", "OfferIssued", "true", "Status", "1")));
            return app.Sql("SELECT OfferLetterNo FROM EmployeeOfferDetail WHERE ApplicantID = ?1", ids[0]);
        }

        [Fact]
        public void OfferChecklist_OneLandsOnTheSavedList_BulkListsUnansweredRows()
        {
            string offer = Offer(ovs);
            Assert.Contains(offer, web.Get("EmpOfferCheckList/GetApplicantData?ApplicantID=" + ovs[0]));
            Assert.Contains("O1" + u, web.Get("EmpOfferCheckList/Create"));
            // The reply is the index page, which shows accommodation type 901 by its name, Camp.
            string index = web.Post("EmpOfferCheckList/Create", Form(null, "ApplicantID", ovs[0], "OfferLetterNo", offer, "AirportTransportRequired", "true", "AccomodationType", "901"));
            Assert.Equal(HttpStatusCode.OK, web.LastResponse.StatusCode);
            Assert.Contains("Camp", index);
            Assert.Contains("O2" + u, List("EmpOfferCheckList/ViewOfferChkList"));
            // In the bulk form the value posted as Status lands in AccomodationType, and the
            // booleans are stored as 0 and 1.
            web.Post("EmpOfferCheckList/OfferChecklist", Form(new[] { ovs[1] }, "AirportTransportRequired", "false", "AccomodationRequired", "true", "Status", "901"));
            Assert.Equal("0|1|901", app.Sql("SELECT AirportTransportRequired, AccomodationRequired, AccomodationType FROM Employee_OfferCheckList WHERE ApplicantID = ?1", ovs[1]));
        }

        [Fact]
        public void VisaMedical_OneAndBulk_AreListedThoughBulkSetsNoDate()
        {
            string create = web.Get("VisaMedical/Create");
            Assert.Contains("Unfit", create);
            web.Post("VisaMedical/Create", Form(null, "ApplicantID", ovs[0], "MedicalCheckupLocation", "Clinic", "MedicalCheckupDate", "01/28/2027", "MedicalStatus", "901"), create);
            // The bulk post carries the rendered medical list as its third argument; ovs[1] gets
            // 902, which the list then shows as Unfit.
            Assert.Equal("\"Insert\"", web.Post("VisaMedical/OverseasVisaMedical", Form(new[] { ovs[1] }, "Status", "902"), List("VisaMedical/ViewVisaMedical")));
            Assert.Contains("O2" + u, web.Get("VisaMedical/Index"));
            Assert.Contains("Unfit", List("VisaMedical/ViewVisaMedical"));
        }

        [Fact]
        public void VisaImport_KeepsRegisteredNewPassports_AndLookupGivesThatApplicantsOfferAndMedical()
        {
            // Dates are day-first (15/03/1990 is 15 March); the visa number is "V" plus the
            // passport, and the passports match the applicants' names.
            Func<string, string[]> row = p => new[] { p, "15/03/1990", "Work", "V" + p, "KSA", "1500", "31/12/2027", "30/06/2030", "E" };
            string[] head = { "PASSPORT", "DOB", "VISA TYPE", "VISA NO", "COUNTRY", "VISA AMOUNT", "VISA EXPIRY", "PASSPORT EXPIRY", "ECR NO" };
            // "NO"+u matches no registered applicant, so the preview leaves that row out.
            string preview = Upload("VisaProcess", Xlsx(head, row("O1" + u), row("O2" + u), row("NO" + u)));
            Assert.DoesNotContain("NO" + u, preview);
            Assert.Equal("\"Insert\"", web.Post("VisaProcess/Create", Hidden(preview)));
            Assert.Equal("1990-03-15|2027-12-31", app.Sql("SELECT date(DateofBirth), date(VisaExpiredDate) FROM VisaProcess WHERE ApplicantID = ?1", ovs[1]));
            // O1 was imported in the previous step, so a second upload of the same passport leaves
            // it out of the preview.
            Assert.DoesNotContain("O1" + u, Upload("VisaProcess", Xlsx(head, row("O1" + u))));
            Assert.Contains("VO2" + u, List("VisaProcess/ViewEmpVisaData"));
            string offer = Offer(ovs);
            web.Post("VisaMedical/OverseasVisaMedical", Form(ovs, "Status", "901"), List("VisaMedical/ViewVisaMedical"));
            string json = web.Get("VisaProcess/GetApplicantData?ApplicantID=" + ovs[0]);
            // After both an offer and a medical exist, the lookup must still carry OfferLetterNo
            // exactly once.
            Assert.Single(Regex.Matches(json, "OfferLetterNo").Cast<Match>());
            Assert.Contains(offer, json);
            Assert.Contains("\"MedicalStatus\":901,", json);
            Assert.Contains("\"MedicalStatusName\":\"Fit\"", json);
        }

        [Fact]
        public void TicketImport_StoresThePassport_SoAReuploadLeavesItOut()
        {
            // A visa row exists beforehand so that the applicant lookup can return its visa
            // number.
            app.Sql("INSERT INTO VisaProcess (ApplicantID, VisaNumber) VALUES (?1, ?2)", ovs[0], "V" + u);
            // "05/02/2027" is day-first: stored as 2027-02-05 and listed in the same form it was
            // typed.
            Func<string, string[]> row = p => new[] { p, "T" + p, "Manila", "Riyadh", "05/02/2027", "Company", "Fly" };
            string[] head = { "PASSPORT", "TICKET NO", "FROM", "TO", "ARRIVAL DATE", "PURCHASED BY", "TRAVEL AGENCY" };
            Assert.Equal("\"Insert\"", web.Post("TravelTicketProcess/Create", Hidden(Upload("TravelTicketProcess", Xlsx(head, row("O1" + u))))));
            Assert.Equal("O1" + u + "|2027-02-05", app.Sql("SELECT PassportNumber, date(ArrivalDate) FROM TravelTicketProcess WHERE ApplicantID = ?1", ovs[0]));
            Assert.DoesNotContain("TO1" + u, Upload("TravelTicketProcess", Xlsx(head, row("O1" + u))));
            Assert.Contains("05/02/2027", List("TravelTicketProcess/ViewTravelTicketData"));
            Assert.Contains("V" + u, web.Get("TravelTicketProcess/GetApplicantData?ApplicantID=" + ovs[0]));
        }

        [Fact]
        public void Imports_RefuseAFileThatIsNotExcel()
        {
            // The file name alone sets the extension; each controller replies with its own
            // message.
            Assert.Contains("Only .xls and .xlsx", Upload("VisaProcess", Encoding.UTF8.GetBytes("PASSPORT"), "list.csv"));
            Assert.Contains("Only Excel files", Upload("TravelTicketProcess", Encoding.UTF8.GetBytes("PASSPORT"), "list.txt"));
        }

        /// <summary>A form: rows i of a bulk list ticked (model.Index, model[i].ApplicantID), then name/value pairs.</summary>
        private static List<KeyValuePair<string, string>> Form(string[] ticked, params string[] pairs)
        {
            // Flattens each ticked id into (model.Index, i) and (model[i].ApplicantID, id), then
            // appends pairs. For example, Form(new[] {"7"}, "Status", "1") gives model.Index=0,
            // model[0].ApplicantID=7, Status=1. A null ticked list adds no rows.
            var all = (ticked ?? new string[0]).SelectMany((id, i) => new[] { "model.Index", i.ToString(), "model[" + i + "].ApplicantID", id }).Concat(pairs).ToArray();
            // Pairs up consecutive strings; with an odd count, the integer division drops the last
            // string.
            return Enumerable.Range(0, all.Length / 2).Select(i => new KeyValuePair<string, string>(all[2 * i], all[2 * i + 1])).ToList();
        }

        private static List<KeyValuePair<string, string>> Hidden(string page)
        {
            // Only matches hidden inputs whose attributes appear in exactly the order type, name,
            // value; each value is HTML-decoded before it is posted back.
            return Regex.Matches(page, "type=\"hidden\" name=\"([^\"]+)\" value=\"([^\"]*)\"").Cast<Match>()
                .Select(m => new KeyValuePair<string, string>(m.Groups[1].Value, WebUtility.HtmlDecode(m.Groups[2].Value))).ToList();
        }

        private string Upload(string controller, byte[] file, string name = "list.xlsx")
        {
            // The file goes in the form field "file"; the default name gives the .xlsx extension
            // that the import checks.
            return web.PostFiles(controller + "/UploadExcelFile", null, Tuple.Create("file", name, file));
        }

        /// <summary>A one-sheet .xlsx of text cells, first row the headers (only the parts ExcelDataReader reads).</summary>
        private static byte[] Xlsx(params string[][] rows)
        {
            string x = "http://schemas.openxmlformats.org/";
            // Only the workbook, its relationships and one sheet, whose cells are inline strings;
            // values are written unescaped, so they must not hold XML special characters, and
            // column letters from 'A'+c cover at most 26 columns.
            var parts = new Dictionary<string, string>
            {
                ["xl/workbook.xml"] = "<workbook xmlns=\"" + x + "spreadsheetml/2006/main\" xmlns:r=\"" + x + "officeDocument/2006/relationships\"><sheets><sheet name=\"Sheet1\" sheetId=\"1\" r:id=\"r1\"/></sheets></workbook>",
                ["xl/_rels/workbook.xml.rels"] = "<Relationships xmlns=\"" + x + "package/2006/relationships\"><Relationship Id=\"r1\" Type=\"" + x + "officeDocument/2006/relationships/worksheet\" Target=\"s.xml\"/></Relationships>",
                ["xl/s.xml"] = "<worksheet xmlns=\"" + x + "spreadsheetml/2006/main\"><sheetData>" + string.Concat(rows.Select((r, i) => "<row r=\"" + (i + 1) + "\">"
                    + string.Concat(r.Select((v, c) => "<c r=\"" + (char)('A' + c) + (i + 1) + "\" t=\"inlineStr\"><is><t>" + v + "</t></is></c>")) + "</row>")) + "</sheetData></worksheet>"
            };
            using (var stream = new MemoryStream())
            {
                // The archive must be disposed before ToArray, because the zip's central directory
                // is only written on dispose.
                using (var zip = new ZipArchive(stream, ZipArchiveMode.Create))
                    foreach (var p in parts)
                        using (var w = new StreamWriter(zip.CreateEntry(p.Key).Open()))
                            w.Write(p.Value);
                return stream.ToArray();
            }
        }
    }
}
