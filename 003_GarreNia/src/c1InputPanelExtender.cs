/*
 * Extension methods that build and read a C1InputPanel from string descriptions.
 * ecAddInputComponent creates the component named by a type string, optionally preceded by a
 * label, and hands it to ecSetPropertyValue, which parses break, enabled and text strings onto it.
 * Values are read back by component name, either raw through ecGetValue or through
 * ecGetEvaluatedValue, which applies a named function and converts the result to the caller's
 * type. Extra per-component data lives in a Hashtable kept in the Tag property, and the evaluation
 * step reads multiple selections from it.
 */
using C1.Win.C1InputPanel;
using GarreNia;
using System;
using System.Windows.Forms;
using System.Collections;
using System.Data;
using System.Linq;

namespace GarreNia
{

    public static class c1InputPanelExtender
    {


        /// <summary>
        /// Takes column,row or group
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static BreakType ecToC1BreakType(this string str)
        {
            // Matching trims and ignores case, so " Group " gives BreakType.Group. Any other text,
            // including an empty string, stays BreakType.None, and a null string throws at Trim.
            BreakType result = BreakType.None;
            if (str.Trim().ToLower() == "column")
                result = BreakType.Column;
            else if (str.Trim().ToLower() == "group")
                result = BreakType.Group;
            else if (str.Trim().ToLower() == "row")
                result = BreakType.Row;

            return result;
        }



        /// <summary>
        /// This function will provide singular access for the object creation on C1InputPanel. Instead of writing c1InputPanel.Items.Add(new InputDatePicker()); several time, we can now just call
        /// c1InputPanel1.ecAddInputComponent(); 
        /// </summary>
        /// <param name="inputComponentName"></param>
        /// <param name="inputComponentType"></param>
        /// <param name="strLabel"></param>
        /// <param name="strBreakType"></param>
        /// <param name="strEnabled"></param>
        /// <param name="strText"></param>
        /// <param name="Max"></param>
        /// <param name="Min"></param>
        /// <param name="intHeight"></param>
        /// <param name="intWidth"></param>
        /// <param name="strPasswordChar"></param>
        /// <param name="toolTipText"></param>
        public static void ecAddInputComponent(this C1InputPanel inputPanel, string inputComponentName, string inputComponentType,
            string strLabel, string strBreakType, string strEnabled, string strText, int Max, int Min, int intHeight,
            int intWidth, string strPasswordChar, string toolTipText
            )
        {

            // A non-empty strLabel adds a separate InputLabel ahead of the component, so the two
            // sit next to each other in Items. The label is added even when inputComponentType
            // matches no case below, and then nothing else is added.
            if (strLabel != null && strLabel.Length > 0)
            {
                InputLabel lbl = new InputLabel();
                lbl.Text = strLabel;
                inputPanel.Items.Add(lbl);
            }

            // The type name is trimmed but compared case-sensitively, so "inputtextbox" falls
            // through every case and adds no component.
            switch (inputComponentType.Trim())
            {
                case "InputCheckBox":
                    {
                        InputCheckBox _inputCheckBox = new InputCheckBox();

                        _inputCheckBox.ecSetPropertyValue(inputComponentName, strBreakType, strEnabled,
                             strText, intHeight, intWidth, toolTipText);

                        inputPanel.Items.Add(_inputCheckBox);



                        break;
                    }
                case "InputComboBox":
                    {
                        InputComboBox _inputComboBox = new InputComboBox();

                        _inputComboBox.ecSetPropertyValue(inputComponentName, strBreakType, strEnabled,
                              strText, intHeight, intWidth, toolTipText);

                        inputPanel.Items.Add(_inputComboBox);
                        break;
                    }

                case "InputDatePicker":
                    {
                        InputDatePicker _InputDatePicker = new InputDatePicker();

                        _InputDatePicker.ecSetPropertyValue(inputComponentName, strBreakType, strEnabled,
                               strText, intHeight, intWidth, toolTipText);

                        inputPanel.Items.Add(_InputDatePicker);

                        break;
                    }

                case "InputGroupHeader":
                    {
                        InputGroupHeader _InputGroupHeader = new InputGroupHeader();

                        _InputGroupHeader.ecSetPropertyValue(inputComponentName, strBreakType, strEnabled,
                               strText, intHeight, intWidth, toolTipText);

                        inputPanel.Items.Add(_InputGroupHeader);

                        break;
                    }
                case "InputImage":
                    {
                        InputImage _InputImage = new InputImage();

                        _InputImage.ecSetPropertyValue(inputComponentName, strBreakType, strEnabled,
                               strText, intHeight, intWidth, toolTipText);

                        inputPanel.Items.Add(_InputImage);

                        break;
                    }
                case "InputLabel":
                    {
                        InputLabel _InputLabel = new InputLabel();

                        _InputLabel.ecSetPropertyValue(inputComponentName, strBreakType, strEnabled,
                               strText, intHeight, intWidth, toolTipText);
                        inputPanel.Items.Add(_InputLabel);

                        break;
                    }
                case "InputNumericBox":
                    {
                        InputNumericBox _InputNumericBox = new InputNumericBox();

                        // Bounds are applied only when positive, so a Min of 0 or -5 leaves the
                        // control's own default minimum in place. They are set before
                        // ecSetPropertyValue assigns the text.
                        if (Max > 0) _InputNumericBox.Maximum = Max;
                        if (Min > 0) _InputNumericBox.Minimum = Min;

                        _InputNumericBox.ecSetPropertyValue(inputComponentName, strBreakType, strEnabled,
                               strText, intHeight, intWidth, toolTipText);
                        inputPanel.Items.Add(_InputNumericBox);


                        break;
                    }
                case "InputRadioButton":
                    {
                        InputRadioButton _InputRadioButton = new InputRadioButton();

                        _InputRadioButton.ecSetPropertyValue(inputComponentName, strBreakType, strEnabled,
                               strText, intHeight, intWidth, toolTipText);

                        inputPanel.Items.Add(_InputRadioButton);

                        break;
                    }

                case "InputTextBox":
                    {
                        InputTextBox _InputTextBox = new InputTextBox();

                        _InputTextBox.ecSetPropertyValue(inputComponentName, strBreakType, strEnabled,
                               strText, intHeight, intWidth, toolTipText);

                        inputPanel.Items.Add(_InputTextBox);


                        // The password character is applied after the box is added and only for a
                        // non-empty strPasswordChar. The other component types ignore this
                        // argument, as they ignore Max and Min.
                        if (strPasswordChar != null && strPasswordChar.Length > 0)
                            _InputTextBox.PasswordChar = strPasswordChar.ecToChr();

                        break;
                    }

                case "InputButton":
                    {
                        InputButton _InputButton = new InputButton();
                        _InputButton.ecSetPropertyValue(inputComponentName, strBreakType, strEnabled,
                              strText, intHeight, intWidth, toolTipText);
                        inputPanel.Items.Add(_InputButton);
                        break;
                    }
                case "InputHtmlLabel":
                    {
                        InputHtmlLabel _InputHtmlLabel = new InputHtmlLabel();
                        _InputHtmlLabel.ecSetPropertyValue(inputComponentName, strBreakType, strEnabled,
                              strText, intHeight, intWidth, toolTipText);
                        inputPanel.Items.Add(_InputHtmlLabel);
                        break;
                    }

            }


        }


