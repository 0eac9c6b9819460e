/*
 * Extension methods on ReportDocument that open a report, list its contents and fill it with data.
 * ecOpenReportDocument loads a file or creates a report type from an assembly. ecOpenSubReport and
 * ecGetSubReportNames walk every section's report objects to find subreports by object name, and
 * most other methods build on those two. ecGetReportSchema merges one four-column table of rows
 * for the main report and each subreport. ecSetDataSource chooses, for each report, which DataSet
 * table ecSetDataTable binds; the other setters change layout, parameters, formulas and text boxes
 * and mostly swallow errors.
 */
using System;
using System.Reflection;
using System.Data;
using System.Web;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using CrystalDecisions.Windows.Forms;

namespace GarreNia
{
    public static class CrystalReportsExtender
    {
        #region [Open Report]
        /// <summary>
        /// In the embedded case a new instance comes from the assembly; the opened document is
        /// returned, so the caller keeps it.
        /// </summary>
        public static ReportDocument ecOpenReportDocument(this ReportDocument rptDocument, string reportFileName, bool isEmbedded, string assemblyName)
        {
            // Global variables are replaced before the name is used, either as a file path or as a
            // type name.
            reportFileName = ecExtender.ecReplaceGlobalVariables(reportFileName);

            try
            {
                if (isEmbedded)
                {
                    // In the embedded case, reportFileName is the type name that CreateInstance
                    // looks up in the assembly, and the rptDocument passed in is replaced by the
                    // new instance.
                    Assembly asm = ecFunction.GetAssembly(assemblyName);
                    rptDocument = (ReportDocument)asm.CreateInstance(reportFileName);
                }
                else
                {
                    // Load works on the passed instance, so in this branch the returned document
                    // is the caller's own object.
                    rptDocument.Load(reportFileName);
                }
            }
            catch (Exception ex){ MessageBox.Show(ex.Message, MethodBase.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, (MessageBoxOptions)0x40000); }
            // After a failure, which has already been shown in a message box, a document is still
            // returned instead of null, so callers can't tell from the result that loading failed.
            return rptDocument;
        }

        /// <summary>
        /// 보고서에 연결된 SubReport Document를 가져온다.
        /// </summary>
        /// <param name="reportDocument"></param>
        /// <param name="reportName"></param>
        /// <returns>SubReport ReortDocument</returns>
        public static ReportDocument ecOpenSubReport(this ReportDocument reportDocument, string reportName)
        {
            // Only the first match is opened. The match is on the report object's Name, trimmed
            // and case-insensitive, not on SubreportName. Returns null when no object matches.
            foreach (CrystalDecisions.CrystalReports.Engine.Section section in reportDocument.ReportDefinition.Sections)
            {
                foreach (CrystalDecisions.CrystalReports.Engine.ReportObject ro in section.ReportObjects)
                {
                    if (ro.Kind == ReportObjectKind.SubreportObject)
                    {
                        if (ro.Name.Trim().ToLower() == reportName.Trim().ToLower())
                        {
                            CrystalDecisions.CrystalReports.Engine.SubreportObject subreportObject1 = (CrystalDecisions.CrystalReports.Engine.SubreportObject)ro;

                            return subreportObject1.OpenSubreport(subreportObject1.SubreportName);
                        }
                    }
                }
            }
            return null;
        }
        public static string[] ecGetSubReportNames(this ReportDocument reportDocument)
        {
            // Starts as null and only grows through ecAppendStringArray, so a report with no
            // subreports yields null rather than an empty array. ecGetReportSchema and
            // ecSetDataSource test for null before looping.
            string[] rtn = null;
            foreach (CrystalDecisions.CrystalReports.Engine.Section section in reportDocument.ReportDefinition.Sections)
            {
                foreach (CrystalDecisions.CrystalReports.Engine.ReportObject ro in section.ReportObjects)
                {
                    if (ro.Kind == ReportObjectKind.SubreportObject)
                    {
                        // Names are added in section order, then in object order within each
                        // section. They are object names, the form ecOpenSubReport matches on.
                        rtn = rtn.ecAppendStringArray(ro.Name);
                    }
                }
            }
            return rtn;
        }
        #endregion

