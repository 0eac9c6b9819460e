/*
 * Hosts record viewers in one maximized form, either as tabs in a page collection docked in the
 * lower panel of a split container or as separate MDI-child, dialog or top-most windows.
 * AddNewRecordViewer builds a key from the table GUID ("T" prefix) or the group ID ("G" prefix)
 * and creates a viewer only when no open tab or MDI sibling already carries that key. Tabs use the
 * key as their tooltip, and the page collection maps each key to its viewer form. The toolbar
 * methods find the current tab's viewer through that mapping and forward the call to it. Building
 * a key also writes it to GlobalVariable.DBLinkKey, which later steps read back as the tab key and
 * Tag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace GarreNia
{
    /// <summary>
    /// Implements IMDIParentButton so the MDI parent can drive toolbar actions, and each action
    /// forwards to the viewer on the selected tab.
    /// </summary>
    public class T10MainContainer : Form, IMDIParentButton // property for MDI Parent Form buttons
    {
        /// <summary>
        /// Backing field for the single instance handed out by Instance().
        /// </summary>
        private static T10MainContainer aForm = null;

        /// <summary>
        /// Holds the Cancel flag from the most recent sub-form FormClosing event, so true means
        /// that sub-form refused to close; PageClosing reads it right after calling Close on the
        /// viewer.
        /// </summary>
        private bool IsFormClosed = false;
        private TabPages.PageCollection pageCollection1 = new TabPages.PageCollection();
        /// <summary>
        /// -1 means new tabs are appended; ResetCurrentPageRecordViewer sets it to the current
        /// tab's index so the replacement viewer lands in the same slot, then sets it back to -1.
        /// </summary>
        private int tabPageInsertAt = -1;
        /// <summary>
        /// Set while the container itself is closing so that PageClosing does not call this.Close()
        /// again when the last tab goes; reset to false if that close ends up cancelled.
        /// </summary>
        private bool closedByMainForm = false;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.ErrorProvider errorProvider1;

        /// <summary>
        /// Creates a new form when none exists or the previous one was disposed, so a closed
        /// container is rebuilt on the next call; a minimized form is restored to maximized before
        /// it is returned.
        /// </summary>
        public static T10MainContainer Instance()
        {
            if (aForm == null || aForm.IsDisposed)
            {
                aForm = new T10MainContainer();
            }
            if (aForm.WindowState == FormWindowState.Minimized)
                aForm.WindowState = FormWindowState.Maximized;
            return aForm;
        }

        /// <summary>
        /// The constructor is private, so Instance() is the only way to get the form;
        /// InitializeComponent must run first because Setup adds the page collection to
        /// splitContainer1.Panel2, which it creates.
        /// </summary>
        private T10MainContainer()
        {
            InitializeComponent();
            this.Setup();
        }

        /// <summary>
        /// Panel1 is collapsed in InitializeComponent, so the page collection in Panel2 fills the
        /// whole form; the report-file and number-format tables are loaded once per form instance
        /// here.
        /// </summary>
        private void Setup()
        {
            this.WindowState = FormWindowState.Maximized;

            //Set up PageCollection1 
            this.pageCollection1.Name = "pageCollection1";
            this.pageCollection1.Dock = DockStyle.Fill;
            this.pageCollection1.PageClosing += new TabPages.PageCollection.PageClosingEventHandler(pageCollection1_PageClosing);
            this.pageCollection1.CurrentPageChanged += new TabPages.PageCollection.CurrentPageChangedEventHandler(pageCollection1_CurrentPageChanged);
            this.splitContainer1.Panel2.Controls.Add(this.pageCollection1);

            this.SetReportFilesDataTable();
        }

        /// <summary>
        /// Focuses the first child control of the newly selected page; any exception, for instance
        /// from Controls[0] on a control without children, is swallowed so a tab switch never
        /// fails.
        /// </summary>
        private void pageCollection1_CurrentPageChanged(TabPages.TabPage currentPage, TabPages.TabPage previousPage)
        {
            try
            {
                currentPage.Control.Controls[0].Focus();
            }
            catch
            {
            }
        }

        /// <summary>
        /// A Form can only sit inside a tab once its border is removed and TopLevel is false. Its
        /// FormClosing is hooked so a close veto is recorded in IsFormClosed, and an IRecordViewer
        /// also gets its new-viewer button wired so it can open further viewers into this
        /// container. The toolTip becomes the page key that FindRecordViewer and the toolbar
        /// lookups match.
        /// </summary>
        private void AddNewPage(string pageCaption, Control controlObject, string toolTip, bool readOnly = false, bool topLevel = false)
        {
            if (controlObject is Form)
            {
                Form subFormObj = (Form)controlObject;
                subFormObj.FormBorderStyle = FormBorderStyle.None;
                subFormObj.TopLevel = false;

                subFormObj.FormClosing +=
                    new System.Windows.Forms.FormClosingEventHandler(this.SubForm_Closing);

                if (controlObject is IRecordViewer)
                {
                    IRecordViewer IRV = (IRecordViewer)controlObject;
                    IRV.NewRecordViewerButtonClick += new NewRecordViewerEventHanlder(IRecordViewer1_NewRecordViewerButtonClick);
                }
            }

            // Only the visible caption changes; the key in toolTip stays the same, so a read-only
            // tab still matches its key.
            if (readOnly)
                pageCaption += " [Read Only]";

            // An index from 0 up inserts in place; -1 appends at the end.
            if (tabPageInsertAt >= 0)
            {
                // The new page is selected right after it is inserted, so CurrentPageChanged moves
                // focus into it.
                this.pageCollection1.Insert(tabPageInsertAt, new TabPages.TabPage(pageCaption, controlObject, toolTip));
                this.pageCollection1.CurrentPage = this.pageCollection1[tabPageInsertAt];
            }
            else
            {
                this.pageCollection1.Add(new TabPages.TabPage(pageCaption, controlObject, toolTip));
                // An appended page is the last one, so index Count - 1 selects it.
                this.pageCollection1.CurrentPage = pageCollection1[pageCollection1.Count - 1];
            }

            // Clears the MDI parent's progress bar that ShowNewRecordViewerInTabControl advances
            // while building the viewer.
            MDIParent1 mdiInstance = MDIParent1.Instance();

            mdiInstance.ClearProgessBar();
        }

        /// <summary>
        /// Viewers opened from inside another viewer always pass IsCentralMenu as false, so they
        /// never replace the favourite menu table.
        /// </summary>
        private void IRecordViewer1_NewRecordViewerButtonClick(string tableGUID, string groupID, string viewerTemplate,
            string viewerTemplateAssemblyName, string viewerTemplateID, string description,
            bool RetrieveAllRecords, bool viewerInTabControl, bool readOnly = false, bool showDialog = false, bool topMost = false)
        {
            this.AddNewRecordViewer(tableGUID, groupID, viewerTemplate, viewerTemplateAssemblyName, viewerTemplateID, description,
                RetrieveAllRecords, viewerInTabControl, readOnly, showDialog, topMost, false);
        }

        /// <summary>
        /// Closing a tab closes the viewer stored under its key. FormClosing fires during Close, so
        /// IsFormClosed already holds that viewer's veto and the tab close is cancelled if it
        /// refused. When no viewer is stored under the key, cancel keeps the value it came in with.
        /// </summary>
        private void pageCollection1_PageClosing(TabPages.TabPage page, ref bool cancel)
        {
            Form recViewerAsForm =
                pageCollection1.ecGetHashTableValueFromControlTag<Form>(page.ToolTip);

            if (recViewerAsForm != null)
            {
                recViewerAsForm.Close();
                if (IsFormClosed)
                    cancel = true;
                else
                    cancel = false;
            }
            // When the page being closed is the only one, the container closes too, except while
            // GarreNia_FormClosing is already closing it.
            if (pageCollection1.Count == 1 && !cancel && !closedByMainForm)
            {
                this.Close();
            }
        }

        /// <summary>
        /// Copies the sub-form's Cancel flag; this runs inside recViewerAsForm.Close() in
        /// PageClosing.
        /// </summary>
        private void SubForm_Closing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            IsFormClosed = e.Cancel;
        }

        /// <summary>
        /// Example: tableGUID " ab " gives key "Tab", and a null or blank tableGUID with groupID
        /// "7" gives "G7"; groupID must be non-null in that case because Trim is called on it. An
        /// existing viewer with the key is brought forward and nothing new is built. A tab is used
        /// only when viewerInTabControl is true and neither showDialog nor topMost is set.
        /// </summary>
        public void AddNewRecordViewer(string tableGUID, string groupID, string viewerTemplate,
            string viewerTemplateAssemblyName, string viewerTemplateID, string description,
            bool RetrieveAllRecords, bool viewerInTabControl, bool readOnly = false,
            bool showDialog = false, bool topMost = false, bool IsCentralMenu = false)
        {
            if (!FindRecordViewer(GetDBLinkKey(groupID, tableGUID)))  // do not proceed if record view already exists
            {
                if (viewerInTabControl && showDialog == false && topMost == false)
                    this.ShowNewRecordViewerInTabControl(tableGUID, groupID, viewerTemplate, viewerTemplateAssemblyName, viewerTemplateID, description, RetrieveAllRecords, readOnly, showDialog, topMost, IsCentralMenu);
                else
                    this.ShowNewRecordViewerInSeparateWindow(tableGUID, groupID, viewerTemplate, viewerTemplateAssemblyName, viewerTemplateID, description, RetrieveAllRecords, readOnly, showDialog, topMost, IsCentralMenu);
            }
        }

        /// <summary>
        /// Searches tabs first and selects the first tab whose tooltip equals the key. Otherwise it
        /// scans the MDI children of this form's MdiParent for RecordViewers whose Tag equals the
        /// key, and restores and activates every match. Without an MdiParent the scan throws, the
        /// catch swallows it, and the result is false.
        /// </summary>
        private bool FindRecordViewer(string viewerKey)
        {
            bool bFound = false;
            for (int i = 0; i < this.pageCollection1.Count; i++)
            {
                if (this.pageCollection1[i].ToolTip == viewerKey)
                {
                    this.pageCollection1.CurrentPage = this.pageCollection1[i];
                    bFound = true;
                    break;
                }
            }
            if (bFound)
                return bFound;
            else
            {
                try
                {
                    foreach (Form childForm in MdiParent.MdiChildren)
                    {
                        if (childForm is RecordViewer)
                        {
                            if (childForm.Tag != null && childForm.Tag.ToString() == viewerKey)
                            {
                                childForm.WindowState = FormWindowState.Normal;
                                childForm.Activate();
                                bFound = true;
                            }
                        }
                    }
                }
                catch
                {
                    // Canot find existing Record Viewer
                }
                return bFound;
            }
        }

        /// <summary>
        /// Only a window that is neither a dialog nor top-most becomes an MDI child of this form's
        /// MDI parent; modal and top-most viewers stay unparented.
        /// </summary>
        private void ShowNewRecordViewerInSeparateWindow(string tableGUID, string groupID, string viewerTemplate, string viewerTemplateAssemblyName, string viewerTemplateID, string description, bool RetrieveAllRecords, bool readOnly = false, bool showDialog = false, bool topMost = false, bool IsCentralMenu = false)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                RecordViewer pw = new RecordViewer();
                if (!showDialog && !topMost)
                    pw.MdiParent = this.MdiParent;

                if (tableGUID != null && tableGUID.Length > 0)
                    GlobalVariable.DBLinkKey = "T" + tableGUID.Trim();
                else
                    GlobalVariable.DBLinkKey = "G" + groupID.Trim();
                // Example: description "Orders " with key "T12" gives the title "Orders [T12]".
                description = description.Trim() + " [" + GlobalVariable.DBLinkKey + "]";
                pw.Text = description;

                if (viewerTemplate != null && viewerTemplate.Length > 0)
                {
                    // Assembly.CreateInstance returns null when the type name is not found, so an
                    // unknown template name leaves pw.Template null instead of throwing here.
                    Assembly assTemplateAssembly = ecFunction.GetAssembly(viewerTemplateAssemblyName);
                    // "this" means the template type lives in the GarreNia namespace. Any other
                    // assembly name needs a fully qualified type name in viewerTemplate.
                    if (viewerTemplateAssemblyName == "this")
                        pw.Template = (System.Windows.Forms.Form)assTemplateAssembly.CreateInstance("GarreNia." + viewerTemplate);
                    else
                        pw.Template = (System.Windows.Forms.Form)assTemplateAssembly.CreateInstance(viewerTemplate);
                }

                // Must use this code below
                // Do not remove
                RecordViewerAdapter RecViewerAdapter = new RecordViewerAdapter(pw, viewerTemplateID, groupID, tableGUID, RetrieveAllRecords);
                // The favourite menu table is rebuilt from this viewer's datasource after the
                // adapter is constructed.
                if (IsCentralMenu)
                    this.SetCentralMenuAndFavouriteDataTable(pw);

                // FindRecordViewer matches MDI children by this Tag, which stops a second window
                // from opening for the same key.
                pw.Tag = GetDBLinkKey(groupID, tableGUID);

                // Dialog and top-most viewers get a fixed 750 by 500 size, centred, with command
                // buttons shown; ShowDialog blocks until the viewer closes.
                if (showDialog | topMost)
                {
                    pw.StartPosition = FormStartPosition.CenterScreen;
                    pw.Width = 750;
                    pw.Height = 500;
                    pw.showCommandButton();
                    pw.TopMost = topMost;

                    if (showDialog)
                        pw.ShowDialog();
                    else
                    {
                        pw.Show();
                        pw.Activate();
                    }
                }
                else
                {
                    pw.Show();
                    pw.Activate();
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show("Exeption caught. " + ex.Message,
                System.Reflection.MethodInfo.GetCurrentMethod().Name,
                MessageBoxButtons.OK,
                MessageBoxIcon.None,
                MessageBoxDefaultButton.Button1,
                (MessageBoxOptions)0x40000); //0x40000 top most
            }
            finally
            {
                // Runs after ShowDialog returns or after an exception, so the wait cursor never
                // stays.
                Cursor.Current = Cursors.Default;
            }
        }
        /// <summary>
        /// Repeats the tab search so a tab with this key is only selected, not rebuilt. It then
        /// builds the viewer, template and adapter, embeds the viewer as a page, and maps the key
        /// to it for later lookups. AddNewRecordViewer passes showDialog into topLevelControl, and
        /// on this path showDialog is false.
        /// </summary>
        private void ShowNewRecordViewerInTabControl(string tableGUID, string groupID, string viewerTemplate, string viewerTemplateAssemblyName, string viewerTemplateID, string description, bool RetrieveAllRecords, bool readOnly = false, bool topLevelControl = false, bool topMost = false, bool IsCentralMenu = false)
        {
            RecordViewer pw;
            bool found = false;
            MDIParent1 mdiInstance = MDIParent1.Instance();

            for (int i = 0; i < this.pageCollection1.Count; i++)
            {
                if (this.pageCollection1[i].ToolTip == GetDBLinkKey(groupID, tableGUID))
                {
                    this.pageCollection1.CurrentPage = this.pageCollection1[i];
                    found = true;
                    break;
                }
            }
            if (!found)
            {
                try
                {
                    Cursor.Current = Cursors.WaitCursor;
                    // create new tab
                    pw = new RecordViewer();
                    pw.Text = description;

                    if (viewerTemplate != null && viewerTemplate.Length > 0)
                    {
                        Assembly assTemplateAssembly = ecFunction.GetAssembly(viewerTemplateAssemblyName);
                        // In a tab, the central-menu template is replaced by "ViewerTemplateRR";
                        // the separate-window path keeps the name it was given.
                        if (viewerTemplate != null && viewerTemplate == "ViewerTemplateCentralMenu")
                            viewerTemplate = "ViewerTemplateRR";

                        if (viewerTemplateAssemblyName == "this")
                            pw.Template = (System.Windows.Forms.Form)assTemplateAssembly.CreateInstance("GarreNia." + viewerTemplate);
                        else
                            pw.Template = (System.Windows.Forms.Form)assTemplateAssembly.CreateInstance(viewerTemplate);
                    }

                    // With a table GUID, the key is rebuilt here so the global holds it for the
                    // Tag, the page key and the hash entry below.
                    if (tableGUID != null && tableGUID.Trim().Length > 0)
                        GlobalVariable.DBLinkKey = GetDBLinkKey(groupID, tableGUID);
                    RecordViewerAdapter RecViewerAdapter = new RecordViewerAdapter(pw, viewerTemplateID, groupID, tableGUID, RetrieveAllRecords);

                    // Returning here still runs the finally block, so the cursor and progress bar
                    // are reset and no tab is added.
                    if (!RecViewerAdapter.ContinueProcessing) return;

                    pw.Tag = GlobalVariable.DBLinkKey;
                    description = description.Trim();
                    // The progress bar is driven through 85, 92, 98 and 99 of 100 while the page
                    // is set up; the finally block clears it.
                    mdiInstance.UpdateProgessBar(85, 100, "Setting record viewer..");

                    Cursor.Current = Cursors.WaitCursor;
                    mdiInstance.UpdateProgessBar(92, 100, "Setting record viewer..");
                    this.AddNewPage(description.Trim(), pw, GlobalVariable.DBLinkKey, readOnly, topLevelControl);
                    mdiInstance.UpdateProgessBar(98, 100, "Setting record viewer..");
                    // PageClosing and every toolbar method find this viewer through this
                    // key-to-form mapping, so it must use the same key as the page tooltip.
                    this.pageCollection1.ecSetHashTableValueToControlTag(GlobalVariable.DBLinkKey, pw);  // Data used for add new.

                    if (IsCentralMenu)
                        this.SetCentralMenuAndFavouriteDataTable(pw);

                    mdiInstance.UpdateProgessBar(99, 100, "Setting record viewer..");

                    // Because AddNewPage set TopLevel to false, Show makes the viewer visible
                    // inside its tab and not as its own window.
                    pw.Show();
                }
                catch (System.Exception ex)
                {
                    // GlobalVariable.ErrorMessageOnAccessPermission is appended because a failure
                    // while building the viewer is reported as a possible access problem.
                    MessageBox.Show("Exeption caught. " + ex.Message + GlobalVariable.ErrorMessageOnAccessPermission,
                    System.Reflection.MethodInfo.GetCurrentMethod().Name,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.None,
                    MessageBoxDefaultButton.Button1,
                    (MessageBoxOptions)0x40000); //0x40000 top most
                }
                finally
                {
                    Cursor.Current = Cursors.Default;
                    mdiInstance.ClearProgessBar();
                }
            }
        }

        /// <summary>
        /// Prefers a copy of the viewer's "Likes" table, then "Favourites"; if neither exists or
        /// the copy has no rows, it queries the favourite menu instead. Copy gives the global its
        /// own rows, so later edits to the viewer's dataset do not reach it.
        /// </summary>
        private void SetCentralMenuAndFavouriteDataTable(IRecordViewer Viewer1)
        {
            DataTable CMdt = new DataTable();
            if (Viewer1.Datasource.ecGetTableIndex("Likes") >= 0)
                CMdt = Viewer1.Datasource.Tables["Likes"].Copy();
            else if (Viewer1.Datasource.ecGetTableIndex("Favourites") >= 0)
                CMdt = Viewer1.Datasource.Tables["Favourites"].Copy();

            if (CMdt.Rows.Count == 0)
                CMdt = DataSetFactory.ExecuteQuery<DataTable>(ecFunction.GetSelectTextFaveMenu());

            GlobalVariable.FavouriteMenuDataTable = CMdt;
        }
        private void GarreNia_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Every toolbar method reads CurrentPage.ToolTip without a null check, so it needs a
        /// selected tab; the null check only skips the call when the lookup yields no viewer.
        /// </summary>
        public void ShowHelpExplorer() // property for MDI Parent Form buttons
        {
            IMDIParentButton recordviewer =
                pageCollection1.ecGetHashTableValueFromControlTag<RecordViewer>(pageCollection1.CurrentPage.ToolTip);

            if (recordviewer != null)
                recordviewer.ShowHelpExplorer();

        }

        /// <summary>
        /// Forwards to the current tab's viewer in the same way as ShowHelpExplorer.
        /// </summary>
        public void ShowDTSExplorer() // property for MDI Parent Form buttons
        {
            IMDIParentButton recordviewer =
                pageCollection1.ecGetHashTableValueFromControlTag<RecordViewer>(pageCollection1.CurrentPage.ToolTip);

            if (recordviewer != null)
                recordviewer.ShowDTSExplorer();

        }

        /// <summary>
        /// Print preview covers only the viewer on the selected tab.
        /// </summary>
        public void PrintPreview() // property for MDI Parent Form buttons
        {
            IMDIParentButton recordviewer =
                pageCollection1.ecGetHashTableValueFromControlTag<RecordViewer>(pageCollection1.CurrentPage.ToolTip);

            if (recordviewer != null)
                recordviewer.PrintPreview();
        }
        public void ShowPrintMenuExplorer()
        {
            IMDIParentButton recordviewer =
                pageCollection1.ecGetHashTableValueFromControlTag<RecordViewer>(pageCollection1.CurrentPage.ToolTip);

            if (recordviewer != null)
                recordviewer.ShowPrintMenuExplorer();
        }
        public void ShowDTSMenuExplorer()
        {
            IMDIParentButton recordviewer =
                pageCollection1.ecGetHashTableValueFromControlTag<RecordViewer>(pageCollection1.CurrentPage.ToolTip);

            if (recordviewer != null)
                recordviewer.ShowDTSMenuExplorer();
        }
        public void ShowCommandLineMenuExplorer()
        {
            IMDIParentButton recordviewer =
                pageCollection1.ecGetHashTableValueFromControlTag<RecordViewer>(pageCollection1.CurrentPage.ToolTip);

            if (recordviewer != null)
                recordviewer.ShowCommandLineMenuExplorer();
        }

        /// <summary>
        /// Fetch runs on the viewer mapped to the selected tab's key, not on every open tab.
        /// </summary>
        public void Fetch() // property for MDI Parent Form buttons
        {
            IMDIParentButton recordviewer =
                pageCollection1.ecGetHashTableValueFromControlTag<RecordViewer>(pageCollection1.CurrentPage.ToolTip);

            if (recordviewer != null)
                recordviewer.Fetch();
        }

        public void RefreshDatasource() // property for MDI Parent Form buttons
        {
            IMDIParentButton recordviewer =
                pageCollection1.ecGetHashTableValueFromControlTag<RecordViewer>(pageCollection1.CurrentPage.ToolTip);

            if (recordviewer != null)
                recordviewer.RefreshDatasource();
        }
        /// <summary>
        /// Save reaches only the selected tab's viewer; other open tabs keep unsaved edits.
        /// </summary>
        public void Save() // property for MDI Parent Form buttons
        {
            IMDIParentButton recordviewer =
                pageCollection1.ecGetHashTableValueFromControlTag<RecordViewer>(pageCollection1.CurrentPage.ToolTip);

            if (recordviewer != null)
                recordviewer.Save();
        }

        public void ShowPicture() // property for MDI Parent Form buttons
        {
            IMDIParentButton recordviewer =
                pageCollection1.ecGetHashTableValueFromControlTag<RecordViewer>(pageCollection1.CurrentPage.ToolTip);

            if (recordviewer != null)
                recordviewer.ShowPicture();
        }

        /// <summary>
        /// With several tabs the user is asked, and only Yes closes them; No or Cancel stops the
        /// form from closing. With one tab, that tab is closed, the form is taken out of its MDI
        /// parent and Close is called again. If any tab is still open afterwards, for instance
        /// because a viewer vetoed its close, the form stays open and closedByMainForm is reset so
        /// closing the last tab later closes the container again.
        /// </summary>
        private void GarreNia_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Set first so that PageClosing, fired by the page closes below, does not start a
            // second close of this form.
            closedByMainForm = true;
            if (this.pageCollection1.Count > 0)
            {
                if (this.pageCollection1.Count > 1)
                {
                    if (MessageBox.Show("Close all open files inside the GarreNia.", "GarreNia Closing Notification", MessageBoxButtons.YesNoCancel, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, (MessageBoxOptions)0x40000) == DialogResult.Yes)
                    {
                        if (pageCollection1.Count > 1)
                        {
                            // Closes from the last index down, so removing a page never shifts the
                            // indices still to be visited; a failing close is skipped and caught
                            // by the check at the end.
                            for (int i = pageCollection1.Count - 1; i >= 0; i--)
                            {
                                try
                                {
                                    pageCollection1[i].Close();
                                }
                                catch
                                {
                                    // Only one tab.
                                }
                            }
                        }
                    }
                    else
                        e.Cancel = true;
                }
                else
                {
                    this.pageCollection1[0].Close();
                    Form frm = sender as Form;
                    frm.MdiParent = null;
                    frm.Close();
                }

                if (this.pageCollection1.Count > 0)
                {
                    e.Cancel = true;
                    closedByMainForm = false;
                }
            }
        }

        public void ShowImportExportExplorer() // property for MDI Parent Form buttons
        {
            IMDIParentButton recordviewer =
                pageCollection1.ecGetHashTableValueFromControlTag<RecordViewer>(pageCollection1.CurrentPage.ToolTip);

            if (recordviewer != null)
                recordviewer.ShowImportExportExplorer();
        }

        public void RunBIReSubmission() // property for MDI Parent Form buttons
        {
            IMDIParentButton recordviewer =
                pageCollection1.ecGetHashTableValueFromControlTag<RecordViewer>(pageCollection1.CurrentPage.ToolTip);

            if (recordviewer != null)
                recordviewer.RunBIReSubmission();
        }

        public void ExportGridsToExcel() // property for MDI Parent Form buttons
        // Exports all grids in the current tab to Excel. If only one needed, use ToolStrip Menu item on the grid
        {
            IMDIParentButton recordviewer =
                pageCollection1.ecGetHashTableValueFromControlTag<RecordViewer>(pageCollection1.CurrentPage.ToolTip);

            if (recordviewer != null)
                recordviewer.ExportGridsToExcel();
        }

        /// <summary>
        /// The scope defaults to "Cell" and is passed to the viewer unchanged.
        /// </summary>
        public void CancelUpdate(string scope = "Cell") // property for MDI Parent Form buttons
        {
            IMDIParentButton recordviewer =
                pageCollection1.ecGetHashTableValueFromControlTag<RecordViewer>(pageCollection1.CurrentPage.ToolTip);

            if (recordviewer != null)
                recordviewer.CancelUpdate(scope);
        }

        public void CancelSort() // property for MDI Parent Form buttons
        {
            IMDIParentButton recordviewer =
                pageCollection1.ecGetHashTableValueFromControlTag<RecordViewer>(pageCollection1.CurrentPage.ToolTip);

            if (recordviewer != null)
                recordviewer.CancelSort();
        }

        public void CancelFilter() // property for MDI Parent Form buttons
        {
            IMDIParentButton recordviewer =
                pageCollection1.ecGetHashTableValueFromControlTag<RecordViewer>(pageCollection1.CurrentPage.ToolTip);

            if (recordviewer != null)
                recordviewer.CancelFilter();
        }

        /// <summary>
        /// Returns the viewer on the selected tab, or null when no viewer is mapped to its key;
        /// both branches give the same result as returning the lookup directly.
        /// </summary>
        public RecordViewer GetActiveRecordViewer() // property for MDI Parent Form buttons
        {
            RecordViewer recordviewer =
                pageCollection1.ecGetHashTableValueFromControlTag<RecordViewer>(pageCollection1.CurrentPage.ToolTip);

            if (recordviewer != null)
                return recordviewer;
            else
                return null;
        }
        /// <summary>
        /// The zoomType string is passed through unchanged; only the viewer interprets it.
        /// </summary>
        public void ZoomGrid(string zoomType) // property for MDI Parent Form buttons
        {
            IMDIParentButton recordviewer =
                pageCollection1.ecGetHashTableValueFromControlTag<RecordViewer>(pageCollection1.CurrentPage.ToolTip);

            if (recordviewer != null)
                recordviewer.ZoomGrid(zoomType);
        }
        public void SetDatasetMenu() // property for MDI Parent Form buttons
        {
        }

        /// <summary>
        /// Loads the report-files table and the active number formats into globals; errors are
        /// shown but not rethrown, so the container still opens.
        /// </summary>
        private void SetReportFilesDataTable()
        {
            try
            {
                ecFunctionStatic.SetGlobalVarialeReportFilesDataTable();

                // ISNULL(Status,'A') counts rows without a status as active, and SeqNo sets the
                // order of the list.
                string strSQL = "SELECT NumberFormatEnum FROM ec_ColumnNumberFormatEnum WHERE ISNULL(Status,'A') = 'A' ORDER BY SeqNo";
                GlobalVariable.NumberFormatEnum = DataSetFactory.ExecuteQueryToDataTable(GlobalVariable.AppConnString, strSQL);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Setting data tables for ReportFiles and NumberFormatEnum resulted to error. " + ex.Message);
            }
        }

        public void ToolStripParentButtonClick(string buttonName)
        {
            IMDIParentButton recordviewer =
                pageCollection1.ecGetHashTableValueFromControlTag<RecordViewer>(pageCollection1.CurrentPage.ToolTip);

            if (recordviewer != null)
                recordviewer.ToolStripParentButtonClick(buttonName);
        }

        /// <summary>
        /// Rebuilds the viewer on the current tab in the same position. The key comes from the
        /// global, not from the page. The old tooltip is changed to "__delete" so a key search over
        /// tab tooltips no longer matches the old page. Example: at index 2, the new page is
        /// inserted at 2, the old one moves to 3, and Remove by reference still deletes it. If the
        /// lookup yields no viewer, Close throws, the message is shown, and the old page is still
        /// removed.
        /// </summary>
        public void ResetCurrentPageRecordViewer()
        {
            string thisDBLinkKey = GlobalVariable.DBLinkKey;
            tabPageInsertAt = pageCollection1.IndexOf(pageCollection1.CurrentPage);
            TabPages.TabPage removedCurrentPage = pageCollection1.CurrentPage;
            try
            {
                RecordViewer recordviewer =
                        pageCollection1.ecGetHashTableValueFromControlTag<RecordViewer>(pageCollection1.CurrentPage.ToolTip);

                recordviewer.Close();
                pageCollection1.CurrentPage.ToolTip = "__delete";
                ecFunction.OpenDBLink(recordviewer, thisDBLinkKey, false, false);
            }
            catch (Exception ex)
            {
                ecFunction.MessageBoxOnTop(ex.Message, "Reset Current Page");
                // Record Viewer was not opened.
            }
            finally
            {
                this.tabPageInsertAt = -1;
                this.pageCollection1.Remove(removedCurrentPage);
            }
        }

        /// <summary>
        /// Example: tableGUID " 5A " gives "T5A"; null or blank with groupID " 9" gives "G9". Every
        /// call overwrites GlobalVariable.DBLinkKey, even when it is only used to search.
        /// </summary>
        private string GetDBLinkKey(string groupID, string tableGUID)
        {
            if (tableGUID != null && tableGUID.Trim().Length > 0)
                GlobalVariable.DBLinkKey = "T" + tableGUID.Trim();
            else
                GlobalVariable.DBLinkKey = "G" + groupID.Trim();

            return GlobalVariable.DBLinkKey;
        }

        /// <summary>
        /// The direction string goes to the viewer as is; this form does not check it.
        /// </summary>
        public void SelectGridCells(string directionEnum) // property for MDI Parent Form buttons
        {
            IMDIParentButton recordviewer =
                pageCollection1.ecGetHashTableValueFromControlTag<RecordViewer>(pageCollection1.CurrentPage.ToolTip);

            if (recordviewer != null)
                recordviewer.SelectGridCells(directionEnum);
        }

        public void ShowRelationsExplorer() // property for MDI Parent Form buttons
        {
            IMDIParentButton recordviewer =
                pageCollection1.ecGetHashTableValueFromControlTag<RecordViewer>(pageCollection1.CurrentPage.ToolTip);

            if (recordviewer != null)
                recordviewer.ShowRelationsExplorer();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Panel1 starts collapsed, so Panel2 takes the whole client area; the closing and load
        /// handlers are wired here, so GarreNia_FormClosing runs on every close of this form.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer1.Panel1Collapsed = true;
            this.splitContainer1.Size = new System.Drawing.Size(923, 518);
            this.splitContainer1.SplitterDistance = 81;
            this.splitContainer1.TabIndex = 61;
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // T10MainContainer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(923, 518);
            this.Controls.Add(this.splitContainer1);
            this.Name = "T10MainContainer";
            this.Text = "GarreNia";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.GarreNia_FormClosing);
            this.Load += new System.EventHandler(this.GarreNia_Load);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