        /// <summary>
        /// Assign all the properties to the InputComponent that is exposed via C1.Win.C1InputPanel.InputComponent base control.
        /// </summary>
        /// <param name="strName"></param>
        /// <param name="strBreakType"></param>
        /// <param name="strEnabled"></param>
        /// <param name="strText"></param>
        /// <param name="intHeight"></param>
        /// <param name="intWidth"></param>
        /// <param name="toolTipText"></param>
        public static void ecSetPropertyValue(this InputComponent inputComponentObject, string strName, string strBreakType, string strEnabled,
            string strText, int intHeight, int intWidth, string toolTipText
            )
        {

            // Name, Break and Enabled are always assigned, so strBreakType must be non-null for
            // the Trim in ecToC1BreakType. Height, Width and ToolTipText are assigned only for
            // positive sizes and non-empty tips; otherwise the component keeps its defaults.
            inputComponentObject.Name = strName;
            inputComponentObject.Break = strBreakType.ecToC1BreakType();
            inputComponentObject.Enabled = strEnabled.ecToBool();

            // Global variables are replaced first and special variables second. Null text skips
            // both and flows on as null.
            if (strText != null)
                strText = strText.ecReplaceGlobalVariables().ecReplaceSpecialVariables();

            if (intHeight > 0) inputComponentObject.Height = intHeight;
            if (intWidth > 0) inputComponentObject.Width = intWidth;
            if (toolTipText != null && toolTipText.Length > 0) inputComponentObject.ToolTipText = toolTipText;



            // Combo boxes, check boxes and radio buttons handle strText specially. Every other
            // type, including labels, buttons and numeric boxes, gets the processed text as Text.
            if (inputComponentObject is InputComboBox)
            {
                InputComboBox inputComboBoxObject = (InputComboBox)inputComponentObject;
                //If there is comma in the strText, it holds the items of the combo box.
                if (strText != null && strText.IndexOf(",") > 0)
                {
                    string[] arrComboItems = strText.ecToStringArray(',', true, true);

                    for (int i = 0; i < arrComboItems.Length; i++)
                    {
                        InputOption inputOptionObject = new InputOption();
                        inputOptionObject.Text = arrComboItems[i];
                        inputComboBoxObject.Items.Add(inputOptionObject);
                    }
                    inputComboBoxObject.SelectedIndex = 0;
                }
                else
                    inputComponentObject.Text = strText;


            }
            else if (inputComponentObject is InputCheckBox)
            {
                InputCheckBox inputCheckObject = (InputCheckBox)inputComponentObject;

                // Only the exact strings "1" or "Checked" tick the box or radio button. Any other
                // text, including "checked", leaves Checked as it was, and strText is never used
                // as their caption.
                if (strText == "1" || strText == "Checked")
                    inputCheckObject.Checked = true;
            }
            else if (inputComponentObject is InputRadioButton)
            {
                InputRadioButton inputRadioButtonObject = (InputRadioButton)inputComponentObject;

                if (strText == "1" || strText == "Checked")
                    inputRadioButtonObject.Checked = true;
            }
            else
                inputComponentObject.Text = strText;


        }


