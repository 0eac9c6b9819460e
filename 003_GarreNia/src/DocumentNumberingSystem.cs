using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace GarreNia
{
    class DocumentNumberingSystem
    {
        /// <summary>
        /// Set the m_TableName variable.
        /// </summary>
        private String m_TableName;
        /// <summary>
        /// Set the m_DSTableName variable.
        /// </summary>
        private String m_DatasetTableName;
        /// <summary>
        /// Set the which document numbering mode to use.
        /// N - No numbering (N)
        /// C - Continuous numbering
        /// Y - Yearly numbering 
        /// M - Monthly numbering
        /// </summary>
        private String m_DocModeId;
        /// <summary>
        /// Set the primary column key.
        /// </summary>
        private String m_PrimaryKey;
        /// <summary>
        /// Set the defined length for the primary column key.
        /// </summary>
        private int m_PrimaryKeyDefinedLength;
        /// <summary>
        /// Set the Document GL Date Column to use.
        /// </summary>
        private String m_DateGLColumn;
        /// <summary>
        /// Set the Document GL Date value to use.
        /// </summary>
        private DateTime m_DateGLValue;
        /// <summary>
        /// Set the secondary table schema to use in numbering the document.
        /// </summary>
        private DataTable m_SecondaryNumberingTableSchema;

        /// <summary>
        /// Set the expression use in determining the numbering mode.
        /// </summary>
        private String m_DocModeExp = String.Empty;
        /// <summary>
        /// Set the expression use in defining the default length of the digit.
        /// </summary>
        private String m_PrimaryKeyDefinedLengthExp = String.Empty;
        /// <summary>
        /// Set the prefix to affix in all series for numbering the document.
        /// </summary>
        private String m_PrimaryKeyPrefix = String.Empty;
        /// <summary>
        /// Set the pad character for the defined length of the series for numbering the document.
        /// </summary>
        private string m_PrimaryKeyPadChr = String.Empty;
        /// <summary>
        /// Set the additional primary key column to consider during numbering of document.
        /// </summary>
        private String[] m_AdditionalKey = new String[] { };

        ecParser ecParser1 = null;
        /// <summary>
        /// The added rows being numbered, in a view of their own: the table's default view is the one its grid shows.
        /// </summary>
        private DataView m_AddedRowsView;

        /// <summary>
        /// Initializes the class.
        /// </summary>
        public DocumentNumberingSystem() { }

        public DocumentNumberingSystem(String dnsTableGUID)
        {
            DataTable dt = DataSetFactory.ExecuteQuery<DataTable>("Table1", SelectCommand.ec_TableCollection.DocumentNumberingSystemSelectText(dnsTableGUID), GlobalVariable.AppConnString);

            if (dt.Rows.Count > 0)
            {
                m_TableName = dt.Rows[0]["TableName"].ToString().Trim().ToString();
                m_DocModeId = dt.Rows[0]["DocModeId"].ToString().ToString();
                m_PrimaryKeyDefinedLength = (int)dt.Rows[0]["DocDefinedLength"].ToString().ecToNumber<int>();
                m_PrimaryKey = dt.Rows[0]["PrimaryKey"].ToString().Trim();

                if (dt.Rows[0]["AdditionalKey"] != null && dt.Rows[0]["AdditionalKey"].ToString().Trim().Length > 0)
                    m_AdditionalKey = dt.Rows[0]["AdditionalKey"].ToString().Trim().ecToStringArray(',', true, true);
            }
            else
                m_DocModeId = "N";
        }

        /// <summary>
        /// Initializes the class and loads the dstable, docmode,
        /// primary key and additional keys.
        /// </summary>
        /// <param name="databaseTableName">Database table to number.</param>
        /// <param name="datasourceTagname">Primary datasourceTable to use.</param>
        /// <param name="dnsMode">The document numbering mode to apply;
        /// N - Not applicable, C - Continuous numbering,
        /// M - Monthly numbering, 
        /// Y - Yearly numbering.</param>
        /// <param name="primaryKeyColumn">The column name to apply the document numbering.</param>
        /// <param name="primaryKeyLength">Set the default fix length of the primary key.</param>
        /// <param name="additionalKeyColumns">Additional columns to make as condition in generating the new primary key.</param>
        /// <param name="dateColumn">The document GL date column.</param>
        public DocumentNumberingSystem(String databaseTableName, String datasourceTagname,
            String dnsMode, String primaryKeyColumn, int primaryKeyLength, String[] additionalKeyColumns,
            String dateColumn)
        {
            m_TableName = databaseTableName;
            m_DatasetTableName = datasourceTagname;
            m_DocModeId = dnsMode;
            m_PrimaryKey = primaryKeyColumn;
            m_PrimaryKeyDefinedLength = primaryKeyLength;
            m_AdditionalKey = additionalKeyColumns;
            m_DateGLColumn = dateColumn;
        }

        public String SourceTableName
        {
            get { return m_TableName; }
            set { m_TableName = value; }
        }

        public String DatasetTableName
        {
            get { return m_DatasetTableName; }
            set { m_DatasetTableName = value; }
        }
        public String NumberingMode
        {
            get { return m_DocModeId; }
            set { m_DocModeId = value; }
        }
        public String NumberingModeExp
        {
            get { return m_DocModeExp; }
            set { m_DocModeExp = value; }
        }
        public String DateGLColumn
        {
            get { return m_DateGLColumn; }
            set { m_DateGLColumn = value; }
        }
        public DateTime DateGLValue
        {
            set { m_DateGLValue = value; }
        }
        public String PrimaryKey
        {
            get { return m_PrimaryKey; }
            set { m_PrimaryKey = value; }
        }
        public int DefinedLengthPrimaryKey
        {
            get { return m_PrimaryKeyDefinedLength; }
            set { m_PrimaryKeyDefinedLength = value; }
        }
        public String PrimaryKeyPrefix { set { m_PrimaryKeyPrefix = value.ecReplaceGlobalVariables(); } }
        public String PrimaryKeyPadChr { set { m_PrimaryKeyPadChr = value; } }
        public String DefinedLengthPrimaryKeyExp { set { m_PrimaryKeyDefinedLengthExp = value; } }
        public String[] AdditionKey
        {
            get
            {
                return m_AdditionalKey;
            }
            set { m_AdditionalKey = value; }
        }
        public DataTable SecondaryNumberingSchema
        {
            set { m_SecondaryNumberingTableSchema = value; }
        }

        /// <summary>
        /// Renumber each added row from the datatable using numbering format based on date.
        /// The entire tables must be in Added RowState.
        /// The AdditionalKeys serve as the condition in the generating new number: [AdditionalKey][Yearly/Monthly][Series]
        /// </summary>
        /// <param name="ds">Dataset</param>
        /// <param name="tableName">Table name</param>
        private void RenumberPrimaryKey(Control activeControl, ref DataSet ds, String tableName)
        {
            String whereClause = "current";
            String prevWhereclause = "previous";
            String lastSeries = String.Empty;

            DataView dv = m_AddedRowsView;

            if (ecParser1 == null)
                ecParser1 = new ecParser();

            if (m_PrimaryKeyPrefix.Length > 0)
                m_PrimaryKeyPrefix = ecParser1.EvaluateExpression(activeControl, m_PrimaryKeyPrefix);

            foreach (DataRowView drv in dv)
            {
                if (m_DocModeExp.Trim().Length > 0 || m_PrimaryKeyDefinedLengthExp.Length > 0)
                {
                    ecParser1.DataRowView = drv;

                    if (m_DocModeExp.Trim().Length > 0)
                        m_DocModeId = ecParser1.EvaluateExpression(activeControl, m_DocModeExp);

                    if (m_PrimaryKeyDefinedLengthExp.Length > 0)
                        m_PrimaryKeyDefinedLength = ecParser1.EvaluateExpression(activeControl, m_PrimaryKeyDefinedLengthExp).ecToNumber<int>();
                }

                if (m_DocModeId != "N")
                {
                    if (m_DateGLColumn != null && m_DateGLColumn.Trim().Length > 0)
                        if (m_DocModeId == "Y" || m_DocModeId == "M")
                            m_DateGLValue = drv[m_DateGLColumn].ToString().ecToShortDate<DateTime>();

                    whereClause = CreateWhereClause(drv);

                    if (whereClause == prevWhereclause)
                        lastSeries = lastSeries.ecPlusOne();
                    else
                        lastSeries = GenerateMaxValuePlusOne(whereClause, m_TableName);

                    prevWhereclause = whereClause;
                    drv[m_PrimaryKey] = AffixPrefixAndPadChr(lastSeries, m_PrimaryKeyPrefix, m_PrimaryKeyPadChr, m_PrimaryKeyDefinedLength);

                }
            }
        }

        private String AffixPrefixAndPadChr(String nextPrimaryKey, String preFix, String padChr, int definedlength)
        {
            String retValue = nextPrimaryKey;

            if (padChr.Length == 0 && definedlength > 0)
                padChr = "0";

            if (padChr != null && padChr.Length > 0 && definedlength > nextPrimaryKey.Length)
                retValue = retValue.PadLeft(definedlength, padChr.ecToChr());

            if (preFix != null && preFix.Length > 0)
                retValue = preFix + retValue;

            return retValue;
        }

        /// <summary>
        /// Renumber each added row from the DataSet using numbering format based on date.
        /// The entire tables must be in Added RowState.
        /// The AdditionalKeys serve as the condition in the generating new number: [AdditionalKey][Yearly/Monthly][Series]
        /// </summary>
        /// <param name="dataSet">Dataset to use</param>
        public void RenumberPrimaryKey(Control activeControl, ref DataSet dataSet)
        {
            if (m_SecondaryNumberingTableSchema != null && m_SecondaryNumberingTableSchema.Rows.Count > 0)
            {
                foreach (DataRow dr in m_SecondaryNumberingTableSchema.Rows)
                {
                    dataSet.Tables[dr["TopMostParentTableName"].ToString().ToUpper().Trim()].DefaultView.RowStateFilter = DataViewRowState.Added;

                    if (dataSet.Tables[dr["TopMostParentTableName"].ToString().ToUpper().Trim()].Rows.Count > 0)
                    {
                        m_DatasetTableName = dr["TopMostParentTableName"].ToString().ToUpper().Trim();
                        m_TableName = dr["SourceTableName"].ToString().ToUpper().Trim();

                        if (dr["DocModeID"] == null || dr["DocModeID"].ToString().Length == 0)
                            m_DocModeId = "N";
                        else
                            m_DocModeId = dr["DocModeID"].ToString().ToUpper().Trim();

                        m_DateGLColumn = dr["DateGLColumn"].ToString().ToUpper().Trim();
                        m_PrimaryKey = dr["PrimaryKey"].ToString().ToUpper().Trim();
                        m_AdditionalKey = dr["AdditionalKey"].ToString().ToUpper().Trim().ecToStringArray(',', true, true);

                        if (ecParser1 == null)
                            ecParser1 = new ecParser();

                        m_PrimaryKeyDefinedLength = ecParser1.EvaluateExpression(activeControl, dr["DocDefinedLength"].ToString()).ecToNumber<int>();
                        m_DocModeExp = dr["DocModeExp"].ToString().Trim();
                        m_PrimaryKeyDefinedLengthExp = dr["DocDefinedLengthExp"].ToString().Trim();

                        if (dr["PrePadChr"] != null)
                            m_PrimaryKeyPadChr = dr["PrePadChr"].ToString().Trim();

                        if (dr["Prefix"] != null)
                            m_PrimaryKeyPrefix = dr["Prefix"].ToString().Trim();

                        if (dr["DefinedLength"] != null && dr["DefinedLength"].ToString().ecToNumber<int>() > 0)
                            m_PrimaryKeyDefinedLength = dr["DefinedLength"].ToString().ecToNumber<int>();

                        RenumberPrimaryKeyExecuting(activeControl, ref dataSet);
                    }
                }
            }
            else
                RenumberPrimaryKeyExecuting(activeControl, ref dataSet);
        }

        private void RenumberPrimaryKeyExecuting(Control activeControl, ref DataSet dataSet)
        {
            m_AddedRowsView = new DataView(dataSet.Tables[m_DatasetTableName], "", "", DataViewRowState.Added);

            String sortExpression = String.Empty;

            if (m_AdditionalKey.Length > 0)
                sortExpression = m_AdditionalKey.ecToString(",");

            if (sortExpression.Trim().Length > 2)
                sortExpression = sortExpression + "," + m_PrimaryKey;
            else
                sortExpression = m_PrimaryKey;

            if (m_DateGLColumn != null && m_DateGLColumn.Length > 0)
                sortExpression = sortExpression + "," + m_DateGLColumn + " DESC";

            m_AddedRowsView.Sort = sortExpression;

            RenumberPrimaryKey(activeControl, ref dataSet, m_DatasetTableName);
        }

        /// <summary>
        /// Creates and WHERE clause using the m_AdditionalKey values, m_PrimaryKey and m_DocModeKey
        /// </summary>
        /// <param name="drv">DataRowView to use in creating the WHERE clause</param>
        /// <returns>WHERE clause</returns>
        private String CreateWhereClause(DataRowView drv)
        {
            String whereClause = "";

            if (m_AdditionalKey != null)
            {
                for (Int32 ctr = 0; ctr < m_AdditionalKey.Length; ctr++)
                {
                    if (m_AdditionalKey[ctr].Trim().Length > 0)
                    {
                        if (whereClause.Trim().Length > 0)
                            whereClause = whereClause + " and ";
                        whereClause = whereClause + m_AdditionalKey[ctr] + "=" + drv.ecToSqlWhereClauseFormat(m_AdditionalKey[ctr]) + " ";
                    }
                }
            }

            if (m_DocModeId == "Y")
            {
                if (whereClause.Trim().Length > 0)
                    whereClause = whereClause + " and ";

                whereClause = whereClause + "SUBSTRING(" + m_PrimaryKey + "," + ((m_PrimaryKeyPrefix ?? "").Length + 1) + ",4) = '" + drv[m_DateGLColumn].ToString().ecToShortDate<DateTime>().ToString("yyyy") + "'";
            }
            else if (m_DocModeId == "M")
            {
                if (whereClause.Trim().Length > 0)
                    whereClause = whereClause + " and ";

                whereClause = whereClause + "SUBSTRING(" + m_PrimaryKey + "," + ((m_PrimaryKeyPrefix ?? "").Length + 1) + ",6) = '" + drv[m_DateGLColumn].ToString().ecToShortDate<DateTime>().ToString("yyyyMM") + "'";
            }
            if (m_PrimaryKeyPrefix != null && m_PrimaryKeyPrefix.Length > 0)
            {
                if (whereClause.Trim().Length > 0)
                    whereClause = whereClause + " and ";

                String safePrefix = m_PrimaryKeyPrefix.Replace("'", "''");
                whereClause = whereClause + " left(" + m_PrimaryKey + ", len('" + safePrefix + "')) = '" + safePrefix + "'";
            }
            else
            {
                if (whereClause.Length > 0)
                {
                    whereClause = whereClause + " and " + m_PrimaryKey +
                        " not like '%[^0-9]%' and " + m_PrimaryKey +
                        " != ''";
                }
            }

            return whereClause;
        }

        /// <summary>
        /// Generates the Maximum number in the Primary Key column then add 1.
        /// </summary>
        /// <param name="whereClause">The filtered where clause to find by, otherwise an empty string to
        /// generate the number for the entire table.</param>
        /// <param name="tableName">The database table to find the maximum number in.</param>
        /// <returns>String data value</returns>
        private String GenerateMaxValuePlusOne(String whereClause, String tableName)
        {
            if (m_DocModeId == "N")
                return "";
            else
            {
                String newNumStr;
                String selectClause = "";

                //Ensure that the whereClause text has WHERE clause else Create it.
                if (whereClause.Trim().Length > 0)
                    if (whereClause.Trim().Substring(0, 5).ToLower() != "where") whereClause = " where " + whereClause;

                if (m_PrimaryKeyPrefix != null && m_PrimaryKeyPrefix.Length > 0)
                    selectClause = "SELECT ISNULL(MAX(CAST(ISNULL(RIGHT(" + m_PrimaryKey + ", LEN(" + m_PrimaryKey + ")-LEN('" + m_PrimaryKeyPrefix.Replace("'", "''") + "')),0) AS INT)),0)+1 FROM " + tableName + " " + whereClause;
                else
                    selectClause = "SELECT ISNULL(MAX(CAST(ISNULL(" + m_PrimaryKey + ",0) AS INT)),0)+1 FROM " + tableName + " " + whereClause;

                newNumStr = DataSetFactory.ExecuteScalar<String>(selectClause);

                if (newNumStr == null || newNumStr.Trim().Length == 0)
                    newNumStr = "1";

                switch (m_DocModeId)
                {
                    case "C":
                        break;
                    case "Y":
                        if (newNumStr == "1")
                        {
                            newNumStr = newNumStr.PadLeft(m_PrimaryKeyDefinedLength, '0');
                            newNumStr = m_DateGLValue.ToString("yyyy") + newNumStr.Trim();
                        }
                        break;
                    case "M":
                        if (newNumStr == "1")
                        {
                            newNumStr = newNumStr.PadLeft(m_PrimaryKeyDefinedLength, '0');
                            newNumStr = m_DateGLValue.ToString("yyyyMM") + newNumStr.Trim();
                        }
                        break;
                    default:
                        newNumStr = "";
                        break;
                }

                return newNumStr;
            }
        }

        /// <summary>
        /// Generate Next Primary Using a special formated numbering
        /// </summary>
        /// <param name="tableName">DatabseTable to use</param>
        /// <param name="numberingMode">Defines numbering mode between Yearly,Monthly,Continous,None</param>
        /// <param name="primaryKeyColumn">The primary column name</param>
        /// <param name="addlKeyColumns">Additional condition keys colummns</param>
        /// <param name="additionalKeyValues">The the additional condition of keys value</param>
        /// <param name="prefixValue">Values defines in the hard-coded prefix characters priot the document numbering series</param>
        /// <param name="dateColumn">The document GLdate column in the DatabaseTable</param>
        /// <param name="dateValue">The document GL date value</param>
        /// <param name="primaryDefinedLength">The default value of pad (character length) of the documnet numbering series</param>
        public static String GetNextPrimaryKey(String tableName, String numberingMode, String primaryKeyColumn,
            String[] addlKeyColumns, String[] additionalKeyValues, String prefixValue, String dateColumn, DateTime dateValue, int primaryDefinedLength)
        {
            String whereClause = GetWhereClause(tableName, numberingMode, primaryKeyColumn, addlKeyColumns, additionalKeyValues, prefixValue, dateColumn, dateValue);

            String newNumStr;
            String selectClause = "";

            //Ensure that the whereClause text has WHERE clause else Create it.
            if (whereClause.Trim().Length > 0)
                if (whereClause.Trim().Substring(0, 5).ToLower() != "where") whereClause = " where " + whereClause;

            if (prefixValue != null && prefixValue.Length > 0)
                selectClause = "SELECT ISNULL(MAX(CAST(ISNULL(RIGHT(" + primaryKeyColumn + ", LEN(" + primaryKeyColumn + ")-LEN('" + prefixValue.Replace("'", "''") + "')),0) AS INT)),0)+1 FROM " + tableName + " " + whereClause;
            else
                selectClause = "SELECT ISNULL(MAX(CAST(ISNULL(" + primaryKeyColumn + ",0) AS INT)),0)+1 FROM " + tableName + " " + whereClause;

            newNumStr = DataSetFactory.ExecuteScalar<String>(selectClause);

            if (newNumStr == null || newNumStr.Trim().Length == 0)
                newNumStr = "1";

            switch (numberingMode)
            {
                case "C":

                    break;
                case "Y":
                    if (newNumStr == "1")
                    {
                        newNumStr = newNumStr.PadLeft(primaryDefinedLength, '0');
                        newNumStr = dateValue.ToString("yyyy") + newNumStr.Trim();
                    }
                    break;
                case "M":
                    if (newNumStr == "1")
                    {
                        newNumStr = newNumStr.PadLeft(primaryDefinedLength, '0');
                        newNumStr = dateValue.ToString("yyyyMM") + newNumStr.Trim();
                    }
                    break;
                default:
                    break;
            }

            return newNumStr;
        }

        private static string GetWhereClause(String tableName, String numberingMode, String primaryKeyColumn,
            String[] additionalKeys, String[] additionalKeyValues, String prefixValue, String dateColumn, DateTime dateValue)
        {
            String whereClause = "";

            if (additionalKeys != null)
            {
                for (Int32 ctr = 0; ctr < additionalKeys.Length; ctr++)
                {
                    if (additionalKeys[ctr].Trim().Length > 0)
                    {
                        if (whereClause.Trim().Length > 0)
                            whereClause = whereClause + " and ";
                        whereClause = whereClause + additionalKeys[ctr] + "= '" + (additionalKeyValues[ctr] ?? "").Replace("'", "''") + "' ";
                    }
                }
            }

            if (numberingMode == "Y")
            {
                if (whereClause.Trim().Length > 0)
                    whereClause = whereClause + " and ";

                whereClause = whereClause + "SUBSTRING(" + primaryKeyColumn + "," + ((prefixValue ?? "").Length + 1) + ",4) = '" + dateValue.ToString().ecToShortDate<DateTime>().ToString("yyyy") + "'";
            }
            else if (numberingMode == "M")
            {
                if (whereClause.Trim().Length > 0)
                    whereClause = whereClause + " and ";

                whereClause = whereClause + "SUBSTRING(" + primaryKeyColumn + "," + ((prefixValue ?? "").Length + 1) + ",6) = '" + dateValue.ToString().ecToShortDate<DateTime>().ToString("yyyyMM") + "'";
            }
            if (prefixValue != null && prefixValue.Length > 0)
            {
                if (whereClause.Trim().Length > 0)
                    whereClause = whereClause + " and ";

                String safePrefix = prefixValue.Replace("'", "''");
                whereClause = whereClause + " left(" + primaryKeyColumn + ", len('" + safePrefix + "')) = '" + safePrefix + "'";
            }
            else
            {
                if (whereClause.Length > 0)
                {
                    whereClause = whereClause + " and " + primaryKeyColumn +
                        " not like '%[^0-9]%' and " + primaryKeyColumn +
                        " != ''";
                }
            }

            return whereClause;
        }
    }
}
