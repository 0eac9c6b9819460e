/*
 * Wraps one Crystal Reports ReportDocument. OpenReportDocument loads it from a file or creates it
 * from an assembly, then stores it and its resolved file name in the two fields that
 * GetReportDocument and ReportFileName read back. The other methods take a document as an argument
 * instead of using the stored one. They address either the main report, when the report name is
 * "main" or "mainreport" in any case, or a subreport found by scanning every section's report
 * objects. SetDataDefinition sends each entry by its type code to the parameter, formula or text
 * box setter, and most setters swallow failures so a wrong name changes nothing.
 */
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;

namespace GarreNia
{
    internal class CrystalReportBuilder
    {
        /// <summary>
        /// Holds the name after ecReplaceGlobalVariables has run, and stays empty until
        /// OpenReportDocument is called.
        /// </summary>
        string m_ReportFileName = string.Empty;
        /// <summary>
        /// Null until OpenReportDocument runs; GetReportDocument returns whatever is stored here.
        /// </summary>
        ReportDocument m_ReportDocument = null;

        public ReportDocument GetReportDocument(){return this.m_ReportDocument;}
        /// <summary>
        /// The raw reportFileName is what goes to the extender, but the extender runs
        /// ecReplaceGlobalVariables itself, so both use the replaced name. If loading fails, the
        /// extender shows a message box and still returns a document, so no exception reaches this
        /// caller.
        /// </summary>
        public ReportDocument OpenReportDocument(string reportFileName, bool isEmbedded, string assemblyName)
        {
            this.m_ReportFileName = ecExtender.ecReplaceGlobalVariables(reportFileName);

            ReportDocument reportDocument = new ReportDocument();
            // When isEmbedded is true the extender returns a new instance from the assembly.
            reportDocument = CrystalReportsExtender.ecOpenReportDocument(reportDocument, reportFileName, isEmbedded, assemblyName);

            this.m_ReportDocument = reportDocument;

            return reportDocument;
        }
        public string ReportFileName { get { return this.m_ReportFileName; } }
        /// <summary>
        /// Any exception is swallowed, including the null from GetSubReport when no subreport
        /// matches, so an unknown name leaves every title unchanged.
        /// </summary>
        public void SetReportTitle(ReportDocument reportDocument, string reportName, string reportTitle)
        {
            try
            {
                if (reportName.ToLower() == "mainreport" || reportName.ToLower() == "main")
                    reportDocument.SummaryInfo.ReportTitle = reportTitle;
                else
                    GetSubReport(reportDocument, reportName).SummaryInfo.ReportTitle = reportTitle;
            }
            catch { }
        }
        
