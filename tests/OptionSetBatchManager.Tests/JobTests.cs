/*
 * xUnit tests that each start a fresh CrmServer and Ui, log in through the automatically answered
 * login dialog, then press buttons on MainForm and compare the tree, the option list, the output
 * text and the captions of answered windows with expected strings. Most tests call RetrieveAll
 * before selecting, ticking or running a job, because the tree only holds what was retrieved.
 * Option lists are written label=value in the order the list shows them, so a changed order and a
 * changed value both give a different string. Background jobs are awaited with WaitFor or
 * WaitForCaption, never with fixed delays.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace OptionSetBatchManager.Tests
{
    /// <summary>One test a job of shared/jobs.md, through the program's forms, against the CRM stand-in.</summary>
    public class JobTests
    {
        /// <summary>
        /// Expected lists in the order the server holds them after a fresh start, not sorted by
        /// label or value.
        /// </summary>
        private const string Tier = "Gold=100000002, Bronze=100000000, Silver=100000001";
        private const string Stage = "Review=100000003, Design=100000001, Analysis=100000000, Build=100000002";
        private const string Region = "West=100000003, North=100000000, East=100000002, South=100000001";

        [Fact]
        public void StartAndConnect_OpensMainWindowConnectedToUrl()
        {
            using (var crm = new CrmStandIn())
            using (var ui = new Ui(crm.Url))
            {
                ui.Open();

                // Exactly one modal window was answered, the login dialog, so connecting raised no
                // message box.
                Assert.Equal(new[] { "Connect to CRM 2011" }, ui.Captions);
                Assert.True(ui.Form.Visible);
                Assert.Equal("connected to " + crm.Url, ui.Get<ToolStripStatusLabel>("lblStatus").Text);
            }
        }

        [Fact]
        public void StartAndConnect_EmptyOrUnreachableUrlKeepsDialogOpen_CancelClosesProgram()
        {
            // With a null login URL, any modal login dialog is cancelled; here the LoginForm is
            // shown with Show, so it is not modal and the timer leaves it alone while the test
            // presses its buttons itself.
            using (var ui = new Ui(null))
            using (var login = new LoginForm())
            {
                login.Show();
                // A blank text and a loopback port that nothing listens on, because FreePort
                // releases the port it finds and no server is started.
                foreach (string url in new[] { " ", "http://127.0.0.1:" + CrmStandIn.FreePort() })
                {
                    Ui.Field<TextBox>(login, "txtServerURL").Text = url;
                    Ui.Field<Button>(login, "btnConnect").PerformClick();
                    // DialogResult staying None means the dialog did not close after a failed
                    // connect.
                    Assert.Equal(DialogResult.None, login.DialogResult);
                }
                // The two captions are the message boxes raised by the two failed attempts,
                // answered with the default No.
                Assert.Equal(new[] { "Connect", "Connect failed" }, ui.Captions);

                // Here the login dialog is modal and gets Cancel, after which the main form ends
                // up disposed.
                ui.Open();
                Assert.True(ui.Form.IsDisposed);
            }
        }

        [Fact]
        public void RetrieveEntityOptionSet_ShowsOptions_UnknownAttributeGivesError()
        {
            using (var crm = new CrmStandIn())
            using (var ui = new Ui(crm.Url))
            {
                ui.Open();
                ui.Type("txtEntityName", "account");
                ui.Type("txtAttributeName", "new_tier");
                ui.Retrieve("btnRetrieveSpecificOptionSet");

                // The entity node and its attribute node are both ticked after a specific
                // retrieve, and the list shows the options in server order.
                Assert.Equal("account*[new_tier*]", ui.Tree);
                Assert.Equal(Tier, ui.Options);

                ui.Type("txtAttributeName", "new_none");
                ui.Retrieve("btnRetrieveSpecificOptionSet");
                // The error is reported twice: as a message box caption and as a line in the
                // output box.
                Assert.Contains("Retrieve specific option set failed", ui.Captions);
                Assert.Contains("Retrieve specific option set failed. Could not find attribute with name new_none", ui.Output);
            }
        }

        [Fact]
        public void RetrieveGlobalOptionSet_ShowsOptions_UnknownNameGivesError()
        {
            using (var crm = new CrmStandIn())
            using (var ui = new Ui(crm.Url))
            {
                ui.Open();
                ui.Type("txtGlobalOptionSetName", "new_region");
                ui.Retrieve("btnRetrieveGlobalOptionSet");

                // A global option set goes under the fixed Global Option Sets node rather than an
                // entity node.
                Assert.Equal("Global Option Sets*[new_region*]", ui.Tree);
                Assert.Equal(Region, ui.Options);

                ui.Type("txtGlobalOptionSetName", "new_none");
                ui.Retrieve("btnRetrieveGlobalOptionSet");
                Assert.Contains("Retrieve specific global option set failed", ui.Captions);
                Assert.Contains("Retrieve specific global option set failed. Could not find option set with name new_none", ui.Output);
            }
        }

        [Fact]
        public void RetrieveAllOptionSets_FollowsCustomAndGlobalChoices()
        {
            using (var crm = new CrmStandIn())
            using (var ui = new Ui(crm.Url))
            {
                ui.Open();
                // Only custom attributes plus global sets: industrycode and gendercode are absent
                // and the global node is present.
                ui.RetrieveAll(true, true);
                Assert.Equal("account*[new_tier*] new_project*[new_stage*] Global Option Sets*[new_region*]", ui.Tree);
                // Retrieving enables the group buttons.
                Assert.True(ui.Get<Button>("btnGroupResetValues").Enabled);

                // All attributes, no global sets: the non-custom industrycode and gendercode
                // appear and the Global Option Sets node is gone.
                ui.RetrieveAll(false, false);
                Assert.Equal("account*[industrycode*,new_tier*] contact*[gendercode*] new_project*[new_stage*]", ui.Tree);
            }
        }

        [Fact]
        public void ShowSelectedOptionSet_LoadsItFromServer()
        {
            using (var crm = new CrmStandIn())
            using (var ui = new Ui(crm.Url))
            {
                ui.Open();
                ui.RetrieveAll(true, true);

                // Each Select waits until the list shows the named set, so both the entity and the
                // global path load their options.
                ui.Select("new_project/new_stage", Stage);
                ui.Select("Global Option Sets/new_region", Region);
                Assert.True(ui.Get<Button>("btnSortWithName").Enabled);
            }
        }

        [Fact]
        public void TickOptionSets_PropagatesBetweenParentAndChildren()
        {
            using (var crm = new CrmStandIn())
            using (var ui = new Ui(crm.Url))
            {
                ui.Open();
                // Includes non-custom attributes and global sets, so incidentstagecode appears
                // under the global node too.
                ui.RetrieveAll(false, true);

                ui.Click("btnDeselectAll");
                Assert.Equal("account[industrycode,new_tier] contact[gendercode] new_project[new_stage] Global Option Sets[new_region,incidentstagecode]", ui.Tree);

                // Trace: ticking account ticks both its children; ticking gendercode ticks
                // contact, its only child; ticking then unticking new_stage leaves new_project
                // unticked; unticking new_tier unticks account but keeps industrycode ticked.
                ui.Tick("account", true);
                ui.Tick("contact/gendercode", true);
                ui.Tick("new_project/new_stage", true);
                ui.Tick("new_project/new_stage", false);
                ui.Tick("account/new_tier", false);
                Assert.Equal("account[industrycode*,new_tier] contact*[gendercode*] new_project[new_stage] Global Option Sets[new_region,incidentstagecode]", ui.Tree);

                // Select All ticks every node on both levels.
                ui.Click("btnSelectAll");
                Assert.Equal("account*[industrycode*,new_tier*] contact*[gendercode*] new_project*[new_stage*] Global Option Sets*[new_region*,incidentstagecode*]", ui.Tree);
            }
        }

        [Fact]
        public void SortSelectedOptionSet_OrdersOnServerAndReloadsList()
        {
            using (var crm = new CrmStandIn())
            using (var ui = new Ui(crm.Url))
            {
                ui.Open();
                ui.RetrieveAll(true, true);
                ui.Select("account/new_tier", Tier);

                // Sorting by name reorders Gold, Bronze, Silver to Bronze, Gold, Silver while each
                // label keeps its value.
                ui.Click("btnSortWithName");
                ui.WaitForCaption("Sorting option set with name successfully");
                ui.WaitFor(() => ui.Options == "Bronze=100000000, Gold=100000002, Silver=100000001");
                Assert.Contains("Sorting selected option set 'account.new_tier' with name", ui.Output);
            }
        }

        [Fact]
        public void ResetValuesOfSelectedSet_RenumbersInOrderKeepingLabels()
        {
            using (var crm = new CrmStandIn())
            using (var ui = new Ui(crm.Url))
            {
                ui.Open();
                ui.RetrieveAll(true, true);
                ui.Select("Global Option Sets/new_region", Region);
                // Values are numbered from 5 upward in the order the list shows, so West, listed
                // first with 100000003, becomes 5 and South, listed last, becomes 8.
                ui.Get<NumericUpDown>("numBeginWith").Value = 5;

                ui.Click("btnResetValues");
                ui.WaitForCaption("Reset Value successfully");
                ui.WaitFor(() => ui.Options == "West=5, North=6, East=7, South=8");
                // The output shows the reset removes each old option and adds it again with its
                // new value, then publishes the global set.
                Assert.Contains("Deleted Option Set Item - Value:100000003, Label:West from attribute new_region", ui.Output);
                Assert.Contains("Add new Option Set Item - Value:8, Label:South from attribute new_region", ui.Output);
                Assert.Contains("Global Option Set new_region is published", ui.Output);
            }
        }

        [Fact]
        public void SortAllTickedSets_LeavesUntickedAlone_OffersReload()
        {
            // Reply Yes accepts the Confirm window shown at the end of the group run.
            using (var crm = new CrmStandIn())
            using (var ui = new Ui(crm.Url) { Reply = DialogResult.Yes })
            {
                ui.Open();
                ui.RetrieveAll(true, true);
                // Unticking new_project also unticks its only child new_stage, so that set must
                // stay unsorted.
                ui.Tick("new_project", false);

                ui.Click("btnGroupSortWithValue");
                ui.WaitForCaption("Confirm");
                // Waiting for new_project to be ticked again shows the tree was rebuilt after the
                // Yes reply, as a retrieve ticks every node.
                ui.WaitFor(() => ui.Tree.Contains("new_project*"));
                Assert.Contains("Sorting all option sets with value successfully", ui.Captions);
                Assert.Contains("Reorder new_region completed successfully", ui.Output);

                // Ticked sets are now in value order: new_tier and new_region changed, while
                // new_stage keeps its original order.
                ui.Select("account/new_tier", "Bronze=100000000, Silver=100000001, Gold=100000002");
                ui.Select("Global Option Sets/new_region", "North=100000000, South=100000001, East=100000002, West=100000003");
                ui.Select("new_project/new_stage", Stage);
            }
        }

        [Fact]
        public void ResetValuesOfAllTickedSets_RenumbersEach_StaleDataFails()
        {
            // Reply stays No, so the Confirm window at the end of each run is declined.
            using (var crm = new CrmStandIn())
            using (var ui = new Ui(crm.Url))
            {
                ui.Open();
                ui.RetrieveAll(true, true);
                // Unticking new_tier leaves account with no ticked child, so only new_stage and
                // new_region are reset.
                ui.Tick("account/new_tier", false);
                ui.Get<NumericUpDown>("numGroupBeginWith").Value = 1;

                ui.Click("btnGroupResetValues");
                ui.WaitForCaption("Confirm");
                Assert.Contains("Reset Value successfully", ui.Captions);
                Assert.Contains("Resetting Option Set: new_project.new_stage", ui.Output);

                ui.Select("account/new_tier", Tier);
                // Both ticked sets are renumbered from 1 in list order, and new_tier keeps its
                // 10000000x values.
                ui.Select("new_project/new_stage", "Review=1, Design=2, Analysis=3, Build=4");
                ui.Select("Global Option Sets/new_region", "West=1, North=2, East=3, South=4");

                // Not re-retrieved: the values the program holds are gone from the server.
                ui.Click("btnGroupResetValues");
                ui.WaitForCaption("Reset Value failed");
                Assert.Contains("Reset values of all option sets failed. Could not find an option with value 100000003.", ui.Output);
                // After the failure the group button is enabled again for another run.
                Assert.True(ui.Get<Button>("btnGroupResetValues").Enabled);
            }
        }

        [Fact]
        public void CancelGroupRun_StopsBeforeNextOptionSet()
        {
            string dataFile = Path.GetTempFileName();
            // Writes 40 custom option sets named new_set00 to new_set39, each with five options
            // valued 0 to 4; the {0:00} format pads the name to two digits. Forty sets leave time
            // to cancel before the run reaches the last one.
            File.WriteAllText(dataFile, "<organization>" + string.Concat(Enumerable.Range(0, 40).Select(c =>
                string.Format("<optionset name=\"new_set{0:00}\" displayName=\"Set {0}\" custom=\"true\">{1}</optionset>", c,
                    string.Concat(Enumerable.Range(0, 5).Select(v => string.Format("<option value=\"{0}\" label=\"Option {0}\" />", v)))))) + "</organization>");
            using (var crm = new CrmStandIn(dataFile))
            using (var ui = new Ui(crm.Url))
            {
                ui.Open();
                ui.RetrieveAll(true, true);
                ui.Get<NumericUpDown>("numGroupBeginWith").Value = 10;

                ui.Click("btnGroupResetValues");
                var cancel = ui.Get<ToolStripSplitButton>("btnCancel");
                // Cancel is pressed once the first set has started, while the cancel button is
                // shown.
                ui.WaitFor(() => ui.Output.Contains("Resetting Option Set: new_set00"));
                Assert.True(cancel.Visible);
                cancel.PerformButtonClick();
                ui.WaitForCaption("Confirm");

                Assert.Contains("User cancelled order operation.", ui.Output);
                Assert.False(cancel.Visible);
                // The set in progress is finished, renumbered 10 to 14, while the last set keeps
                // its values 0 to 4, so the run stopped between sets.
                ui.Select("Global Option Sets/new_set00", "Option 0=10, Option 1=11, Option 2=12, Option 3=13, Option 4=14");
                ui.Select("Global Option Sets/new_set39", "Option 0=0, Option 1=1, Option 2=2, Option 3=3, Option 4=4");
            }
            // Deleted after the using blocks, once the server process has been killed.
            File.Delete(dataFile);
        }
    }
}