        /// <summary>
        /// Get the evaluated value of a given InputPanel component based on its name. By name I allude to the name and not to its text as there can several labels with same name
        /// </summary>
        /// <param name="inputComponentName">Name of the input panel component. CompName1, CompName2<see cref="InputComponent"/>> takes a name of InputPanel</param>
        /// <param name="funcName"></param>
        /// <param name="filterExp"></param>
        /// <param name="formatEnum"></param>
        public static T ecGetEvaluatedValue<T>(this C1InputPanel inputPanelObject, string inputComponentName, string funcName, string filterExp, string formatEnum)
        {
            // Stays empty when no component name matches. The final Convert.ChangeType then
            // returns an empty string for T = string but throws FormatException for a numeric T.
            string val = string.Empty;

            foreach (InputComponent comp in inputPanelObject.Items)
            {
                // Names are compared trimmed and case-insensitive. The first match wins, and the
                // loop breaks after it.
                if (comp.Name.ToLower().Trim() == inputComponentName.ToLower().Trim())
                {
                    // funcName is tested before the component type, so "length", "encryptedvalue"
                    // and the SQL and parser names apply to any component. "DecryptedValue" is
                    // compared with exact case, unlike the other names.
                    if (funcName.Trim().ToLower() == "length")
                        val = comp.Text.Trim().Length.ToString();
                    else if (funcName.Trim().ToLower() == "encryptedvalue")
                        val = EncryptionHelper.Encrypt(comp.Text.Trim());
                    else if (funcName == "DecryptedValue")
                        val = EncryptionHelper.Decrypt(comp.Text.Trim());
                    else if (ecExtender.ecIsSqlWhereInPropertyType(funcName) || ecExtender.ecIsParserPropertyType(funcName))
                    {
                        // A non-empty DataTable stored under "MultipleSelection" in the Tag
                        // hashtable takes the place of the component's text. Its column named like
                        // the component supplies the values, and that column's data type drives
                        // the formatting. Without such a table, only the text is formatted, using
                        // the component's type name.
                        DataTable dt = (DataTable)comp.ecGetHashTableValueFromTagProperty<DataTable>("MultipleSelection");

                        if (dt != null && dt.Rows.Count > 0)
                        {
                            //Here list actually has multiple values and since we are at the point where we are, we will treat it as a multiple values
                            val = dt.DefaultView.ecGetColumnValuesToStringArray(comp.Name, "")
                                .ecToStringSqlWhereInClauseFormat(dt.ecGetColumnDataType(comp.Name), filterExp);
                        }
                        else
                            val = comp.Text.ecToSqlWhereInClauseFormat(comp.GetType().UnderlyingSystemType.Name, filterExp);

                        // Parser-type names first build the same SQL WHERE IN string and then
                        // convert it, so both paths share one formatting step.
                        if (ecExtender.ecIsParserPropertyType(funcName))
                        {
                            val = val.ecConvertSqlWhereInToParserFormat();
                        }

                    }
                    else if (comp is InputComboBox)
                    {
                        InputComboBox inputComboBox = (InputComboBox)comp;

                        // With no selected value, the typed text is returned whatever funcName
                        // says. Otherwise "displayvalue" and "text" return the visible text, and
                        // any other name returns the selected value.
                        if (inputComboBox.SelectedValue == null)
                            val = inputComboBox.Text;
                        else
                        {
                            if (funcName.ToLower() == "displayvalue")
                                val = comp.Text;
                            else if (funcName.ToLower() == "text")
                                val = comp.Text;
                            else
                                val = inputComboBox.SelectedValue.ToString();
                        }

                    }
                    else if (comp is InputCheckBox)
                    {
                        InputCheckBox inputCheckBox = (InputCheckBox)comp;
                        // Check boxes and radio buttons yield "True" or "False", which
                        // Convert.ChangeType turns into a bool when T is bool.
                        if (inputCheckBox.Checked == true)
                            val = "True";
                        else
                            val = "False";
                    }
                    else if (comp is InputRadioButton)
                    {

                        InputRadioButton inputCheckBox = (InputRadioButton)comp;
                        if (inputCheckBox.Checked == true)
                            val = "True";
                        else
                            val = "False";
                    }
                    else if (comp is InputDatePicker)
                    {
                        InputDatePicker inputDatePicker = (InputDatePicker)comp;

                        // Empty picker text gives an empty string. Otherwise Value is formatted
                        // with formatEnum, or with MM/dd/yyyy when formatEnum is null or empty.
                        if (inputDatePicker.Text.Length == 0)
                            val = "";
                        else if (formatEnum == null || formatEnum.Length == 0 || inputDatePicker.Text.Length == 0)
                            val = inputDatePicker.Value.ToString("MM/dd/yyyy");
                        else
                            val = inputDatePicker.Value.ToString(formatEnum);
                    }
                    else
                        val = comp.Text;

                    // An empty numeric box reads as "0", so a numeric T converts to 0 instead of
                    // failing on an empty string.
                    if (val.Length == 0)
                        if (comp is InputNumericBox)
                            val = "0";


                    break;
                }

            }
            // Convert.ChangeType parses the string into T; for example, "12" with T = int gives
            // 12.
            return (T)Convert.ChangeType(val, typeof(T));
        }