        /// <summary>
        /// For a subreport, the match is on SubreportName, trimmed and case-insensitive, whereas
        /// GetSubReport matches the object's Name. The method returns after the first match, so
        /// only one subreport receives the data. If no subreport matches, nothing happens and no
        /// error is raised.
        /// </summary>
        public void SetDataSource<T>(ReportDocument reportDocument, string reportName, T reportDataSource)
        {
            if (reportName.ToLower() == "mainreport" || reportName.ToLower() == "main")
            {
                reportDocument.SetDataSource(reportDataSource);
            }
            else
            {
                foreach (Section section in reportDocument.ReportDefinition.Sections)
                {
                    foreach (ReportObject reportObject in section.ReportObjects)
                    {
                        if (reportObject.Kind == ReportObjectKind.SubreportObject)
                        {
                            SubreportObject subreportObject1 = (SubreportObject)reportObject;

                            if (subreportObject1.SubreportName.Trim().ToLower() == reportName.Trim().ToLower())
                            {
                                ReportDocument subreportDocument = subreportObject1.OpenSubreport(subreportObject1.SubreportName);
                                subreportDocument.SetDataSource(reportDataSource);
                                subreportDocument.SetDataSource(reportDataSource);
                                return;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The six arrays run parallel to objectNames and share index i, so each must be at least
        /// as long as objectNames; a shorter one only makes its own try fail. A zero in any
        /// position or size array keeps the current value, so an object can't be set to 0 here.
        /// Each property has its own try, so an unknown object name or a failed setter skips just
        /// that property while the rest still apply.
        /// </summary>
        public void SetReportDefinition(ReportDocument reportDocument, string[] objectNames, bool[] suppress, bool[] canGrow, int[] xPosition, int[] yPosition, int[] width, int[] height)
        {            
            for (int i = 0; i < objectNames.Length; i++)
            {
                try { reportDocument.ReportDefinition.ReportObjects[objectNames[i]].ObjectFormat.EnableSuppress = suppress[i]; } catch { }
                try { reportDocument.ReportDefinition.ReportObjects[objectNames[i]].ObjectFormat.EnableCanGrow = canGrow[i]; }  catch { }
                try { if (xPosition[i] != 0) reportDocument.ReportDefinition.ReportObjects[objectNames[i]].Left = xPosition[i]; } catch { }
                try { if (yPosition[i] != 0) reportDocument.ReportDefinition.ReportObjects[objectNames[i]].Top = yPosition[i]; } catch { }
                try { if (width[i] != 0) reportDocument.ReportDefinition.ReportObjects[objectNames[i]].Width = width[i]; } catch { }
                try { if (height[i] != 0) reportDocument.ReportDefinition.ReportObjects[objectNames[i]].Height = height[i]; } catch { }
            }
        }

        /// <summary>
        /// objectTypes and values are read at the same index as objectNames. The type code must
        /// match exactly, including case: "F" or "FormulaField", "P" or "ParameterField", "T" or
        /// "TextBox". Any other code is skipped silently.
        /// </summary>
        public void SetDataDefinition(ReportDocument reportDocument, string[] objectNames, string[] objectTypes, string[] values)
        {
            for (int i = 0; i < objectNames.Length; i++)
            {
                if (objectTypes[i] == "F" || objectTypes[i] == "FormulaField")
                    SetFormulaField(reportDocument, objectNames[i], values[i]);
                else if (objectTypes[i] == "P" || objectTypes[i] == "ParameterField")
                    SetParameter(reportDocument, objectNames[i], values[i]);
                else if (objectTypes[i] == "T" || objectTypes[i] == "TextBox")
                    SetTextBox(reportDocument, objectNames[i], values[i]);
            }
        }

        /// <summary>
        /// Only the first parameter whose name matches is set. If setting it throws, the loop also
        /// stops, so a later field with the same name is not tried.
        /// </summary>
        private void SetParameter(ReportDocument reportDocument, string objectName, string objectValue)
        {
            foreach (ParameterFieldDefinition paramField in reportDocument.DataDefinition.ParameterFields)
            {
                // Both names are lowercased, so the match ignores case.
                if (paramField.Name.ToLower() == objectName.ToLower())
                {
                    try
                    {
                        // Set the values for this parameter field.
                        ParameterValues paramVals = paramField.CurrentValues;
                        // Clearing first makes the new value replace the current ones instead of
                        // being added to them.
                        paramVals.Clear();

                        ParameterDiscreteValue paramDiscreteVal = new ParameterDiscreteValue();

                        // The value is stored as a string, whatever type the parameter declares.
                        paramDiscreteVal.Value = objectValue;
                        paramVals.Add(paramDiscreteVal);
                        paramField.ApplyCurrentValues(paramVals);
                        break;
                    }
                    catch { break; }
                }
            }
        }

        /// <summary>
        /// The formula text is replaced as written; an unknown name throws inside the try and is
        /// ignored.
        /// </summary>
        private void SetFormulaField(ReportDocument reportDocument, string objectName, string objectValue)
        {
            try
            {
                reportDocument.DataDefinition.FormulaFields[objectName].Text = objectValue;
            }
            catch { }
        }

        /// <summary>
        /// The cast throws when the named object is not a TextObject, and that error is ignored
        /// too.
        /// </summary>
        private void SetTextBox(ReportDocument reportDocument, string objectName, string objectValue)
        {
            try
            {
                TextObject textObject1 = (TextObject)reportDocument.ReportDefinition.ReportObjects[objectName];
                textObject1.Text = objectValue;
            }
            catch { }
        }

        /// <summary>
        /// Matches the report object's Name, trimmed and case-insensitive, and opens the subreport
        /// by its SubreportName. Returns null when nothing matches, and SetReportTitle then fails
        /// inside its try.
        /// </summary>
        public ReportDocument GetSubReport(ReportDocument reportDocument, string subReportName)
        {
            foreach (Section section in reportDocument.ReportDefinition.Sections)
            {
                foreach (ReportObject reportObject in section.ReportObjects)
                {
                    if (reportObject.Kind == ReportObjectKind.SubreportObject)
                    {
                        SubreportObject subreportObject1 = (SubreportObject)reportObject;

                        if (subreportObject1.Name.Trim().ToLower() == subReportName.Trim().ToLower())
                        {
                            ReportDocument subreportDocument = subreportObject1.OpenSubreport(subreportObject1.SubreportName);
                            return subreportDocument;
                        }
                    }
                }
            }
            return null;
        }
    }
}
