/*
 * Connects to an organization service through a login dialog, then loads option set metadata from
 * it and applies ordering or value-reset changes to it. Every server call runs on the thread pool
 * via Rx (`SubscribeOn` or `ToObservable` with `Scheduler.Default`), and every result returns to
 * the UI thread through `ObserveOn(this)` before it touches a control. The retrieve handlers build
 * a two-level tree: entity or "Global Option Sets" parents with option set children. A parent
 * whose `Tag` is null marks the global group. Selecting a child reloads its options into the list
 * and into `_selectedOptionSet`, which drives the individual actions. Group actions need
 * `_allOptionSets`, which only "retrieve all" fills, and work on the checked children looked up in
 * that list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Messages;
using Microsoft.Xrm.Sdk.Metadata;
using System.Reactive.Linq;
using Microsoft.Crm.Sdk.Messages;
using System.Reactive;
using System.Reactive.Concurrency;

namespace OptionSetBatchManager
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Assigned only when the login dialog returns OK; every request in this form runs through
        /// it.
        /// </summary>
        IOrganizationService _service;
        /// <summary>
        /// The option set that the individual Sort/Reset buttons act on. Each successful single
        /// retrieve or tree-selection load replaces it, and action handlers copy it into a local at
        /// click time.
        /// </summary>
        OptionSetData _selectedOptionSet;
        /// <summary>
        /// Null after a single or global retrieve. It becomes a new empty list when "retrieve all"
        /// starts and fills as responses arrive. Group actions throw while it is null, and the
        /// button-enabling logic keeps group buttons disabled then.
        /// </summary>
        List<OptionSetData> _allOptionSets;
        /// <summary>
        /// `_retrieveSubscriber` belongs to the three Retrieve buttons and
        /// `_loadOptionSetSubscriber` to tree-selection loads. Keeping them separate means
        /// selecting a node does not unsubscribe a running "retrieve all".
        /// </summary>
        IDisposable _retrieveSubscriber, _loadOptionSetSubscriber;
        /// <summary>
        /// True between the start of an action and its completion or error. While it is set, the
        /// group and individual enable helpers do nothing.
        /// </summary>
        bool _isExecuting;

        public MainForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the login dialog modally before the form is used. Cancelling it closes the main
        /// form, so no handler runs without `_service`.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            LoginForm loginForm = new LoginForm();
            if (loginForm.ShowDialog() == DialogResult.OK)
            {
                lblStatus.Text += string.Format("connected to {0}", loginForm.ServerURL);
                _service = loginForm.Service;
            }
            else
            {
                Close();
            }
        }

        /// <summary>
        /// Fetches one entity attribute as if published and shows it as a single entity/attribute
        /// pair in the tree and its options in the list.
        /// </summary>
        private void btnRetrieveSpecificOptionSet_Click(object sender, EventArgs e)
        {
            // Unsubscribes any earlier retrieve so its late result or error handlers no longer
            // update the tree.
            if (_retrieveSubscriber != null)
            {
                _retrieveSubscriber.Dispose();
            }

            // Clearing this makes the later group-button checks treat the group actions as
            // unavailable, because the tree no longer reflects a full retrieve.
            _allOptionSets = null;
            EnableDisableGroupActionButtons(false);
            ShowHideLoadingProgressBar(true);
            tvOptionSets.Nodes.Clear();

            // `Execute` is synchronous, so `OnNext` and `OnCompleted` both happen inside the
            // create callback on a pool thread. The returned no-op disposal has nothing to
            // release.
            _retrieveSubscriber = Observable.Create<RetrieveAttributeResponse>(
                observer =>
                {
                    var request = new RetrieveAttributeRequest()
                    {
                        EntityLogicalName = txtEntityName.Text,
                        LogicalName = txtAttributeName.Text,
                        RetrieveAsIfPublished = true
                    };
                    observer.OnNext((RetrieveAttributeResponse)_service.Execute(request));
                    observer.OnCompleted();
                    return () => { };
                }
            )
            .SubscribeOn(Scheduler.Default)
            .ObserveOn(this)
            .Subscribe((retrieveAttributeResponse) =>
            {
                // A non-picklist attribute makes the `as` cast yield null. The tree then stays
                // empty, but the completion handler still runs and enables the individual buttons.
                var attributeMetadata = retrieveAttributeResponse.AttributeMetadata as PicklistAttributeMetadata;
                if (attributeMetadata != null)
                {
                    _selectedOptionSet = new OptionSetData(attributeMetadata);
                    tvOptionSets.Nodes.Clear();

                    // The entity node's `Tag` holds the entity logical name.
                    // `LoadSelectedOptionSet` and `OnlyCheckedOptionSets` treat a non-null parent
                    // `Tag` as "entity option set".
                    TreeNode entityNode = new TreeNode(txtEntityName.Text)
                    {
                        Checked = true,
                        Tag = txtEntityName.Text
                    };

                    TreeNode attributeNode = new TreeNode(attributeMetadata.DisplayText())
                    {
                        Checked = true,
                        Tag = txtAttributeName.Text
                    };

                    entityNode.Nodes.Add(attributeNode);
                    tvOptionSets.Nodes.Add(entityNode);

                    // Setting `SelectedNode` raises `AfterSelect`, which starts a second load of
                    // the same attribute through `RetrieveOptionSetAttributeData`.
                    tvOptionSets.SelectedNode = attributeNode;
                    tvOptionSets.Focus();

                    lstOptionSetItems.Items.Clear();

                    foreach (OptionMetadata opt in attributeMetadata.OptionSet.Options)
                    {
                        // Each list row holds the user-localized label and the integer value, the
                        // two columns set up in the designer.
                        lstOptionSetItems.Items.Add(
                            new ListViewItem(new string[] { 
                                opt.Label.UserLocalizedLabel.Label,
                                opt.Value.ToString()
                            })
                        );
                    }
                }
            },
            (ex) =>
            {
                // On failure the loading bar is hidden but no action buttons are enabled.
                ShowHideLoadingProgressBar(false);
                string errorMessage = string.Format("Retrieve specific option set failed. {0}", ex.Message);
                WriteOutput(errorMessage);
                MessageBox.Show(errorMessage, "Retrieve specific option set failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
            },
            () =>
            {
                // Runs after the single `OnNext`, so the tree already holds its nodes when
                // `ExpandAll` is called.
                ShowHideLoadingProgressBar(false);
                EnableDisableIndividualActionButtons(true);
                tvOptionSets.ExpandAll();
            }
            );
        }

        /// <summary>
        /// Same flow as the attribute retrieve, but for a named global option set read as if
        /// published.
        /// </summary>
        private void btnRetrieveGlobalOptionSet_Click(object sender, EventArgs e)
        {
            if (_retrieveSubscriber != null)
            {
                _retrieveSubscriber.Dispose();
            }

            _allOptionSets = null;
            EnableDisableGroupActionButtons(false);
            tvOptionSets.Nodes.Clear();
            ShowHideLoadingProgressBar(true);

            _retrieveSubscriber = Observable.Create<RetrieveOptionSetResponse>(
                observer =>
                {
                    var request = new RetrieveOptionSetRequest()
                    {
                        Name = txtGlobalOptionSetName.Text,
                        RetrieveAsIfPublished = true
                    };
                    observer.OnNext((RetrieveOptionSetResponse)_service.Execute(request));
                    observer.OnCompleted();
                    return () => { };
                }
            )
            .SubscribeOn(Scheduler.Default)
            .ObserveOn(this)
            .Subscribe((retrieveOptionSetResponse) =>
            {
                var globalOptionSet = (OptionSetMetadata)retrieveOptionSetResponse.OptionSetMetadata;

                _selectedOptionSet = new OptionSetData(txtGlobalOptionSetName.Text, globalOptionSet);
                tvOptionSets.Nodes.Clear();

                // This parent gets no `Tag`. The null `Tag` is how later code recognises children
                // of this node as global option sets.
                TreeNode parentNode = new TreeNode("Global Option Sets")
                {
                    Checked = true
                };

                // The child's `Tag` is the global option set name used for later lookups and
                // reloads.
                TreeNode childNode = new TreeNode(globalOptionSet.DisplayText())
                {
                    Checked = true,
                    Tag = txtGlobalOptionSetName.Text
                };

                parentNode.Nodes.Add(childNode);
                tvOptionSets.Nodes.Add(parentNode);

                tvOptionSets.SelectedNode = childNode;
                tvOptionSets.Focus();

                lstOptionSetItems.Items.Clear();

                foreach (OptionMetadata opt in globalOptionSet.Options)
                {
                    lstOptionSetItems.Items.Add(
                        new ListViewItem(new string[] { 
                            opt.Label.UserLocalizedLabel.Label,
                            opt.Value.ToString()
                        })
                    );
                }
            },
            (ex) =>
            {
                ShowHideLoadingProgressBar(false);
                string errorMessage = string.Format("Retrieve specific global option set failed. {0}", ex.Message);
                WriteOutput(errorMessage);
                MessageBox.Show(errorMessage, "Retrieve specific global option set failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
            },
            () =>
            {
                ShowHideLoadingProgressBar(false);
                EnableDisableIndividualActionButtons(true);
                tvOptionSets.ExpandAll();
            }
            );
        }

        /// <summary>
        /// Loads every picklist attribute, and optionally every global option set, as separate
        /// responses from an `ActionRequest` sequence. Each response adds nodes and matching
        /// `OptionSetData` entries as it arrives.
        /// </summary>
        private void btnRetrieveAllOptionSets_Click(object sender, EventArgs e)
        {
            if (_retrieveSubscriber != null)
            {
                _retrieveSubscriber.Dispose();
            }

            // `_selectedOptionSet` is left as it was, so the individual buttons keep acting on the
            // previously loaded option set.
            tvOptionSets.Nodes.Clear();
            ShowHideLoadingProgressBar(true);
            _allOptionSets = new List<OptionSetData>();

            _retrieveSubscriber =
                ActionRequest.CreateRetrieveAllOptionSetRequest(_service, chkIncludeGlobalOptionSet.Checked)
                .ToObservable(Scheduler.Default)
                .ObserveOn(this)
                .Subscribe((res) =>
                {
                    // Response types other than the two handled here are ignored.
                    if (res is RetrieveAllEntitiesResponse)
                    {
                        RetrieveAllEntitiesResponse resp = (RetrieveAllEntitiesResponse)res;
                        foreach (EntityMetadata entity in resp.EntityMetadata)
                        {
                            // The filter is lazy, so it runs again for `Count()` and again for the
                            // `foreach`, reading the checkbox each time. With "Only Custom
                            // Attribute" checked, an attribute whose `IsCustomAttribute` is null
                            // or false is dropped before the picklist type test.
                            var attributes = entity.Attributes.Where(
                                c =>
                                {
                                    if (chkOnlyCustomAttribute.Checked && !(c.IsCustomAttribute.HasValue && c.IsCustomAttribute.Value))
                                    {
                                        return false;
                                    }

                                    return (c.AttributeType.Value == Microsoft.Xrm.Sdk.Metadata.AttributeTypeCode.Picklist);
                                }
                            );
                            // Entities with no matching attributes get no tree node.
                            if (attributes.Count() > 0)
                            {
                                var parentNode = new TreeNode(entity.DisplayText())
                                {
                                    Checked = true,
                                    Tag = entity.LogicalName
                                };

                                foreach (var attribute in attributes)
                                {
                                    parentNode.Nodes.Add(new TreeNode(attribute.DisplayText())
                                    {
                                        Checked = true,
                                        Tag = attribute.LogicalName
                                    });

                                    // Each attribute node is paired with one list entry.
                                    // `OnlyCheckedOptionSets` later finds it again by entity and
                                    // attribute logical names.
                                    _allOptionSets.Add(
                                       new OptionSetData((PicklistAttributeMetadata)attribute)
                                    );
                                }

                                tvOptionSets.Nodes.Add(parentNode);
                            }
                        }
                    }
                    else if (res is RetrieveAllOptionSetsResponse)
                    {
                        RetrieveAllOptionSetsResponse resp = (RetrieveAllOptionSetsResponse)res;
                        // Added to the tree even when the filter leaves it with no children.
                        TreeNode parentNode = new TreeNode("Global Option Sets")
                        {
                            Checked = true
                        };

                        // The same checkbox also filters global option sets. Only those with
                        // `IsCustomOptionSet` set to true remain when it is checked.
                        var optionSets = chkOnlyCustomAttribute.Checked
                            ? resp.OptionSetMetadata.Where(c => c.IsCustomOptionSet.HasValue && c.IsCustomOptionSet.Value)
                            : resp.OptionSetMetadata;

                        foreach (var optionSet in optionSets)
                        {
                            parentNode.Nodes.Add(new TreeNode(optionSet.DisplayText())
                            {
                                Checked = true,
                                Tag = optionSet.Name
                            });

                            // The response's items are cast to `OptionSetMetadata` so that
                            // `OptionSetData` can read their options.
                            _allOptionSets.Add(
                                new OptionSetData(optionSet.Name, (OptionSetMetadata)optionSet)
                            );
                        }

                        tvOptionSets.Nodes.Add(parentNode);
                    }
                },
                (ex) =>
                {
                    ShowHideLoadingProgressBar(false);
                    string errorMessage = string.Format("Retrieve all option sets failed. {0}", ex.Message);
                    WriteOutput(errorMessage);
                    MessageBox.Show(errorMessage, "Retrieve all option sets failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
                },
                () =>
                {
                    // Group buttons are enabled only once every response has been processed, so
                    // `_allOptionSets` is complete before a group action can read it.
                    ShowHideLoadingProgressBar(false);
                    EnableDisableGroupActionButtons(true);
                    tvOptionSets.ExpandAll();
                }
                );

        }

        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            CheckAndUncheckAll(true);
        }

        private void btnDeselectAll_Click(object sender, EventArgs e)
        {
            CheckAndUncheckAll(false);
        }

        /// <summary>
        /// Sets both tree levels explicitly. These programmatic changes arrive in `AfterCheck` with
        /// a non-user action, so the cascade there does not run.
        /// </summary>
        private void CheckAndUncheckAll(bool check)
        {
            foreach (TreeNode node in tvOptionSets.Nodes)
            {
                node.Checked = check;
                foreach (TreeNode childNode in node.Nodes)
                {
                    childNode.Checked = check;
                }
            }
        }

        private void tvOptionSets_AfterSelect(object sender, TreeViewEventArgs e)
        {
            LoadSelectedOptionSet(e.Node);
        }

        /// <summary>
        /// Only level-1 nodes (option sets) load anything. Clicking an entity or the global parent
        /// changes nothing.
        /// </summary>
        private void LoadSelectedOptionSet(TreeNode node)
        {
            if (node.Level == 1)
            {
                // Enabled before the data arrives; the click handlers use whatever
                // `_selectedOptionSet` holds at click time.
                EnableDisableIndividualActionButtons(true);
                if (node.Parent.Tag == null)
                {
                    //Global Option Set
                    RetrieveGlobalOptionSetData(node.Tag.ToString());
                }
                else
                {
                    //Entity Option Set
                    RetrieveOptionSetAttributeData(node.Parent.Tag.ToString(), node.Tag.ToString());
                }
            }
        }

        /// <summary>
        /// Reloads one attribute's options into the list and `_selectedOptionSet` without touching
        /// the tree. A result that is not a picklist leaves both unchanged.
        /// </summary>
        private void RetrieveOptionSetAttributeData(string entityName, string attributeName)
        {
            // Unsubscribes a still-pending earlier load so that quick successive selections cannot
            // overwrite the list out of order.
            if (_loadOptionSetSubscriber != null)
            {
                _loadOptionSetSubscriber.Dispose();
            }

            _loadOptionSetSubscriber = Observable.Create<RetrieveAttributeResponse>(
                observer =>
                {
                    var request = new RetrieveAttributeRequest()
                    {
                        EntityLogicalName = entityName,
                        LogicalName = attributeName,
                        RetrieveAsIfPublished = true
                    };
                    observer.OnNext((RetrieveAttributeResponse)_service.Execute(request));
                    observer.OnCompleted();
                    return () => { };
                }
            )
            .SubscribeOn(Scheduler.Default)
            .ObserveOn(this)
            .Subscribe((retrieveAttributeResponse) =>
            {
                var attributeMetadata = retrieveAttributeResponse.AttributeMetadata as PicklistAttributeMetadata;
                if (attributeMetadata != null)
                {
                    _selectedOptionSet = new OptionSetData(attributeMetadata);
                    lstOptionSetItems.Items.Clear();

                    foreach (OptionMetadata opt in attributeMetadata.OptionSet.Options)
                    {
                        lstOptionSetItems.Items.Add(
                            new ListViewItem(new string[] {
                                opt.Label.UserLocalizedLabel.Label,
                                opt.Value.ToString()
                            })
                        );
                    }
                }
            },
            (ex) =>
            {
                string errorMessage = string.Format("Retrieve option set data failed. {0}", ex.Message);
                WriteOutput(errorMessage);
                MessageBox.Show(errorMessage, "Retrieve option set data failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
            },
            () =>
            {

            }
            );
        }

        /// <summary>
        /// Global counterpart of `RetrieveOptionSetAttributeData`. It looks up by option set name
        /// and replaces the list and `_selectedOptionSet`.
        /// </summary>
        private void RetrieveGlobalOptionSetData(string globalOptionSetName)
        {
            if (_loadOptionSetSubscriber != null)
            {
                _loadOptionSetSubscriber.Dispose();
            }

            _loadOptionSetSubscriber = Observable.Create<RetrieveOptionSetResponse>(
                observer =>
                {
                    var request = new RetrieveOptionSetRequest()
                    {
                        Name = globalOptionSetName
                    };
                    observer.OnNext((RetrieveOptionSetResponse)_service.Execute(request));
                    observer.OnCompleted();
                    return () => { };
                }
            )
            .SubscribeOn(Scheduler.Default)
            .ObserveOn(this)
            .Subscribe((retrieveOptionSetResponse) =>
            {                    
                var globalOptionSet = (OptionSetMetadata)retrieveOptionSetResponse.OptionSetMetadata;
                _selectedOptionSet = new OptionSetData(globalOptionSetName, globalOptionSet);
                lstOptionSetItems.Items.Clear();

                foreach (OptionMetadata opt in globalOptionSet.Options)
                {
                    lstOptionSetItems.Items.Add(
                        new ListViewItem(new string[] { 
                            opt.Label.UserLocalizedLabel.Label,
                            opt.Value.ToString()
                        })
                    );
                }
            },
            (ex) =>
            {
                string errorMessage = string.Format("Retrieve global option set data failed. {0}", ex.Message);
                WriteOutput(errorMessage);
                MessageBox.Show(errorMessage, "Retrieve global option set data failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
            },
            () =>
            {

            }
            );
        }

        /// <summary>
        /// Keeps parent and child check marks consistent, but only for user clicks or keys. For
        /// example, a parent with three children and one unchecked shows unchecked, and rechecking
        /// that child makes all three checked, which checks the parent. The child updates made here
        /// are programmatic, so they do not re-enter this logic.
        /// </summary>
        private void tvOptionSets_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (e.Action == TreeViewAction.ByMouse || e.Action == TreeViewAction.ByKeyboard)
            {
                if (e.Node.Level == 0)
                {
                    bool isChecked = e.Node.Checked;
                    foreach (TreeNode childNode in e.Node.Nodes)
                    {
                        childNode.Checked = isChecked;
                    }
                }
                else
                {
                    bool isParentChecked = true;
                    foreach (TreeNode siblingNode in e.Node.Parent.Nodes)
                    {
                        if (!siblingNode.Checked)
                        {
                            isParentChecked = false;
                            break;
                        }
                    }
                    e.Node.Parent.Checked = isParentChecked;
                }
            }
        }

        /// <summary>
        /// Orders the selected option set's options alphabetically by user-localized label, then
        /// publishes the change.
        /// </summary>
        private void btnSortWithName_Click(object sender, EventArgs e)
        {
            if (_selectedOptionSet == null)
            {
                throw new Exception("Selected Option Metadata must not be null");
            }

            // Captured so that messages and the completion check in `OnActionCompleted` refer to
            // the option set chosen at click time, even if the tree selection changes meanwhile.
            var selectedOptionSet = _selectedOptionSet;

            EnableDisableActionButtons(false);
            ShowHideExecutingProgressBar(true);
            WriteOutput(string.Format("Sorting selected option set '{0}' with name", selectedOptionSet));

            SortOptionSets(
                (optionSet) => optionSet.Label.UserLocalizedLabel.Label,
                selectedOptionSet,
                (ex) => OnActionError(ex, string.Format("Sorting selected option set '{0}' with name operation failed. {1}", selectedOptionSet, ex), "Sorting option set with name failed"),
                () => OnActionCompleted(selectedOptionSet, string.Format("Sorting selected option set '{0}' with name operation successfully", selectedOptionSet), "Sorting option set with name successfully")
            );
        }

        /// <summary>
        /// Same as the name sort but orders options by their integer values.
        /// </summary>
        private void btnSortWithValue_Click(object sender, EventArgs e)
        {
            if (_selectedOptionSet == null)
            {
                throw new Exception("Selected Option Metadata must not be null");
            }

            var selectedOptionSet = _selectedOptionSet;

            EnableDisableActionButtons(false);
            ShowHideExecutingProgressBar(true);
            WriteOutput(string.Format("Sorting selected option set '{0}' with value", selectedOptionSet));

            SortOptionSets(
                (optionSet) => optionSet.Value,
                selectedOptionSet,
                (ex) => OnActionError(ex, string.Format("Sorting selected option set '{0}' with value operation failed. {1}", selectedOptionSet, ex), "Sorting option set with value failed"),
                () => OnActionCompleted(selectedOptionSet, string.Format("Sorting selected option set '{0}' with value operation successfully", selectedOptionSet), "Sorting option set with value successfully")
            );
        }

        /// <summary>
        /// Builds an `OrderOptionRequest` on the UI thread. `ToArray` evaluates `sortCondition`
        /// immediately. Options without a value are dropped, and `OrderBy` is stable, so equal keys
        /// keep their current order. Example: options (B,1), (A,2), (C,3) sorted by label give
        /// `Values` [2,1,3].
        /// </summary>
        private void SortOptionSets<T>(Func<OptionMetadata, T> sortCondition, OptionSetData selectedOptionSet, Action<Exception> onError, Action onCompleted)
        {
            var orderReq = new OrderOptionRequest();
            // A global option set is addressed by name alone; an attribute option set by entity
            // and attribute logical names.
            if (selectedOptionSet.IsGlobal)
            {
                orderReq.OptionSetName = selectedOptionSet.GlobalOptionSetName;
            }
            else
            {
                orderReq.EntityLogicalName = selectedOptionSet.EntityName;
                orderReq.AttributeLogicalName = selectedOptionSet.AttributeName;
            }

            orderReq.Values =
                selectedOptionSet.OptionSetMetadata.Options
                .Where(c => c.Value.HasValue)
                .OrderBy(c => sortCondition(c))
                .Select(c => c.Value.Value)
                .ToArray();

            // Order and publish run in sequence on a pool thread. If the order request throws,
            // publish is skipped and the exception reaches `onError` on the UI thread.
            Observable.Start(
                () =>
                {
                    _service.Execute(orderReq);
                    // Global option sets are published individually through an XML parameter
                    // naming that set; attribute changes use publish-all.
                    if (selectedOptionSet.IsGlobal)
                    {
                        PublishXmlRequest publishReq = new PublishXmlRequest()
                        {
                            ParameterXml = string.Format("<importexportxml><optionsets><optionset>{0}</optionset></optionsets></importexportxml>", selectedOptionSet.GlobalOptionSetName)
                        };
                        _service.Execute(publishReq);
                    }
                    else
                    {
                        PublishAllXmlRequest publishReq = new PublishAllXmlRequest();
                        _service.Execute(publishReq);
                    }
                },
                Scheduler.Default
            )
            .ObserveOn(this)
            .Subscribe((_) => { }, (ex) => onError(ex), onCompleted);
        }

        /// <summary>
        /// Renumbers the selected option set's values from the "Begin with" number through
        /// `ActionRequest`, writing each progress string to the output box.
        /// </summary>
        private void btnResetValues_Click(object sender, EventArgs e)
        {
            if (_selectedOptionSet == null)
            {
                throw new Exception("Selected Option Metadata must not be null");
            }

            var selectedOptionSet = _selectedOptionSet;
            // The explicit decimal-to-int cast throws `OverflowException` for a value above
            // `int.MaxValue`. This happens before any button is disabled.
            var startValue = (int)numBeginWith.Value;

            EnableDisableActionButtons(false);
            ShowHideExecutingProgressBar(true);
            WriteOutput(string.Format("Resetting values of option set '{0}' with startup value of {1}", selectedOptionSet, startValue));

            ActionRequest.CreateResetValueRequest(_service, selectedOptionSet, startValue)
           .ToObservable(Scheduler.Default)
           .ObserveOn(this)
           .Subscribe((res) => WriteOutput(res),
           (ex) => OnActionError(ex, string.Format("Reset values of option set '{0}' failed. {1}", selectedOptionSet, ex.Message), "Reset Value failed"),
           () => OnActionCompleted(selectedOptionSet, string.Format("Reset values of option set '{0}' successfully", selectedOptionSet), "Reset Value successfully")
           );
        }

        /// <summary>
        /// Renumbers every checked option set in the tree. This is the only action that shows the
        /// Cancel button.
        /// </summary>
        private void btnGroupResetValues_Click(object sender, EventArgs e)
        {
            if (_allOptionSets == null)
            {
                throw new Exception("All OptionSets Metadata must not be null");
            }

            int startValue = (int)numGroupBeginWith.Value;
            var selectedOptionSet = _selectedOptionSet;

            btnCancel.Visible = true;
            EnableDisableActionButtons(false);
            ShowHideExecutingProgressBar(true);
            WriteOutput(string.Format("Resetting values of all option sets with startup value of {0}", startValue));

            // `OnlyCheckedOptionSets` runs here on the UI thread, so the tree's check state is
            // read once, before any background work starts.
            ActionRequest.CreateResetValueRequest(_service, OnlyCheckedOptionSets(), startValue)
            .ToObservable(Scheduler.Default)
            .ObserveOn(this)
            .Subscribe((res) => WriteOutput(res),
            (ex) => OnActionError(ex, string.Format("Reset values of all option sets failed. {0}", ex.Message), "Reset Value failed"),
            () =>
            {
                // The selection is refreshed first; afterwards the user is offered a full reload,
                // because `_allOptionSets` still holds the metadata from before the change.
                OnActionCompleted(selectedOptionSet, "Reset values of all option sets successfully.", "Reset Value successfully");
                ReloadAllOptionSetsAfterActionCompleted();
            }
            );
        }

        private void btnGroupSortWithName_Click(object sender, EventArgs e)
        {
            SortOptionSets(c => c.Label.UserLocalizedLabel.Label, "name");
        }

        private void btnGroupSortWithValue_Click(object sender, EventArgs e)
        {
            SortOptionSets(c => c.Value, "value");
        }

        /// <summary>
        /// Group sort shared by the name and value buttons. `sortWith` is used only in messages,
        /// and `ActionRequest.CreateOrderRequest` receives the checked option sets and the key
        /// selector.
        /// </summary>
        private void SortOptionSets<T>(Func<OptionMetadata, T> sortCondition, string sortWith)
        {
            if (_allOptionSets == null)
            {
                throw new Exception("All OptionSets Metadata must not be null");
            }

            var selectedOptionSet = _selectedOptionSet;
            EnableDisableActionButtons(false);
            ShowHideExecutingProgressBar(true);
            WriteOutput(string.Format("Sorting selected option set '{0}' with {1}", selectedOptionSet, sortWith));

            ActionRequest.CreateOrderRequest(_service, OnlyCheckedOptionSets(), sortCondition)
            .ToObservable(Scheduler.Default)
            .ObserveOn(this)
            .Subscribe((res) => WriteOutput(res),
            (ex) => OnActionError(ex, string.Format("Sorting all option sets with {0} operation failed. {1}", sortWith, ex.Message), string.Format("Sorting all option sets failed", sortWith)),
            () =>
            {
                OnActionCompleted(selectedOptionSet, string.Format("Sorting all option sets with {0} operation successfully", sortWith), string.Format("Sorting all option sets with {0} successfully", sortWith));
                ReloadAllOptionSetsAfterActionCompleted();
            }
            );
        }

        /// <summary>
        /// Re-runs "retrieve all" by calling its click handler directly, which disposes and
        /// replaces `_retrieveSubscriber`. Nothing is asked when `_allOptionSets` is null.
        /// </summary>
        private void ReloadAllOptionSetsAfterActionCompleted()
        {
            if (_allOptionSets != null)
            {
                if (MessageBox.Show("Reload all OptionSets is recommended if you need to continue managing them. Would you like to re-retrieve all OptionSets?", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    btnRetrieveAllOptionSets_Click(null, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Restores the idle UI (progress bar, buttons, Cancel) before reporting, so a failed
        /// action leaves the form usable.
        /// </summary>
        private void OnActionError(Exception ex, string outputMessage, string messageBoxCaption)
        {
            ShowHideExecutingProgressBar(false);
            EnableDisableActionButtons(true);
            btnCancel.Visible = false;
            WriteOutput(outputMessage);
            MessageBox.Show(outputMessage, messageBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Restores the idle UI after a successful action, then reloads the list from the server if
        /// it still shows the option set that was changed.
        /// </summary>
        private void OnActionCompleted(OptionSetData selectedOptionSetData, string outputMessage, string messageBoxCaption)
        {
            ShowHideExecutingProgressBar(false);
            EnableDisableActionButtons(true);
            btnCancel.Visible = false;
            WriteOutput(outputMessage);
            MessageBox.Show(outputMessage, messageBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);

            // A reference comparison. If the user selected another option set, or a retrieve
            // replaced it during the action, the list is not reloaded.
            if (selectedOptionSetData == _selectedOptionSet && tvOptionSets.SelectedNode != null)
            {
                LoadSelectedOptionSet(tvOptionSets.SelectedNode);
            }
        }

        /// <summary>
        /// Maps each checked level-1 node to its entry in `_allOptionSets`; parent check marks are
        /// ignored. A null parent `Tag` means a global lookup by name; otherwise the entity and
        /// attribute names must both match. `SingleOrDefault` throws when two entries match.
        /// </summary>
        private List<OptionSetData> OnlyCheckedOptionSets()
        {
            var optionSetList = new List<OptionSetData>();
            foreach (TreeNode parentNode in tvOptionSets.Nodes)
            {
                foreach (TreeNode childNode in parentNode.Nodes)
                {
                    if (childNode.Checked)
                    {
                        OptionSetData optionSet = null;
                        if (childNode.Parent.Tag == null)
                        {
                            optionSet = _allOptionSets.SingleOrDefault(c => c.IsGlobal && c.GlobalOptionSetName == childNode.Tag.ToString());
                        }
                        else
                        {
                            optionSet = _allOptionSets.SingleOrDefault(c => c.EntityName == childNode.Parent.Tag.ToString() && c.AttributeName == childNode.Tag.ToString());
                        }

                        // A checked node with no matching entry stops the whole group action
                        // instead of skipping that node.
                        if (optionSet == null)
                        {
                            throw new InvalidOperationException("Could not find OptionSet data for some of the checked items.");
                        }

                        optionSetList.Add(optionSet);
                    }
                }
            }

            return optionSetList;
        }

        private void WriteOutput(string message)
        {
            // Each entry gets a time-of-day prefix in 12-hour format without an AM/PM marker.
            txtOutput.AppendText(DateTime.Now.ToString("hh:mm:ss") + " - " + message + Environment.NewLine);
        }

        /// <summary>
        /// Each button is enabled only when the data it needs exists. Example: after a single
        /// retrieve, `_allOptionSets` is null, so calling this with `true` still leaves the three
        /// group buttons disabled.
        /// </summary>
        private void EnableDisableActionButtons(bool enable)
        {
            _isExecuting = !enable;
            btnGroupResetValues.Enabled = _allOptionSets != null ? enable : false;
            btnResetValues.Enabled = _selectedOptionSet != null ? enable : false;
            btnGroupSortWithName.Enabled = _allOptionSets != null ? enable : false;
            btnSortWithName.Enabled = _selectedOptionSet != null ? enable : false;
            btnGroupSortWithValue.Enabled = _allOptionSets != null ? enable : false;
            btnSortWithValue.Enabled = _selectedOptionSet != null ? enable : false;
        }

        /// <summary>
        /// Does nothing while an action runs, so a retrieve finishing mid-action cannot re-enable
        /// group buttons early.
        /// </summary>
        private void EnableDisableGroupActionButtons(bool enable)
        {
            if (!_isExecuting)
            {
                btnGroupResetValues.Enabled = enable;
                btnGroupSortWithValue.Enabled = enable;
                btnGroupSortWithName.Enabled = enable;
            }
        }

        /// <summary>
        /// Same guard as the group helper, for the three individual buttons.
        /// </summary>
        private void EnableDisableIndividualActionButtons(bool enable)
        {
            if (!_isExecuting)
            {
                btnResetValues.Enabled = enable;
                btnSortWithName.Enabled = enable;
                btnSortWithValue.Enabled = enable;
            }
        }

        /// <summary>
        /// The loading indicator covers retrieves only; actions use the separate executing
        /// indicator.
        /// </summary>
        private void ShowHideLoadingProgressBar(bool show)
        {
            lblLoading.Visible = show;
            progressBarLoading.Visible = show;
        }

        private void ShowHideExecutingProgressBar(bool show)
        {
            lblExecuting.Visible = show;
            progressBarExecuting.Visible = show;
        }

        /// <summary>
        /// Forwards the request to `ActionRequest.CancelOperation`. The form's own state is
        /// restored only by the sequence's later error or completion handler.
        /// </summary>
        private void btnCancel_ButtonClick(object sender, EventArgs e)
        {
            ActionRequest.CancelOperation();
        }
    }
}
