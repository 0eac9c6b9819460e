/*
 * Expands {…} placeholders in a formula string into values and then evaluates the result.
 * ParseControlExpression fills each placeholder from a source chosen by its first dot-separated
 * part: a data set, a DataRowView, the pagination viewer, a scalar SQL query, application
 * settings, or a control found on the active control's form. ParseExpression then sends the
 * substituted text to a stored-function query, the expression calculator or an amortization
 * helper. EvaluateExpression adds global-variable replacement and an optional .RoundOffN suffix.
 * The active control, data sets and row view are instance state set beforehand, so one parser
 * carries them across calls.
 */
#region Using Directives
using System;
using System.Data;
using System.Windows.Forms;
using Evaluant.Calculator;
using C1.Win.C1InputPanel;
#endregion

namespace GarreNia {

    //Convert    
    // 2. {DataSet./TableName/ColumnName/PrimaryKeyExp/FormatType}                    --> DataSet Column evaluation
    // 3. {DataSet.HasChanges}                                                        --> {true, false}
    // 4. {DataRowView.ColumnName}                                                    --> T10FlexGridExplorer
    // 5. {FormName.ControlName/DisplayMemberColumnIndex/ValueMemberColumnIndex}      --> InputPanel, DateTimeInput, NumericInput, MaskInput
    // 6. {FormName/ControlName/Property/FormatType}                                  --> TextBox
    // 7. {this/XGrid/ColumnIndex/RowIndex/Select/Checked}                            --> Grid
    // 8. {SQLStatement.Scalar}                                                       --> Executed SQL_SELECT_STATEMENTs, SQL_EXECUTION_STATEMENTs
    // 9. Business Logic Expression
    // 10 .{PropertySettings/Connection.DatabaseConnectionString}
    public class ecParser {
        #region Initialization/DataMembers

        /// <summary>
        /// The control whose form is searched for named controls; its Name is compared with control
        /// references. EvaluateExpression(Control, string) also sets it.
        /// </summary>
        private Control m_ActiveControl;
        /// <summary>
        /// Read by {DataSet…} and {HiddenDataset…} placeholders; each such placeholder overwrites
        /// it from the record viewer or the master data set when either is available.
        /// </summary>
        private DataSet m_DataSet;
        /// <summary>
        /// When set, this takes priority over both the viewer's Datasource and its HiddenDataset
        /// for every data set placeholder.
        /// </summary>
        private DataSet m_MasterDataset;
        /// <summary>
        /// Row read by {DataRowView.Column} placeholders.
        /// </summary>
        private DataRowView m_DataRowView;

        /// <summary>
        /// Cast from the active control's form on the first data set placeholder, then kept for the
        /// parser's lifetime, even if the active control changes later.
        /// </summary>
        private IRecordViewer m_RecordViewer;

        /// <summary>
        /// The properties are set-only, and a value stays until overwritten, so one instance can be
        /// configured once and reused for many formulas.
        /// </summary>
        public Control ActiveControl {
            set { m_ActiveControl = value; }
        }

        public DataSet DataSet {
            set { m_DataSet = value; }
        }

        public DataSet MasterDataset {
            set { m_MasterDataset = value; }
        }

        public DataRowView DataRowView {
            set { m_DataRowView = value; }
        }

        #endregion

        //Function to execute more than 1 string mathematic
        //When execution DATA, it should be create a parent function to call more than 1 function
        public string[] EvaluateExpressionxxx(params string[] formulas) {
            // Each formula goes straight to ParseExpression, without the global-variable
            // replacement and .RoundOff handling that EvaluateExpression adds.
            string[] evaluatedStrings = new string[formulas.Length];
            for (int i = 0; i < formulas.Length; i++)
                evaluatedStrings[i] = ParseExpression(formulas[i]);
            return evaluatedStrings;
        }

