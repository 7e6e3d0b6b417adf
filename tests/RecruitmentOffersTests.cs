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
    /// <summary>Recruitment, part two (C8-C17): PPE kit to travel tickets, as a person uses them.</summary>
    [Collection("App")]
    public class RecruitmentOffersTests
    {
        private readonly AppFixture app;
        private readonly WebSession web;
        private readonly string u = Guid.NewGuid().ToString("N").Substring(0, 8);
        private readonly string project;
        private readonly string[] overseas, local;

        public RecruitmentOffersTests(AppFixture app)
        {
            this.app = app;
            web = app.NewSession();
            app.Sql("INSERT OR IGNORE INTO EmployeementType (EmployeementTypeID, EmployeementTypeName) VALUES (1, 'Local'), (2, 'Overseas'), (3, 'Direct')");
            app.Sql("INSERT OR IGNORE INTO SYSCODESD (CODEM_ID, CODE_REF, DESCRIPTION, EFFECTIVE) VALUES (6, 901, 'Panel', 1), (7, 901, 'Fit', 1), (7, 902, 'Unfit', 1), (8, 901, 'Camp', 1)");
            string category = Id("INSERT INTO Category (CategoryName) VALUES (?1)", "Welder " + u);
            string agency = Id("INSERT INTO ManpowerAgency (AgencyName) VALUES (?1)", "Agency " + u);
            string client = Id("INSERT INTO Client (ClientName) VALUES (?1)", "Client " + u);
            project = Id("INSERT INTO ProjectMonitorMaster (ProjectName, CustomerID) VALUES (?1, ?2)", "Project " + u, client);
            Id("INSERT INTO RFQ_ManpowerRequest (ProjectMonitorID, AgencyID, CategoryID, EmployeementTypeID) VALUES (?1, ?2, ?3, 2)", project, agency, category);
            overseas = new[] { "O1", "O2" }.Select(n => Id("INSERT INTO ApplicantCVRegistration (FullName, IqumaID, EmployeementTypeID, CategoryID, SupplierID, Status) VALUES (?1, ?2, 2, ?3, ?4, 1)", n + " " + u, "P" + n + u, category, agency)).ToArray();
            local = new[] { "L1", "L2" }.Select(n => Id("INSERT INTO ApplicantCVRegistration (FullName, IqumaID, EmployeementTypeID, CategoryID, ProjectMonitorID, Status) VALUES (?1, ?2, 1, ?3, ?4, 1)", n + " " + u, "I" + n + u, category, project)).ToArray();
        }

        private string Employee(string name)
        {
            return Id("INSERT INTO Employee (EmployeeNumber, FullName, EmployeementTypeID, ProjectMonitorID, IsActive) VALUES (?1, ?1, 1, ?2, 1)", name + " " + u, project);
        }

        [Fact]
        public void PpeKit_IsIssuedToTheTickedEmployeesOnly()
        {
            string e1 = Employee("E1"), e2 = Employee("E2");
            string helmet = Id("INSERT INTO ItemMaster (ItemName) VALUES (?1)", "Helmet " + u), boots = Id("INSERT INTO ItemMaster (ItemName) VALUES (?1)", "Boots " + u);
            Assert.Contains("Helmet " + u, web.Get("ApplicantPPEKit/Index"));
            string list = web.Get("ApplicantPPEKit/ViewPPEKitData?ProjectMonitorID=" + project + "&EmployeementTypeID=1&ItemID=" + helmet + "&ItemID=" + boots);
            Assert.Contains("E2 " + u, list);
            Assert.Equal("\"Insert\"", web.Post("ApplicantPPEKit/Index", Hidden(list).Where(h => h.Key.StartsWith("model2")).Concat(Form(new[] { e1 }, "Status", "1"))));
            Assert.Equal("2", app.Sql("SELECT COUNT(*) FROM ApplicantPPEKit WHERE ApplicantID = ?1", e1));
            Assert.Equal("0", app.Sql("SELECT COUNT(*) FROM ApplicantPPEKit WHERE ApplicantID = ?1", e2));
            Assert.Contains("Helmet " + u + ", Boots " + u, web.Get("ApplicantPPEKit/ViewPPEKitData?ProjectMonitorID=" + project + "&EmployeementTypeID=1"));
        }

        [Fact]
        public void PlantId_IsIssuedAndItsStatusChangedLater()
        {
            string e1 = Employee("E1"), e2 = Employee("E2");
            Assert.Contains("Plant ID issue", web.Get("ApplicantPlantID/Index"));
            Assert.Equal("\"Insert\"", web.Post("ApplicantPlantID/Index", Form(new[] { e1, e2 }, "Status", "2")));
            web.Post("ApplicantPlantID/Index", Form(new[] { e2 }, "Status", "3"));
            Assert.Equal("2|3", app.Sql("SELECT group_concat(Status, '|') FROM (SELECT Status FROM ApplicantPlantID WHERE ApplicantID IN (?1, ?2) ORDER BY ApplicantID)", e1, e2));
            string list = web.Get("ApplicantPlantID/ViewApplPlantData?ProjectMonitorID=" + project + "&EmployeementTypeID=1");
            Assert.Contains("Approved", list);
            Assert.Contains("Cancel", list);
        }

        [Fact]
        public void SafetyOrientation_DateTypedMonthFirst_IsSavedAndListed()
        {
            string e1 = Employee("E1");
            Assert.Contains("Safety orientation", web.Get("ApplicantSafetyOrientation/Index"));
            web.Post("ApplicantSafetyOrientation/Index", Form(new[] { e1 }, "SafetyOrientationDate", "02/03/2027", "Status", "2"));
            Assert.Equal("2027-02-03", app.Sql("SELECT date(SafetyOrientationDate) FROM ApplicantSafetyOrientation WHERE ApplicantID = ?1", e1));
            Assert.Contains("02/03/2027", web.Get("ApplicantSafetyOrientation/ViewSaftyOrientation?ProjectMonitorID=" + project + "&EmployeementTypeID=1"));
        }

        [Fact]
        public void InterviewPlan_ListsApplicantsWithoutInterview_PlansOnceAndApproves()
        {
            string interviewer = Employee("Interviewer");
            string list = web.Get("InterviewPlan/ViewInterviewPlan?ProjectMonitorID=" + project + "&EmployeementTypeID=0&InterviewType=901&EmployeeID=" + interviewer);
            Assert.Contains("O1 " + u, list);
            Assert.Contains("O2 " + u, list);
            foreach (string place in new[] { "Manila", "Cebu" })
                Assert.Equal("\"Insert\"", web.Post("InterviewPlan/OverseasInterviewPlan", Form(overseas, "model2[0].InterviewTakenBy", interviewer,
                    "InterviewType", "901", "InterviewDate", "01/20/2027", "InterviewLocation", place, "Status", "1")));
            Assert.Equal("1|Cebu|2027-01-20", app.Sql("SELECT COUNT(*), max(InterviewLocation), max(date(InterviewDate)) FROM InterviewPlan WHERE ApplicantID = ?1", overseas[0]));
            list = web.Get("InterviewPlan/ViewInterviewPlan?ProjectMonitorID=" + project + "&EmployeementTypeID=2");
            Assert.Contains("Interviewer " + u, list);
            Assert.Contains("Panel", list);
            Assert.Equal("\"sucess\"", web.Post("InterviewPlan/InterviewStatusApproval", new { ID = overseas[1], Status = 2 }));
            Assert.Equal("2", app.Sql("SELECT Status FROM InterviewPlan WHERE ApplicantID = ?1", overseas[1]));
        }

        [Fact]
        public void PreInterview_SelectingALocalApplicantHiresThem_PendingDoesNot()
        {
            string interviewer = Employee("Interviewer");
            string list = web.Get("PreInterview/ViewPreInterview?ProjectMonitorID=" + project + "&EmployeementTypeID=0&EmployeeID=" + interviewer);
            Assert.Contains("L1 " + u, list);
            for (int i = 0; i < 2; i++)
                web.Post("PreInterview/Index", Form(new[] { local[i] }, "model2[0].InterviewTakenBy", interviewer, "InterviewType", "901", "ClientID", "0",
                    "ProjectMonitorID", project, "EmployeementTypeID", "1", "InterviewDates", "01/21/2027", "InterviewLocation", "Site", "Status", i == 0 ? "2" : "1"));
            string employee = app.Sql("SELECT EmployeeID FROM ApplicantCVRegistration WHERE ApplicantID = ?1", local[0]);
            Assert.Equal("IL1" + u + "|" + project, app.Sql("SELECT EmployeeNumber, ProjectMonitorID FROM Employee WHERE EmployeeID = ?1", employee));
            Assert.Equal("1", app.Sql("SELECT COUNT(*) FROM EmployeeProjectMonitor WHERE EmployeeID = ?1", employee));
            Assert.Equal("", app.Sql("SELECT EmployeeID FROM ApplicantCVRegistration WHERE ApplicantID = ?1", local[1]));
            Assert.Contains("Interviewer " + u, web.Get("PreInterview/ViewPreInterview?ProjectMonitorID=" + project + "&EmployeementTypeID=1"));
        }

        [Fact]
        public void JobOffer_OneAndBulk_AreListedThoughBulkSetsNoExpiry_AndApproved()
        {
            Assert.Contains("O1 " + u, web.Get("JobOffer/Create"));
            string index = web.Post("JobOffer/Create", Form(new string[0], "ApplicantID", overseas[0], "OfferLetterNo", "OL-" + u, "WorkLocation", "0", "LeaveCycle", "0", "OfferDate", "01/25/2027", "OfferExpireDate", "02/25/2027", "BasicSalary", "3000", "TotalAllowance", "500", "TotalSalary", "3500"));
            Assert.Contains("02/25/2027", index);
            Assert.Contains("O1 " + u, web.Get("JobOffer/ViewApplicantOfferData?ProjectMonitorID=" + project));
            Assert.Equal("\"Insert\"", web.Post("JobOffer/OverseasJobOffer", Form(new[] { overseas[1] }, "OfferDate", "01/26/2027", "OfferIssued", "true", "Status", "1")));
            Assert.Contains("O2 " + u, web.Get("JobOffer/Index"));
            string id = app.Sql("SELECT ID FROM EmployeeOfferDetail WHERE ApplicantID = ?1", overseas[0]);
            web.Post("JobOffer/ApprovalStatus", new { ID = id, Status = 2 });
            Assert.Equal("2", app.Sql("SELECT OfferStatus FROM EmployeeOfferDetail WHERE ID = ?1", id));
        }

        private void Offers()
        {
            web.Post("JobOffer/OverseasJobOffer", Form(overseas, "OfferDate", "01/26/2027", "OfferIssued", "true", "Status", "2"));
        }

        [Fact]
        public void OfferChecklist_OneLandsOnTheSavedList_BulkListsUnansweredRows()
        {
            Offers();
            string offer = app.Sql("SELECT OfferLetterNo FROM EmployeeOfferDetail WHERE ApplicantID = ?1", overseas[0]);
            Assert.Contains(offer, web.Get("EmpOfferCheckList/GetApplicantData?ApplicantID=" + overseas[0]));
            string index = web.Post("EmpOfferCheckList/Create", Form(new string[0], "ApplicantID", overseas[0], "OfferLetterNo", offer, "AirportTransportRequired", "true", "AccomodationRequired", "", "AccomodationType", "901"));
            Assert.Equal(HttpStatusCode.OK, web.LastResponse.StatusCode);
            Assert.Contains("O1 " + u, index);
            Assert.Contains("Camp", index);
            string list = web.Get("EmpOfferCheckList/ViewOfferChkList?ProjectMonitorID=" + project);
            Assert.Contains("O2 " + u, list);
            web.Post("EmpOfferCheckList/OfferChecklist", Form(new[] { overseas[1] }, "AirportTransportRequired", "false", "AccomodationRequired", "true", "Status", "901"));
            Assert.Equal("0|1|901", app.Sql("SELECT AirportTransportRequired, AccomodationRequired, AccomodationType FROM Employee_OfferCheckList WHERE ApplicantID = ?1", overseas[1]));
        }

        [Fact]
        public void VisaMedical_OneAndBulk_AreListedThoughBulkSetsNoDate()
        {
            Assert.Contains("Unfit", web.Get("VisaMedical/Create"));
            web.Post("VisaMedical/Create", Form(new string[0], "ApplicantID", overseas[0], "MedicalCheckupLocation", "Clinic " + u, "MedicalCheckupDate", "01/28/2027", "MedicalStatus", "901"));
            Assert.Equal("\"Insert\"", web.Post("VisaMedical/OverseasVisaMedical", Form(new[] { overseas[1] }, "Status", "902")));
            string index = web.Get("VisaMedical/Index");
            Assert.Contains("01/28/2027", index);
            Assert.Contains("O2 " + u, index);
            string list = web.Get("VisaMedical/ViewVisaMedical?ProjectMonitorID=" + project);
            Assert.Contains("Fit", list);
            Assert.Contains("Unfit", list);
        }

        [Fact]
        public void VisaImport_KeepsRegisteredNewPassports_AndLookupGivesThatApplicantsOfferAndMedical()
        {
            string[] head = { "PASSPORT", "DOB", "VISA TYPE", "VISA NO", "COUNTRY", "VISA AMOUNT", "VISA EXPIRY", "PASSPORT EXPIRY", "ECR NO" };
            Func<string, string[]> row = p => new[] { p, "15/03/1990", "Work", "V-" + p, "KSA", "1500", "31/12/2027", "30/06/2030", "E" };
            string preview = Upload("VisaProcess", Xlsx(head, row("PO1" + u), row("PO2" + u), row("NOPE" + u)));
            Assert.Contains("PO2" + u, preview);
            Assert.DoesNotContain("NOPE" + u, preview);
            Assert.Equal("\"Insert\"", web.Post("VisaProcess/Create", Hidden(preview)));
            Assert.Equal("1990-03-15|2027-12-31", app.Sql("SELECT date(DateofBirth), date(VisaExpiredDate) FROM VisaProcess WHERE ApplicantID = ?1", overseas[0]));
            Assert.DoesNotContain("PO1" + u, Upload("VisaProcess", Xlsx(head, row("PO1" + u))));
            Assert.Contains("V-PO2" + u, web.Get("VisaProcess/ViewEmpVisaData?ProjectMonitorID=" + project));

            Offers();
            web.Post("VisaMedical/OverseasVisaMedical", Form(overseas, "Status", "901"));
            string offer = app.Sql("SELECT OfferLetterNo FROM EmployeeOfferDetail WHERE ApplicantID = ?1", overseas[0]);
            string json = web.Get("VisaProcess/GetApplicantData?ApplicantID=" + overseas[0]);
            Assert.Equal(1, Regex.Matches(json, "OfferLetterNo").Count);
            Assert.Contains(offer, json);
            Assert.Contains("\"MedicalStatus\":901", json);
            Assert.Contains("\"MedicalStatusName\":\"Fit\"", json);
        }

        [Fact]
        public void TicketImport_StoresThePassport_SoAReuploadLeavesItOut()
        {
            app.Sql("INSERT INTO VisaProcess (ApplicantID, PassportNumber, VisaNumber) VALUES (?1, ?2, ?3)", overseas[0], "PO1" + u, "V-" + u);
            string[] head = { "PASSPORT", "TICKET NO", "FROM", "TO", "ARRIVAL DATE", "PURCHASED BY", "TRAVEL AGENCY" };
            Func<string, string[]> row = p => new[] { p, "T-" + p, "Manila", "Riyadh", "05/02/2027", "Company", "Fly" };
            string preview = Upload("TravelTicketProcess", Xlsx(head, row("PO1" + u), row("PO2" + u)));
            Assert.Contains("T-PO2" + u, preview);
            Assert.Equal("\"Insert\"", web.Post("TravelTicketProcess/Create", Hidden(preview)));
            Assert.Equal("PO1" + u + "|2027-02-05", app.Sql("SELECT PassportNumber, date(ArrivalDate) FROM TravelTicketProcess WHERE ApplicantID = ?1", overseas[0]));
            Assert.DoesNotContain("T-PO1" + u, Upload("TravelTicketProcess", Xlsx(head, row("PO1" + u))));
            Assert.Contains("05/02/2027", web.Get("TravelTicketProcess/ViewTravelTicketData?ProjectMonitorID=" + project));
            Assert.Contains("V-" + u, web.Get("TravelTicketProcess/GetApplicantData?ApplicantID=" + overseas[0]));
        }

        [Fact]
        public void Imports_RefuseAFileThatIsNotExcel()
        {
            Assert.Contains("Only .xls and .xlsx", Upload("VisaProcess", Encoding.UTF8.GetBytes("PASSPORT"), "list.csv"));
            Assert.Contains("Only Excel files", Upload("TravelTicketProcess", Encoding.UTF8.GetBytes("PASSPORT"), "list.txt"));
        }

        private string Id(string insert, params object[] values)
        {
            return app.Sql(insert + "; SELECT last_insert_rowid()", values);
        }

        /// <summary>A form: rows i of a bulk list ticked (model.Index, model[i].ApplicantID), then name/value pairs.</summary>
        private static List<KeyValuePair<string, string>> Form(string[] ticked, params string[] pairs)
        {
            var list = new List<KeyValuePair<string, string>>();
            for (int i = 0; i < ticked.Length; i++)
            {
                list.Add(new KeyValuePair<string, string>("model.Index", i.ToString()));
                list.Add(new KeyValuePair<string, string>("model[" + i + "].ApplicantID", ticked[i]));
            }
            for (int i = 0; i < pairs.Length; i += 2)
                list.Add(new KeyValuePair<string, string>(pairs[i], pairs[i + 1]));
            return list;
        }

        private static List<KeyValuePair<string, string>> Hidden(string page)
        {
            return Regex.Matches(page, "type=\"hidden\" name=\"([^\"]+)\" value=\"([^\"]*)\"").Cast<Match>()
                .Select(m => new KeyValuePair<string, string>(m.Groups[1].Value, WebUtility.HtmlDecode(m.Groups[2].Value))).ToList();
        }

        /// <summary>A one-sheet .xlsx of text cells, first row the headers.</summary>
        private static byte[] Xlsx(params string[][] rows)
        {
            string x = "http://schemas.openxmlformats.org/", rel = "<Relationships xmlns=\"" + x + "package/2006/relationships\"><Relationship Id=\"r1\" Type=\"" + x + "officeDocument/2006/relationships/";
            var parts = new Dictionary<string, string>
            {
                ["[Content_Types].xml"] = "<Types xmlns=\"" + x + "package/2006/content-types\"><Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/><Default Extension=\"xml\" ContentType=\"application/xml\"/>"
                    + "<Override PartName=\"/xl/workbook.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml\"/><Override PartName=\"/xl/s.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml\"/></Types>",
                ["_rels/.rels"] = rel + "officeDocument\" Target=\"xl/workbook.xml\"/></Relationships>",
                ["xl/workbook.xml"] = "<workbook xmlns=\"" + x + "spreadsheetml/2006/main\" xmlns:r=\"" + x + "officeDocument/2006/relationships\"><sheets><sheet name=\"Sheet1\" sheetId=\"1\" r:id=\"r1\"/></sheets></workbook>",
                ["xl/_rels/workbook.xml.rels"] = rel + "worksheet\" Target=\"s.xml\"/></Relationships>",
                ["xl/s.xml"] = "<worksheet xmlns=\"" + x + "spreadsheetml/2006/main\"><sheetData>" + string.Concat(rows.Select((r, i) => "<row r=\"" + (i + 1) + "\">"
                    + string.Concat(r.Select((v, c) => "<c r=\"" + (char)('A' + c) + (i + 1) + "\" t=\"inlineStr\"><is><t>" + v + "</t></is></c>")) + "</row>")) + "</sheetData></worksheet>"
            };
            using (var stream = new MemoryStream())
            {
                using (var zip = new ZipArchive(stream, ZipArchiveMode.Create))
                    foreach (var p in parts)
                        using (var w = new StreamWriter(zip.CreateEntry(p.Key).Open()))
                            w.Write(p.Value);
                return stream.ToArray();
            }
        }

        private string Upload(string controller, byte[] file, string name = "list.xlsx")
        {
            return web.PostFiles(controller + "/UploadExcelFile", null, Tuple.Create("file", name, file));
        }
    }
}