        #region [Get Report Schema]
        /// <summary>
        /// Every table built here has the same four string columns, so the Merge calls in
        /// ecGetReportSchema line up rows by column name.
        /// </summary>
        public static DataTable ecCreateDataTableSchema(this ReportDocument reportDocument)
        {
            DataTable dataTable = new DataTable();
            string[] names = new string[] { "ReportName", "ObjectName", "ObjectType", "Text" };
            string[] types = new string[] { "System.String", "System.String", "System.String", "System.String" };

            dataTable.ecAddDataColumn(names, types);

            return dataTable;
        }
        public static DataTable ecGetReportSchema(this ReportDocument rptDocument)
        {
            DataTable dtRtn = ecCreateDataTableSchema(rptDocument);
            string[] subReportNames = ecGetSubReportNames(rptDocument);

            // The main report's rows come first, in this order: layout objects, then parameters,
            // then formulas.
            dtRtn.Merge(ecGetReportDefinitionObjects(rptDocument));
            dtRtn.Merge(ecGetParameterFields(rptDocument));
            dtRtn.Merge(ecGetFormulaFields(rptDocument));

            if (subReportNames != null)
            {
                for (int i = 0; i < subReportNames.Length; i++)
                {
                    // Each subreport is opened by its object name. Its own document Name fills
                    // ReportName, so its rows can be told apart from the main report's "Main"
                    // rows; here formulas come before parameters.
                    ReportDocument subReportDocument = rptDocument.ecOpenSubReport(subReportNames[i]);
                    
                    dtRtn.Merge(ecGetReportDefinitionObjects(subReportDocument));
                    dtRtn.Merge(ecGetFormulaFields(subReportDocument));
                    dtRtn.Merge(ecGetParameterFields(subReportDocument));
                }
            }
            return dtRtn;
        }
        public static DataTable ecGetReportDefinitionObjects(this ReportDocument rptDocument)
        {
            DataTable dtRtn = ecCreateDataTableSchema(rptDocument);

            // Each report object gets one row. ObjectType holds the runtime class name, which
            // ecGetText also switches on.
            foreach (ReportObject reportObject1 in rptDocument.ReportDefinition.ReportObjects)
            {
                    DataRow reportObjectRow = dtRtn.NewRow();

                    // The code treats an empty document Name as the main report and records it as
                    // "Main".
                    if (rptDocument.Name.Length == 0)
                        reportObjectRow["ReportName"] = "Main";
                    else
                        reportObjectRow["ReportName"] = rptDocument.Name;
                    reportObjectRow["ObjectName"] = reportObject1.Name;
                    reportObjectRow["ObjectType"] = reportObject1.GetType().UnderlyingSystemType.Name;
                    reportObjectRow["Text"] = reportObject1.ecGetText();
                    
                    dtRtn.Rows.Add(reportObjectRow);
            }
            return dtRtn;
        }
        public static DataTable ecGetParameterFields(this ReportDocument rptDocument)
        {
            DataTable dtRtn = ecCreateDataTableSchema(rptDocument);

            // Parameter rows leave Text unset, so the column holds DBNull.
            foreach (ParameterFieldDefinition p in rptDocument.DataDefinition.ParameterFields)
            {
                DataRow row = dtRtn.NewRow();

                if (rptDocument.Name.Length == 0)
                    row["ReportName"] = "Main";
                else
                    row["ReportName"] = rptDocument.Name;
                row["ObjectName"] = p.Name;
                row["ObjectType"] = p.GetType().UnderlyingSystemType.Name;

                dtRtn.Rows.Add(row);
            }
            return dtRtn;
        }
        public static DataTable ecGetFormulaFields(this ReportDocument rptDocument)
        {
            DataTable dtRtn = ecCreateDataTableSchema(rptDocument);

            foreach (FormulaFieldDefinition f in rptDocument.DataDefinition.FormulaFields)
            {
                DataRow row = dtRtn.NewRow();

                if (rptDocument.Name.Length == 0)
                    row["ReportName"] = "Main";
                else
                    row["ReportName"] = rptDocument.Name;

                row["ObjectName"] = f.Name;
                row["ObjectType"] = f.GetType().UnderlyingSystemType.Name;
                // Formula rows carry the formula text in the Text column.
                row["Text"] = f.Text;
                dtRtn.Rows.Add(row);
            }
            return dtRtn;
        }
        public static string ecGetText(this ReportObject reportObject)
        {
            string returnValue = string.Empty;
            // The switch is on the exact runtime class name, so any other class falls through and
            // returns the empty string.
            switch (reportObject.GetType().UnderlyingSystemType.Name)
            {
                case "TextObject" :
                    TextObject t = (TextObject)reportObject;
                    returnValue = t.Text;
                    break;
                case "FieldHeadingObject":
                    FieldHeadingObject h = (FieldHeadingObject)reportObject;
                    returnValue = h.Text;
                    break;
                case"FieldObject":
                    FieldObject f = (FieldObject)reportObject;
                    // For a field object, the text recorded is its data source's FormulaName
                    // rather than any text shown on the page.
                    returnValue = f.DataSource.FormulaName;
                    break;
            }
            return returnValue;
        }
        #endregion