        /// <summary>
        /// Steps: strip an optional .RoundOffN suffix, replace global variables, parse and
        /// evaluate, then round the numeric result when a suffix was present.
        /// </summary>
        public string EvaluateExpression(string formula) {
            if (formula == null) return formula;
            // Text made only of dots and spaces, such as ". .", is returned unchanged.
            if (formula.IndexOf(".") >= 0 && (formula.Replace(".","").Replace(" ", "").Length == 0)) return formula;
            string stringResult = string.Empty, roundOff = string.Empty;
            if (formula.IndexOf(".RoundOff") > 0) {
                // The suffix is cut to at most 10 characters, ".RoundOff" plus one digit, and
                // everything from it onward is removed from the formula. Example:
                // "{A}*2.RoundOff3" gives formula "{A}*2" and suffix ".RoundOff3". A suffix at
                // index 0 is not recognised, because IndexOf must be greater than 0.
                roundOff = formula.Substring(formula.IndexOf(".RoundOff"), Math.Min(10, formula.Length - formula.IndexOf(".RoundOff")));
                formula = formula.Substring(0, formula.IndexOf(".RoundOff"));
            }
            // A formula that was only a suffix or only whitespace is returned as it is, without
            // parsing.
            if (formula == null || formula.Trim().Length == 0) return formula;

            formula = formula.ecReplaceGlobalVariables();
            stringResult = ParseExpression(formula);
            // The digit selects 0 to 6 decimals; a bare ".RoundOff" or any other digit falls back
            // to two decimals, the same as ".RoundOff2".
            if (roundOff.Length > 1) {
                if(roundOff == ".RoundOff2") stringResult = stringResult.ecToNumber<double>().ecToStrNoFormat(2); // Round off to F2
                else if(roundOff == ".RoundOff0") stringResult = stringResult.ecToNumber<double>().ecToStrNoFormat(0); // Round off to F0
                else if(roundOff == ".RoundOff1") stringResult = stringResult.ecToNumber<double>().ecToStrNoFormat(1); // Round off to F1
                else if(roundOff == ".RoundOff3") stringResult = stringResult.ecToNumber<double>().ecToStrNoFormat(3); // Round off to F3
                else if(roundOff == ".RoundOff4") stringResult = stringResult.ecToNumber<double>().ecToStrNoFormat(4); // Round off to F4
                else if(roundOff == ".RoundOff5") stringResult = stringResult.ecToNumber<double>().ecToStrNoFormat(5); // Round off to F5
                else if(roundOff == ".RoundOff6") stringResult = stringResult.ecToNumber<double>().ecToStrNoFormat(6); // Round off to F6
                else stringResult = stringResult.ecToNumber<double>().ecToStrNoFormat(2); // Round off to F2
            }
            return stringResult;
        }
        /// <summary>
        /// The control stays on the instance after this call, so later calls to the one-argument
        /// overload also resolve names against it.
        /// </summary>
        public string EvaluateExpression(Control activeControl, string formula) {
            m_ActiveControl = activeControl;
            return EvaluateExpression(formula);
        }

