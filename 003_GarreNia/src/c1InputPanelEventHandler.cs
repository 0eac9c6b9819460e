/*
 * Hooks focus tracking, validation, button actions and link clicks onto the items of one
 * C1InputPanel. The constructor subscribes two focus handlers on each non-label item. One
 * re-evaluates error text for every text, date and numeric item; the other records the focused
 * item's name under "ActiveControlName". The public Set... methods are called per item name after
 * construction. They store keys such as "ErrorProvider", "Required", "RunPreview", "RunDts" and
 * "ClearControl" on the item and attach the TextChanged, Click or LinkClicked handler that later
 * reads those keys back, evaluating stored expressions through one shared ecParser.
 */
using System;
using C1.Win.C1InputPanel;

namespace GarreNia
{
    class c1InputPanelEventHandler
    {
        /// <summary>
        /// Assigned first in the constructor, before any handler is subscribed; every handler reads
        /// the panel's items through this field.
        /// </summary>
        C1InputPanel m_InputPanel;
        /// <summary>
        /// One parser shared by all handlers. An empty result from EvaluateExpression means "no
        /// error" for ErrorText and "stay enabled" for constraints; any non-empty result counts as
        /// an error or a disable.
        /// </summary>
        ecParser ecParser1 = new ecParser();

        public c1InputPanelEventHandler(C1InputPanel inputPanel)
        {
            m_InputPanel = inputPanel;

            // Only items present at construction time are hooked; items added to the panel later
            // get neither focus handler.
            for (int x = 0; x < m_InputPanel.Items.Count; x++)
            {
                if (m_InputPanel.Items[x] is InputLabel == true)
                {
                    continue;
                }

                // Handlers run in subscription order, so the error sweep finishes before the
                // active item's name is recorded.
                m_InputPanel.Items[x].GotFocus +=
                new System.EventHandler(this.c1InputPanelEventHandler_GotFocus);

                m_InputPanel.Items[x].GotFocus +=
                new System.EventHandler(this.c1InputPanelEventHandler_GotFocus2);
            }            
        }

        private void c1InputPanelEventHandler_GotFocus2(object sender, EventArgs e)
        {
            string ActiveControlName = string.Empty;
            // The switch compares the runtime type name exactly, so an item whose type is a
            // subclass of these matches no case and records string.Empty.
            string typeName = sender.GetType().UnderlyingSystemType.Name;

            switch (typeName.Trim())
            {
                case "InputCheckBox":
                    C1.Win.C1InputPanel.InputCheckBox checkBox = (C1.Win.C1InputPanel.InputCheckBox)sender;
                    ActiveControlName = checkBox.Name;
                    break;
                case "InputComboBox":
                    C1.Win.C1InputPanel.InputComboBox combo = (C1.Win.C1InputPanel.InputComboBox)sender;
                    ActiveControlName = combo.Name;
                    break;
                case "InputDatePicker":
                    C1.Win.C1InputPanel.InputDatePicker dtp = (C1.Win.C1InputPanel.InputDatePicker)sender;
                    ActiveControlName = dtp.Name;
                    break;
                case "InputGroupHeader":
                    C1.Win.C1InputPanel.InputGroupHeader IGH = (C1.Win.C1InputPanel.InputGroupHeader)sender;
                    ActiveControlName = IGH.Name;
                    break;
                case "InputImage":
                    C1.Win.C1InputPanel.InputImage image = (C1.Win.C1InputPanel.InputImage)sender;
                    ActiveControlName = image.Name;
                    break;
                case "InputLabel":
                    C1.Win.C1InputPanel.InputLabel lbl = (C1.Win.C1InputPanel.InputLabel)sender;
                    ActiveControlName = lbl.Name;
                    break;
                case "InputNumericBox":
                    C1.Win.C1InputPanel.InputNumericBox num = (C1.Win.C1InputPanel.InputNumericBox)sender;
                    ActiveControlName = num.Name;                    
                    break;
                case "InputRadioButton":
                    C1.Win.C1InputPanel.InputRadioButton rb = (C1.Win.C1InputPanel.InputRadioButton)sender;
                    ActiveControlName = rb.Name;
                    break;
                case "InputTextBox":
                    C1.Win.C1InputPanel.InputTextBox txt = (C1.Win.C1InputPanel.InputTextBox)sender;
                    ActiveControlName = txt.Name;                    
                    break;
            }

            // Written on every focus change, so an unmatched item type overwrites the previously
            // stored name with an empty string.
            ecExtender.ecSetHashTableValueToControlTag(m_InputPanel, "ActiveControlName", ActiveControlName);
        }

