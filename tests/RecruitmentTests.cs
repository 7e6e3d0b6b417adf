using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace DalvaLio.Tests
{
    [Collection("App")]
    public class RecruitmentTests
    {
        private readonly AppFixture app;
        private readonly string u = Guid.NewGuid().ToString("N").Substring(0, 6);
        private readonly WebSession web;

        public RecruitmentTests(AppFixture app)
        {
            this.app = app;
            web = app.NewSession();
            app.Sql("INSERT OR IGNORE INTO EmployeementType (EmployeementTypeID, EmployeementTypeName) VALUES (1, 'Local'), (2, 'Overseas'), (3, 'Direct')");
        }

        private string Insert(string table, string columns, params object[] values)
        {
            string marks = string.Join(", ", values.Select((v, i) => "?" + (i + 1)));
            return app.Sql("INSERT INTO " + table + " (" + columns + ") VALUES (" + marks + "); SELECT last_insert_rowid()", values);
        }

        private string NewProject()
        {
            return Insert("ProjectMonitorMaster", "ProjectName, CustomerID", "Project " + u, Insert("Client", "ClientName", "Client " + u));
        }

        private static List<KeyValuePair<string, string>> Form(params string[] nv)
        {
            return Enumerable.Range(0, nv.Length / 2).Select(i => new KeyValuePair<string, string>(nv[2 * i], nv[2 * i + 1])).ToList();
        }

        private string Local(string name, string project, string category = "0", string supplier = "0")
        {
            Assert.Equal("\"Insert\"", web.Post("ApplicantCVRegistration/InsertLocalManpower", new { EmployeementTypeID = 1, FullName = name, IqumaID = name, CategoryID = category, SupplierID = supplier, Nationality = 0, Religion = 0, DOB = "05/30/1990", ProjectMonitorID = project }));
            return app.Sql("SELECT ApplicantID FROM ApplicantCVRegistration WHERE IqumaID = ?1", name);
        }

        [Fact]
        public void ManpowerRequest_IsCreatedListedAndApproved()
        {
            web.Post("Department/Create", new { DepartmentName = "Dept " + u, IsActive = "true" }, web.Get("Department/Create"));
            string dept = app.Sql("SELECT DepartmentID FROM Department WHERE DepartmentName = ?1", "Dept " + u);
            Assert.Contains("Dept " + u, web.Get("ManpowerRequest/Create"));
            string list = web.Post("ManpowerRequest/Create", new { JobTitle = "Job " + u, CategoryID = Insert("Category", "CategoryName", "Rigger " + u), NoofPositions = 4, RequestDepartment = dept, RequestDate = "01/15/2027", ExpectedDate = "02/20/2027" });
            Assert.Contains("Rigger " + u, list);
            string id = app.Sql("SELECT ManpowerRequestID FROM ManpowerRequest WHERE JobTitle = ?1", "Job " + u);
            Assert.Equal("2027-02-20 00:00:00", app.Sql("SELECT ExpectedDate FROM ManpowerRequest WHERE ManpowerRequestID = ?1", id));

            Assert.Contains("value=\"" + id + "\"", web.Get("ManpowerRequest/ManpowerDeptApproval"));
            Assert.Equal("\"sucess\"", web.Post("ManpowerRequest/ManpowerDeptApproval", new { ManpowerRequestID = id, DepartmentApprovalStatus = 2 }));
            Assert.Equal("2", app.Sql("SELECT DepartmentApprovalStatus FROM ManpowerRequest WHERE ManpowerRequestID = ?1", id));
            Assert.Contains("Approved", web.Get("ManpowerRequest/Index"));
            // a request that is not there: nothing happens
            Assert.Equal("\"sucess\"", web.Post("ManpowerRequest/ManpowerDeptApproval", new { ManpowerRequestID = 999999, DepartmentApprovalStatus = 3 }));
        }

        [Fact]
        public void ManpowerRFQ_IsCreatedListedAndEdited()
        {
            string project = NewProject(), agency = Insert("ManpowerAgency", "AgencyName", "Agency " + u), category = Insert("Category", "CategoryName", "Fitter " + u);
            string list = web.Post("ManpowerRFQ/Create", new { EmployeementTypeID = 2, ProjectMonitorID = project, AgencyID = agency, CategoryID = category, NoOfPositions = 5, RequestedBy = "Omar " + u, ExpectedDate = "03/01/2027", Remarks = "Urgent" }, web.Get("ManpowerRFQ/Create"));
            Assert.Contains("Agency " + u, list);
            Assert.Contains("03/01/2027", list);
            string id = app.Sql("SELECT RFQ_ManpowerRequestID FROM RFQ_ManpowerRequest WHERE RequestedBy = ?1", "Omar " + u);
            Assert.Contains("Project " + u, web.Get("ManpowerRFQ/GetProjectName?ProjectMonitorID=" + project));

            // the edit form shows the RFQ's choices (it had no lists) and saves the RFQ (it saved a Department)
            string form = web.Get("ManpowerRFQ/Edit?RFQ_ManpowerRequestID=" + id);
            Assert.Contains("selected=\"selected\" value=\"" + agency + "\">Agency " + u, form);
            Assert.Contains("selected=\"selected\" value=\"" + category + "\">Fitter " + u, form);
            Assert.Contains("value=\"Urgent\"", form);
            web.Post("ManpowerRFQ/Edit", new { RFQ_ManpowerRequestID = id, EmployeementTypeID = 3, ProjectMonitorID = project, AgencyID = agency, CategoryID = category, NoOfPositions = 9, ExpectedDate = "04/02/2027", Remarks = "Changed" }, form);
            Assert.Equal("3|9|2027-04-02 00:00:00|Changed", app.Sql("SELECT EmployeementTypeID, NoOfPositions, ExpectedDate, Remarks FROM RFQ_ManpowerRequest WHERE RFQ_ManpowerRequestID = ?1", id));

            // not a number: the form comes back with the message, nothing saved; no anti-forgery token: nothing saved
            Assert.Contains("is not valid for NoOfPositions", web.Post("ManpowerRFQ/Edit", new { RFQ_ManpowerRequestID = id, NoOfPositions = "many", Remarks = "Lost" }, form));
            web.Post("ManpowerRFQ/Create", new { RequestedBy = "Forged " + u });
            Assert.Equal("9|Changed|0", app.Sql("SELECT NoOfPositions, Remarks, (SELECT COUNT(*) FROM RFQ_ManpowerRequest WHERE RequestedBy = ?2) FROM RFQ_ManpowerRequest WHERE RFQ_ManpowerRequestID = ?1", id, "Forged " + u));
        }

        [Fact]
        public void CandidateCV_IsRegisteredWithItsThreeFiles()
        {
            Assert.Contains("name=\"postedFile\"", web.Get("CandidateCVRegister/Create"));
            Func<string, Tuple<string, string, byte[]>> file = name => Tuple.Create("postedFile", name + u, new byte[] { 65 });
            Assert.Contains("The candidate is registered", web.PostFiles("CandidateCVRegister/Create", new { FullName = "Jose", EmployeementTypeID = 2, Nationality = 0, Religion = 0, IqumaID = "P" + u }, file("cv"), file("photo"), file("passport")));
            string[] row = app.Sql("SELECT ApplicantID, CV_FilePath, Candi_Photo, Passport_FilePath FROM ApplicantCVRegistration WHERE IqumaID = ?1", "P" + u).Split('|');
            Assert.EndsWith("/" + row[0] + "/cv" + u, row[1]);
            Assert.EndsWith("/photo" + u, row[2]);
            Assert.EndsWith("/passport" + u, row[3]);
            Assert.True(File.Exists(Path.Combine(app.SiteDir, row[3].TrimStart('~', '/'))));
            // no files chosen: registered without them
            web.PostFiles("CandidateCVRegister/Create", new { FullName = "Nofile", EmployeementTypeID = 2, Nationality = 0, Religion = 0, IqumaID = "N" + u });
            Assert.Equal("||", app.Sql("SELECT CV_FilePath, Candi_Photo, Passport_FilePath FROM ApplicantCVRegistration WHERE IqumaID = ?1", "N" + u));
            Assert.Contains("UploadExcelFile", web.Get("CandidateCVRegister/UploadFile"));
        }

        [Fact]
        public void LocalManpower_IsRegisteredAndListedByProjectAndType()
        {
            string project = NewProject(), supplier = Insert("Supplier", "SupplierName", "Supplier " + u);
            Assert.Contains("Supplier " + u, web.Get("ApplicantCVRegistration/LocalManpowerRegister"));
            Local("Ahmed" + u, project, "0", supplier);
            Local("Karim" + u, NewProject());
            Insert("ApplicantCVRegistration", "FullName, EmployeementTypeID, ProjectMonitorID", "Direct" + u, 3, project);
            Insert("ApplicantCVRegistration", "FullName, EmployeementTypeID, ProjectMonitorID", "Agency" + u, 2, project);
            Assert.Equal("1990-05-30 00:00:00", app.Sql("SELECT DOB FROM ApplicantCVRegistration WHERE IqumaID = ?1", "Ahmed" + u));

            Assert.Contains("PartialLocalApplData", web.Get("ApplicantCVRegistration/LocalManpowerDetails"));
            string all = web.Get("ApplicantCVRegistration/PartialLocalApplData?EmployeementTypeID=0&ProjectMonitorID=" + project);
            Assert.Contains("Supplier " + u, all);
            Assert.Contains("Direct" + u, all);
            Assert.DoesNotContain("Karim" + u, all);
            Assert.DoesNotContain("Agency" + u, all); // through an overseas agency: not local
            string local = web.Get("ApplicantCVRegistration/PartialLocalApplData?EmployeementTypeID=1&ProjectMonitorID=" + project);
            Assert.Contains("Ahmed" + u, local);
            Assert.DoesNotContain("Direct" + u, local);
        }

        private static byte[] Workbook(params string[][] rows)
        {
            string ns = "xmlns=\"http://schemas.openxmlformats.org/", rel = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";
            var parts = new Dictionary<string, string>
            {
                { "xl/workbook.xml", "<workbook " + ns + "spreadsheetml/2006/main\" xmlns:r=\"" + rel + "\"><sheets><sheet name=\"Sheet1\" sheetId=\"1\" r:id=\"rId1\"/></sheets></workbook>" },
                { "xl/_rels/workbook.xml.rels", "<Relationships " + ns + "package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"" + rel + "/worksheet\" Target=\"worksheets/sheet1.xml\"/></Relationships>" },
                { "xl/worksheets/sheet1.xml", "<worksheet " + ns + "spreadsheetml/2006/main\"><sheetData>" + string.Concat(rows.Select(r => "<row>"
                    + string.Concat(r.Select(v => "<c t=\"inlineStr\"><is><t>" + WebUtility.HtmlEncode(v) + "</t></is></c>")) + "</row>")) + "</sheetData></worksheet>" },
            };
            var stream = new MemoryStream();
            using (var zip = new ZipArchive(stream, ZipArchiveMode.Create, true))
                foreach (var part in parts)
                    using (var w = new StreamWriter(zip.CreateEntry(part.Key).Open()))
                        w.Write(part.Value);
            return stream.ToArray();
        }

        [Fact]
        public void LocalManpower_IsUploadedFromExcelPreviewedAndConfirmed()
        {
            string project = NewProject(), category = Insert("Category", "CategoryName", "Mason " + u);
            string supplier = Insert("Supplier", "SupplierName", "Supplier " + u), agency = Insert("ManpowerAgency", "AgencyName", "Agency " + u);
            int code = new Random().Next(10000, 99999);
            app.Sql("INSERT INTO SYSCODESD (CODEM_ID, CODE_REF, DESCRIPTION) VALUES (2, ?1, ?2), (5, ?1, ?3)", code, "Nation " + u, "Faith " + u);
            Local("Known" + u, project);
            string[] types = app.Sql("SELECT EmployeementTypeName FROM EmployeementType WHERE EmployeementTypeID IN (1, 2) ORDER BY EmployeementTypeID").Split('\n');
            Func<string, string, string, string[]> row = (name, by, type) => new[] { name + u, name + u, "mason " + u, by + " " + u, "Nation " + u, "Faith " + u, type, "03/04/1985" };
            byte[] book = Workbook(new[] { "FULL NAME", "IQAMA/PASSPORT", "CATEGORY", "SUPPLIER/AGENCY", "NATIONALITY", "RELIGION", "EMPLOYMENT TYPE", "DOB" },
                row("Sami", "Supplier", types[0]), row("Maria", "Agency", types[1]), row("Known", "Supplier", types[0]));

            string preview = web.PostFiles("ApplicantCVRegistration/UploadExcelFile", null, Tuple.Create("file", "applicants.xlsx", book));
            Assert.Contains("2 new applicant(s)", preview);
            Assert.DoesNotContain("Known" + u, preview); // already registered

            // confirm the preview as shown, each row in the project
            var fields = Regex.Matches(preview, "<input name=\"([^\"]+)\" value=\"([^\"]*)\"").Cast<Match>().SelectMany(m => Form(m.Groups[1].Value, WebUtility.HtmlDecode(m.Groups[2].Value)))
                .Concat(Form("model[0].ProjectMonitorID", project, "model[1].ProjectMonitorID", project));
            Assert.Equal("\"Insert\"", web.Post("ApplicantCVRegistration/UploadExcel", fields));
            Assert.Equal(string.Join("|", 1, category, supplier, code, code, "1985-03-04 00:00:00", project), app.Sql("SELECT EmployeementTypeID, CategoryID, SupplierID, Nationality, Religion, DOB, ProjectMonitorID FROM ApplicantCVRegistration WHERE IqumaID = ?1", "Sami" + u));
            Assert.Equal("2|" + agency, app.Sql("SELECT EmployeementTypeID, SupplierID FROM ApplicantCVRegistration WHERE IqumaID = ?1", "Maria" + u));

            // the same workbook again: nothing new; no file: the code says so
            Assert.Contains("0 new applicant(s)", web.PostFiles("ApplicantCVRegistration/UploadExcelFile", null, Tuple.Create("file", "applicants.xlsx", book)));
            Assert.Equal("\"No files to upload\"", web.PostFiles("ApplicantCVRegistration/UploadExcelFile", null));
        }

        [Fact]
        public void ApplicantDossiers_LocalAndOverseas_ShowTheLifeCycle()
        {
            string project = NewProject(), interviewer = Insert("Employee", "FullName", "Interviewer " + u);
            string local = Local("Ahmed" + u, project);
            Insert("PreInterview", "ApplicantID, InterviewTakenBy, InterviewDate, Status", local, interviewer, "2027-01-20 00:00:00", 2);
            string overseas = Insert("ApplicantCVRegistration", "FullName, EmployeementTypeID, ProjectMonitorID", "Maria" + u, 2, project);
            Insert("EmployeeOfferDetail", "ApplicantID, OfferLetterNo, OfferDate, OfferStatus", overseas, "OF-" + u, "2027-01-07 00:00:00", 2);
            Insert("VisaProcess", "ApplicantID, VisaNumber", overseas, "V-" + u);

            Assert.Contains("GetLocalApplicantDetails", web.Get("ApplicantInformation/LocalApplicantInfor"));
            string list = web.Get("ApplicantInformation/GetLocalApplicantDetails?ProjectMonitorID=" + project);
            Assert.Contains("LocalApplicantData?ApplicantID=" + local, list);
            Assert.DoesNotContain("Maria" + u, list);
            string dossier = web.Get("ApplicantInformation/LocalApplicantData?ApplicantID=" + local);
            Assert.Contains("Interviewer " + u, dossier);
            Assert.Contains("01/20/2027", dossier);

            list = web.Get("ApplicantInformation/GetOverseasApplicantDetails?ProjectMonitorID=" + project);
            Assert.Contains("OverseasApplicantData?ApplicantID=" + overseas, list);
            Assert.DoesNotContain("Ahmed" + u, list);
            dossier = web.Get("ApplicantInformation/OverseasApplicantData?ApplicantID=" + overseas);
            Assert.Contains("OF-" + u + " 01/07/2027 Approved", dossier);
            Assert.Contains("V-" + u, dossier);

            foreach (string page in new[] { "ApplicantInformation/Index", "CandidateInformation/Index", "CandidateInformation/CandidateInform", "Recruitment/LocalApplicantRegister", "Recruitment/OverseasApplicantRegister" })
                Assert.Contains("<a href=", web.Get(page));
        }

        [Fact]
        public void DocumentChecklist_IsSavedReplacedAndPhotoUploaded()
        {
            string project = NewProject(), passport = Insert("DocumentType", "DocumentTypeName", "Passport " + u), medical = Insert("DocumentType", "DocumentTypeName", "Medical " + u);
            string a = Local("Ahmed" + u, project), b = Local("Badr" + u, project), c = Local("Camil" + u, project);
            string page = web.Get("ApplicantDocument/ViewApplicantDocs?ProjectMonitorID=" + project);
            Assert.Contains("value=\"" + b + "\"", page);
            Assert.Contains("Medical " + u, page);
            // first and third ticked, not the second; both types; all submitted
            Assert.Equal("\"Insert\"", web.Post("ApplicantDocument/Index", Form("model.Index", "0", "model.Index", "1", "model.Index", "2", "model[0].ApplicantID", a, "model[2].ApplicantID", c,
                "model2.Index", "0", "model2.Index", "1", "model2[0].DocumentTypeID", passport, "model2[1].DocumentTypeID", medical, "SubmitedDocument", "true", "SubmitedDocument", "false")));
            Assert.Equal("2|0", app.Sql("SELECT COUNT(*), (SELECT COUNT(*) FROM ApplicantDocumentMaster WHERE ApplicantID = ?2) FROM ApplicantDocumentDetail WHERE ApplicantID = ?1", c, b));
            // saving again replaces the applicant's documents
            web.Post("ApplicantDocument/Index", Form("model[0].ApplicantID", a, "model2[0].DocumentTypeID", medical, "SubmitedDocument", "false"));
            Assert.Equal(medical + "|0", app.Sql("SELECT d.DocumentTypeID, m.SubmitedDocument FROM ApplicantDocumentDetail d JOIN ApplicantDocumentMaster m ON m.ApplicantDocumentID = d.ApplicantDocumentID WHERE d.ApplicantID = ?1", a));
            page = web.Get("ApplicantDocument/ViewApplicantDocs?ProjectMonitorID=" + project);
            Assert.Contains("<td>No</td><td>Medical " + u + "</td>", page);
            Assert.Contains("<td>Yes</td><td>Passport " + u + ", Medical " + u + "</td>", page);

            // an image is kept, any other file passed over
            Assert.Contains("UploadPhoto", web.Get("ApplicantDocument/Index"));
            Assert.Equal("\"Insert\"", web.PostFiles("ApplicantDocument/UploadPhoto", null, Tuple.Create("photo", "face" + u + ".png", new byte[] { 137 }), Tuple.Create("other", "note" + u + ".txt", new byte[] { 65 })));
            Assert.True(File.Exists(Path.Combine(app.SiteDir, "ApplicantPhoto", "face" + u + ".png")));
            Assert.False(File.Exists(Path.Combine(app.SiteDir, "ApplicantPhoto", "note" + u + ".txt")));
        }
    }
}