        /// <summary>
        /// Method to parse string formulae
        /// Suppose exp. is {DataSet.EcOnSaleDate.ProductNo} + " : " + {DataSet.EcOnSaleDate.Description}
        /// It will return 8845GR001 : 監視器(貨品1號)
        /// </summary> 
        /// <param name="formula"></param>
        /// <returns></returns>
        private string ParseExpression(string formula) {
            try {
                // OR and AND in upper or mixed case, surrounded by spaces, are lower-cased before
                // placeholders are expanded, so text inserted from data is not changed by this
                // step.
                formula = formula.Replace(" OR ", " or "); // BETWEEN{date0, date1} 中的OR在MASD-SQL中需要Error，在Calculator中亦需要error
                formula = formula.Replace(" Or ", " or "); // BETWEEN{date0, date1} 中的OR在MASD-SQL中需要Error，在Calculator中亦需要error
                formula = formula.Replace(" AND ", " and "); // BETWEEN{date0, date1} 中的AND在MASD-SQL中需要Error，在Calculator中亦需要error
                formula = formula.Replace(" And ", " and "); // BETWEEN{date0, date1} 中的AND在MASD-SQL中需要Error，在Calculator中亦需要error

                // ParseControlExpression returns only when no '{' is left, so the checks below see
                // fully substituted text.
                formula = ParseControlExpression(m_ActiveControl, formula, '{', '}');  


                if (formula.Trim().Length > 0) {
                    if (formula == "0/0") // for define "NaN" as 0
                        formula = "0";
                    else if (formula.ecLeft(4).ToLower() == "@svf") {
                        string svf = ecFunction.ConvertToSVFStatement(formula);
                        formula = DataSetFactory.ExecuteScalar<string>(svf);
                    }
                    else if (formula.ecLeft(1) == "@") //SQL直接運算 (Beta Testing)
                        formula = formula.Substring(1);
                    else if (formula.ecIsParsable())
                        formula = new Expression(formula).Evaluate().ToString();
                    else if (formula.ecLeft(15) == "GetAmortization")
                        formula = ecFunction.GetAmortization(formula).ecToStrNoFormat(2);
                    else {
                        // Anything else is left as the substituted text; a failure in this
                        // evaluation is swallowed, so the caller gets that text rather than an
                        // empty string.
                        try {
                            if (formula.IndexOf("{") >= 0 || formula.ecIsParsable()) {
                                formula = new Expression(formula).Evaluate().ToString();
                            }
                        }catch { }
                    }
                }
            }
            catch (Exception x) {
                // The failing formula is shown only when GlobalVariable.ErrorLevelAlert is "High";
                // in every case the result becomes empty.
                if (GlobalVariable.ErrorLevelAlert == "High")
                    MessageBox.Show("Associated column custom-expression was not evaluated properly: \r " + formula + "\r " + x.Message,
                                     System.Reflection.MethodBase.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, (MessageBoxOptions)0x40000);
                formula = string.Empty;
            }
            return formula;
        }

