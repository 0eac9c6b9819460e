/*
 * Attaches lookup behaviour to one input-panel component, chosen by a style code: a file-open
 * dialog, a folder dialog, a lookup viewer over query results, or a combo box bound directly to
 * those results. SetupLookupViewer does the wiring and stores target component names and filters
 * in the component's tag hash table; the handlers read them back when the user opens the
 * drop-down, clicks or double-clicks. Picked paths and lookup selections are copied into other
 * items of the same input panel, looked up by name. The lookup-viewer handlers rely on the viewer
 * field that SetupLookupViewer creates, so they work only after that call.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Windows.Forms;
using C1.Win.C1InputPanel;
using System.IO;

namespace GarreNia
{
    class c1InputPanelDecorator
    {
        #region Property

        /// <summary>
        /// The component all handlers attach to; its InputPanel is where target items are looked up
        /// by name.
        /// </summary>
        private InputComponent m_InputComponent;
        /// <summary>
        /// Panel ID, used only as part of the lookup viewer's key.
        /// </summary>
        private string m_InputPanelID;
        /// <summary>
        /// create one instance of lookup viewer since m_FormIDObjectNameConcatenated property name enables to enable the cache in LookupViewer
        /// </summary>
        LookupViewer lookupViewer1 = null;
        #endregion "Property"
        
        #region "Methods"

        public c1InputPanelDecorator(InputComponent inputComponent, string inputPanelID)
        {
            m_InputComponent = inputComponent;
            m_InputPanelID = inputPanelID;

        }

        public void Setup()
        {

        }

        /// <summary>
        /// lookupStyle accepts a short or long form ("O"/"OpenFileDialog",
        /// "F"/"FolderBrowseDialog", "L"/"LookupViewer"); any other value runs the query and binds
        /// it only if the component is a combo box, otherwise nothing is attached.
        /// </summary>
        public void SetupLookupViewer(string connStr, string lookupStyle,
            string selectText, string[] lookupColumns, string[] inputComponentNames, bool retrieveAllRecords, bool allowMultipleSelection, string dataFilter)
        {
            if (lookupStyle == "O" || lookupStyle == "OpenFileDialog")
            {
                if (m_InputComponent is C1.Win.C1InputPanel.InputComboBox)
                {
                    C1.Win.C1InputPanel.InputComboBox combo = (C1.Win.C1InputPanel.InputComboBox)m_InputComponent;
                    combo.DropDown += new EventHandler(OpenFileDialog_DoubleClick);
                    // The whole array of target names and the filter text are stored in the tag,
                    // and OpenFileDialog_DoubleClick reads "TargetObject" back as string[].
                    c1InputPanelExtender.ecSetHashTableValueToTagProperty(combo, "TargetObject", inputComponentNames);
                    c1InputPanelExtender.ecSetHashTableValueToTagProperty(combo, "Filter", dataFilter);

                }
                else if (m_InputComponent is C1.Win.C1InputPanel.InputButton)
                {
                    C1.Win.C1InputPanel.InputButton button = (C1.Win.C1InputPanel.InputButton)m_InputComponent;
                    button.Click += new EventHandler(OpenFileDialog_DoubleClick);
                    c1InputPanelExtender.ecSetHashTableValueToTagProperty(button, "TargetObject", inputComponentNames);
                    c1InputPanelExtender.ecSetHashTableValueToTagProperty(button, "Filter", dataFilter);

                }
            }
            else if (lookupStyle == "F" || lookupStyle == "FolderBrowseDialog")
            {
                if (m_InputComponent is C1.Win.C1InputPanel.InputComboBox)
                {
                    C1.Win.C1InputPanel.InputComboBox combo = (C1.Win.C1InputPanel.InputComboBox)m_InputComponent;
                    combo.DropDown += new EventHandler(FolderBrowseDialog_DoubleClick);
                }
                else if (m_InputComponent is C1.Win.C1InputPanel.InputButton)
                {
                    C1.Win.C1InputPanel.InputButton button = (C1.Win.C1InputPanel.InputButton)m_InputComponent;
                    button.Click += new EventHandler(FolderBrowseDialog_DoubleClick);
                    // A folder button stores only the first target name, as a plain string,
                    // matching the string read in FolderBrowseDialog_DoubleClick; a folder combo
                    // stores nothing and writes the chosen path into its own text.
                    c1InputPanelExtender.ecSetHashTableValueToTagProperty(button, "TargetObject", inputComponentNames[0]);
                }
            }
            else
            {
                DataTable dt = new DataTable();
                // retrieveAllRecords only chooses whether "1=1" or "1=0" is passed as the
                // condition argument.
                if (retrieveAllRecords)
                    dt = DataSetFactory.ExecuteQueryToDataTable(connStr, "Table1", selectText, "", "1=1", "");
                else
                    dt = DataSetFactory.ExecuteQueryToDataTable(connStr, "Table1", selectText, "", "1=0", "");
                
                //setting filter
                if (dataFilter != null && dataFilter.Length > 0)
                    dt.DefaultView.RowFilter = dataFilter;
                //setting lookupviewer or combo box
                if (lookupStyle == "L" || lookupStyle == "LookupViewer")
                {
                    // The key joins the trimmed user ID, the trimmed panel ID and the component
                    // name with hyphens, e.g. "U1-P2-txtCode"; each call with this style replaces
                    // any earlier viewer in the field.
                    lookupViewer1 = new LookupViewer(GlobalVariable.UserId.Trim() + "-" + m_InputPanelID.Trim() + "-" + m_InputComponent.Name);
                    lookupViewer1.DataSource = dt;
                    lookupViewer1.AllowMultipleSelection = allowMultipleSelection;

                    // A combo opens the viewer from its drop-down and reacts to being cleared,
                    // while any other component opens it on double-click.
                    if (m_InputComponent is C1.Win.C1InputPanel.InputComboBox)
                    {
                        C1.Win.C1InputPanel.InputComboBox combo = (C1.Win.C1InputPanel.InputComboBox)m_InputComponent;
                        combo.DropDown += new EventHandler(m_InputComponent_DoubleClick);
                        combo.TextChanged += new EventHandler(cb_TextChanged);
                    }
                    else
                        m_InputComponent.DoubleClick += new EventHandler(m_InputComponent_DoubleClick);

                    MapColumnNames(lookupColumns, inputComponentNames);

                }
                else if (m_InputComponent is C1.Win.C1InputPanel.InputComboBox)
                {
                    InputComboBox comb = (InputComboBox)m_InputComponent;
                    // The text is saved before rebinding and written back afterwards so an entered
                    // value survives; whitespace-only text becomes empty, null or empty text is
                    // not written back, and assignment errors are ignored.
                    string s = comb.Text;
                    comb.DataSource = dt.DefaultView;
                    // Binding needs at least two result columns: the first is displayed and the
                    // second is the value.
                    comb.ValueMember = dt.Columns[1].ColumnName;
                    comb.DisplayMember = dt.Columns[0].ColumnName;
                    try
                    {
                        if (s != null && s.Length > 0)
                        {
                            if (s.Trim().Length == 0)
                                comb.Text = "";
                            else
                                comb.Text = s;
                        }
                    }
                    catch { }
                }
            }
        }

        void cb_TextChanged(object sender, EventArgs e)
        {
            if (sender is C1.Win.C1InputPanel.InputComboBox)
            {
                InputComboBox cb = (InputComboBox)sender;
                // Clearing the combo text calls CopyItemSelected with false, the counterpart of
                // the true passed after a pick in the dialog.
                if (cb.Text.Length == 0)
                {
                    lookupViewer1.CopyItemSelected(m_InputComponent.InputPanel, false);
                }
            }
        }

        void m_InputComponent_DoubleClick(object sender, EventArgs e)
        {

            // ShowDialog blocks until the viewer closes, so the checks below see the user's final
            // choice.
            lookupViewer1.ShowDialog();
            if (lookupViewer1.IsItemSelected)
                lookupViewer1.CopyItemSelected(m_InputComponent.InputPanel, true);
            // The multiple-selection table is stored in the tag hash, or its key removed, so a
            // later read never sees a selection left over from an earlier opening.
            if (lookupViewer1.IsMultipleSelectionMade)
                c1InputPanelExtender.ecSetHashTableValueToTagProperty(m_InputComponent, "DataTableMultipleSelection",
                    lookupViewer1.DataTableMultipleSelection<DataTable>());
            else
                c1InputPanelExtender.ecRemoveHashKeyFromHashTable(m_InputComponent, "DataTableMultipleSelection");
        }


        private void MapColumnNames(string[] lookupColumnNames, string[] inputComponentNames)
        {
            lookupViewer1.MapColumns(lookupColumnNames, inputComponentNames);
        }

        private void OpenFileDialog_DoubleClick(object sender, EventArgs e)
        {
            // The wait cursor covers only dialog creation and reading the filter, and is restored
            // before the dialog shows.
            Cursor.Current = Cursors.WaitCursor;
            OpenFileDialog fo = new OpenFileDialog();
            InputComboBox cb = null;
            InputButton btn = null;
            if (sender is C1.Win.C1InputPanel.InputComboBox)
            {
                cb = (InputComboBox)sender;
                fo.Filter = cb.ecGetHashTableValueFromTagProperty<string>("Filter");
            }
            else if (sender is C1.Win.C1InputPanel.InputButton)
            {
                btn = (InputButton)sender;
                fo.Filter = btn.ecGetHashTableValueFromTagProperty<string>("Filter");
            }
            Cursor.Current = Cursors.Default;
            if (fo.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // A combo takes the full path as its own text and uses only a second target name,
                // which receives the folder, e.g. "data\\a.csv" gives "data"; a button puts the
                // full path in the first target and the folder in the second, if any.
                if (sender is C1.Win.C1InputPanel.InputComboBox)
                {
                    cb.Text = fo.FileName;
                    string[] tgComponentNames = cb.ecGetHashTableValueFromTagProperty<string[]>("TargetObject");
                    if (tgComponentNames != null && tgComponentNames.Length > 0)
                    {
                        if (tgComponentNames.Length > 1)
                            m_InputComponent.InputPanel.Items[tgComponentNames[1]].Text = Path.GetDirectoryName(fo.FileName);
                    }
                }
                else if (sender is C1.Win.C1InputPanel.InputButton)
                {
                    btn = (InputButton)sender;
                    string[] tgComponentNames = btn.ecGetHashTableValueFromTagProperty<string[]>("TargetObject");
                    if (tgComponentNames != null && tgComponentNames.Length > 0)
                    {
                        m_InputComponent.InputPanel.Items[tgComponentNames[0]].Text = fo.FileName;
                        if (tgComponentNames.Length > 1)
                            m_InputComponent.InputPanel.Items[tgComponentNames[1]].Text = Path.GetDirectoryName(fo.FileName);
                    }
                }

            }
            // The dialog is disposed whether or not a file was chosen.
            fo.Dispose();
        }

        private void FolderBrowseDialog_DoubleClick(object sender, EventArgs e)
        {
            FolderBrowserDialog fo = new FolderBrowserDialog();
            if (fo.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                if (sender is C1.Win.C1InputPanel.InputComboBox)
                {
                    InputComboBox cb = (InputComboBox)sender;
                    cb.Text = fo.SelectedPath;
                }
                else if (sender is C1.Win.C1InputPanel.InputButton)
                {
                    InputButton btn = (InputButton)sender;
                    // Reads the single string stored by SetupLookupViewer for folder buttons.
                    string tgComponentName = btn.ecGetHashTableValueFromTagProperty<string>("TargetObject");
                    m_InputComponent.InputPanel.Items[tgComponentName].Text = fo.SelectedPath;
                }

            }
            fo.Dispose();
        }
        #endregion "Methods"
    }
}
