/*
 * Drives the equipment module through its web pages. Types are seeded in SQL; equipment and
 * suppliers are created through their forms; a project plan is built by adding lines within one
 * session and then saving it; procurement turns a quantity into individual items; mobilisation and
 * demobilisation move those items on and off a project day by day. The helpers build on one
 * another in that order and return new ids by looking rows up under unique names, so tests can
 * share the fixture's database. Some tests add temporary SQLite triggers that insert foreign rows
 * between the app's own inserts or abort an update, and each drops them in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace DalvaLio.Tests
{
    /// <summary>
    /// Shares the "App" collection's fixture; each test opens its own session and passes its names
    /// through Unique, so tests sharing the database do not match each other's rows.
    /// </summary>
    [Collection("App")]
    public class EquipmentTests
    {
        private readonly AppFixture app;

        public EquipmentTests(AppFixture app)
        {
            this.app = app;
        }

        private static string Unique(string name)
        {
            // Unique("Crane"), for example, gives "Crane " followed by eight hex characters of a
            // fresh GUID.
            return name + " " + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        private static KeyValuePair<string, string> F(string name, object value)
        {
            // Builds one posted field; Convert.ToString lets ids and numbers be passed straight
            // in.
            return new KeyValuePair<string, string>(name, Convert.ToString(value));
        }

        private string NewType(string name)
        {
            // Types are inserted directly rather than through a page, and the new row id is
            // returned.
            return app.Sql("INSERT INTO EquipmentType (EquipmentTypeName) VALUES (?1); SELECT last_insert_rowid()", name);
        }

        private string NewEquipment(WebSession web, string typeId, string name)
        {
            string form = web.Get("Equipment/Create");
            // The create page is fetched first and passed along with the post; the returned list
            // must contain the new name before the id is read back under that name.
            string list = web.Post("Equipment/Create", new { EquipmentTypeID = typeId, EquipmentName = name, Capcity = "5t", EquipmentDetail = "diesel", IsActive = "true" }, form);
            Assert.Contains(name, list);
            return app.Sql("SELECT EquipmentID FROM Equipment WHERE EquipmentName = ?1", name);
        }

        private string NewSupplier(WebSession web, string name, string phone = "0133")
        {
            string form = web.Get("EquipmentSupplier/Create");
            // Copies the form's hidden CreatedDate into the post; if the input is missing, the
            // failed match yields an empty string.
            string created = Regex.Match(form, "name=\"CreatedDate\" type=\"hidden\" value=\"([^\"]+)\"").Groups[1].Value;
            // Returns whatever page the post produced, either the list or the form with its
            // validation summary, so callers can check either one.
            return web.Post("EquipmentSupplier/Create", new { EquipSupplierName = name, PhoneNumber = phone, Email = "x@y.z", CRNumber = "CR9", ContactPerson = "Sam", Address = "Dammam", IsActive = "true", CreatedDate = created }, form);
        }

        private static List<KeyValuePair<string, string>> Rows(string page)
        {
            // Collects every input named model[n].Field whose value attribute directly follows its
            // name, e.g. name="model[0].EquipmentID" value="12" gives ("model[0].EquipmentID",
            // "12"); these are the lines the session has built up so far.
            return Regex.Matches(page, "name=\"(model\\[\\d+\\]\\.\\w+)\" value=\"([^\"]*)\"").Cast<Match>()
                .Select(m => F(m.Groups[1].Value, m.Groups[2].Value)).ToList();
        }

        private static IEnumerable<string> Items(string page)
        {
            // Item ids shown on a mobilisation page, in page order, taken from inputs whose name
            // ends in Equipment_ItemID.
            return Regex.Matches(page, "Equipment_ItemID\" value=\"(\\d+)\"").Cast<Match>().Select(m => m.Groups[1].Value);
        }

        private string NewProject(WebSession web, string name, params string[] equipmentIds)
        {
            // Starts from the Index page; each AddEuipmentDetail post returns the page with every
            // line added so far, so only the last page's rows are resubmitted.
            string page = web.Get("EquipmentMonitor/Index");
            foreach (string id in equipmentIds)
                page = web.Post("EquipmentMonitor/AddEuipmentDetail", new { EquipmentID = id, EuipmentOwner = "1", Quantity = "2", PayTypeID = "0", Rate = "100", IsOperator = "false" });
            var fields = Rows(page);
            // The master fields follow the line rows, with client 0 and a fixed location and date
            // range that the details page shows later.
            fields.AddRange(new[] { F("model2.ProjectName", name), F("model2.ClientID", "0"), F("model2.Equip_StartDate", "03/01/2031"), F("model2.Equip_EndDate", "03/20/2031"), F("model2.Location", "Jubail") });
            Assert.Contains("Insert", web.Post("EquipmentMonitor/SaveEquipment", fields));
            return app.Sql("SELECT EquipmentMonitorID FROM EquipmentMonitorMaster WHERE ProjectName = ?1", name);
        }

        private string Procure(WebSession web, object fields)
        {
            string form = web.Get("EquipmentProcurement/Create");
            // Like NewEquipment, fetches the create page first and returns whatever page the post
            // produces.
            return web.Post("EquipmentProcurement/Create", fields, form);
        }

        [Fact]
        public void Equipment_IsCreatedAndListedWithItsType()
        {
            WebSession web = app.NewSession();
            string type = Unique("Crane");
            string name = Unique("Tower crane");
            NewEquipment(web, NewType(type), name);
            // The index must show the type name and the equipment name in adjacent cells.
            Assert.Contains("<td>" + type + "</td><td>" + name + "</td>", web.Get("Equipment/Index"));
            // The posted "true" for IsActive is stored as 1.
            Assert.Equal("5t|diesel|1", app.Sql("SELECT Capcity, EquipmentDetail, IsActive FROM Equipment WHERE EquipmentName = ?1", name));
        }

        [Fact]
        public void Supplier_IsCreatedAndListed_AndOneWithoutPhoneIsNotSaved()
        {
            WebSession web = app.NewSession();
            string name = Unique("Gulf Rentals");
            Assert.Contains(name, NewSupplier(web, name));
            Assert.Equal("0133|Sam|Dammam", app.Sql("SELECT PhoneNumber, ContactPerson, Address FROM Equipment_Supplier WHERE EquipSupplierName = ?1", name));

            string other = Unique("Desert Lift");
            // The same supplier form with an empty phone number must come back with a validation
            // summary and store no row.
            string page = NewSupplier(web, other, "");
            Assert.Contains("validation-summary-errors", page);
            Assert.Equal("0", app.Sql("SELECT COUNT(*) FROM Equipment_Supplier WHERE EquipSupplierName = ?1", other));
        }

        [Fact]
        public void Procurement_RentsItemsForAProject_AndListsThem()
        {
            WebSession web = app.NewSession();
            string type = Unique("Forklift");
            string eq = NewEquipment(web, NewType(type), Unique("Forklift 3t"));
            string supplier = Unique("Lift Co");
            NewSupplier(web, supplier);
            string project = NewProject(web, Unique("Pipeline"), eq);

            // Owner 2 names a supplier; a quantity of 2 on the project must produce two separate
            // items.
            string list = Procure(web, new { EquipmentID = eq, EuipmentOwner = "2", EquipSupplierID = app.Sql("SELECT EquipSupplierID FROM Equipment_Supplier WHERE EquipSupplierName = ?1", supplier), EquipmentMonitorID = project, Quantity = "2", Reamrks = "rented", IsActive = "true" });
            Assert.Contains(supplier, list);
            string proc = app.Sql("SELECT Equipment_ProcurementID FROM Equipment_Procurement WHERE EquipmentID = ?1", eq);
            // The query returns the project id and the count, e.g. "15|2": two item rows tied to
            // this procurement, this equipment and this project.
            Assert.Equal(project + "|2", app.Sql("SELECT EquipmentMonitorID, COUNT(*) FROM Equipment_ItemDetail WHERE Equipment_ProcurementID = ?1 AND EquipmentID = ?2", proc, eq));
            // Each unit also gets its own mobilisation record for the project.
            Assert.Equal("2", app.Sql("SELECT COUNT(*) FROM EquipmentItemMobalization WHERE EquipmentMonitorID = ?1", project));
            string items = web.Get("EquipmentProcurement/ViewEqumentItemDetails?Equipment_ProcurementID=" + proc);
            // The item detail page lists one row per item, each showing the type name.
            Assert.Equal(2, Regex.Matches(items, "<td>" + type + "</td>").Count);
        }

        [Fact]
        public void Procurement_OwnedKeepsNoSupplier_TypeListCarriesIds_BadQuantityShowsFormAgain()
        {
            WebSession web = app.NewSession();
            string typeId = NewType(Unique("Loader"));
            string name = Unique("Wheel loader");
            string eq = NewEquipment(web, typeId, name);
            string json = web.Get("EquipmentProcurement/GetSupplier?EquipmentTypeID=" + typeId);
            // The JSON for the fresh type must list exactly the one piece of equipment made here.
            Assert.Equal(new[] { eq }, Regex.Matches(json, "\"EquipmentID\":(\\d+)").Cast<Match>().Select(m => m.Groups[1].Value));

            // A non-numeric quantity must fail, and the form shown again must keep every
            // drop-down, with its placeholder and the equipment name.
            string page = Procure(web, new { EquipmentID = eq, EuipmentOwner = "1", EquipmentMonitorID = "0", Quantity = "two", IsActive = "true" });
            Assert.Contains("validation-summary-errors", page);
            foreach (string option in new[] { "Select Supplier Name", "Select Project Name", "Select Equipment Type", name })
                Assert.Contains(">" + option + "</option>", page);
            Assert.Equal("0", app.Sql("SELECT COUNT(*) FROM Equipment_Procurement WHERE EquipmentID = ?1", eq));

            // Owner 1 is posted with supplier 1; the expected "1|" means the owner is stored and
            // the supplier column is NULL, which IFNULL shows as empty.
            Procure(web, new { EquipmentID = eq, EuipmentOwner = "1", EquipSupplierID = "1", EquipmentMonitorID = "0", Quantity = "1", IsActive = "true" });
            Assert.Equal("1|", app.Sql("SELECT EuipmentOwner, IFNULL(EquipSupplierID, '') FROM Equipment_Procurement WHERE EquipmentID = ?1", eq));
        }

        [Fact]
        public void Monitor_PlansAProject_SavesAndBrowsesIt()
        {
            WebSession web = app.NewSession();
            string type = Unique("Excavator");
            string typeId = NewType(type);
            string eq1 = NewEquipment(web, typeId, Unique("Excavator 20t"));
            string eq2 = NewEquipment(web, typeId, Unique("Excavator 30t"));
            string name = Unique("Refinery");
            string id = NewProject(web, name, eq1, eq2);
            // Lines are saved in the order they were added, read back ordered by the detail id.
            Assert.Equal(eq1 + "," + eq2, app.Sql("SELECT group_concat(EquipmentID) FROM (SELECT EquipmentID FROM EquipmentMonitorDetail WHERE EquipmentMonitorID = ?1 ORDER BY EMD_ID)", id));
            Assert.Contains(name, web.Get("EquipmentMonitor/ViewEqipmentDetails"));
            string details = web.Get("EquipmentMonitor/ViewEquipmentMonitorData?EquipmentMonitorID=" + id);
            // The details page must show the location with the plan's dates.
            Assert.Contains("Jubail: 03/01/2031 to 03/20/2031", details);
            // Two lines of the same type give two cells holding the type name.
            Assert.Equal(2, Regex.Matches(details, "<td>" + type + "</td>").Count);
        }

        [Fact]
        public void Monitor_DeleteRow_RemovesOnlyTheChosenLine_AndOperatorRateNeedsAnOperator()
        {
            WebSession web = app.NewSession();
            string typeId = NewType(Unique("Truck"));
            var eqs = new[] { "Tipper A", "Tipper B", "Tipper C" }.Select(n => NewEquipment(web, typeId, Unique(n))).ToList();
            web.Get("EquipmentMonitor/Index");
            foreach (string eq in eqs)
                web.Post("EquipmentMonitor/AddEuipmentDetail", new { EquipmentID = eq, EuipmentOwner = "2", Quantity = "1", PayTypeID = "0", Rate = "50", IsOperator = eq == eqs[0] ? "true" : "false", OpeatorRate = "20" });
            // Count=2 removes the second line; after eqs[1] is added again, the order is expected
            // to be eqs[0], eqs[2], eqs[1].
            Assert.Contains("Delete", web.Get("EquipmentMonitor/DeleteRow?Count=2"));
            string page = web.Post("EquipmentMonitor/AddEuipmentDetail", new { EquipmentID = eqs[1], EuipmentOwner = "1", Quantity = "4", PayTypeID = "0", Rate = "60", IsOperator = "false" });
            var rows = Rows(page);
            Assert.Equal(new[] { eqs[0], eqs[2], eqs[1] }, rows.Where(r => r.Key.EndsWith(".EquipmentID")).Select(r => r.Value));
            // Only the operator line keeps an operator rate; the other lines carry no such field
            // at all.
            Assert.Equal(new[] { F("model[0].OpeatorRate", "20") }, rows.Where(r => r.Key.EndsWith(".OpeatorRate")));
            // The page is then expected to offer a DeleteRow link with Count=4.
            Assert.Contains("DeleteRow?Count=4", page);
        }

        [Fact]
        public void Mobilisation_MobilisesChosenItems_ThenDeMobilisesOne()
        {
            WebSession web = app.NewSession();
            string eq = NewEquipment(web, NewType(Unique("Roller")), Unique("Road roller"));
            string project = NewProject(web, Unique("Highway"), eq);
            Procure(web, new { EquipmentID = eq, EuipmentOwner = "1", EquipmentMonitorID = project, Quantity = "3", Reamrks = "own", IsActive = "true" });
            // A quantity of 3 gives three items, whose ids are read in ascending order, one per
            // line of the result.
            var items = app.Sql("SELECT Equipment_ItemID FROM Equipment_ItemDetail WHERE EquipmentID = ?1 ORDER BY 1", eq).Split('\n');

            string page = web.Post("EquipmentMobilization/EquipmentMobilization", new { EquipmentMonitorID = project, Equip_StartDate = "03/01/2031", Equip_EndDate = "03/20/2031" });
            // For the window from 1 to 20 March all three items are free, listed in id order.
            Assert.Equal(items, Items(page));
            // Only indices 0 and 2 are ticked, though all three item ids are posted, so item 1
            // stays unmobilised.
            var mobilise = new[] { F("EquipmentMonitorID", project), F("MobalizationDate", "03/02/2031"), F("Equip_EndDate", "03/05/2031"),
                F("model.Index", "0"), F("model.Index", "2"), F("model[0].Equipment_ItemID", items[0]), F("model[1].Equipment_ItemID", items[1]), F("model[2].Equipment_ItemID", items[2]) };
            Assert.Contains("Insert", web.Post("EquipmentMobilization/InsertEquipmentMobilization", mobilise, page));
            // Mobilising item 2 from 2 to 5 March inclusive gives four day rows with status 1;
            // item 1 gets none.
            Assert.Equal("4", app.Sql("SELECT COUNT(*) FROM EquipmentMonitorItem WHERE Equipment_ItemID = ?1 AND MobalizationStatus = 1", items[2]));
            Assert.Equal("0", app.Sql("SELECT COUNT(*) FROM EquipmentMonitorItem WHERE Equipment_ItemID = ?1", items[1]));

            page = web.Post("EquipmentMobilization/EquipmentMobilization", new { EquipmentMonitorID = project, Equip_StartDate = "03/04/2031", Equip_EndDate = "03/10/2031" });
            // A window from 4 to 10 March overlaps the mobilised days of items 0 and 2, so only
            // item 1 is offered.
            Assert.Equal(new[] { items[1] }, Items(page));

            page = web.Post("EquipmentMobilization/EquipmentDeMobilization", new { EquipmentMonitorID = project, Equip_EndDate = "03/05/2031" });
            // The demobilisation list for the same end date shows the mobilisation date of 2
            // March.
            Assert.Contains("03/02/2031", page);
            var demobilise = new[] { F("EquipmentMonitorID", project), F("DeMobalizationDate", "03/04/2031"), F("Equip_EndDate", "03/05/2031"), F("Remarks", "done"),
                F("model.Index", "0"), F("model[0].Equipment_ItemID", items[0]) };
            Assert.Contains("Insert", web.Post("EquipmentMobilization/DeMobalization", demobilise, page));
            // Demobilising item 0 on 4 March closes its mobilisation record with status 0, the
            // remark and that date.
            Assert.Equal("0|done|03/04/2031", app.Sql("SELECT Status, Remarks, strftime('%m/%d/%Y', DeMobilizationDate) FROM EquipmentItemMobalization WHERE Equipment_ItemID = ?1", items[0]));
            // Its four day rows, ordered by date, keep 2 and 3 March mobilised and release 4 and 5
            // March.
            Assert.Equal("1,1,0,0", app.Sql("SELECT group_concat(MobalizationStatus) FROM (SELECT MobalizationStatus FROM EquipmentMonitorItem WHERE Equipment_ItemID = ?1 ORDER BY StartDate)", items[0]));
            // The item is released from the project, with EquipmentMonitorID now NULL.
            Assert.Equal("", app.Sql("SELECT EquipmentMonitorID FROM Equipment_ItemDetail WHERE Equipment_ItemID = ?1", items[0]));
            page = web.Post("EquipmentMobilization/EquipmentDeMobilization", new { EquipmentMonitorID = project, Equip_EndDate = "03/05/2031" });
            // Only item 2 is left to demobilise.
            Assert.Equal(new[] { items[2] }, Items(page));
        }

        [Fact]
        public void Equipment_InvalidFormIsShownAgainWithTheTypesAndTheInput()
        {
            WebSession web = app.NewSession();
            string type = Unique("Hoist");
            NewType(type);
            string name = Unique("Chain hoist");
            // The type's name is posted where the id is expected, and no EquipmentDetail is sent;
            // the page must come back with the validation summary, the type still in the drop-down
            // and the typed name kept.
            string page = web.Post("Equipment/Create", new { EquipmentTypeID = type, EquipmentName = name, Capcity = "1t", IsActive = "true" }, web.Get("Equipment/Create"));
            Assert.Contains("validation-summary-errors", page);
            Assert.Contains(">" + type + "</option>", page);
            Assert.Contains("value=\"" + name + "\"", page);
            Assert.Equal("0", app.Sql("SELECT COUNT(*) FROM Equipment WHERE EquipmentName = ?1", name));
        }

        [Fact]
        public void Procurement_ItemsAndMobilisationsKeepTheirOwnRows_WhenAnotherSaveCommitsBetween()
        {
            WebSession web = app.NewSession();
            string eq = NewEquipment(web, NewType(Unique("Crane")), Unique("Mobile crane"));
            string project = NewProject(web, Unique("Harbour"), eq);
            // The tag is the procurement trigger's condition, so only this save's row fires it;
            // the foreign rows have no remark and no EquipmentID, so they never fire either
            // trigger again, and CreatedBy -22 marks them for cleanup.
            string tag = Unique("bought");
            // another request's rows, committed right after each row of this save
            app.Sql("CREATE TRIGGER other_procurement AFTER INSERT ON Equipment_Procurement WHEN NEW.Reamrks = '" + tag + "' BEGIN INSERT INTO Equipment_Procurement (IsActive, CreatedBy) VALUES (1, -22); END;"
                + "CREATE TRIGGER other_item AFTER INSERT ON Equipment_ItemDetail WHEN NEW.EquipmentID = " + eq + " BEGIN INSERT INTO Equipment_ItemDetail (IsActive, CreatedBy) VALUES (0, -22); END");
            // The finally drops both triggers and deletes the -22 rows even if the post throws, so
            // later tests see neither.
            try { Procure(web, new { EquipmentID = eq, EuipmentOwner = "1", EquipmentMonitorID = project, Quantity = "2", Reamrks = tag, IsActive = "true" }); }
            finally { app.Sql("DROP TRIGGER other_procurement; DROP TRIGGER other_item; DELETE FROM Equipment_Procurement WHERE CreatedBy = -22; DELETE FROM Equipment_ItemDetail WHERE CreatedBy = -22"); }
            string proc = app.Sql("SELECT Equipment_ProcurementID FROM Equipment_Procurement WHERE Reamrks = ?1", tag);
            // Both items must point at this save's procurement rather than at the foreign row
            // inserted right after it, and both must have mobilisation rows.
            Assert.Equal("2", app.Sql("SELECT COUNT(*) FROM Equipment_ItemDetail WHERE Equipment_ProcurementID = ?1 AND EquipmentID = ?2", proc, eq));
            Assert.Equal("2", app.Sql("SELECT COUNT(*) FROM EquipmentItemMobalization m JOIN Equipment_ItemDetail d ON d.Equipment_ItemID = m.Equipment_ItemID WHERE d.EquipmentID = ?1", eq));
        }

        [Fact]
        public void Monitor_LinesGoToTheirOwnProject_AndAProjectWithoutLinesIsNotHalfSaved()
        {
            WebSession web = app.NewSession();
            string eq = NewEquipment(web, NewType(Unique("Pump")), Unique("Water pump"));
            string name = Unique("Dam");
            // A foreign master row is inserted right after the project's own one, marked CreatedBy
            // -22 so the finally can remove it.
            app.Sql("CREATE TRIGGER other_project AFTER INSERT ON EquipmentMonitorMaster WHEN NEW.ProjectName = '" + name + "' BEGIN INSERT INTO EquipmentMonitorMaster (CreatedBy) VALUES (-22); END");
            string id;
            try { id = NewProject(web, name, eq); }
            finally { app.Sql("DROP TRIGGER other_project; DELETE FROM EquipmentMonitorMaster WHERE CreatedBy = -22"); }
            // The single line must belong to the project this save created, not to the foreign
            // master inserted after it.
            Assert.Equal(eq, app.Sql("SELECT group_concat(EquipmentID) FROM EquipmentMonitorDetail WHERE EquipmentMonitorID = ?1", id));

            string empty = Unique("No lines");
            // A fresh Index followed by a save with master fields only must leave no master row
            // behind.
            web.Get("EquipmentMonitor/Index");
            web.Post("EquipmentMonitor/SaveEquipment", new[] { F("model2.ProjectName", empty), F("model2.ClientID", "0"), F("model2.Equip_StartDate", "03/01/2031"), F("model2.Equip_EndDate", "03/20/2031"), F("model2.Location", "Jubail") });
            Assert.Equal("0", app.Sql("SELECT COUNT(*) FROM EquipmentMonitorMaster WHERE ProjectName = ?1", empty));
        }

        [Fact]
        public void Mobilisation_NoProject_ListsNoItemOfTheFirstProject()
        {
            WebSession web = app.NewSession();
            string eq = NewEquipment(web, NewType(Unique("Pump")), Unique("Water pump"));
            NewProject(web, Unique("Depot"), eq);
            string first = app.Sql("SELECT MIN(EquipmentMonitorID) FROM EquipmentMonitorMaster");
            Procure(web, new { EquipmentID = eq, EuipmentOwner = "1", EquipmentMonitorID = first, Quantity = "1", Reamrks = "own", IsActive = "true" });
            string item = app.Sql("SELECT Equipment_ItemID FROM Equipment_ItemDetail WHERE EquipmentID = ?1", eq);
            // Reads the value behind the No Project option instead of assuming it; the item
            // belongs to the lowest-id project and must not be listed for No Project.
            string noProject = Regex.Match(web.Get("EquipmentMobilization/EquipmentMobilization"), "value=\"([^\"]*)\">No Project<").Groups[1].Value;
            string page = web.Post("EquipmentMobilization/EquipmentMobilization", new { EquipmentMonitorID = noProject, Equip_StartDate = "03/01/2031", Equip_EndDate = "03/20/2031" });
            Assert.DoesNotContain(item, Items(page));
        }

        [Fact]
        public void Mobilisation_DeMobilisingOverUnmobilisedDaysReleasesTheOthers_AndAFailureSavesNothing()
        {
            WebSession web = app.NewSession();
            string eq = NewEquipment(web, NewType(Unique("Mixer")), Unique("Concrete mixer"));
            string project = NewProject(web, Unique("Tower"), eq);
            Procure(web, new { EquipmentID = eq, EuipmentOwner = "1", EquipmentMonitorID = project, Quantity = "2", Reamrks = "own", IsActive = "true" });
            var items = app.Sql("SELECT Equipment_ItemID FROM Equipment_ItemDetail WHERE EquipmentID = ?1 ORDER BY 1", eq).Split('\n');
            // Used for both mobilisation and demobilisation, with both items ticked.
            var rows = new[] { F("EquipmentMonitorID", project), F("model.Index", "0"), F("model.Index", "1"), F("model[0].Equipment_ItemID", items[0]), F("model[1].Equipment_ItemID", items[1]) };
            string page = web.Post("EquipmentMobilization/EquipmentMobilization", new { EquipmentMonitorID = project, Equip_StartDate = "03/01/2031", Equip_EndDate = "03/20/2031" });
            // Both items are mobilised from 2 to 5 March, four day rows each.
            Assert.Contains("Insert", web.Post("EquipmentMobilization/InsertEquipmentMobilization", rows.Concat(new[] { F("MobalizationDate", "03/02/2031"), F("Equip_EndDate", "03/05/2031") }), page));

            page = web.Post("EquipmentMobilization/EquipmentDeMobilization", new { EquipmentMonitorID = project, Equip_EndDate = "03/08/2031" });
            // Demobilisation starts on 1 March, before either item was mobilised, with 8 March as
            // the end.
            var demobilise = rows.Concat(new[] { F("DeMobalizationDate", "03/01/2031"), F("Equip_EndDate", "03/08/2031"), F("Remarks", "early") });
            // For each item: its mobilisation status and its count of days still mobilised, e.g.
            // "1|4" for an active item with four days.
            string state = "SELECT m.Status || '|' || (SELECT COUNT(*) FROM EquipmentMonitorItem i WHERE i.Equipment_ItemID = m.Equipment_ItemID AND i.MobalizationStatus = 1) FROM EquipmentItemMobalization m WHERE m.Equipment_ItemID IN (?1, ?2) ORDER BY 1";
            // RAISE(ABORT) makes any update of item 1's detail row fail; the expected unchanged
            // state of item 0 as well shows that the whole demobilisation is undone, not just item
            // 1's part.
            app.Sql("CREATE TRIGGER fail_item BEFORE UPDATE ON Equipment_ItemDetail WHEN OLD.Equipment_ItemID = " + items[1] + " BEGIN SELECT RAISE(ABORT, 'disk full'); END");
            try { web.Post("EquipmentMobilization/DeMobalization", demobilise, page); }
            finally { app.Sql("DROP TRIGGER fail_item"); }
            Assert.Equal("1|4\n1|4", app.Sql(state, items[0], items[1]));

            // Without the trigger the same post succeeds, and both items end with status 0 and no
            // mobilised days, since every mobilised day falls after the demobilisation date.
            Assert.Contains("Insert", web.Post("EquipmentMobilization/DeMobalization", demobilise, page));
            Assert.Equal("0|0\n0|0", app.Sql(state, items[0], items[1]));
        }
    }
}