        #region [Set Datasource]
        /// <summary>
        /// Matches the main report the same way ecSetDataSource does. An unmatched subreport name
        /// makes ecOpenSubReport return null, and the exception that follows is swallowed.
        /// </summary>
        public static void ecSetReportTitle(this ReportDocument rptDocument, string reportName, string reportTitle)
        {
            try
            {
                if (reportName.ToLower() == "mainreport" || reportName.ToLower() == "main")
                    rptDocument.SummaryInfo.ReportTitle = reportTitle;
                else
                    rptDocument.ecOpenSubReport(reportName).SummaryInfo.ReportTitle = reportTitle;
            }
            catch { }
        }
        /// <summary>
        /// Any failure, including a subreport name that ecOpenSubReport can't find, ends the whole
        /// call with a message box, so subreports after a failing one are left unbound.
        /// </summary>
        public static void ecSetDataSource<T>(this ReportDocument rptDocument, string rptName, DataSet rptDataSource)
        {
            /*
            Main :
                단일 테이블
                    테이블명과 동일한 데이터테이블이 있는 경우 해당 테이블 연결
                    없는 경우 다수의 테이블 중 필드 수가 가장 많은 테이블 연결
                다중 테이블
                    DataSet 연결
            */
            try
            {
                // Choosing the main report binds the main document and then every subreport to the
                // same DataSet, each picking its own table through ecSetDataTable. Naming a
                // subreport binds only that one.
                if (rptName.ToLower() == "mainreport" || rptName.ToLower() == "main")
                {
                    rptDocument.ecSetDataTable(rptDataSource);
                    
                    string[] subReportNames = ecGetSubReportNames(rptDocument);
                    if (subReportNames != null)
                    {
                        for (int i = 0; i < subReportNames.Length; i++)
                        {
                            ReportDocument subReportDocument = rptDocument.ecOpenSubReport(subReportNames[i]);
                            subReportDocument.ecSetDataTable(rptDataSource);
                        }
                    }
                }
                else
                {
                    ReportDocument subReportDocument = rptDocument.ecOpenSubReport(rptName);
                    subReportDocument.ecSetDataTable(rptDataSource);
                }
            }            
            catch(Exception ex) { MessageBox.Show("Datasource was not set property. \r " + ex.Message, MethodBase.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, (MessageBoxOptions)0x40000); }
        }    
        /// <summary>
        /// Follows the same parallel-array rules as CrystalReportBuilder.SetReportDefinition: every
        /// array is read at index i, a zero keeps the current position or size, and each property
        /// is set in its own try.
        /// </summary>
        public static void ecSetReportDefinition(this ReportDocument rptDocument, string[] objectNames, bool[] suppress, bool[] canGrow, int[] xPosition, int[] yPosition, int[] width, int[] height)
        {
            for (int i = 0; i < objectNames.Length; i++)
            {
                try { rptDocument.ReportDefinition.ReportObjects[objectNames[i]].ObjectFormat.EnableSuppress = suppress[i]; } catch { }
                try { rptDocument.ReportDefinition.ReportObjects[objectNames[i]].ObjectFormat.EnableCanGrow = canGrow[i]; } catch { }
                try { if (xPosition[i] != 0) rptDocument.ReportDefinition.ReportObjects[objectNames[i]].Left = xPosition[i]; } catch { }
                try { if (yPosition[i] != 0) rptDocument.ReportDefinition.ReportObjects[objectNames[i]].Top = yPosition[i]; } catch { }
                try { if (width[i] != 0) rptDocument.ReportDefinition.ReportObjects[objectNames[i]].Width = width[i]; } catch { }
                try { if (height[i] != 0) rptDocument.ReportDefinition.ReportObjects[objectNames[i]].Height = height[i]; } catch { }
            }
        }       
        /// <summary>
        /// One-letter codes must match exactly, but the long names are compared lowercased, so
        /// "formulafield" or "FORMULAFIELD" also work. A null type entry throws at ToLower, and
        /// with no catch here that ends the loop.
        /// </summary>
        public static void ecSetDataDefinition(this ReportDocument rptDocument, string[] objectNames, string[] objectTypes, string[] values)
        {
            for (int i = 0; i < objectNames.Length; i++)
            {
                if (objectTypes[i] == "F" || objectTypes[i].ToLower() == "formulafield")
                    ecSetFormulaFieldValue(rptDocument, objectNames[i], values[i]);
                else if (objectTypes[i] == "P" || objectTypes[i].ToLower() == "parameterfield")
                    ecSetParameterValue(rptDocument, objectNames[i], values[i]);
                else if (objectTypes[i] == "T" || objectTypes[i].ToLower() == "textbox")
                    ecSetTextBoxValue(rptDocument, objectNames[i], values[i]);
            }
        }       
        /// <summary>
        /// Both names are lowercased before comparing. Only the first matching parameter is set,
        /// and a failure also ends the search.
        /// </summary>
        public static void ecSetParameterValue(this ReportDocument rptDocument, string objectName, string objectValue)
        {
            foreach (ParameterFieldDefinition paramField in rptDocument.DataDefinition.ParameterFields)
            {
                // Both names are lowercased, so objectName matches in any case.
                if (paramField.Name.ToLower() == objectName.ToLower())
                {
                    try
                    {
                        // Set the values for this parameter field.
                        ParameterValues paramVals = paramField.CurrentValues;
                        // Clear followed by Add leaves exactly one discrete value, the given
                        // string, in place of any earlier values.
                        paramVals.Clear();

                        ParameterDiscreteValue paramDiscreteVal = new ParameterDiscreteValue();

                        paramDiscreteVal.Value = objectValue;
                        paramVals.Add(paramDiscreteVal);
                        // ApplyCurrentValues hands the rebuilt list back to the parameter
                        // definition.
                        paramField.ApplyCurrentValues(paramVals);
                        break;
                    }
                    catch { break; }
                }
            }
        }
        public static void ecSetFormulaFieldValue(this ReportDocument rptDocument, string objectName, string objectValue)
        {
            try
            {
                // FormulaFields is indexed by name; an unknown name throws inside the try and
                // leaves the report unchanged.
                rptDocument.DataDefinition.FormulaFields[objectName].Text = objectValue;
            }
            catch { }
        }
        public static void ecSetTextBoxValue(this ReportDocument rptDocument, string objectName, string objectValue)
        {
            try
            {
                // The cast throws for any object that is not a text object, and that error is
                // swallowed like an unknown name.
                TextObject textObject1 = (TextObject)rptDocument.ReportDefinition.ReportObjects[objectName];
                textObject1.Text = objectValue;
            }
            catch{}
        }

