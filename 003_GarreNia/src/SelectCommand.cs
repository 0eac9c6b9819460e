using System;

namespace GarreNia.SelectCommand
{
    /// <summary>
    /// SQL text over ec_TableCollection and the tables hung on it. The callers run the text as it
    /// is (DataSetFactory.AddDataTable, ExecuteQuery), so each value is placed in a string literal
    /// with its single quotes doubled, as the neighbouring queries do.
    /// </summary>
    public static class ec_TableCollection
    {
        /// <summary>
        /// The relations of a table group in OrdinalNo order, with the columns that
        /// ecSetDataBinding and ecFunction.DatasetRelations read.
        /// </summary>
        public static string TableRelationsSelectText(string groupID)
        {
            return "SELECT GroupID, OrdinalNo, DataMemberBindingName, RelationName, ParentTagName, ParentDataColumnName, \r\n" +
                   "       ChildTagName, ChildDataColumnName, CreateConstraints \r\n" +
                   "FROM ec_TableRelation WHERE GroupID='" + Quote(groupID) + "' and " + GlobalVariable.StatusNotCancelled + " ORDER BY OrdinalNo ";
        }

        /// <summary>
        /// The formula columns of one table of a group (keys: {groupID, tableGUID}), each with the
        /// dataset table it belongs to. A blank key does not filter.
        /// </summary>
        public static string FormulaColumnSelectText(string[] keys)
        {
            string whereClause = GlobalVariable.StatusNotCancelled;
            if (keys != null && keys.Length > 0 && keys[0] != null && keys[0].Trim().Length > 0)
                whereClause += " and GroupID='" + Quote(keys[0]) + "'";
            if (keys != null && keys.Length > 1 && keys[1] != null && keys[1].Trim().Length > 0)
                whereClause += " and TableGUID='" + Quote(keys[1]) + "'";

            return "SELECT DatasetTableName, FormulaColumnName, ColumnType, Expression FROM ec_ColumnFormula \r\n" +
                   "LEFT JOIN (SELECT TableGUID2=TableGUID, GroupID, DatasetTableName FROM ec_TableCollection) AS TableCollections \r\n" +
                   "ON TableGUID2=TableGUID WHERE " + whereClause;
        }

        /// <summary>
        /// The numbering setup of one table: the database table, numbering mode, key length, key
        /// and additional key columns.
        /// </summary>
        public static string DocumentNumberingSystemSelectText(string tableGUID)
        {
            return "SELECT TableName=SourceTableName, DocModeId, DocDefinedLength, PrimaryKey, AdditionalKey \r\n" +
                   "FROM ec_TableCollection WHERE TableGUID='" + Quote(tableGUID) + "' and " + GlobalVariable.StatusNotCancelled;
        }

        internal static string Quote(string value)
        {
            return (value ?? "").Trim().Replace("'", "''");
        }
    }

    /// <summary>
    /// Saved grid layouts (LayoutStream is a Base64 string). SelectText takes a WHERE clause
    /// appended by the caller; CommandText is the one-table SELECT the save builds its commands
    /// from. ScalarText keeps its first "=" right before the GUID literal: when no layout is found,
    /// ecLoadLayoutFromDatabase swaps the GUID up to its first "-" for "sa" to read the default
    /// layout.
    /// </summary>
    public static class ec_TableGridLayout
    {
        public static string SelectText
        {
            get { return "SELECT * FROM ec_TableGridLayout "; }
        }

        public static string CommandText
        {
            get { return "SELECT * FROM ec_TableGridLayout"; }
        }

        public static string ScalarText(string gridGUID)
        {
            return "SELECT LayoutStream FROM ec_TableGridLayout WHERE GridGUID='" + ec_TableCollection.Quote(gridGUID) + "' and " + GlobalVariable.StatusNotCancelled;
        }

        public static string UpdateAutoLoadColumnToFalse(string gridGUID)
        {
            return "UPDATE ec_TableGridLayout SET AutoLoad = 0 WHERE GridGUID='" + ec_TableCollection.Quote(gridGUID) + "'";
        }
    }

    /// <summary>
    /// The SQL Server column defaults of one database table as the server stores them, e.g.
    /// ('N') or ((0)); ecDefaultValueBasedOnTable strips the parentheses and quotes.
    /// </summary>
    public static class ColumnDefaultValue
    {
        public static string SelectText(string tableName)
        {
            return "SELECT SC.NAME AS 'ColumnName', SM.TEXT AS 'DefaultValue' \r\n" +
                   "FROM dbo.sysobjects SO INNER JOIN dbo.syscolumns SC ON SO.id = SC.id \r\n" +
                   "INNER JOIN dbo.syscomments SM ON SC.cdefault = SM.id \r\n" +
                   "WHERE SO.xtype = 'U' and SO.name = '" + ec_TableCollection.Quote(tableName) + "'";
        }
    }
}