        /// <summary>
        /// Stores a value under the given key in the Hashtable kept in the Tag property of the component.
        /// </summary>
        /// <param name="hashKey"></param>
        /// <param name="hashValue"></param>
        public static void ecSetHashTableValueToTagProperty(this InputComponent sender, string hashKey, object hashValue)
        {
            // Tag must be null or a Hashtable, otherwise the cast throws InvalidCastException. A
            // null Tag gets a fresh table and an existing key is overwritten. The table is written
            // back to Tag, so the first call on a component creates it.
            Hashtable hashTable = new Hashtable();
            hashTable = (Hashtable)sender.Tag;

            if (hashTable == null)
                hashTable = new Hashtable();

            if (!hashTable.Contains(hashKey))
                hashTable.Add(hashKey, hashValue);
            else
                hashTable[hashKey] = hashValue;

            sender.Tag = hashTable;
        }


        /// <summary>
        /// Reads the value of the given key from the Hashtable kept in the Tag property of the component.
        /// </summary>
        /// <param name="hashKey"></param>
        public static T ecGetHashTableValueFromTagProperty<T>(this InputComponent sender, string hashKey)
        {
            // Returns default(T) when Tag is null or the key is absent; for reference types such
            // as DataTable, that is null. A present value goes through Convert.ChangeType, so a
            // stored DataTable read as DataTable comes back as the same object.
            Hashtable hashTable = new Hashtable();
            hashTable = (Hashtable)sender.Tag;

            if (hashTable != null)
                if (hashTable.Contains(hashKey))
                    return (T)Convert.ChangeType(hashTable[hashKey], typeof(T));

            return default(T);
        }


        /// <summary>
        /// Removes the given key from the Hashtable kept in the Tag property of the component.
        /// </summary>
        /// <param name="hashKey"></param>
        public static void ecRemoveHashKeyFromHashTable(this InputComponent sender, string hashKey)
        {
            // Tag must be null or a Hashtable, as in the setter. A missing table or key has no
            // effect, so removing a key twice changes nothing.
            Hashtable hashTable = new Hashtable();
            hashTable = (Hashtable)sender.Tag;

            if (hashTable != null)
                if (hashTable.Contains(hashKey))
                {
                    hashTable.Remove(hashKey);
                    sender.Tag = hashTable;
                }
        }