        /// <summary>
        /// Repeatedly takes a {…} placeholder, splits its inside on dots into up to six parts,
        /// resolves it by the first part, and replaces the placeholder text with the trimmed
        /// result. sender is the control that "this" and the active control's name resolve to.
        /// </summary>
        private string ParseControlExpression(Control sender, string formula, char openChar, char closeChar) {
            string result = string.Empty;

            while (formula.IndexOf(openChar) >= 0) {                
                int iStart = 0, iEnd = 0;
                // originalFormula is the text replaced at the end of this pass; tempFormula has
                // its brace characters removed on the next line.
                string originalFormula = formula.ecSubstringInset(openChar, closeChar, true);
                string tempFormula = formula.ecSubstringInset(openChar, closeChar, out iStart, out iEnd, false);

                tempFormula = tempFormula.Replace(openChar.ToString(), "").Replace(closeChar.ToString(), "");

                // Part 0 is the source keyword, parts 1 to 4 are the next dot-separated segments,
                // and part 5 is whatever is left, used as a format.
                string[] oldPart = new string[6] { "", "", "", "", "", "" };
                // A leading dot (IndexOf 0) counts as no dot, so the whole text becomes part 0.
                // For a recognised keyword, the prefix is then stripped. For any other first
                // segment, part 0 is cleared and the segment stays as the control name. "grid" and
                // "dtsinputpanel" are stripped but have no case of their own below, so they are
                // resolved as control references.
                if (tempFormula.IndexOf('.') > 0) oldPart[0] = tempFormula.Substring(0, tempFormula.IndexOf('.'));
                else oldPart[0] = tempFormula;

                //DataSet.xxx.xxx   Ref: DataSet in GarreNia.Common
                if (oldPart[0].ToLower() == "dataset" || oldPart[0].ToLower() == "hiddendataset" ||
                    oldPart[0].ToLower() == "grid" || 
                    oldPart[0].ToLower() == "datarowview" || oldPart[0].ToLower() == "sql" ||
                    oldPart[0].ToLower() == "propertysettings") 
                        tempFormula = tempFormula.Remove(0, tempFormula.IndexOf('.') + 1);
                //Pagination.xxx.xxx or PaginationInputPanel.xxx.xxx   Ref: PaginationInputPanel  in GarreNia.Common
                else if (oldPart[0].ToLower() == "dtsinputpanel" || oldPart[0].ToLower() == "pagination" || oldPart[0].ToLower() == "paginationinputpanel") {
                    ///InputPanel16.c1InputPanel1.Label('descriptionGuid').Text
                    ///InputPanel16.c1InputPanel1.LookupId({j'descriptionGuid'}).LookupSql
                    if (tempFormula.IndexOf('.') > 0) {
                        // Pagination-style prefixes are rewritten to "this.…", so part 1 becomes
                        // "this". Example: {Pagination.GetPaginationClause()} gives part 1 "this"
                        // and part 2 "GetPaginationClause()", while a bare {Pagination} leaves
                        // every part empty.
                        tempFormula = tempFormula.Remove(0, tempFormula.IndexOf('.') + 1);
                        if (tempFormula.ecLeft(5) != "this.") tempFormula = "this." + tempFormula;
                    }
                    else
                        tempFormula = "";
                }
                else oldPart[0] = "";

                // ControlName.xxx.xxx
                string newPart = "";
                int s, e;
                // Each pass takes the text up to the next dot; once no dot is left, the remainder
                // becomes this part and later parts stay empty. Example: {DataSet.Orders.Qty.ID=5}
                // gives parts "Orders", "Qty" and "ID=5", with parts 4 and 5 empty.
                for (int i = 1; i < 5; i++) {
                    //support expression like: LookupSql/LookupId({j'descriptionGuid'}).LookupSql
                    if (tempFormula.ecLeft(1)=="\"") {
                        // A segment starting with a double quote is taken up to its closing quote,
                        // so it may contain dots; if the quoted text is empty, nothing is
                        // consumed.
                        newPart = tempFormula.ecSubstringInset("\"", "\"", out s, out e);
                        if (newPart.Length > 0) {
                            oldPart[i] = newPart;
                            tempFormula = tempFormula.Remove(0, e);
                        }
                    }
                    else{ 
                        if (tempFormula.IndexOf('.') >= 0) oldPart[i] = tempFormula.Substring(0, tempFormula.IndexOf('.'));
                        else {
                            oldPart[i] = tempFormula;
                            tempFormula = "";
                        }
                        // With no dot left, IndexOf is -1, and Remove(0, 0) leaves the already
                        // emptied string as it is.
                        tempFormula = tempFormula.Remove(0, tempFormula.IndexOf('.') + 1);
                    }
                }
                // Whatever follows the fourth segment, dots included, becomes the format part.
                oldPart[5] = tempFormula;

                 // Switch-case structure
                switch (oldPart[0].ToLower()) {

                    // {DataSet./TableName/ColumnName/PrimaryKeyExp/FormatType}
                    case "dataset":
                    case "hiddendataset":
                        // This cast requires the active control's form to implement IRecordViewer;
                        // otherwise it throws, and the catch in ParseExpression turns the whole
                        // formula into an empty string.
                        if (m_RecordViewer == null && m_ActiveControl != null)
                            m_RecordViewer = (IRecordViewer)m_ActiveControl.FindForm();

                        if(m_RecordViewer != null && oldPart[0].ToLower()=="dataset")
                            m_DataSet = m_RecordViewer.Datasource; // DataSet is binding dataset, HiddenDataset is Transaction master, this is used for the data structure of binding object is complex. Ex:C1InputPanel
                        else if (m_RecordViewer != null)
                            m_DataSet = m_RecordViewer.HiddenDataset; // DataSet is binding dataset, HiddenDataset is Transaction master, this is used for the data structure of binding object is complex. Ex:C1InputPanel
                        
                        // Master data set is used when very complex expression is defined.                         
                        if (m_MasterDataset != null)
                            m_DataSet = m_MasterDataset;

                        // "HasChanges" in any case as part 1 reports whether the data set has
                        // changes. Otherwise part 1 is the table name, and parts 2 to 4 are passed
                        // to ecGetColumnValue.
                        if (m_DataSet != null) {
                            if (oldPart[1].ToLower() == "haschanges")
                                if (m_DataSet.HasChanges()) result = "True";
                                else result = "False";
                            else
                                result = m_DataSet.Tables[oldPart[1]].ecGetColumnValue<string>(oldPart[2], oldPart[3], oldPart[4], "");
                        }
                        break;
                    case "datarowview":
                        // Part 1 is a column name of m_DataRowView; its value is trimmed.
                        result = m_DataRowView[oldPart[1]].ToString().Trim();
                        break;

                    // "this"/Table/ColumnName/PrimaryKeyExp/FormatType, [Pagination used only]                   
                    case "pagination":
                    case "paginationinputpanel":
                        // With no viewer instance, the placeholder becomes an empty string.
                        PaginationViewer current = PaginationViewer.Instance();
                        if (current != null) {
                            // Otherwise part 1 chooses the control: "this", or the active
                            // control's name, means the viewer's c1InputPanel, and any other name
                            // is searched for inside the viewer.
                            if (oldPart[2].Length == 0 || oldPart[2]== "GetPaginationClause()") // {Pagination.GetPaginationClause()}
                                result = current.PaginationClause;
                            else {
                                Control control1;
                                if(oldPart[1]=="this" || oldPart[1].Trim()==m_ActiveControl.Name.Trim())
                                    control1 = current.c1InputPanel;
                                else
                                    control1 = ecFunction.FindControlRecursively(current, oldPart[1]);

                                result = GetControlEvaluatedValue(control1, oldPart);
                            }
                        }
                        else {
                            result = "";
                        }
                        break;

                    //Case SQL
                    case "sql":
                        // Only a part 1 of exactly "Scalar" runs a query. The dot split cuts the
                        // SQL text, so part 3 is joined back with one dot. Example:
                        // {SQL.Scalar.SELECT MAX(Qty) FROM dbo.Orders} runs "SELECT MAX(Qty) FROM
                        // dbo.Orders"; text after a second dot lands in later parts and is not
                        // included. A null scalar becomes empty.
                        if (oldPart[1] == "Scalar" && oldPart[2].Length > 0) {
                            string scalar = null;
                            if (oldPart[3] != null && oldPart[3].Length > 0)
                                scalar = DataSetFactory.ExecuteScalar<string>(oldPart[2] + "." + oldPart[3]);
                            else
                                scalar = DataSetFactory.ExecuteScalar<string>(oldPart[2]);

                            if (scalar == null) result = "";
                            else result = scalar;
                        }                        
                        break;
                    case "propertysettings":
                        // Part 1 names an entry in the application's Properties.Settings.Default.
                        result = Properties.Settings.Default[oldPart[1]].ToString();
                        break; 
                        //Case any Controls
                    default:
                        //Get Control & Evaluate the returning value
                        if (oldPart[1].ToLower() == "parent") // get parent control
                            oldPart[1] = sender.ecGetParentControlName();
                        Control control;
                        // "this", or the active control's own name, resolves to sender. Other
                        // names are searched from the active control's form, or from that form's
                        // Owner when the form's Name is empty. "parent" has already been replaced
                        // by the name of sender's parent control.
                        if(oldPart[1]=="this" || oldPart[1].Trim()==m_ActiveControl.Name.Trim())
                            control = sender;
                        else{

                            //Try find the control from the underline Owner (usually the case is using PreviewRecprd button to create a Transaction Modification Form)
                            if (m_ActiveControl.FindForm().Name.Length > 0)
                                control = ecFunction.FindControlRecursively(m_ActiveControl.FindForm(), oldPart[1]);
                            else
                                control = ecFunction.FindControlRecursively(m_ActiveControl.FindForm().Owner, oldPart[1]);
                            //公式=[TableName.ColumnName|iif({InputPanel10.Label('productNoGuid').Text}='','',{InputPanel10.Label('productNoGuid').Text})]
                            // Added, it is not case sensitive
                            if (control == null && oldPart[1].ToLower() == "inputpanel1") {
                                // When the search fails, inputpanel1 and c1inputpanel1 (any case)
                                // are tried as aliases of each other.
                                if (m_ActiveControl.FindForm().Name.Length > 0)
                                    control = ecFunction.FindControlRecursively(m_ActiveControl.FindForm(), "c1inputpanel1");
                                else
                                    control = ecFunction.FindControlRecursively(m_ActiveControl.FindForm().Owner, "c1inputpanel1");
                            }
                            else if (control == null && oldPart[1].ToLower() == "c1inputpanel1") {
                                if (m_ActiveControl.FindForm().Name.Length > 0)
                                    control = ecFunction.FindControlRecursively(m_ActiveControl.FindForm(), "inputpanel1");
                                else
                                    control = ecFunction.FindControlRecursively(m_ActiveControl.FindForm().Owner, "inputpanel1");
                            }
                        }
                        result = GetControlEvaluatedValue(control, oldPart);
                        break;
                }

                // A non-empty part 5 formats the resolved value through
                // ecToParserEvaluatedFormatEnum.
                if (oldPart[5] != null && oldPart[5].Length > 0)

                    result = result.ecToParserEvaluatedFormatEnum(oldPart[5]); //<--- Old critical bug, need to care that only printReport can carry String : m_dataSet.Tables[0].Rows.Count.ToString()

                if (result == null)
                    result = string.Empty;
                // String.Replace substitutes every occurrence, so identical placeholders repeated
                // in a formula are all resolved in one pass.
                formula = formula.Replace(originalFormula, result.Trim());
            }
            return formula;
        }