        /// <summary>
        /// If errExp is null or empty and required is false, nothing is stored and no TextChanged
        /// handler is attached. Each qualifying call adds one more subscription, so calling it
        /// twice for the same item runs the handler twice per change.
        /// </summary>
        public void SetInputComponentErrorProvider(string icName, string errExp, bool required)
        {
            bool withErrorProc = false;

            if (errExp != null && errExp.Length > 0)
            {
                m_InputPanel.Items[icName].ecSetHashTableValueToTagProperty("ErrorProvider", errExp);
                withErrorProc = true;
            }

            if (required)
            {
                m_InputPanel.Items[icName].ecSetHashTableValueToTagProperty("Required", true);
                withErrorProc = true;
            }

            if (withErrorProc)
                m_InputPanel.Items[icName].TextChanged +=
                    new System.EventHandler(inputComponent_TextChanged);
        }

        /// <summary>
        /// Sweeps all text, date and numeric items on any focus change so errors show before the
        /// user types. Only items with an "ErrorProvider" expression get fresh error text; the
        /// others keep their current error text. For example, an item flagged Required still
        /// showing "Required" keeps it even after text is entered, because the Required check runs
        /// only when the error text is empty.
        /// </summary>
        private void c1InputPanelEventHandler_GotFocus(object sender, EventArgs e)
        {
            for (int i = 0; i < m_InputPanel.Items.Count; i++)
            {
                if (m_InputPanel.Items[i] is InputTextBox == true ||
                    m_InputPanel.Items[i] is InputDatePicker == true ||
                    m_InputPanel.Items[i] is InputNumericBox == true)
                {
                    // The expression is evaluated against the panel itself, whereas the
                    // text-change and click handlers pass ecGetInputComponentTopContainer().
                    if (m_InputPanel.Items[i].ecGetHashTableValueFromTagProperty<string>("ErrorProvider") != null)
                        m_InputPanel.Items[i].ErrorText = ecParser1.EvaluateExpression(this.m_InputPanel, m_InputPanel.Items[i].ecGetHashTableValueFromTagProperty<string>("ErrorProvider"));

                    if (m_InputPanel.Items[i].ErrorText.Length == 0)
                        if (m_InputPanel.Items[i].ecGetHashTableValueFromTagProperty<bool>("Required"))
                            if (m_InputPanel.Items[i].Text.Length == 0)
                                m_InputPanel.Items[i].ErrorText = "Required";                    
                }
            }
        }

        /// <summary>
        /// Runs only for items registered through SetInputComponentErrorProvider. The changed
        /// item's error text is recomputed from its expression, and "Required" is applied when that
        /// result is empty and the item has no text.
        /// </summary>
        private void inputComponent_TextChanged(object sender, EventArgs e)
        {
            InputComponent inp = (InputComponent)sender;
            inp.ErrorText = ecParser1.EvaluateExpression(m_InputPanel.ecGetInputComponentTopContainer(), inp.ecGetHashTableValueFromTagProperty<string>("ErrorProvider"));

            if (inp.ErrorText.Length == 0)
                if (inp.ecGetHashTableValueFromTagProperty<bool>("Required"))
                    if (inp.Text.Length == 0)
                        inp.ErrorText = "Required";

            // The constraint pass covers every item, not just the changed one, so items that
            // depend on the edited value follow it. A non-empty constraint result disables the
            // item, and an empty result re-enables it.
            foreach (InputComponent ic in m_InputPanel.Items)
            {
                // Items without an "InputComponentConstraints" key keep their current Enabled
                // state.
                if (ic.ecGetHashTableValueFromTagProperty<string>("InputComponentConstraints") != null)
                    if (ecParser1.EvaluateExpression(m_InputPanel.ecGetInputComponentTopContainer(), ic.ecGetHashTableValueFromTagProperty<string>("InputComponentConstraints").ToString()).Length > 0)
                        ic.Enabled = false;
                    else
                        ic.Enabled = true;
            }
        }