        /// <summary>
        /// Returns true when any component of the input panel has an error text.
        /// </summary>
        public static bool ecHasError(this C1InputPanel inputPanel)
        {
            // Stops at the first item whose ErrorText is non-empty. An empty panel returns false.
            bool result = false;

            for (int i = 0; i < inputPanel.Items.Count; i++)
            {
                if (inputPanel.Items[i].ErrorText.Length > 0)
                {
                    result = true;
                    break;
                }
            }
            return result;
        }


        /// <summary>
        /// Returns the record viewer holding the control, else its parent, else the control itself.
        /// </summary>
        public static Control ecGetInputComponentTopContainer(this Control inputPanel)
        {
            // Falls back to the direct parent, or to the control itself when it has no parent, so
            // the result is never null.
            Control topContainer = GetTopContainer(inputPanel);

            if (topContainer == null)
            {
                if (inputPanel.Parent == null)
                    return inputPanel;
                else
                    return inputPanel.Parent;
            }
            else
                return topContainer;
        }


        /// <summary>
        /// Walks up the parent chain recursively and returns the nearest ancestor implementing
        /// IRecordViewer, or null at the root. The starting control is never returned, even if it
        /// implements the interface itself.
        /// </summary>
        public static Control GetTopContainer(Control control)
        {
            if (control.Parent is IRecordViewer)
                return control.Parent;
            else if (control.Parent != null)
                return GetTopContainer(control.Parent);
            else
                return null;
        }


        /// <summary>
        /// Clears the text boxes and resets the numeric boxes of the input panel.
        /// </summary>
        public static void ecClearValue(this C1InputPanel c1InputPanelObject)
        {
            // Only text boxes (emptied) and numeric boxes (set to 0) are reset. Check boxes, combo
            // boxes, date pickers and the other types keep their state.
            foreach (InputComponent comp in c1InputPanelObject.Items)
            {
                if (comp is InputTextBox)
                    comp.Text = string.Empty;

                if (comp is InputNumericBox)
                {
                    InputNumericBox inputNumericBox = (InputNumericBox)comp;
                    inputNumericBox.Value = 0;
                }
            }
        }


        /// <summary>
        /// Sets the value of the input panel component with the given name.
        /// </summary>
        /// <param name="inputComponentName"></param>
        /// <param name="value"></param>
        public static void ecSetValue(this C1InputPanel c1InputPanelObject, string inputComponentName, string value)
        {
            // Names are compared ignoring case but, unlike in ecGetEvaluatedValue, without
            // trimming. Only the first matching component is set, and an unmatched name changes
            // nothing.
            foreach (InputComponent comp in c1InputPanelObject.Items)
            {
                if (comp.Name.ToLower() == inputComponentName.ToLower())
                {
                    if (comp is InputTextBox)
                        comp.Text = value;
                    else if (comp is InputNumericBox)
                    {
                        InputNumericBox inputNumericBox = (InputNumericBox)comp;
                        // Numeric boxes take the string converted to decimal, so "12.5" sets Value
                        // to 12.5. Every other type gets the raw string as Text.
                        inputNumericBox.Value = ecExtender.ecToNumber<decimal>(value);
                    }
                    else
                        comp.Text = value;

                    break;
                }
            }
        }


        /// <summary>
        /// Gets the value of the input panel component with the given name.
        /// </summary>
        /// <param name="inputComponentName"></param>
        public static string ecGetValue(this C1InputPanel c1InputPanelObject, string inputComponentName)
        {
            // Returns an empty string when no name matches. Matching ignores case and stops at the
            // first hit.
            string val = string.Empty;

            foreach (InputComponent comp in c1InputPanelObject.Items)
            {
                if (comp.Name.ToLower() == inputComponentName.ToLower())
                {
                    if (comp is InputTextBox)
                        val = comp.Text;
                    else if (comp is InputNumericBox)
                    {
                        InputNumericBox inputNumericBox = (InputNumericBox)comp;
                        // Numeric boxes report their Value through ecToStrNoFormat rather than
                        // their displayed text. All other types return Text as it is.
                        val = ecExtender.ecToStrNoFormat(inputNumericBox.Value);
                    }
                    else
                        val = comp.Text;

                    break;
                }
            }
            return val;
        }

    }

}
