/*
 * Loads a delimited text, XML or Excel file into the raw-data grid, builds a column-mapping table
 * from its columns, then builds a mapped DataTable and merges it into a grid or table of a DataSet
 * supplied by the caller. The main path is Get data (btnPreviewRawData_Click → a Load*Data method
 * → SetTableColumnMapping fills dtMapSchema), then Preview mapped data (builds m_MappedData from
 * rawDataset and dtMapSchema), then one of the two merge buttons. The merge buttons run the
 * earlier steps themselves when their grids are empty. The caller must set C1TrueDBGridArray
 * before DatasetTarget, and after the dialog closes it reads IsImportationReady,
 * GetImportedRecords, openRecomputeFormula and TargetTable. A separate path writes a schema.ini
 * beside a CSV file and bulk-copies the file into a new SQL Server table through the ODBC text
 * driver.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

using LumenWorks.Framework.IO.Csv;
using OfficeOpenXml;

namespace GarreNia
{
    public partial class ImportFromFile : Form
    {
        /// <summary>
        /// Passed to ecRowErrorValidating when RecomputeGridFormulaxxx validates the target grid;
        /// set through the RecordViewer property.
        /// </summary>
        private IRecordViewer m_IRecordViewer=null;
        /// <summary>
        /// Total row count of the current bulk copy. It is set before WriteToServer so
        /// OnSqlRowsCopied can show progress as "copied/total".
        /// </summary>
        private long rowCount=0;
        /// <summary>
        /// Holds the mapped rows built by btnPreviewMappedData_Click. Its Tables[0] is the source
        /// for every merge, and GetImportedRecords returns it. It stays null until a mapped preview
        /// has run.
        /// </summary>
        private DataSet m_MappedData;
        /// <summary>
        /// rawDataset holds the file as read; only Tables[0] is mapped and shown. m_TargetDataset
        /// is the destination DataSet set by DatasetTarget; merges write into its table named by
        /// comboBoxTargetTable.
        /// </summary>
        private DataSet rawDataset, m_TargetDataset;
        /// <summary>
        /// Has one row per raw column, with columns RawDataColumnName, RawDataColumnType,
        /// MappedDataColumnName and MappedDataColumnType. It is bound to c1TrueDBGrid1, so edits in
        /// that grid change the mapping used by btnPreviewMappedData_Click.
        /// </summary>
        DataTable dtMapSchema;
        /// <summary>
        /// The caller's grids, looked up by table name through ecGetIndex. It must be assigned
        /// before DatasetTarget, because that setter indexes into it.
        /// </summary>
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid[] m_GridArray;
        /// <summary>
        /// Set when a merge has finished or has been left to a waiting caller, which polls it
        /// through IsImportationReady.
        /// </summary>
        private bool m_IsImportationReady=false;
        /// <summary>
        /// Set only by the four-argument constructor. When non-null, both merge buttons skip their
        /// own merge and only flag readiness, and the mapped table takes this name.
        /// </summary>
        private string m_TableName;
        /// <summary>
        /// m_DatasetColumns, m_SourceColumns and m_ColumnTypes below are parallel arrays. At index
        /// i, a raw column named m_DatasetColumns[i] gets mapped name m_SourceColumns[i] and type
        /// m_ColumnTypes[i].
        /// </summary>
        private string[] m_SourceColumns;
        private string[] m_DatasetColumns;
        private string[] m_ColumnTypes;
        /// <summary>
        /// fileCSV is the full path, dirCSV its folder and fileNevCSV the bare file name with
        /// extension. All three are refreshed by txtFileToImport_TextChanged.
        /// </summary>
        private string fileCSV;
        private string dirCSV;
        private string fileNevCSV;
        /// <summary>
        /// strFormat and strEncoding are filled by Format() and Encoding() and read by writeSchema,
        /// so both methods must run before writeSchema.
        /// </summary>
        private string strFormat;
        private string strEncoding;
        /// <summary>
        /// m_OpenRecomputeFormula and m_TargetTable are recorded by RecomputeGridFormula after a
        /// merge and handed to the caller through openRecomputeFormula and TargetTable.
        /// </summary>
        private bool m_OpenRecomputeFormula=false;
        private string m_TargetTable="";
        /// <summary>
        /// Created on the first mapping-lookup click and reused afterwards, so its query runs once
        /// per form; it is disposed in FormClosing.
        /// </summary>
        private LookupViewer lookupViewer1=null;
        
        /// <summary>
        /// Default constructor. m_TableName stays null here, so the merge buttons write into the
        /// caller's grids and tables themselves.
        /// </summary>
        public ImportFromFile()
        {
            //
            // The InitializeComponent() call is required for Windows Forms designer support.
            //
            InitializeComponent();
            
            // Each of the three grids gets the tag entry "ShowRowNo" = true through
            // ecSetHashTableValueToControlTag.
            ecExtender.ecSetHashTableValueToControlTag(c1TrueDBGrid1, "ShowRowNo",true);
            ecExtender.ecSetHashTableValueToControlTag(c1TrueDBGrid2, "ShowRowNo",true);
            ecExtender.ecSetHashTableValueToControlTag(c1TrueDBGrid3, "ShowRowNo",true);
            // One decorator per grid, each with its own key; the references are not kept in
            // fields.
            c1TrueGridBasicDecorator decorator = new c1TrueGridBasicDecorator(this, c1TrueDBGrid1, "importd1");
            c1TrueGridBasicDecorator decorator1 = new c1TrueGridBasicDecorator(this, c1TrueDBGrid2, "importd2");
            c1TrueGridBasicDecorator decorator2 = new c1TrueGridBasicDecorator(this, c1TrueDBGrid3, "importd3");

        }
        /// <summary>
        /// Constructor for a caller that supplies the table and a preset column mapping. It sets
        /// m_TableName, so merges only set the ready flag and leave the rows to the caller. Unlike
        /// the default constructor, it adds no ShowRowNo tags or decorators.
        /// </summary>
        public ImportFromFile(string tableName, string[] sourceColumns, string[] datasetColumns, string[] columnTypes)
        {
            //
            // The InitializeComponent() call is required for Windows Forms designer support.
            //
            InitializeComponent();
            m_TableName=tableName;
            // Pre-filling the destination text lets Get data pass its empty-destination check
            // without a user choice.
            comboBoxTargetTable.Text=tableName;
            m_SourceColumns=sourceColumns;
            m_DatasetColumns=datasetColumns;
            m_ColumnTypes=columnTypes;
        }
        /// <summary>
        /// Lists the dataset's tables in the destination combo. A table whose grid carries an
        /// "AllowImporting" tag is listed only when that tag is true; tables without the tag are
        /// always listed.
        /// </summary>
        public DataSet DatasetTarget
        {
	          set
	          {
	          	m_TargetDataset=value;
	          	for(int i=0;i<m_TargetDataset.Tables.Count;i++)
	          	{
	          		// ecGetIndex finds the grid for the table by name in m_GridArray, which
	          		// therefore must already be set.
	          		if (ecExtender.ecHasControlTagHashTableContains(m_GridArray[c1TrueGridExtender.ecGetIndex(m_GridArray, m_TargetDataset.Tables[i].TableName)], "AllowImporting")==true)
	          		{
	          			if(ecExtender.ecGetHashTableValueFromControlTag<bool>(m_GridArray[c1TrueGridExtender.ecGetIndex(m_GridArray,m_TargetDataset.Tables[i].TableName)],"AllowImporting")==true) ecExtender.ecAddItems(comboBoxTargetTable, new string[] { m_TargetDataset.Tables[i].TableName });
	          		}
	          		else ecExtender.ecAddItems(comboBoxTargetTable, new string[] { m_TargetDataset.Tables[i].TableName });
	          	}
	          }
        }
        public C1.Win.C1TrueDBGrid.C1TrueDBGrid[] C1TrueDBGridArray
        {
	          set
	          {
	              m_GridArray=value;
	          }
        }
        public IRecordViewer RecordViewer
        {
	          set
	          {
	              m_IRecordViewer=value;
	          }
	    }
        public string FileNevCSV
        {
            get { return fileNevCSV; }
            set { fileNevCSV = value; }
        }
        
        /// <summary>
        /// The path is taken from the open-file dialog; assigning txtFileToImport.Text fires
        /// txtFileToImport_TextChanged, which sets dirCSV, fileNevCSV and a file type.
        /// </summary>
        private void btnBrowse_Click(object sender, System.EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            // InitialDirectory is given the executable's full path, and RestoreDirectory puts the
            // process's current directory back after the dialog closes.
            ofd.InitialDirectory = Application.ExecutablePath;
            // FilterIndex 1 below selects the first entry of this filter, the combined list of all
            // supported extensions.
            ofd.Filter = "T10 supported files|*.txt;*.dat;*.csv;*.xml;*.xlsx|CSV files(*.txt,*.dat,*.csv)|*.txt;*.dat;*.csv|XML files (*.xml)|*.xml|Excel files (*.xlsx)|*.xlsx|All files (*.*)|*.*";
            ofd.FilterIndex = 1;
            ofd.RestoreDirectory = true;
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                txtFileToImport.Text = ofd.FileName;
                // Overwrites the type chosen by the TextChanged handler with the value from
                // ecGetFileExtension. btnPreviewRawData_Click compares that value
                // case-insensitively against csv, txt, dat, xml, xlsx, xls and xlsm.
                comboBoxFileType.Text=ecExtender.ecGetFileExtension(txtFileToImport.Text);
            }
        }
       
        /// <summary>
        /// Turns the separator radios into the Format value of schema.ini. Comma gives
        /// "Delimited(,)", semicolon "Delimited(;)" and tab "TabDelimited". Other with "|" typed
        /// gives "Delimited(|)". With no radio checked it falls back to "Delimited(;)".
        /// </summary>
        private void Format()
        {
            try
            {
                if (this.rdbComma.Checked == true) strFormat = "Delimited(,)";
                else if (this.rdbSemicolon.Checked == true)
                {
                    strFormat = "Delimited(;)";
                }
                else if (rdbTab.Checked == true)
                {
                    strFormat = "TabDelimited";
                }
                else if (rdbSeparatorOther.Checked == true)
                {
                    strFormat = "Delimited(" + this.txtSeparatorOtherChar.Text.Trim() + ")";
                }
                else
                {
                    strFormat = "Delimited(;)";
                }
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, MethodBase.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, (MessageBoxOptions)0x40000);
            }
            finally
            {
            }
        }
        /// <summary>
        /// Returns the separator character for the LumenWorks-based readers, following the same
        /// radio order as Format(). With no radio checked it falls back to ',' rather than the ';'
        /// that Format() uses.
        /// </summary>
        private char GetDelimeterUsingLumen()
        {
            char delimiter = ',';  
            try
            {
                if (this.rdbComma.Checked == true) delimiter = ',';
                else if (this.rdbSemicolon.Checked == true)
                {
                    delimiter = ';';
                }
                else if (rdbTab.Checked == true)
                {
                    delimiter = '\t';
                }
                else if (rdbSeparatorOther.Checked == true)
                {
                    // txtSeparatorOtherChar allows one character. If ecToChr throws, the catch
                    // shows the message and the method still returns the initial ','.
                    delimiter = ecExtender.ecToChr(txtSeparatorOtherChar.Text.Trim());
                }
                else
                {
                    delimiter = ',';
                }
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, MethodBase.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, (MessageBoxOptions)0x40000);
            }
            return delimiter;
        }
        /// <summary>
        /// Turns the encoding radios into the CharacterSet value of schema.ini, defaulting to
        /// "ANSI". Inside this class the simple name Encoding resolves to this method, so
        /// System.Text.Encoding would need its full name here.
        /// </summary>
        private void Encoding()
        {
            try
            {
                if (rdbAnsi.Checked == true)
                {
                    strEncoding = "ANSI";
                }
                else if (rdbUnicode.Checked == true)
                {
                    strEncoding = "Unicode";
                }
                else if (rdbOEM.Checked == true)
                {
                    strEncoding = "OEM";
                }
                else
                {
                    strEncoding = "ANSI";
                }
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, MethodBase.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, (MessageBoxOptions)0x40000);
            }
            finally
            {
            }
        }
        /// <summary>
        /// Writes schema.ini into the file's folder, with a section named after the file, so the
        /// text driver knows the header, separator and character set for that file. FileMode.Create
        /// replaces any existing schema.ini. For sales.csv with semicolon, ANSI and a header row,
        /// the lines are [sales.csv], ColNameHeader=True, Format=Delimited(;), MaxScanRows=25 and
        /// CharacterSet=ANSI.
        /// </summary>
        private void writeSchema()
        {
            try
            {
                FileStream fileSchema = new FileStream(dirCSV + "\\schema.ini", FileMode.Create, FileAccess.Write);
                StreamWriter objSW = new StreamWriter(fileSchema);
                string line1 = "[" + this.FileNevCSV + "]";
                string line2 = "ColNameHeader=" + chkFirstRowColumnNames.Checked.ToString();
                string line3 = "Format=" + strFormat;
                // The text driver samples this many rows to guess each column's type.
                string line4 = "MaxScanRows=25";
                string line5 = "CharacterSet=" + strEncoding;
                objSW.WriteLine(line1 + "\r\n" + line2 + "\r\n" + line3 + "\r\n" + line4 + "\r\n" + line5);
                objSW.Close();
                fileSchema.Close();
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, MethodBase.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, (MessageBoxOptions)0x40000);
            }
            finally
            {
            }
        }
        /// <summary>
        /// File.Move throws if newFileName already exists or oldFileName is missing; nothing here
        /// catches that.
        /// </summary>
        private void renameFile(string oldFileName,string newFileName)
        {
            File.Move(oldFileName,newFileName);
        }
        /// <summary>
        /// Binds a CachedCsvReader to the raw grid so the grid builds columns from it. Those
        /// captions and types become the DataTable's columns. Records are then read one by one and
        /// copied field by field. Any error is shown, and the table is returned as far as it was
        /// filled.
        /// </summary>
        public DataTable ecConvertCSVFileToDataTable(string fileName,
                                                bool hasHeader,
                                                char delimiter)
        {
            DataTable dt =new DataTable();
            try
            {
                  using (CachedCsvReader csv =new CachedCsvReader(new StreamReader(fileName), hasHeader,delimiter))
                  {
              	    c1TrueDBGrid2.DataSource = csv;
              	    for (int i = 0; i < c1TrueDBGrid2.Columns.Count; i++) DatasetExtender.ecAddDataColumn(dt, c1TrueDBGrid2.Columns[i].Caption, c1TrueDBGrid2.Columns[i].DataType.UnderlyingSystemType.Name);

                    // Fields are copied by position, so dt's columns must be in the reader's field
                    // order; a record with more fields than dt has columns throws.
                    int fieldCount = csv.FieldCount;

                    while (csv.ReadNextRecord())
                    {
                    	DataRow newRow = dt.NewRow();
                    	
                    	for (int i = 0; i < fieldCount; i++)
                    	{
                    		newRow[i] = csv[i];
                    	}
                    	dt.Rows.Add(newRow);
                    }
                }
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message,  MethodBase.GetCurrentMethod().Name,
                                                     MessageBoxButtons.OK,MessageBoxIcon.None,
    		                                         MessageBoxDefaultButton.Button1,
		                                             (MessageBoxOptions)0x40000);

            }
            return dt;
		}
		
		/// <summary>
		/// Queries the CSV through the ODBC text driver: the folder is the database and the file
		/// name is the table. A numberOfRows of zero or less reads every row, so numSelectTop's
		/// default of 0 loads the whole file. Exceptions are not caught here and reach the caller.
		/// </summary>
		public DataSet LoadCSV(decimal numberOfRows)
        {
            DataSet resultDataSet = new DataSet();
            string pathname = fileNevCSV.Trim();
            string tablename = pathname;
            string strConnCsv = "Driver={Microsoft Access Text Driver (*.txt, *.csv)};Extensions=asc,csv,tab,txt;Persist Security Info=False;Dbq=" + dirCSV.Trim() + "";
            string sqlcsv;
            OdbcConnection sysConCsv = new OdbcConnection(strConnCsv.Trim());
            sysConCsv.Open();
            if (numberOfRows <= 0)
            {
                sqlcsv = "select * from [" + tablename + "]";
            }
            else
            {
                // The decimal is concatenated as text, so 50 gives "select top 50 * from
                // [sales.csv]"; numSelectTop caps the value at 1000.
                sqlcsv = "select top " + numberOfRows + " * from [" + tablename + "]";
            }
            OdbcDataAdapter adapter = new OdbcDataAdapter(sqlcsv, sysConCsv);
            // The DataTable is named after the destination table text, so Tables[0].TableName
            // matches the chosen target.
            adapter.Fill(resultDataSet, comboBoxTargetTable.Text);
            sysConCsv.Close();
            return resultDataSet;
        }
        /// <summary>
        /// Same query through the Jet OLEDB text provider, with HDR=NO and FMT=FixedLength in the
        /// connection string. Errors are shown, and an empty DataSet is returned instead of
        /// throwing.
        /// </summary>
        public DataSet LoadCSV2(decimal numberOfRows)
        {
        	string pathname=string.Empty;
        	string tablename=string.Empty;
        	string strConnCsv=string.Empty;
        	string sqlcsv=string.Empty;
            DataSet resultDataSet = new DataSet();
            try
            {
                 pathname = fileNevCSV.Trim();
                 tablename = pathname;
                 strConnCsv = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source="+dirCSV.Trim()+"\\;Extended Properties=\"text;HDR=NO;FMT=FixedLength\"";
                OleDbConnection sysConCsv = new OleDbConnection(strConnCsv.Trim());
                sysConCsv.Open();
                if (numberOfRows <= 0)
                {
                    sqlcsv = "select * from [" + tablename + "]";
                }
                else
                {
                    sqlcsv = "select top " + numberOfRows + " * from [" + tablename + "]";
                }
                OleDbDataAdapter adapter = new OleDbDataAdapter(sqlcsv, sysConCsv);
                adapter.Fill(resultDataSet, comboBoxTargetTable.Text);
                sysConCsv.Close();
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message,  MethodBase.GetCurrentMethod().Name,
                                                     MessageBoxButtons.OK,MessageBoxIcon.None,
    		                                         MessageBoxDefaultButton.Button1,
		                                             (MessageBoxOptions)0x40000);
            }

            return resultDataSet;
        }
        private bool fileCheck()
        {
            // All three path parts must be non-null and non-empty; they are set together only when
            // the file box has text.
            if (fileCSV == "" || fileCSV == null || dirCSV == "" || dirCSV == null || fileNevCSV == "" || fileNevCSV == null)
            {
                System.Windows.Forms.MessageBox.Show("Select a CSV file to load first!", MethodBase.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, (MessageBoxOptions)0x40000);
                return false;
            }
            else
            {
                return true;
            }
        }
        /// <summary>
        /// The order Format → Encoding → writeSchema → LoadCSV matters: writeSchema reads the
        /// strings the first two set, and the driver reads schema.ini when the query runs. With
        /// "Has column footers" checked, the last row's values become grid footer captions and that
        /// row is removed from the data.
        /// </summary>
        private void LoadCSVDataUsingOLEDB()
        {
            try
            {
                Format();
                Encoding();
                writeSchema();
                rawDataset = LoadCSV(numSelectTop.Value);
                // With no rows this is -1, and the footer step then throws on Rows[-1]; the catch
                // reports it.
                int lastRow = rawDataset.Tables[0].Rows.Count - 1;
                
                c1TrueDBGrid2.DataSource = rawDataset;
		
		        c1TrueDBGrid2.DataMember = rawDataset.Tables[0].TableName;
                
                if (chkHasColumnFooter.Checked == true)
                {
                    for (int i = 0; i < rawDataset.Tables[0].Columns.Count; i++)
			    	    if (rawDataset.Tables[0].Rows[lastRow][i] != null) c1TrueDBGrid2.Columns[i].FooterText = rawDataset.Tables[0].Rows[lastRow][i].ToString();
			    	// Delete only marks an unchanged row; AcceptChanges then removes it, so the
			    	// footer row is neither shown nor mapped.
			    	rawDataset.Tables[0].Rows[lastRow].Delete();
                    rawDataset.Tables[0].AcceptChanges();
			    	c1TrueDBGrid2.ColumnFooters = true;
			    }
                 
			    SetTableColumnMapping();
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, MethodBase.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, (MessageBoxOptions)0x40000);
            }
        }
        /// <summary>
        /// Reads the file through ecFunction, with or without a progress bar, using the header
        /// checkbox and the chosen delimiter. It drops a footer row if asked, applies the row
        /// filter, and stores the result as rawDataset.Tables[0] before building the mapping.
        /// </summary>
        private void LoadCSVDataUsingLumen()
        {
            try
            {
                rawDataset=new DataSet();
                DataTable dt=new DataTable();
                if (checkBoxProgressBar.Checked==true) dt= ecFunction.CovertCSVFileToDataTableUsingLumenWithPB(dirCSV.Trim() + "\\" + fileNevCSV, chkFirstRowColumnNames.Checked, this.GetDelimeterUsingLumen());
                else dt= ecFunction.CovertCSVFileToDataTableUsingLumen(dirCSV.Trim() + "\\" + fileNevCSV, chkFirstRowColumnNames.Checked, this.GetDelimeterUsingLumen());
                // An empty file with the footer box checked makes this -1, and the Delete below
                // throws; the catch reports it.
                int lastRow = dt.Rows.Count - 1;
                if (chkHasColumnFooter.Checked == true)
                {
			    	dt.Rows[lastRow].Delete();
                    dt.AcceptChanges();
			    }
                // RowFilter takes DataColumn expression syntax, for example "Amount > 0"; an
                // invalid expression throws and is reported by the catch.
                if (textBoxDataFilter.Text.Length > 0) dt.DefaultView.RowFilter = textBoxDataFilter.Text;
			    // ToTable copies only the rows the filter keeps into a new table, so disposing dt
			    // afterwards does not affect rawDataset.
			    rawDataset.Tables.Add(dt.DefaultView.ToTable());
                c1TrueDBGrid2.DataSource = rawDataset;
                c1TrueDBGrid2.DataMember = rawDataset.Tables[0].TableName;
  	            dt.Dispose(); 		
			    SetTableColumnMapping();
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, MethodBase.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, (MessageBoxOptions)0x40000);
            }
        }
        /// <summary>
        /// ReadXml infers tables from the file; only the first inferred table is shown and mapped.
        /// The path comes straight from the text box, so a missing file surfaces as a caught
        /// exception.
        /// </summary>
        private void LoadXMLData()
        {
            try
            {
            	rawDataset = new DataSet();
                rawDataset.ReadXml(txtFileToImport.Text);
                c1TrueDBGrid2.DataSource = rawDataset;
		        c1TrueDBGrid2.DataMember = rawDataset.Tables[0].TableName;
                SetTableColumnMapping();
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, MethodBase.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, (MessageBoxOptions)0x40000);
            }
        }
        /// <summary>
        /// Chooses the Excel source. If an Excel table name is given, it tries that table, then one
        /// named by the combo's SelectedText, then the only table when the workbook has exactly
        /// one. Otherwise it imports the worksheet named in textBoxWorksheetName. If nothing
        /// matches, rawDataset stays empty and Tables[0] throws, which the catch reports.
        /// </summary>
        private void LoadExcelData()
        {
            rawDataset = new DataSet();
            // The package is opened outside the try, so an unreadable or missing file throws out
            // to btnPreviewRawData_Click's catch. textBoxExcelTableName starts as "Table1", so the
            // table branch is the default.
            using (ExcelPackage excelPackage = new ExcelPackage(new FileInfo(txtFileToImport.Text)))
            {
                try
                {
                    if (this.textBoxExcelTableName.TextLength > 0)
                    {
                        if (ExcelExtender.ecGetTable(excelPackage, this.textBoxExcelTableName.Text) != null) rawDataset = ExcelExtender.ecImportExcelTableToDataset(excelPackage, new string[] { this.textBoxExcelTableName.Text });
                        else if (ExcelExtender.ecGetTable(excelPackage, this.comboBoxTargetTable.SelectedText) != null) rawDataset = ExcelExtender.ecImportExcelTableToDataset(excelPackage, new string[] { this.comboBoxTargetTable.SelectedText });
                        else if (ExcelExtender.ecCountTables(excelPackage, null) == 1) rawDataset = ExcelExtender.ecImportExcelTableToDataset(excelPackage, new string[] { ExcelExtender.ecGetTableNames(excelPackage)[0].ToString() });
                    }
                    else rawDataset = ExcelExtender.ecImportExcelSheetToDataSet(txtFileToImport.Text, this.textBoxWorksheetName.Text);

                    c1TrueDBGrid2.DataSource = rawDataset;
                    c1TrueDBGrid2.DataMember = rawDataset.Tables[0].TableName;
                    SetTableColumnMapping();
                }
                catch (System.Exception ex)
                {
                    // On failure the package is disposed and a collection is forced before the
                    // message is shown; the using block disposes it again on exit.
                    excelPackage.Dispose();
                    GC.Collect();
                    MessageBox.Show(ex.Message, MethodBase.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, (MessageBoxOptions)0x40000);
                }
            }

        }
        
        /// <summary>
        /// Rebuilds dtMapSchema from the schema of rawDataset.Tables[0], renames the name and type
        /// columns to their raw-data names, and adds empty mapped columns. It fills the mapping
        /// from the preset arrays or maps each column to itself. It then binds the result to
        /// c1TrueDBGrid1 and offers the target table's column types as choices.
        /// </summary>
        private void SetTableColumnMapping()
        {
            dtMapSchema = DatasetExtender.ecGetSchema(rawDataset.Tables[0]);     
            dtMapSchema.Columns["ColumnName"].ColumnName="RawDataColumnName";
            dtMapSchema.Columns["ColumnType"].ColumnName="RawDataColumnType";
            DatasetExtender.ecAddDataColumn(dtMapSchema,"MappedDataColumnName,MappedDataColumnType","String,String");

            // Preset mapping is used only when both name arrays are non-null and non-empty. Raw
            // columns not listed in m_DatasetColumns keep an empty mapped name and are later left
            // out of the mapped data.
            if (m_DatasetColumns != null && m_SourceColumns != null && m_DatasetColumns.Length != 0 && m_SourceColumns.Length != 0)
            {
            	for (int i = 0; i < m_DatasetColumns.Length; i++)
            	{
            		foreach (DataRow dr in dtMapSchema.Rows)
            		{
            			// Names are compared after trimming. For example, raw columns Qty and Desc
            			// with m_DatasetColumns {"Qty"} and m_SourceColumns {"Quantity"} map Qty
            			// to Quantity and leave Desc blank.
            			if (dr["RawDataColumnName"].ToString().Trim() == m_DatasetColumns[i].Trim())
            			{
            				dr["MappedDataColumnName"] = m_SourceColumns[i].ToString();
            				// The type comes from m_ColumnTypes when it has an entry at i.
            				// Otherwise it comes from the target table's column with the raw name,
            				// if that column exists, else the raw type; the lookup uses the raw
            				// name, not the mapped one.
            				if (m_ColumnTypes != null && m_ColumnTypes.Length>i) dr["MappedDataColumnType"] = m_ColumnTypes[i].ToString();
			       			else 
			       			{
			       				if (DatasetExtender.ecGetColumnIndex(m_TargetDataset.Tables[comboBoxTargetTable.Text], dr["RawDataColumnName"].ToString())>=0) dr["MappedDataColumnType"] = DatasetExtender.ecGetColumnDataType(m_TargetDataset.Tables[comboBoxTargetTable.Text], dr["RawDataColumnName"].ToString());
			       				else dr["MappedDataColumnType"] = dr["RawDataColumnType"];
			       			}
            				break;
            			}
            		}
            	}
             
            }
            else
            {
            	// Without a preset, each column maps to its own name, with its type taken the same
            	// way as above.
            	foreach (DataRow dr in dtMapSchema.Rows)
            	{
            		dr["MappedDataColumnName"] = dr["RawDataColumnName"];
            		if (DatasetExtender.ecGetColumnIndex(m_TargetDataset.Tables[comboBoxTargetTable.Text], dr["RawDataColumnName"].ToString())>=0) dr["MappedDataColumnType"] = DatasetExtender.ecGetColumnDataType(m_TargetDataset.Tables[comboBoxTargetTable.Text], dr["RawDataColumnName"].ToString());
			       	else dr["MappedDataColumnType"] = dr["RawDataColumnType"];
            	}
            }
            // Clears any earlier filter so every raw column is shown for editing.
            dtMapSchema.DefaultView.RowFilter="";
            c1TrueDBGrid1.DataSource = dtMapSchema;
            // Widths are doubled here; when this runs from btnPreviewRawData_Click, that handler
            // later sets every width to 100.
            for (int i = 0; i < c1TrueDBGrid1.Columns.Count; i++) c1TrueDBGrid1.Splits[0].DisplayColumns[i].Width = c1TrueDBGrid1.Splits[0].DisplayColumns[i].Width * 2;
            c1TrueDBGrid1.Splits[0].ExtendRightColumn = true;
            c1TrueGridExtender.ecAddValueItem(c1TrueDBGrid1, "MappedDataColumnType", DatasetExtender.ecGetColumnDataTypesDouble(m_TargetDataset.Tables[comboBoxTargetTable.Text]));
            // With Validate off, a type outside the offered list can still be typed into the cell.
            c1TrueDBGrid1.Columns["MappedDataColumnType"].ValueItems.Validate = false;

        }

        /// <summary>
        /// Marks the import as ready for the caller and closes the form when "Close after merging"
        /// is checked.
        /// </summary>
        private void ExportToDestination()
        {
            m_IsImportationReady = true;
            if (this.chkCloseAfterExporting.Checked == true) this.Close();
        }
        /// <summary>
        /// The caller checks this after the dialog to learn whether a merge was completed or handed
        /// to it.
        /// </summary>
        public bool IsImportationReady()
        {
            return m_IsImportationReady;
        }
        /// <summary>
        /// Returns the DataSet from the last mapped preview, or null when none has run.
        /// </summary>
        public DataSet GetImportedRecords()
        {
            return m_MappedData;
        }
        /// <summary>
        /// Reads the whole CSV through ODBC, creates a table named by txtOwner and txtTableName
        /// with one text column per source column, and bulk-copies every row into it. The local
        /// rawDataset hides the field, so the raw grid and the mapping are not touched.
        /// </summary>
        private void SaveToDatabase_withDataSet()
        {
            try
            {
                if (fileCheck() == true)
                {
                    Format();
                    Encoding();
                    writeSchema();
                    
                    DataSet rawDataset = LoadCSV(-1);
                    rowCount = rawDataset.Tables[0].Rows.Count;
                    // Get bulk input          
                    DataTableReader tableReader = rawDataset.Tables[0].CreateDataReader();
                    // Each schema row describes one column and its first field is the column name,
                    // which CreateTableInDatabase reads by index 0.
                    DataTable schemaTable = tableReader.GetSchemaTable();

                    CreateTableInDatabase(schemaTable, txtOwner.Text, txtTableName.Text, GlobalVariable.DataConnString);
                    using (SqlBulkCopy sbc = new SqlBulkCopy(GlobalVariable.DataConnString))
                    {
                        // Closing brackets are doubled inside the bracketed names, so owner a]b
                        // becomes [a]]b].
                        sbc.DestinationTableName = "[" + txtOwner.Text.Replace("]", "]]") + "].[" + txtTableName.Text.Replace("]", "]]") + "]";

                        // optional
                        sbc.NotifyAfter = 100;
                        // With NotifyAfter at 100 this handler fires after every 100 rows copied.
                        sbc.SqlRowsCopied += new
                          SqlRowsCopiedEventHandler(OnSqlRowsCopied);

                        // Write from the source to the destination.
                        sbc.WriteToServer(rawDataset.Tables[0]);
                        sbc.Close();
                    }
                    // The final count is written after WriteToServer returns because the event
                    // fires only at multiples of 100; for 250 rows the label shows 100/250,
                    // 200/250, then 250/250.
                    lblProgress.Text = "Imported: " + rowCount + "/" + rowCount + " row(s)";
                    lblProgress.Refresh();
                    System.Windows.Forms.MessageBox.Show("ready", MethodBase.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, (MessageBoxOptions)0x40000);
                }
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, MethodBase.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, (MessageBoxOptions)0x40000);
            }
        }
        /// <summary>
        /// WriteToServer runs on the UI thread, so the label is refreshed explicitly to repaint
        /// during the copy.
        /// </summary>
        private void OnSqlRowsCopied(object sender, SqlRowsCopiedEventArgs e)
        {
            lblProgress.Text = "Imported: " + e.RowsCopied + "/" + rowCount + " row(s)";
            lblProgress.Refresh();
        }

        /// <summary>
        /// Streams the CSV into a new SQL Server table without loading it into a DataSet. It counts
        /// rows first with COUNT(*) to get the progress total, then opens a reader on the same
        /// file, creates the table from the reader's schema and bulk-copies straight from the
        /// reader.
        /// </summary>
        private void SaveToDatabaseDirectly()
        {
            try
            {
                if (fileCheck() == true)
                {
                    Format();
                    Encoding();
                    writeSchema();
                    string strConnCsv = "Driver={Microsoft Text Driver (*.txt; *.csv)};Dbq=" + dirCSV.Trim() + ";Extensions=asc,csv,tab,txt;Persist Security Info=False";
                    string sqlcsv;
                    OdbcConnection sysConCsv = new OdbcConnection(strConnCsv.Trim());
                    sysConCsv.Open();
                    // The count query runs before the reader is opened, so rowCount is known
                    // before any progress event.
                    OdbcCommand command = new OdbcCommand("SELECT COUNT(*) FROM [" + fileNevCSV.Trim() + "]", sysConCsv);
                    rowCount = System.Convert.ToInt32(command.ExecuteScalar());
                    // Get bulk input           
                    sqlcsv = "select * from [" + fileNevCSV.Trim() + "]";
                    OdbcCommand commandSql = new OdbcCommand(sqlcsv, sysConCsv);
                    OdbcDataReader reader = commandSql.ExecuteReader();
                    DataTable schemaTable = reader.GetSchemaTable();

                    CreateTableInDatabase(schemaTable, txtOwner.Text, txtTableName.Text, GlobalVariable.DataConnString);
                    using (SqlBulkCopy sbc = new SqlBulkCopy(GlobalVariable.DataConnString))
                    {
                        sbc.DestinationTableName = "[" + txtOwner.Text.Replace("]", "]]") + "].[" + txtTableName.Text.Replace("]", "]]") + "]";

                        // optional
                        sbc.NotifyAfter = 100;
                        sbc.SqlRowsCopied += new
                          SqlRowsCopiedEventHandler(OnSqlRowsCopied);

                        // Write from the source to the destination.
                        sbc.WriteToServer(reader);
                        sbc.Close();
                    }
                    lblProgress.Text = "Imported: " + rowCount + "/" + rowCount + " row(s)";
                    lblProgress.Refresh();
                    System.Windows.Forms.MessageBox.Show("ready", MethodBase.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, (MessageBoxOptions)0x40000);
                }
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, MethodBase.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, (MessageBoxOptions)0x40000);
            }
        }
        /// <summary>
        /// Builds and runs a CREATE TABLE where every source column becomes an nvarchar(4000) NULL
        /// column, whatever its source type. A column Qty produces the line [Qty] [nvarchar](4000)
        /// NULL. Closing brackets in names are doubled. It returns true on success, or shows the
        /// error and returns false.
        /// </summary>
        private bool CreateTableInDatabase(DataTable dtSchemaTable,string tableOwner,string tableName, string connectionString)
        {
            try
            {
                string sql = "CREATE TABLE [" + tableOwner.Replace("]", "]]") + "].[" + tableName.Replace("]", "]]") + "](\r\n";
                for (int i = 0; i < dtSchemaTable.Rows.Count; i++)
                {
                    sql += "  [" + dtSchemaTable.Rows[i][0].ToString().Replace("]", "]]") + "] [nvarchar](4000) NULL";
                    if (i < dtSchemaTable.Rows.Count) sql += ",";
                    sql += "\r\n";
                }
                sql += ")";
                
                SqlConnection connection = new SqlConnection(connectionString);
                SqlCommand command = connection.CreateCommand();
                command.CommandText = @sql;
                connection.Open();
                command.ExecuteNonQuery();
                connection.Close();

                return true;
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, MethodBase.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, (MessageBoxOptions)0x40000);
                return false;
            }
        }

        /// <summary>
        /// Handles Get data. It requires a destination table, loads the file by its type, refreshes
        /// the mapped-name choices in the mapping grid, and applies any names from the mapped
        /// column names box. It then resets column widths and shows the raw row count. The wait
        /// cursor is restored in finally on every exit.
        /// </summary>
        private void btnPreviewRawData_Click(object sender, System.EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                if (comboBoxTargetTable.Text.Length==0)
                {
                	System.Windows.Forms.MessageBox.Show("Please select Destination Table.", MethodBase.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, (MessageBoxOptions)0x40000);
                	comboBoxTargetTable.Focus();
                	return ;
                }
                // csv, txt and dat go to the delimited-text reader, compared in lower case. A type
                // outside the listed ones loads nothing and leaves the grids as they were.
                if (comboBoxFileType.Text.ToLower()=="csv" || comboBoxFileType.Text.ToLower()=="txt" || comboBoxFileType.Text.ToLower()=="dat")
                {
                	if (checkBoxOLEDB.Checked==true) LoadCSVDataUsingLumen();
                	else LoadCSVDataUsingLumen();
                }
                else if (comboBoxFileType.Text.ToLower()== "xml")
                {
                	LoadXMLData();
                }
                else if (comboBoxFileType.Text.ToLower()=="xlsx" || comboBoxFileType.Text.ToLower() == "xls" || comboBoxFileType.Text.ToLower() == "xlsm")
                {
                	LoadExcelData();
                }
                
                // The column exists only after a SetTableColumnMapping has bound dtMapSchema, so a
                // failed first load skips this block.
                if (c1TrueGridExtender.ecGetColumnIndex(c1TrueDBGrid1, "MappedDataColumnName") >=0)
                {
                	// The target table's column names become the drop-down choices for
                	// MappedDataColumnName.
                	string[] columnNames = DatasetExtender.ecGetColumnNames(m_TargetDataset.Tables[comboBoxTargetTable.Text],true);
                	c1TrueGridExtender.ecAddValueItem(c1TrueDBGrid1,"MappedDataColumnName",C1.Win.C1TrueDBGrid.PresentationEnum.ComboBox,columnNames,columnNames,false);
                	if (textBoxMappedColumnNames.TextLength>0)
                	{
                		string[] names=ecExtender.ecToStringArray(textBoxMappedColumnNames.Text,',',true,true);
                		// Without exact match, names are applied by position. "Code,Qty" sets row
                		// 0 to Code and row 1 to Qty, and names beyond the grid's row count are
                		// ignored.
                		if (checkBoxExactMatch.Checked==false)
                		{
                		    for (int i=0; i<names.Length;i++)
                		    {
                		    	if (c1TrueDBGrid1.RowCount>i) c1TrueDBGrid1[i,"MappedDataColumnName"]=names[i];
                		    }
                		}
                		else
                		{
                			// With exact match, every row is first cleared and then gets the
                			// listed name equal to its raw name, ignoring case. Raw QTY matches
                			// listed Qty and gets Qty; rows with no match stay blank and are
                			// dropped from the mapped data.
                			for (int i=0; i< c1TrueDBGrid1.RowCount;i++)
                			{
                				c1TrueDBGrid1[i,"MappedDataColumnName"]="";
                				for (int j=0; j<names.Length;j++)
                				{
                					if (c1TrueDBGrid1[i,"RawDataColumnName"].ToString().ToLower()==names[j].ToLower())
                					{
                						c1TrueDBGrid1[i,"MappedDataColumnName"]=names[j];
                						break;
                				    }
                				}
                			}
                		}
                	}
                }
                    
		        for (int i = 0; i < c1TrueDBGrid1.Columns.Count; i++) c1TrueDBGrid1.Splits[0].DisplayColumns[i].Width = 100;

                // The count is added to the caption only for more than one row.
                if (c1TrueDBGrid2.RowCount>1) c1TrueDBGrid2.Caption="Raw Data ("+c1TrueDBGrid2.RowCount+" rows)";
                else c1TrueDBGrid2.Caption="Raw Data";
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, MethodBase.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, (MessageBoxOptions)0x40000);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
            
        }
        /// <summary>
        /// Handles Merge to data grid. If the raw or mapped grid is empty, it runs Get data or
        /// Preview mapped data first and stops if that still yields no rows. It warns above 300
        /// rows, asks for confirmation, and then copies or key-merges m_MappedData into the
        /// caller's grid for the destination table.
        /// </summary>
        private void btnExportMappedData_Click(object sender, System.EventArgs e)
        {
            
            if (c1TrueDBGrid2.RowCount ==0) 
            {
            	btnPreviewRawData_Click(sender,e);
            }
            // Checked again after the load attempt, so a failed load stops here instead of merging
            // nothing.
            if (c1TrueDBGrid2.RowCount ==0) return;

            if (c1TrueDBGrid3.RowCount ==0) btnPreviewMappedData_Click(sender,e);
            if (c1TrueDBGrid3.RowCount ==0) return;
            if (c1TrueDBGrid3.RowCount > 300)
		        if (MessageBox.Show("Detected " + c1TrueDBGrid3.RowCount.ToString().Trim() + " mapped records to be merged using Merge to dataGrid, less than 300 is ideal for this feature. Proceed anyway?", "Merge Viewer", MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, (MessageBoxOptions)0x40000) == DialogResult.No)
		        	return;

            // The prompt has Yes, No and Cancel; only Yes proceeds, and No and Cancel both leave
            // without changes.
            if (c1TrueDBGrid3.RowCount > 0)
		        if (MessageBox.Show("Merge " + c1TrueDBGrid3.RowCount.ToString().Trim() + " mapped records to datagrid?", "Merge Viewer", MessageBoxButtons.YesNoCancel, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, (MessageBoxOptions)0x40000) == DialogResult.Yes)
		        {
		        	Cursor.Current = Cursors.WaitCursor;
		            if (m_TableName != null) { }	// a DTS waiting on the dialog merges the rows after it (ExportToDestination below)
		            else if (textBoxPrimaryKeys.TextLength == 0)
		            {
		            	// Without primary keys, rows are copied into the target grid, and the
		            	// formula recompute is only flagged for the caller.
		            	c1TrueGridExtender.ecCopyRowsToGrid(m_GridArray[c1TrueGridExtender.ecGetIndex(m_GridArray,comboBoxTargetTable.Text)],m_MappedData.Tables[0],false,0);
                        RecomputeGridFormula();
                    }
                    else c1TrueGridExtender.ecMergeDataTable(m_GridArray[c1TrueGridExtender.ecGetIndex(m_GridArray, comboBoxTargetTable.Text)], m_MappedData.Tables[0], ecExtender.ecToStringArray(textBoxPrimaryKeys.Text, ',', true, true), null, null, checkBoxAddNotFoundRecord.Checked);
                    Cursor.Current = Cursors.Default;
                    System.Windows.Forms.MessageBox.Show("Requested operation completed.", MethodBase.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, (MessageBoxOptions)0x40000);
                    // Runs after every confirmed branch, including the one that leaves the rows to
                    // the caller, so the ready flag is always set after Yes.
                    ExportToDestination();
                }
        }
        
        /// <summary>
        /// Typing a custom separator selects the Other radio, so the typed character is the one
        /// used.
        /// </summary>
        private void txtSeparatorOtherChar_TextChanged(object sender, System.EventArgs e)
        {
            rdbSeparatorOther.Checked = true;
        }
        
        private void btnSave_DataSet_Click(object sender, System.EventArgs e)
        {
            SaveToDatabase_withDataSet();
        }
        /// <summary>
        /// Derives the folder, file name and default SQL table name from the typed path, sets the
        /// file type, and enables the view and mapping-lookup buttons only while the box has text.
        /// </summary>
        private void txtFileToImport_TextChanged(object sender, System.EventArgs e)
        {
        	fileCSV=txtFileToImport.Text;
        	if (txtFileToImport.Text.Length==0)
        	{
        		button2.Enabled=false;
        		buttonLookupViewer.Enabled=false;
        	}
        	else
        	{
        		button2.Enabled=true;
        		buttonLookupViewer.Enabled=true;
        		FileInfo  fileinfo= new FileInfo(fileCSV);
                dirCSV = fileinfo.DirectoryName;
                FileNevCSV = fileinfo.Name;
                // The table name is the file name without its extension, with spaces turned into
                // underscores. C:\data\my sales.csv gives folder C:\data, name my sales.csv and
                // table my_sales.
                this.txtTableName.Text = fileinfo.Name.Substring(0, fileinfo.Name.Length - fileinfo.Extension.Length).Replace(@" ", "_");
                // csv, txt and dat all become "CSV" so Get data sends them to the delimited-text
                // reader; any other extension is shown as returned.
                if (ecExtender.ecGetFileExtension(txtFileToImport.Text).ToLower()=="csv" || ecExtender.ecGetFileExtension(txtFileToImport.Text).ToLower()=="txt" || ecExtender.ecGetFileExtension(txtFileToImport.Text).ToLower()=="dat") comboBoxFileType.Text="CSV";
                else comboBoxFileType.Text=ecExtender.ecGetFileExtension(txtFileToImport.Text);
        	}
        }

        /// <summary>
        /// Handles Preview mapped data. It loads raw data first if the raw grid is empty. It
        /// collects comma-joined lists of raw names, mapped names and mapped types from the mapping
        /// rows that have a mapped name, creates a table with those columns, and copies raw values
        /// into it pairwise. The result is shown in the mapped grid and replaces m_MappedData.
        /// </summary>
        private void btnPreviewMappedData_Click(object sender, System.EventArgs e)
        {
        	
            string oldfield = string.Empty;
            string fields = string.Empty;
            string fieldTypes = string.Empty;
            if (c1TrueDBGrid2.RowCount ==0) 
            {
            	btnPreviewRawData_Click(sender,e);
            }
            if (c1TrueDBGrid2.RowCount ==0) return;
        	DataTable dt = new DataTable();
            // Named after the preset table when the four-argument constructor gave one; otherwise
            // the table keeps its default name.
            if (m_TableName != null && m_TableName.Length > 0) dt.TableName = m_TableName;

            try
            {
                // Commits the mapping edits so every row is Unchanged before it is read.
                dtMapSchema.AcceptChanges();
                foreach (DataRow dr in dtMapSchema.Rows)
                {
			        // Rows with a blank mapped name are skipped. For (Qty→Quantity, Int32),
			        // (Desc→blank) and (Price→Price, Decimal), the lists become "Qty,Price",
			        // "Quantity,Price" and "Int32,Decimal".
			        if (dr["MappedDataColumnName"] != null && dr["MappedDataColumnName"].ToString().Trim().Length > 0)
                    if (fields.Length > 0)
                    {
                        oldfield += "," + dr["RawDataColumnName"].ToString();
                        fields += "," + dr["MappedDataColumnName"].ToString();
                        fieldTypes += "," + dr["MappedDataColumnType"].ToString();
                    }
                    else
                    {
                        oldfield = dr["RawDataColumnName"].ToString();
                        fields = dr["MappedDataColumnName"].ToString();
                        fieldTypes = dr["MappedDataColumnType"].ToString();
                    }
                }
                DatasetExtender.ecAddDataColumn(dt, fields, fieldTypes);
                rawDataset.Tables[0].AcceptChanges();
                // Values are copied column by column, pairing the i-th mapped name with the i-th
                // raw name from the lists built above.
                DatasetExtender.ecMergeDataRow(dt, rawDataset.Tables[0], ecExtender.ecToStringArray(fields, ',', true, true), ecExtender.ecToStringArray(oldfield, ',', true, true));
                c1TrueDBGrid3.DataSource = dt;
                // A new DataSet is created on every preview; dt is also new each time, so adding
                // it to this DataSet cannot clash with an earlier owner.
                m_MappedData = new DataSet();
                m_MappedData.Tables.Add(dt);

                if (c1TrueDBGrid3.RowCount>1) c1TrueDBGrid3.Caption="Mapped Data ("+c1TrueDBGrid3.RowCount+" rows)";
                else c1TrueDBGrid3.Caption="Mapped Data";
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, MethodBase.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, (MessageBoxOptions)0x40000);
            }
        }

        /// <summary>
        /// Handles Reset. It empties the raw tables and unbinds all three grids; dtMapSchema and
        /// m_MappedData keep their contents. With the raw grid unbound, the next merge or preview
        /// reloads from the file.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
        	if (rawDataset != null) 
        	{
        		for (int i=0;i<rawDataset.Tables.Count;i++)
        		{
        			rawDataset.Tables[i].Clear();
        			rawDataset.Tables[i].AcceptChanges();
        		}
        	}
        	c1TrueDBGrid1.DataSource=null;
        	c1TrueDBGrid2.DataSource=null;
        	c1TrueDBGrid3.DataSource=null;
        }
        void ImportFromCSV_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Handles Merge to data table. It loads raw and mapped data as needed, requires a
        /// destination, asks for confirmation, and merges m_MappedData.Tables[0] into the target
        /// DataTable in the order the comment below gives. It then renumbers new rows in the target
        /// grid and flags the recompute.
        /// </summary>
        private void buttonMergeToTable_Click(object sender, EventArgs e)
        {
            if (c1TrueDBGrid2.RowCount == 0)
            {
                btnPreviewRawData_Click(sender, e);
            }
            if (c1TrueDBGrid2.RowCount == 0) return;
            if (c1TrueDBGrid3.RowCount == 0) btnPreviewMappedData_Click(sender, e);
            if (c1TrueDBGrid3.RowCount == 0) return;
            // With no target, only the message is shown, and the form stays open because the close
            // below is inside the else.
            if (comboBoxTargetTable.Text.Length == 0) System.Windows.Forms.MessageBox.Show("No target table selected.", MethodBase.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, (MessageBoxOptions)0x40000);
            else
            {
                try
                {
		            if (c1TrueDBGrid3.RowCount > 0)
		                if (System.Windows.Forms.MessageBox.Show("Merge " + c1TrueDBGrid3.RowCount.ToString().Trim() + " mapped records to datatable?", "DTS-CSV Viewer", MessageBoxButtons.YesNoCancel, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, (MessageBoxOptions)0x40000) == DialogResult.Yes)
		                {
		                	Cursor.Current = Cursors.WaitCursor;
		                	// Order of merge modes: match on primary keys first, then the preset
		                	// column arrays, then plain row merge. A DTS waiting on the dialog (its constructor
		                	// names the table) merges the rows itself after it, with its step's settings.
		                	if (m_TableName != null) m_IsImportationReady = true;
		                	else if (textBoxPrimaryKeys.Text.Length>0) DatasetExtender.ecMergeDataRow(m_TargetDataset.Tables[this.comboBoxTargetTable.Text],m_MappedData.Tables[0],ecExtender.ecToStringArray(textBoxPrimaryKeys.Text,',',true,true),m_SourceColumns,m_DatasetColumns,checkBoxAddNotFoundRecord.Checked);
		                	else if (m_SourceColumns != null && m_DatasetColumns.Length != 0) DatasetExtender.ecMergeDataRow(m_TargetDataset.Tables[comboBoxTargetTable.Text], m_MappedData.Tables[0], m_SourceColumns, m_DatasetColumns);
		                	else 
		                	{
		                		// A non-negative index means m_GridArray holds a parent grid for
		                		// the destination, so missing foreign-key values can be filled
		                		// from that grid's current row.
		                		int parentIndex=c1TrueGridExtender.ecGetParentIndex(m_GridArray, comboBoxTargetTable.Text);
		                		if (parentIndex>=0)
			                    {
				                    // Only the first parent relation of the destination table is
				                    // used; parent and child column arrays pair by index.
				                    DataColumn[] parents = m_TargetDataset.Tables[comboBoxTargetTable.Text].ParentRelations[0].ParentColumns;
				                    DataColumn[] childs = m_TargetDataset.Tables[comboBoxTargetTable.Text].ParentRelations[0].ChildColumns;
				                    DataTable dt=new DataTable();
			                        for (int j=0;j<childs.Length;j++)
			                        {
			                        	// Child key columns absent from the mapped rows are
			                        	// created first, with the relation's types, so they can be
			                        	// filled below.
			                        	if (DatasetExtender.ecGetColumnIndex(m_MappedData.Tables[0],childs[j].ColumnName)<0) dt.Columns.Add(childs[j].ColumnName,childs[j].DataType);
			                        }
			                        // MissingSchemaAction.Add brings in the mapped columns
			                        // alongside the key columns created above.
			                        dt.Merge(m_MappedData.Tables[0],true,MissingSchemaAction.Add);
			                        foreach (DataRow dr in dt.Rows)
			                        {
			                        	// Blank or null child keys take the parent grid's current
			                        	// value. With a relation on DocNo and the parent grid
			                        	// positioned on D1, mapped lines without DocNo get D1.
			                        	for (int j=0;j<parents.Length;j++)
			                        	if (dr[childs[j].ColumnName]==null || dr[childs[j].ColumnName].ToString()=="")  dr[childs[j].ColumnName] =m_GridArray[parentIndex].Columns[parents[j].ColumnName].Value;
			                        }
			                        DatasetExtender.ecMergeDataTableRows(m_TargetDataset.Tables[comboBoxTargetTable.Text],dt);
			                    }
			                    else DatasetExtender.ecMergeDataTableRows(m_TargetDataset.Tables[comboBoxTargetTable.Text], m_MappedData.Tables[0]);
		                	}
		                	c1TrueGridExtender.ecRenumberNewlyAddedRecord(m_GridArray[c1TrueGridExtender.ecGetIndex(m_GridArray,comboBoxTargetTable.Text)],null);
		                	RecomputeGridFormula();
		                	Cursor.Current = Cursors.Default;
                            System.Windows.Forms.MessageBox.Show("Requested operation completed.", MethodBase.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, (MessageBoxOptions)0x40000);
                        }
                  }
                catch (System.Exception ex)
                {
                	Cursor.Current = Cursors.Default;
                    System.Windows.Forms.MessageBox.Show(ex.Message, MethodBase.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, (MessageBoxOptions)0x40000);
                }
                // This is outside the try, so with the box checked the form closes after a failed
                // merge as well as after a successful one.
                if (chkCloseAfterExporting.Checked == true) this.Close();
            }
        }

        private void comboBoxFileType_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void chkHasColumnFooter_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Loads saved import settings once from ec_ImportColumnMapping, counting rows with a null
        /// Status as active, and shows them in the lookup dialog. When a row is chosen, it copies
        /// destination, separator, header and footer flags, Excel names, mapped names, row filter,
        /// keys and match options into the form's controls.
        /// </summary>
        private void buttonLookupViewer_Click(object sender, EventArgs e)
        {
        	try
        	{
        	  if (lookupViewer1==null)
              {
              	lookupViewer1 = new LookupViewer("Import01");
              	string  strSQL="SELECT SeqNo, ImportDesc, DestinationTable, Separator, HasColumnHeader, HasColumnFooter, WorksheetName, ExcelTableName, MappedColumnName, RowFilter, PrimaryKey, AddNotFoundRecord, ExactMatch FROM ec_ImportColumnMapping WHERE ISNULL(Status,'A')='A'"; 
              	DataTable dt ;
                
                dt = DataSetFactory.ExecuteQuery<DataTable>(strSQL);
                dt.ExtendedProperties.Add("SelectText", strSQL);               
                lookupViewer1.DataSource = dt;
               }
              
              lookupViewer1.ShowDialog();
              if (lookupViewer1.IsItemSelected)
              {
              	comboBoxTargetTable.Text=lookupViewer1.GetItemValue<string>("DestinationTable");
              	
              	string mySeparator=lookupViewer1.GetItemValue<string>("Separator");
              	// "," selects comma, "t" or "T" tab and ";" semicolon; any other value selects
              	// Other and becomes the custom separator, so "|" gives Other with "|".
              	if (mySeparator==",") this.rdbComma.Checked=true;
              	else if (mySeparator.ToLower()=="t") this.rdbTab.Checked=true;
              	else if (mySeparator.ToLower()==";") this.rdbSemicolon.Checked=true;
              	else 
              	{
              		rdbSeparatorOther.Checked=true;
              		this.txtSeparatorOtherChar.Text=mySeparator;
              	}
              	
              	if(lookupViewer1.GetItemValue<bool>("HasColumnHeader")==true) chkFirstRowColumnNames.Checked=true;
              	else chkFirstRowColumnNames.Checked=false;
 
              	if(lookupViewer1.GetItemValue<bool>("HasColumnFooter")==true) chkHasColumnFooter.Checked=true;
              	else chkHasColumnFooter.Checked=false; 
              	
              	textBoxWorksheetName.Text=lookupViewer1.GetItemValue<string>("WorksheetName");
              	textBoxExcelTableName.Text=lookupViewer1.GetItemValue<string>("ExcelTableName");
              	textBoxMappedColumnNames.Text=lookupViewer1.GetItemValue<string>("MappedColumnName");
              	// Names are applied by position to the mapping rows already loaded; the next Get
              	// data applies them again from the text box.
              	if(textBoxMappedColumnNames.TextLength>0)
                {
                 	string[] myColumnNames=ecExtender.ecToStringArray(textBoxMappedColumnNames.Text,',',true,true);
                	for (int i=0; i<myColumnNames.Length; i++)
                	{
                		if (c1TrueDBGrid1.RowCount>i) c1TrueDBGrid1[i,"MappedDataColumnName"]=myColumnNames[i];
                	}
                }
                string myRowFilter=lookupViewer1.GetItemValue<string>("RowFilter");
                if (myRowFilter!=null && myRowFilter.Length>0)
                {
                	// A non-empty stored filter is run through ecFunction.ParseStringFormula with
                	// the first grid in m_GridArray before it fills the filter box.
                	myRowFilter=ecFunction.ParseStringFormula(this.m_GridArray[0],null,myRowFilter);
                }
              	textBoxDataFilter.Text=myRowFilter;
              	   
              	textBoxPrimaryKeys.Text=lookupViewer1.GetItemValue<string>("PrimaryKey");
              	if(lookupViewer1.GetItemValue<bool>("AddNotFoundRecord")==true) checkBoxAddNotFoundRecord.Checked=true;
              	else checkBoxAddNotFoundRecord.Checked=false;
              	
              	if(lookupViewer1.GetItemValue<bool>("ExactMatch")==true) checkBoxExactMatch.Checked=true;
              	else checkBoxExactMatch.Checked=false;
              }
        	}
        	catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, MethodBase.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, (MessageBoxOptions)0x40000);
            }
        }

        private void ImportFromFile_FormClosed(object sender, FormClosedEventArgs e)
        {
            
        }

        /// <summary>
        /// Disposes the lookup viewer, the DataSet given through DatasetTarget, and the three grids
        /// of this form.
        /// </summary>
        private void ImportFromFile_FormClosing(object sender, FormClosingEventArgs e)
        {
        	if (lookupViewer1 !=null) lookupViewer1.Dispose();
        	if (m_TargetDataset !=null) m_TargetDataset.Dispose();
		    if (c1TrueDBGrid1 != null) c1TrueDBGrid1.Dispose();
		    if (c1TrueDBGrid2 != null) c1TrueDBGrid2.Dispose();
		    if (c1TrueDBGrid3 != null) c1TrueDBGrid3.Dispose();
        }

        private void checkBoxExactMatch_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens the chosen file in a viewer through ecExtender.ecViewFile; the button is enabled
        /// only while a path is entered.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            ecExtender.ecViewFile(txtFileToImport.Text, null, "Unknown", null);
        }
        /// <summary>
        /// Performs no recompute here; it records the flag and destination table so the caller can
        /// run the recompute after the dialog through openRecomputeFormula and TargetTable.
        /// </summary>
        private void RecomputeGridFormula()
        {
            m_OpenRecomputeFormula = true;
            m_TargetTable= comboBoxTargetTable.Text;
        }
        /// <summary>
        /// Recomputes the destination grid in this form. It commits and rebinds the grid, and
        /// re-evaluates custom formula columns: above 100 mapped rows through the RecomputeFormula
        /// dialog, otherwise directly on all rows. It then recomputes running balances on a parent
        /// grid if there is one, validates rows and re-sums the footers. With 150 mapped rows, for
        /// example, the dialog is used.
        /// </summary>
        private void RecomputeGridFormulaxxx()
        {
            ecParser myParser = new ecParser();
            m_GridArray[c1TrueGridExtender.ecGetIndex(m_GridArray, comboBoxTargetTable.Text)].UpdateData();
            m_GridArray[c1TrueGridExtender.ecGetIndex(m_GridArray, comboBoxTargetTable.Text)].Rebind(true);
            m_GridArray[c1TrueGridExtender.ecGetIndex(m_GridArray, comboBoxTargetTable.Text)].Refresh();
            m_GridArray[c1TrueGridExtender.ecGetIndex(m_GridArray, comboBoxTargetTable.Text)].RefetchRow();
            if (c1TrueGridExtender.ecHasColumnCustomFormula(m_GridArray[c1TrueGridExtender.ecGetIndex(m_GridArray, comboBoxTargetTable.Text)]))
            {
                if (c1TrueDBGrid3.RowCount > 100)
                {
                    RecomputeFormula recomputeFormula = new RecomputeFormula();
                    recomputeFormula.StartPosition = FormStartPosition.CenterScreen;
                    recomputeFormula.SetGrid = m_GridArray[c1TrueGridExtender.ecGetIndex(m_GridArray, comboBoxTargetTable.Text)];
                    recomputeFormula.ShowDialog();
                }
                else c1TrueGridExtender.ecColumnCustomExpressionEvaluatingAllRows(m_GridArray[c1TrueGridExtender.ecGetIndex(m_GridArray, comboBoxTargetTable.Text)], true, "*", false);
            }
            if (c1TrueGridExtender.ecGetParentGrid(m_GridArray, comboBoxTargetTable.Text)!=null) c1TrueGridExtender.ecRunningBalanceRecomputed(c1TrueGridExtender.ecGetParentGrid(m_GridArray, comboBoxTargetTable.Text) ,null);            
            c1TrueGridExtender.ecRowErrorValidating(m_GridArray[c1TrueGridExtender.ecGetIndex(m_GridArray, comboBoxTargetTable.Text)], m_IRecordViewer, m_GridArray);
            c1TrueGridExtender.ecSumColumnValueToFooter(m_GridArray[c1TrueGridExtender.ecGetIndex(m_GridArray, comboBoxTargetTable.Text)], null);

            
        }

        private void rdbComma_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void gpbSeparator_Enter(object sender, EventArgs e)
        {

        }

        private void comboBoxTargetTable_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// m_TargetTable starts empty, so this returns false until RecomputeGridFormula has
        /// recorded a destination table.
        /// </summary>
        public bool openRecomputeFormula()
        {
            if (m_TargetTable.Length > 0) return m_OpenRecomputeFormula;
            else return false;
        }
        /// <summary>
        /// Returns the destination table recorded by the last flagged merge, or an empty string if
        /// none has been recorded.
        /// </summary>
        public string TargetTable()
        {
            return m_TargetTable;
        }
    }
}