        /// <summary>
        /// Closes subreports by position in Subreports, once for each name ecGetSubReportNames
        /// finds, then closes the main document. If anything throws, for example when there are no
        /// subreports and the name array is null, the catch still closes the main document.
        /// </summary>
        public static void ecClose(this ReportDocument rptDocument)
        {
            try
            {
                string[] subReportNames = rptDocument.ecGetSubReportNames();

                for (int i = 0; i < subReportNames.Length; i++)
                {
                    rptDocument.Subreports[i].Close();
                }

                rptDocument.Close();
            }
            catch
            {
                if (rptDocument != null)
                    rptDocument.Close();
            }
        }

        public static void ecSetDataTable(this ReportDocument rptDocument, DataSet ds)
        {
            // The binding depends on how many tables the report declares. Exactly one table leads
            // to the table choice below; any other count binds the whole DataSet.
            if (rptDocument.Database.Tables.Count == 1)
            {//단일 테이블의 경우 보고서에 정의된 테이블 이름과 일치하는 데이터 테이블 체크
                // The code treats a negative index from ecGetTableIndex as meaning no DataSet
                // table shares the report table's name.
                int index = ds.ecGetTableIndex(rptDocument.Database.Tables[0].Name);

                // If no name matches and the DataSet holds at most one table, the first table is
                // bound as it is.
                if (index >= 0)
                    rptDocument.SetDataSource(ds.Tables[index]);
                else if (ds.Tables.Count > 1)
                {//다중 테이블의 경우 가장 많은 공통 필드 컬럼을 가지도록 연결(Main Report)
                    // sharedCount counts columns shared with the report table for the current
                    // candidate, and bestCount is the best count so far.
                    int sharedCount = 0, bestCount = 0;
                    // Stays empty when no table shares at least two fields; in that case nothing
                    // is bound.
                    string tableName = "";

                    foreach (DataTable t in ds.Tables)
                    {
                        sharedCount = 0;
                        for (int j = 0; j < rptDocument.Database.Tables[0].Fields.Count; j++)
                            if (t.ecGetColumnIndex(rptDocument.Database.Tables[0].Fields[j].Name) >= 0)
                            {
                                sharedCount++;
                            }
                        // A table needs at least two shared fields and must beat the best count so
                        // far strictly, so on a tie the earlier table wins. Example: report fields
                        // A, B and C; table X has A and B (count 2), table Y has A, B and C (count
                        // 3), so Y is chosen. A table sharing only A is never chosen.
                        if(sharedCount > 1 && bestCount < sharedCount)
                        {
                            tableName = t.TableName;
                            bestCount = sharedCount;
                        }
                    }

                    if (tableName.Length > 0)
                        rptDocument.SetDataSource(ds.Tables[tableName]);
                }
                else
                    rptDocument.SetDataSource(ds.Tables[0]);
            }
            else
                rptDocument.SetDataSource(ds);
        }
        #endregion
    }
}