        /// <summary>
        /// Reads a value from a resolved control using parts 2 to 5. Grids and input panels
        /// delegate to their ecGetEvaluatedValue extensions.
        /// </summary>
        private string GetControlEvaluatedValue(Control control1, string[] oldPart) {
            string result = string.Empty;
            if (control1 is C1.Win.C1TrueDBGrid.C1TrueDBGrid) {
                C1.Win.C1TrueDBGrid.C1TrueDBGrid grid1 = (C1.Win.C1TrueDBGrid.C1TrueDBGrid)control1;
                result = grid1.ecGetEvaluatedValue<string>(oldPart[2], oldPart[3], oldPart[4], oldPart[5]);
            }
            else if (control1 is C1InputPanel) {
                C1InputPanel inputPanel = (C1InputPanel)control1;
                // "HasError" or "HasErrors" on an input panel returns "True" or "False" at once.
                // Any other input-panel read whose part 2 is datefr, datefrom, dateto or date, in
                // any case, also copies the result into GlobalVariable.DateFr or DateTo.
                if (oldPart[2] == "HasError" || oldPart[2] == "HasErrors") {
                    if (inputPanel.ecHasError())
                        return "True";
                    else return "False";
                }
                else
                    result = inputPanel.ecGetEvaluatedValue<string>(oldPart[2], oldPart[3], oldPart[4], oldPart[5]);

                //Add on for Report Print viewing period /04/06/2007
                if (oldPart[2].ToLower() == "datefr" ||
                    oldPart[2].ToLower() == "datefrom") GlobalVariable.DateFr = result;
                else if (oldPart[2].ToLower() == "dateto" ||
                    oldPart[2].ToLower() == "date") GlobalVariable.DateTo = result;
            }
            else {
                // Any other control yields its Text. When part 2 or part 3 is "length" in any
                // case, it yields the length of the trimmed Text as a string; for example, " abc "
                // gives "3".
                bool foundAsLengthProperty = oldPart[2].ToLower() == "length" || oldPart[3].ToLower() == "length";
                    if (foundAsLengthProperty)
                        result = control1.Text.Trim().Length.ToString();
                    else
                        result = control1.Text;
            }
            return result;
        }

        /// <summary>
        /// Evaluates numExp with the calculator alone, with no placeholder expansion; any exception
        /// returns the input unchanged.
        /// </summary>
        public string ParseNumericExp(string numExp) {
            try {
                return new Expression(numExp).Evaluate().ToString();
            }
            catch {
                return numExp;
            }
        }
    }
}
