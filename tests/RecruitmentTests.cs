/*
 * Drives the recruitment screens end to end through a WebSession against the shared AppFixture.
 * Rows are seeded directly with app.Sql, and each test then checks both the returned HTML or JSON
 * and the stored rows. Each test instance gets its own six-character suffix u, appended to every
 * name it creates, so tests sharing one database in the App collection don't match each other's
 * rows. Add inserts a row and returns its new ID, Project and Local build prerequisites on top of
 * it, and Applicant reads columns back by IqumaID. Two tests install temporary SQLite triggers
 * that insert a competing row mid-request, and drop them in finally blocks.
 */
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
        /// <summary>
        /// Shared across the App collection, so its database keeps rows from other tests, and every
        /// lookup filters on a value containing u.
        /// </summary>
        private readonly AppFixture app;
        private readonly WebSession web;
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets fresh hex digits; a GUID
        /// starting 3f9a1c gives u = "3f9a1c".
        /// </summary>
        private readonly string u = Guid.NewGuid().ToString("N").Substring(0, 6);

        public RecruitmentTests(AppFixture app)
        {
            this.app = app;
            web = app.NewSession();
            // OR IGNORE lets every constructor run this against the same database: after the first
            // test the three IDs already exist, and the insert does nothing instead of failing on
            // the key. The tests below rely on 1, 2 and 3 being local, overseas and direct.
            app.Sql("INSERT OR IGNORE INTO EmployeementType (EmployeementTypeID, EmployeementTypeName) VALUES (1, 'Local'), (2, 'Overseas'), (3, 'Direct')");
        }

        private string Add(string table, string columns, params object[] values)
        {
            // Adds one numbered placeholder per value, so three values give "?1,?2,?3". Appending
            // last_insert_rowid() makes the call return the new row's ID as a string that can feed
            // another Add. Table and column names go in as text, so callers pass literals only.
            return app.Sql("INSERT INTO " + table + " (" + columns + ") VALUES (" + string.Join(",", values.Select((v, i) => "?" + (i + 1))) + "); SELECT last_insert_rowid()", values);
        }

        private string Project()
        {
            // The inner Add creates the client first, and its returned ID becomes the project's
            // CustomerID.
            return Add("ProjectMonitorMaster", "ProjectName, CustomerID, Project_StartDate, Project_EndDate", "Project " + u, Add("Client", "ClientName, IsActive", "Client " + u, 1), "2030-01-01 00:00:00", "2030-12-31 00:00:00");
        }

        private string Applicant(string columns, string iqama)
        {
            // IqumaID is the lookup key, which is why Local stores the name there; the columns
            // string lets one call read several values.
            return app.Sql("SELECT " + columns + " FROM ApplicantCVRegistration WHERE IqumaID = ?1", iqama);
        }

        private static List<KeyValuePair<string, string>> Form(params string[] nv)
        {
            // Pairs consecutive strings as name then value and keeps repeated names such as
            // model.Index, which an anonymous object can't hold; integer division drops an
            // unpaired last string, so five strings give two pairs.
            return Enumerable.Range(0, nv.Length / 2).Select(i => new KeyValuePair<string, string>(nv[2 * i], nv[2 * i + 1])).ToList();
        }

        private string Local(string name, string project, string supplier = "0")
        {
            // FullName and IqumaID both get name so the row can be found again; the date is sent
            // month first, and the action must answer the JSON string Insert.
            Assert.Equal("\"Insert\"", web.Post("ApplicantCVRegistration/InsertLocalManpower", new { EmployeementTypeID = 1, FullName = name, IqumaID = name, SupplierID = supplier, DOB = "05/30/1990", ProjectMonitorID = project }));
            return Applicant("ApplicantID", name);
        }

        [Fact]
        public void ManpowerRequest_IsCreatedListedAndApproved()
        {
            web.Post("Department/Create", new { DepartmentName = "Dept " + u, IsActive = "true" }, web.Get("Department/Create"));
            string dept = app.Sql("SELECT DepartmentID FROM Department WHERE DepartmentName = ?1", "Dept " + u);
            Assert.Contains("Dept " + u, web.Get("ManpowerRequest/Create"));
            Assert.Contains("Rigger " + u, web.Post("ManpowerRequest/Create", new { JobTitle = u, CategoryID = Add("Category", "CategoryName, IsActive", "Rigger " + u, 1), RequestDepartment = dept, ExpectedDate = "02/20/2027" }));
            // Matching the ISO timestamp also checks that the month-first 02/20/2027 was stored as
            // 20 February 2027.
            string id = app.Sql("SELECT ManpowerRequestID FROM ManpowerRequest WHERE JobTitle = ?1 AND ExpectedDate = '2027-02-20 00:00:00'", u);

            string approval = web.Get("ManpowerRequest/ManpowerDeptApproval");
            Assert.Contains("value=\"" + id + "\"", approval);
            // Status 2 is what Index later shows as Approved.
            Assert.Equal("\"sucess\"", web.Post("ManpowerRequest/ManpowerDeptApproval", new { ManpowerRequestID = id, DepartmentApprovalStatus = 2 }, approval));
            Assert.Equal("2", app.Sql("SELECT DepartmentApprovalStatus FROM ManpowerRequest WHERE ManpowerRequestID = ?1", id));
            Assert.Contains("Approved", web.Get("ManpowerRequest/Index"));
            // a request that is not there: nothing happens
            Assert.Equal("\"sucess\"", web.Post("ManpowerRequest/ManpowerDeptApproval", new { ManpowerRequestID = 999999, DepartmentApprovalStatus = 3 }, approval));
        }

        [Fact]
        public void ManpowerRFQ_IsCreatedListedAndEdited()
        {
            string project = Project(), agency = Add("ManpowerAgency", "AgencyName", "Agency " + u), category = Add("Category", "CategoryName, IsActive", "Fitter " + u, 1);
            string list = web.Post("ManpowerRFQ/Create", new { AgencyID = agency, CategoryID = category, RequestedBy = u, ExpectedDate = "03/01/2027", Remarks = "Urgent" }, web.Get("ManpowerRFQ/Create"));
            // The listing puts agency and category in adjacent cells, so the two names must appear
            // in that order.
            Assert.Contains("Agency " + u + "</td><td>Fitter " + u + "</td>", list);
            string id = app.Sql("SELECT RFQ_ManpowerRequestID FROM RFQ_ManpowerRequest WHERE RequestedBy = ?1", u);
            Assert.Contains("Project " + u, web.Get("ManpowerRFQ/GetProjectName?ProjectMonitorID=" + project));

            // the edit form shows the RFQ's choices (it had no lists) and saves the RFQ (it saved a Department)
            string form = web.Get("ManpowerRFQ/Edit?RFQ_ManpowerRequestID=" + id);
            Assert.Contains("selected=\"selected\" value=\"" + agency + "\">Agency " + u, form);
            Assert.Contains("value=\"Urgent\"", form);
            web.Post("ManpowerRFQ/Edit", new { RFQ_ManpowerRequestID = id, EmployeementTypeID = 3, ProjectMonitorID = project, NoOfPositions = 9, ExpectedDate = "04/02/2027", Remarks = "Changed" }, form);
            // One query reads every edited column; the date sent as 04/02/2027 must be stored as 2
            // April 2027.
            Assert.Equal("3|" + project + "|9|2027-04-02 00:00:00|Changed", app.Sql("SELECT EmployeementTypeID, ProjectMonitorID, NoOfPositions, ExpectedDate, Remarks FROM RFQ_ManpowerRequest WHERE RFQ_ManpowerRequestID = ?1", id));

            // not a number: the form again with the message; no anti-forgery token: nothing saved either
            Assert.Contains("is not valid for NoOfPositions", web.Post("ManpowerRFQ/Edit", new { RFQ_ManpowerRequestID = id, NoOfPositions = "many", Remarks = "Lost" }, form));
            // Posted with no page to take a form token from, so this create is expected to save
            // nothing.
            web.Post("ManpowerRFQ/Create", new { RequestedBy = "Forged" + u });
            // One query checks both cases: the rejected edit left 9 and Changed in place, and the
            // subquery counts zero rows from the forged create.
            Assert.Equal("9|Changed|0", app.Sql("SELECT NoOfPositions, Remarks, (SELECT COUNT(*) FROM RFQ_ManpowerRequest WHERE RequestedBy = ?2) FROM RFQ_ManpowerRequest WHERE RFQ_ManpowerRequestID = ?1", id, "Forged" + u));
        }

        [Fact]
        public void CandidateCV_IsRegisteredWithItsThreeFiles()
        {
            Assert.Contains("name=\"postedFile\"", web.Get("CandidateCVRegister/Create"));
            // All three files share the field name postedFile and hold one byte. Replace puts u
            // before the dot, so with u = "ab12cd" cv.pdf becomes cvab12cd.pdf and can't collide
            // with another test's files.
            Func<string, Tuple<string, string, byte[]>> file = name => Tuple.Create("postedFile", name.Replace(".", u + "."), new byte[] { 65 });
            // another candidate registered meanwhile (the trigger stands for it): the files still go to this one (they went to the highest ID)
            app.Sql("CREATE TRIGGER other" + u + " AFTER INSERT ON ApplicantCVRegistration WHEN NEW.IqumaID = 'P" + u + "' BEGIN INSERT INTO ApplicantCVRegistration (FullName, IqumaID) VALUES ('Other', 'O" + u + "'); END");
            try
            {
                Assert.Contains("The candidate is registered", web.PostFiles("CandidateCVRegister/Create", new { FullName = "Jose", IqumaID = "P" + u }, file("cv.pdf"), file("photo.jpg"), file("passport.pdf")));
            }
            finally { app.Sql("DROP TRIGGER other" + u); }
            // Other's row got no CV path, read back as an empty string.
            Assert.Equal("", Applicant("CV_FilePath", "O" + u));
            string[] row = Applicant("ApplicantID, CV_FilePath, Candi_Photo, Passport_FilePath", "P" + u).Split('|');
            // The CV path ends with the candidate's own ApplicantID as a folder, followed by the
            // uploaded name.
            Assert.EndsWith("/" + row[0] + "/cv" + u + ".pdf", row[1]);
            Assert.EndsWith("/photo" + u + ".jpg", row[2]);
            // The stored path is site-relative; trimming the leading ~ and / lets Path.Combine
            // place it under the site directory to find the file on disk.
            Assert.True(File.Exists(Path.Combine(app.SiteDir, row[3].TrimStart('~', '/'))));
            // no files chosen: registered without them
            web.PostFiles("CandidateCVRegister/Create", new { FullName = "Nofile", IqumaID = "N" + u });
            // Three empty columns come back joined as two bars.
            Assert.Equal("||", Applicant("CV_FilePath, Candi_Photo, Passport_FilePath", "N" + u));
            // a file of another type: the form again with the message, nothing registered or stored
            Assert.Contains("Only .pdf, .doc, .docx, .jpg, .jpeg or .png files", web.PostFiles("CandidateCVRegister/Create", new { FullName = "Wrong", IqumaID = "W" + u }, file("cv.pdf"), file("photo.txt")));
            // Zero rows for W shows the rejection happened before any insert.
            Assert.Equal("0", app.Sql("SELECT COUNT(*) FROM ApplicantCVRegistration WHERE IqumaID = ?1", "W" + u));
            Assert.Contains("UploadExcelFile", web.Get("CandidateCVRegister/UploadFile"));
        }

        [Fact]
        public void LocalManpower_IsRegisteredAndListedByProjectAndType()
        {
            // Ahmed has a supplier and this project, and Karim sits in a second project. Direct
            // (type 3) and Agency (type 2) are inserted straight into this project.
            string project = Project(), supplier = Add("Supplier", "SupplierName", "Supplier " + u);
            Assert.Contains("Supplier " + u, web.Get("ApplicantCVRegistration/LocalManpowerRegister"));
            Local("Ahmed" + u, project, supplier);
            Local("Karim" + u, Project());
            Add("ApplicantCVRegistration", "FullName, EmployeementTypeID, ProjectMonitorID", "Direct" + u, 3, project);
            Add("ApplicantCVRegistration", "FullName, EmployeementTypeID, ProjectMonitorID", "Agency" + u, 2, project);

            Assert.Contains("PartialLocalApplData", web.Get("ApplicantCVRegistration/LocalManpowerDetails"));
            // With type 0 the list covers the project's local hires of every kind: Ahmed's
            // supplier and the direct hire appear, while the other project's applicant and the
            // type 2 applicant don't.
            string all = web.Get("ApplicantCVRegistration/PartialLocalApplData?EmployeementTypeID=0&ProjectMonitorID=" + project);
            Assert.Contains("Supplier " + u, all);
            Assert.Contains("Direct" + u, all);
            Assert.DoesNotContain("Karim" + u, all);
            Assert.DoesNotContain("Agency" + u, all); // through an overseas agency: not local
            // Type 1 narrows the list, so the type 3 applicant drops out.
            Assert.DoesNotContain("Direct" + u, web.Get("ApplicantCVRegistration/PartialLocalApplData?EmployeementTypeID=1&ProjectMonitorID=" + project));
        }

        private static byte[] Workbook(params string[][] rows)
        {
            // ns ends in an open quote that each use completes, and main is the SpreadsheetML
            // namespace attribute shared by workbook and sheet. Three parts are written: the
            // workbook naming Sheet1, its relationship to the sheet file, and the sheet, where
            // each string array becomes a row of inline-string cells in order.
            string ns = "xmlns=\"http://schemas.openxmlformats.org/", main = ns + "spreadsheetml/2006/main\"";
            var stream = new MemoryStream();
            // leaveOpen is true so the MemoryStream outlives the archive, which writes its central
            // directory only when disposed; that is why ToArray runs after the using block.
            using (var zip = new ZipArchive(stream, ZipArchiveMode.Create, true))
                foreach (var part in new Dictionary<string, string>
                {
                    { "xl/workbook.xml", "<workbook " + main + " xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\"><sheets><sheet name=\"Sheet1\" sheetId=\"1\" r:id=\"rId1\"/></sheets></workbook>" },
                    { "xl/_rels/workbook.xml.rels", "<Relationships " + ns + "package/2006/relationships\"><Relationship Id=\"rId1\" Target=\"worksheets/sheet1.xml\"/></Relationships>" },
                    { "xl/worksheets/sheet1.xml", "<worksheet " + main + "><sheetData>" + string.Concat(rows.Select(r => "<row>" + string.Concat(r.Select(v => "<c t=\"inlineStr\"><is><t>" + v + "</t></is></c>")) + "</row>")) + "</sheetData></worksheet>" },
                })
                    using (var w = new StreamWriter(zip.CreateEntry(part.Key).Open()))
                        w.Write(part.Value);
            return stream.ToArray();
        }

        [Fact]
        public void LocalManpower_IsUploadedFromExcelPreviewedAndConfirmed()
        {
            string project = Project(), category = Add("Category", "CategoryName, IsActive", "Mason " + u, 1);
            string supplier = Add("Supplier", "SupplierName", "Supplier " + u), agency = Add("ManpowerAgency", "AgencyName", "Agency " + u);
            // Next's upper bound is exclusive, so the code falls between 10000 and 99998; the
            // upload is expected to turn the nationality and religion texts into this code.
            int code = new Random().Next(10000, 99999);
            app.Sql("INSERT INTO SYSCODESD (CODEM_ID, CODE_REF, DESCRIPTION) VALUES (2, ?1, ?2), (5, ?1, ?3)", code, "Nation " + u, "Faith " + u);
            // Known is registered beforehand, so its workbook row counts as an existing applicant.
            Local("Known" + u, project);
            // Reads the names of types 1 and 2 in ID order, so the workbook cells match whatever
            // names are stored; rows come back separated by newlines.
            string[] types = app.Sql("SELECT EmployeementTypeName FROM EmployeementType WHERE EmployeementTypeID < 3 ORDER BY EmployeementTypeID").Split('\n');
            // Builds one row in header order. The name doubles as the IQAMA value, the category is
            // written lower-case against the stored Mason, and by picks Supplier or Agency to form
            // the matching name.
            Func<string, string, string, string[]> row = (name, by, type) => new[] { name + u, name + u, "mason " + u, by + " " + u, "Nation " + u, "Faith " + u, type, "03/04/1985" };
            byte[] book = Workbook(new[] { "FULL NAME", "IQAMA/PASSPORT", "CATEGORY", "SUPPLIER/AGENCY", "NATIONALITY", "RELIGION", "EMPLOYMENT TYPE", "DOB" },
                row("Sami", "Supplier", types[0]), row("Maria", "Agency", types[1]), row("Known", "Supplier", types[0]));

            string preview = web.PostFiles("ApplicantCVRegistration/UploadExcelFile", null, Tuple.Create("file", "a.xlsx", book));
            // Three data rows, minus the already registered Known, give the two counted here.
            Assert.Contains("2 new applicant(s)", preview);
            Assert.DoesNotContain("Known" + u, preview); // already registered

            // confirm the preview as shown, in the project; names are matched in any case
            var fields = Regex.Matches(preview, "<input name=\"([^\"]+)\" value=\"([^\"]*)\"").Cast<Match>().SelectMany(m => Form(m.Groups[1].Value, WebUtility.HtmlDecode(m.Groups[2].Value)));
            // The preview carries no project, so one is added for rows 0 and 1, the two new
            // applicants.
            Assert.Equal("\"Insert\"", web.Post("ApplicantCVRegistration/UploadExcel", fields.Concat(Form("model[0].ProjectMonitorID", project, "model[1].ProjectMonitorID", project))));
            // Expected row: type 1, the category and supplier IDs matched by name, the same code
            // for nationality and religion, the month-first 03/04/1985 stored as 4 March 1985, and
            // the project.
            Assert.Equal(string.Join("|", 1, category, supplier, code, code, "1985-03-04 00:00:00", project), Applicant("EmployeementTypeID, CategoryID, SupplierID, Nationality, Religion, DOB, ProjectMonitorID", "Sami" + u));
            // For the agency-backed row, the agency's ID lands in SupplierID.
            Assert.Equal("2|" + agency, Applicant("EmployeementTypeID, SupplierID", "Maria" + u));

            // the same workbook again: nothing new; no file: the code says so
            Assert.Contains("0 new applicant(s)", web.PostFiles("ApplicantCVRegistration/UploadExcelFile", null, Tuple.Create("file", "a.xlsx", book)));
            Assert.Equal("\"No files to upload\"", web.PostFiles("ApplicantCVRegistration/UploadExcelFile", null));
            // not a workbook: refused and not stored
            Assert.Equal("\"Only .xls and .xlsx files can be uploaded\"", web.PostFiles("ApplicantCVRegistration/UploadExcelFile", null, Tuple.Create("file", "list" + u + ".csv", book)));
            // The .csv name carries u, so its absence under Upload shows this request stored
            // nothing.
            Assert.False(File.Exists(Path.Combine(app.SiteDir, "Upload", "list" + u + ".csv")));
        }

        [Fact]
        public void ApplicantDossiers_LocalAndOverseas_ShowTheLifeCycle()
        {
            string project = Project(), local = Local("Ahmed" + u, project);
            Add("PreInterview", "ApplicantID, InterviewTakenBy, InterviewDate", local, Add("Employee", "FullName, IsActive", "Interviewer " + u, 1), "2027-01-20 00:00:00");
            // Maria is inserted directly as type 2, with an offer in status 2 and a visa, so she
            // should appear only in the overseas views.
            string overseas = Add("ApplicantCVRegistration", "FullName, EmployeementTypeID, ProjectMonitorID", "Maria" + u, 2, project);
            Add("EmployeeOfferDetail", "ApplicantID, OfferLetterNo, OfferDate, OfferStatus", overseas, "OF-" + u, "2027-01-07 00:00:00", 2);
            Add("VisaProcess", "ApplicantID, VisaNumber", overseas, "V-" + u);

            Assert.Contains("GetLocalApplicantDetails", web.Get("ApplicantInformation/LocalApplicantInfor"));
            string list = web.Get("ApplicantInformation/GetLocalApplicantDetails?ProjectMonitorID=" + project);
            Assert.Contains("LocalApplicantData?ApplicantID=" + local, list);
            Assert.DoesNotContain("Maria" + u, list);
            string dossier = web.Get("ApplicantInformation/LocalApplicantData?ApplicantID=" + local);
            // The interview date is shown month first.
            Assert.Contains("01/20/2027", dossier);
            Assert.Contains("Interviewer " + u, dossier);

            list = web.Get("ApplicantInformation/GetOverseasApplicantDetails?ProjectMonitorID=" + project);
            Assert.Contains("OverseasApplicantData?ApplicantID=" + overseas, list);
            Assert.DoesNotContain("Ahmed" + u, list);
            dossier = web.Get("ApplicantInformation/OverseasApplicantData?ApplicantID=" + overseas);
            // Offer number, month-first date and status 2 shown as Approved appear together in
            // that order.
            Assert.Contains("OF-" + u + " 01/07/2027 Approved", dossier);
            Assert.Contains("V-" + u, dossier);

            foreach (string page in new[] { "ApplicantInformation/Index", "CandidateInformation/Index", "CandidateInformation/CandidateInform", "Recruitment/LocalApplicantRegister", "Recruitment/OverseasApplicantRegister" })
                Assert.Contains("<a href=", web.Get(page));
        }

        [Fact]
        public void DocumentChecklist_IsSavedReplacedAndPhotoUploaded()
        {
            string project = Project(), passport = Add("DocumentType", "DocumentTypeName", "Passport " + u), medical = Add("DocumentType", "DocumentTypeName", "Medical " + u);
            // Three local applicants in one project, and two document types.
            string a = Local("Ahmed" + u, project), b = Local("Badr" + u, project), c = Local("Camil" + u, project);
            Assert.Contains("value=\"" + b + "\"", web.Get("ApplicantDocument/ViewApplicantDocs?ProjectMonitorID=" + project));
            // first and third ticked, not the second; both types; all submitted
            Assert.Equal("\"Insert\"", web.Post("ApplicantDocument/Index", Form("model.Index", "0", "model.Index", "1", "model.Index", "2", "model[0].ApplicantID", a, "model[2].ApplicantID", c,
                "model2.Index", "0", "model2.Index", "1", "model2[0].DocumentTypeID", passport, "model2[1].DocumentTypeID", medical, "SubmitedDocument", "true", "SubmitedDocument", "false")));
            // The third applicant gets one detail row per type, two in all, while the unticked
            // second gets no master row.
            Assert.Equal("2|0", app.Sql("SELECT COUNT(*), (SELECT COUNT(*) FROM ApplicantDocumentMaster WHERE ApplicantID = ?2) FROM ApplicantDocumentDetail WHERE ApplicantID = ?1", c, b));
            // another applicant's list saved meanwhile (the trigger stands for it): the details still join this applicant's master (they joined the highest ID)
            app.Sql("CREATE TRIGGER other" + u + " AFTER INSERT ON ApplicantDocumentMaster WHEN NEW.ApplicantID = " + b + " BEGIN INSERT INTO ApplicantDocumentMaster (ApplicantID) VALUES (" + c + "); END");
            try { web.Post("ApplicantDocument/Index", Form("model[0].ApplicantID", b, "model2[0].DocumentTypeID", passport, "SubmitedDocument", "false")); }
            finally { app.Sql("DROP TRIGGER other" + u); }
            Assert.Equal(b, app.Sql("SELECT m.ApplicantID FROM ApplicantDocumentDetail d JOIN ApplicantDocumentMaster m ON m.ApplicantDocumentID = d.ApplicantDocumentID WHERE d.ApplicantID = ?1", b));
            // Removes the master the trigger made for c, recognised by having no details, so c's
            // listing below isn't affected by it.
            app.Sql("DELETE FROM ApplicantDocumentMaster WHERE ApplicantID = ?1 AND ApplicantDocumentID NOT IN (SELECT ApplicantDocumentID FROM ApplicantDocumentDetail)", c);
            // saving again replaces the applicant's documents
            web.Post("ApplicantDocument/Index", Form("model[0].ApplicantID", a, "model2[0].DocumentTypeID", medical, "SubmitedDocument", "false"));
            string page = web.Get("ApplicantDocument/ViewApplicantDocs?ProjectMonitorID=" + project);
            // a now lists only Medical with No, so the earlier passport entry was replaced rather
            // than added to.
            Assert.Contains("<td>No</td><td>Medical " + u + "</td>", page);
            // c keeps both types, joined by a comma and still marked as submitted.
            Assert.Contains("<td>Yes</td><td>Passport " + u + ", Medical " + u + "</td>", page);

            // an image is kept, any other file passed over
            Assert.Contains("UploadPhoto", web.Get("ApplicantDocument/Index"));
            // Two files under different field names; the reply is still Insert although one isn't
            // an image.
            Assert.Equal("\"Insert\"", web.PostFiles("ApplicantDocument/UploadPhoto", null, Tuple.Create("p", "face" + u + ".png", new byte[] { 1 }), Tuple.Create("t", "note" + u + ".txt", new byte[] { 1 })));
            Assert.True(File.Exists(Path.Combine(app.SiteDir, "ApplicantPhoto", "face" + u + ".png")));
            Assert.False(File.Exists(Path.Combine(app.SiteDir, "ApplicantPhoto", "note" + u + ".txt")));
        }
    }
}