        /// <summary>
        /// Each of the three actions is optional; a null or empty argument skips its key.
        /// controlNames is later split on commas. The Click handler is attached on every call, even
        /// when no action is stored, so repeated calls stack subscriptions.
        /// </summary>
        public void SetButtonClickEventHandler(string icName, string previewKey, string dtsKey, string controlNames)
        {
            if (previewKey != null && previewKey.Length > 0)
            {
                m_InputPanel.Items[icName].ecSetHashTableValueToTagProperty("RunPreview", previewKey);                
            }

            if (dtsKey != null && dtsKey.Length > 0)
            {
                m_InputPanel.Items[icName].ecSetHashTableValueToTagProperty("RunDts", dtsKey);
            }

            if (controlNames != null && controlNames.Length > 0)
                m_InputPanel.Items[icName].ecSetHashTableValueToTagProperty("ClearControl", controlNames);
             
            m_InputPanel.Items[icName].Click += new System.EventHandler(this.c1InputPanelEventHandler_ButtonClick);
        }

        /// <summary>
        /// Dispatches first on the button's name, lower-cased, so "GetGuid" and "getguid" both
        /// match. The name-based branches exclude one another, but the stored RunDts, RunPreview
        /// and ClearControl actions below run for any button. Exceptions are shown in a message box
        /// titled with this method's name rather than propagated, and the cursor is reset in
        /// finally either way.
        /// </summary>
        private void c1InputPanelEventHandler_ButtonClick(object sender, EventArgs e)
        {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            try
            {
                C1.Win.C1InputPanel.InputButton inpButton = (C1.Win.C1InputPanel.InputButton)sender;                

                if (inpButton.Name.ToLower() == "getguid")
                {
                    // Stores the result of GuidGenerator.GetGuidSeq_NumOnly(12) in the panel's
                    // "Guid" item; the "getguid2" branch instead uses GetGuid_AlphaNum_Hybrid(8).
                    inpButton.InputPanel.ecSetValue("Guid", GuidGenerator.GetGuidSeq_NumOnly(12));
                }
                else if (inpButton.Name.ToLower() == "getguid2")
                {
                    inpButton.InputPanel.ecSetValue("Guid", GuidGenerator.GetGuid_AlphaNum_Hybrid(8));
                }
                else if (inpButton.Name.ToLower() == "getlongguid")
                {
                    inpButton.InputPanel.ecSetValue("LongGuid", System.Guid.NewGuid().ToString());
                }
                else if (inpButton.Name.ToLower() == "saveguid")
                {
                    // Saving an empty field clears the setting, and the message below then reports
                    // it as cleared rather than saved.
                    Properties.Settings.Default.Guid = inpButton.InputPanel.ecGetValue("Guid");
                    Properties.Settings.Default.Save();

                    if (Properties.Settings.Default.Guid == null || Properties.Settings.Default.Guid.Length == 0)
                        System.Windows.Forms.MessageBox.Show("Guid is successfully cleared.");
                    else
                        System.Windows.Forms.MessageBox.Show("Guid is successfully saved.");
                }
                else if (inpButton.Name.ToLower() == "savelongguid")
                {
                    Properties.Settings.Default.LongGuid = inpButton.InputPanel.ecGetValue("LongGuid");
                    Properties.Settings.Default.Save();

                    if (Properties.Settings.Default.LongGuid == null || Properties.Settings.Default.LongGuid.Length == 0)
                        System.Windows.Forms.MessageBox.Show("Long Guid is successfully cleared.");
                    else
                        System.Windows.Forms.MessageBox.Show("Long Guid is successfully saved.");
                }
                else if (inpButton.Name.ToLower() == "savepropertysettings")
                {
                    // Copies each item whose name matches an existing property setting into
                    // Settings and numbers it in propMsg. For example, item A with text "x" and
                    // item B with empty text give "1. A\n2. B"; both flags become true, so the
                    // "set and clear" message is shown.
                    string propMsg = string.Empty;
                    int ridx = 0;
                    bool clearSettingExist = false;
                    bool setSettingExist = false;

                    for (int x = 0; x < m_InputPanel.Items.Count; x++)                    
                    {
                        if (ecFunction.IsPropertySettingExist(m_InputPanel.Items[x].Name))
                        {
                            if (m_InputPanel.Items[x] != null)
                            {
                                Properties.Settings.Default[m_InputPanel.Items[x].Name] = m_InputPanel.Items[x].Text;

                                if (m_InputPanel.Items[x].Text.Length > 0)
                                    setSettingExist = true;
                                else
                                    clearSettingExist = true;

                                ridx++;

                                if (propMsg.Length == 0)
                                    propMsg = ridx.ToString() + ". " + m_InputPanel.Items[x].Name;
                                else
                                    propMsg = propMsg + "\n" + ridx.ToString() + ". " + m_InputPanel.Items[x].Name;
                            }
                        }
                    }

                    if (propMsg.Length > 0)
                    {
                        // Settings are saved only when at least one item matched a property
                        // setting.
                        Properties.Settings.Default.Save();
                        if (setSettingExist && clearSettingExist)
                            System.Windows.Forms.MessageBox.Show("Property settings successfully set and clear for the following:\n" + propMsg);
                        else if (setSettingExist)
                            System.Windows.Forms.MessageBox.Show("Property settings successfully set for the following:\n" + propMsg);
                        else if (clearSettingExist)
                            System.Windows.Forms.MessageBox.Show("Property settings successfully clear for the following:\n" + propMsg);
                    }
                    else
                        System.Windows.Forms.MessageBox.Show("No property settings found to be set");
                }

                // The search starts at the button's parent. If no ancestor implements
                // IRecordViewer, the DTS and preview actions are skipped without any message.
                IRecordViewer irv = GetRecordViewer(inpButton.Parent);

                if (irv != null)
                {
                    if (inpButton.ecGetHashTableValueFromTagProperty<string>("RunDts") != null)
                    {
                        string dts = inpButton.ecGetHashTableValueFromTagProperty<string>("RunDts");
                        // The stored key is itself an expression, resolved at click time so it can
                        // depend on current field values; the DTS explorer opens before the
                        // preview.
                        dts = ecParser1.EvaluateExpression(m_InputPanel.ecGetInputComponentTopContainer(), dts);

                        irv.ShowDTSExplorer(dts);
                    }
                    
                    if (inpButton.ecGetHashTableValueFromTagProperty<string>("RunPreview") != null)
                    {
                        string rptkey = inpButton.ecGetHashTableValueFromTagProperty<string>("RunPreview");
                        rptkey = ecParser1.EvaluateExpression(m_InputPanel.ecGetInputComponentTopContainer(), rptkey);

                        irv.PrintPreview(rptkey);
                    }
                }
                
                // Runs whether or not a record viewer was found.
                if (inpButton.ecGetHashTableValueFromTagProperty<string>("ClearControl") != null)
                {
                    string[] controlNames = ecExtender.ecToStringArray(inpButton.ecGetHashTableValueFromTagProperty<string>("ClearControl"), ',', true, true);

                    for (int ctxidx = 0; ctxidx < controlNames.Length; ctxidx++)                                                                                              
                    {
                        // A name found among the panel's items has its Text blanked. Otherwise the
                        // name is searched as a Windows Forms control under the top container and
                        // passed to ecFunction.ClearValue.
                        if (m_InputPanel.Items[controlNames[ctxidx]] != null)
                            m_InputPanel.Items[controlNames[ctxidx]].Text = string.Empty;
                        else                        
                        {
                            System.Windows.Forms.Control ctx = ecFunction.FindControlRecursively(m_InputPanel.ecGetInputComponentTopContainer(), controlNames[ctxidx].ToString());
                            ecFunction.ClearValue(ctx);
                        }
                    }                    
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message
                                              , System.Reflection.MethodBase.GetCurrentMethod().Name
                                              , System.Windows.Forms.MessageBoxButtons.OK
                                              , System.Windows.Forms.MessageBoxIcon.None
                                              , System.Windows.Forms.MessageBoxDefaultButton.Button1
                                              , (System.Windows.Forms.MessageBoxOptions)0x40000);
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// Recursively follows Parent links and returns the first ancestor implementing
        /// IRecordViewer, never pct itself, or null once the chain ends. pct must be non-null
        /// because its Parent is read immediately.
        /// </summary>
        private IRecordViewer GetRecordViewer(System.Windows.Forms.Control pct)
        {
            if ((pct.Parent is IRecordViewer) == true)
                return (IRecordViewer)pct.Parent;
            else if(pct.Parent != null)
                return GetRecordViewer(pct.Parent);

            return null;
        }

        public void SetHtmlLabelClickEventHandler(string icName)
        {
            // A direct cast, so icName must name an InputHtmlLabel or this throws; each call adds
            // one more LinkClicked subscription.
            InputHtmlLabel ihlb = (InputHtmlLabel)m_InputPanel.Items[icName];
            ihlb.LinkClicked += new LinkClickedEventHandler(Html1_LinkClicked1);
        }

        private void Html1_LinkClicked1(object sender, LinkClickedEventArgs e)
        {
            // Hands the clicked link's HRef to Process.Start, which opens it with whatever handler
            // the system associates with that target.
            System.Diagnostics.Process.Start(e.HRef);
        }
                
    }
}
