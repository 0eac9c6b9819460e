/*
 * Connects a record viewer's toolbar events to handlers that save changes, refetch records, run
 * data-transfer (DTS) steps, preview reports, open database links, and show help, hyperlink and
 * image panes. The constructor stores the viewer, group id and table GUIDs, then Setup subscribes
 * the handlers and loads per-group settings from the application database: the lookup source for
 * the where-clause builder, document numbering, the modified-row schema, the combo box lists and
 * the save-disabled message. The handlers read those fields later, so Setup has to finish before
 * any event fires. The help, hyperlink and image panes share one tab control in the viewer's
 * container; it is created on demand, and its pages are removed one by one as each pane closes.
 * SQL text is built by concatenation, and every quoted value goes through SqlEscape first.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Reflection;
using C1.Win.C1TrueDBGrid;
using GarreNia.Properties;

namespace GarreNia
{	
	/// <summary>
	/// Bound to a single IRecordViewer for its lifetime. Setup is public and adds every handler
	/// each time it runs, so calling it a second time makes each toolbar event run its handler
	/// twice.
	/// </summary>
	internal class RecordViewerEventHandler
	{
		#region Global Variables

		/// <summary>
		/// The viewer whose events are handled here. Its combo boxes, grids, containers and data
		/// source are read and filled by nearly every method below.
		/// </summary>
		private IRecordViewer		IGridViewer1		= null;

		/// <summary>
		/// Group id used in the WHERE clause of the ec_TableGroup, ec_DTS, report catalog and
		/// default-selection queries. When it is empty, SetWhereClauseBuilder and
		/// SetDocumentNumberingSystem take their single-table branch.
		/// </summary>
		private string				m_GroupId			= "";

		/// <summary>
		/// Stays null unless the numbering query returns a row whose mode is not "N" or that has a
		/// mode expression. Save and SetDocumentNumberingSystem both test it before use.
		/// </summary>
		private DocumentNumberingSystem		documentNumberingSystem1	= null;

		/// <summary>
		/// Rows from ec_TableModifiedRow for this viewer's tables. They are passed to DatasetWriter
		/// on save, and a non-null value makes Save hand the saved dataset back to the viewer.
		/// </summary>
		private DataTable			ModifiedRowSchema	= null;
		/// <summary>
		/// More than one GUID selects the group branch of the Set* methods, which otherwise use
		/// element 0. RunDTS also indexes this array by grid position, so its order must match the
		/// viewer's C1TrueDBGrid array.
		/// </summary>
		private string[]			m_TableGUIDs		= null;

		private string				groupWhereClause	= string.Empty;
		private string[]			commandText	= new string[] {};

		/// <summary>
		/// Created on the first report preview and reused for later ones.
		/// </summary>
		private ReportViewerAdapter	reportViewerAdapter1		= null;

		/// <summary>
		/// Created on the first EvaluateExpression call. RunDTS evaluates expressions for every
		/// step before it renumbers, so the parser exists by the time RunDTS passes it on.
		/// </summary>
		private ecParser			ecParser1					= null;

		#endregion

		#region Gobal WhereClauseBuilder Variables
		
		/// <summary>
		/// Key columns for the fetch dialog. They come either from the group's LookupPrimaryKeys or
		/// from the table's AdditionalKey followed by PrimaryKey.
		/// </summary>
		private string[]			m_LookupPrimaryKeys			= null;
		/// <summary>
		/// Rows or schema offered by the where-clause builder. While this or the key list is null,
		/// the Fetch button does nothing.
		/// </summary>
		private DataTable			m_LookupDatasource			= null;
		/// <summary>
		/// Built on the first fetch from the lookup source and keys, then reused for every later
		/// fetch.
		/// </summary>
		private WhereClauseBuilder	whereClauseBuilder1			= null;

		#endregion

		#region Gobal Hyperlink Variables

		/// <summary>
		/// The three pane viewers are kept after their close handlers dispose them. The open paths
		/// check IsDisposed before reusing them.
		/// </summary>
		private HyperlinkViewer		hyperlinkViewer1			= null;
		private ImageViewer			imageViewer1				= null;
		private HelpViewer			helpViewer1					= null;
		#endregion

		#region Gobal SaveButton Variables

		/// <summary>
		/// Filled from ec_TableGroup. Any non-empty value blocks saving.
		/// </summary>
		private string				m_SaveDisabledMessage		= string.Empty;

		#endregion

		#region Constructor
		/// <summary>
		/// Setup runs inside the constructor, so every configuration query is issued while the
		/// handler is being built.
		/// </summary>
		public RecordViewerEventHandler(IRecordViewer gridViewer, string groupID, string[] tableGUIDs)
		{
			this.IGridViewer1 = gridViewer;		
			this.m_GroupId = groupID;
			this.m_TableGUIDs = tableGUIDs;
			this.Setup();
		}
		#endregion

		#region Setup
		/// <summary>
		/// The loaders run in the order shown. SetWhereClauseBuilder's single-table branch clones
		/// the viewer's first data table, so the viewer needs its data source before this runs.
		/// Each loader except SetSaveDisableMessage swallows its own exceptions and leaves its
		/// field or combo box as it was.
		/// </summary>
		public void Setup()
		{
		
			IGridViewer1.SaveButtonClick			+= new SaveButtonEventHandler(IGridViewer1_SaveButtonClick);
			IGridViewer1.FetchDataButtonClick		+= new FetchSelectedTablesHandler(IGridViewer1_FetchDataButtonClick);
			IGridViewer1.RefreshDatasourceClick		+= new FetchSelectedTablesHandler(IGridViewer1_RefreshDatasourceClick);
			IGridViewer1.DTSButtonClick				+= new GenericEventHandler(IGridViewer1_DTSButtonClick);
			IGridViewer1.FavouriteButtonClick			+= new GenericEventHandler(IGridViewer1_FavouriteButtonClick);
            IGridViewer1.DBLinkButtonClick			+= new GenericEventHandler(IGridViewer1_DBLinkButtonClick);
			IGridViewer1.PrintPreviewButtonClick	+= new PrintPreviewEventHandler(IGridViewer1_PrintPreviewButtonClick);
			IGridViewer1.PictureButtonClick			+= new PictureButtonEventHandler(IGridViewer1_PictureButtonClick);
			IGridViewer1.HelpButtonClick			+= new GenericEventHandler(IGridViewer1_HelpButtonClick);
			IGridViewer1.HyperlinkButtonClick		+= new HyperlinkButtonEventHandler(IGridViewer1_HyperlinkButtonClick);
			IGridViewer1.HyperlinkClosed			+= new GenericEventHandler(IGridViewer1_HyperlinkClosed);
			IGridViewer1.ImportExportButtonClick	+= new ImportExportEventHandler(IGridViewer1_ImportExportButtonClick);

			SetWhereClauseBuilder();

			SetDocumentNumberingSystem();			

			SetModifiedRowSchema();

			// These fill the DTS, command-line, report, database-link and favourite combo boxes.
			// Their value members are what the matching click handlers later receive as the string
			// argument.
			SetDTSContainer();
            SetCommandLineContainer();
            SetReportCatalogContainer();
            SetDBLinkContainer();
            SetFavouriteContainer();
			
			// This call has no try block, so a failing query here propagates out of Setup and the
			// constructor.
			SetSaveDisableMessage();
		}
        #endregion

		#region Methods
        /// <summary>
        /// e is the selected DBLinkKey, because SetFavouriteContainer sets it as the value member.
        /// The link opens only when a key is present and the central menu table has been loaded.
        /// Otherwise only the cursor changes.
        /// </summary>
        private void IGridViewer1_FavouriteButtonClick(object sender, string e)
        {
            Cursor.Current = Cursors.WaitCursor;

            if (e != null && e.Length > 0)
            {
                if (GlobalVariable.CentralMenuDataTable != null)
                {
                    ecFunction.OpenDBLink(this.IGridViewer1, e, false, false);
                }
            }
            Cursor.Current = Cursors.Default;
        }
		/// <summary>
		/// Passes "1=1", a condition true for every row, so the data set is refetched with no
		/// filter. Any failure is reported together with the global access-permission text.
		/// </summary>
		private void IGridViewer1_RefreshDatasourceClick(object sender, string e)
		{
			try
			{				
				IGridViewer1.Refresh(DatasetRefresher.RefreshDataSet(IGridViewer1,"1=1"));
			}
			catch(Exception er)
			{
				MessageBox.Show(er.Message + GlobalVariable.ErrorMessageOnAccessPermission, MethodBase.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, (MessageBoxOptions)0x40000);
			}
		}

		/// <summary>
		/// Opens the import/export dialog modally over the viewer's data set and grids. Errors go
		/// to a message box.
		/// </summary>
		private void IGridViewer1_ImportExportButtonClick(DataSet ds, C1TrueDBGrid[] gridArray)
		{
			try
			{
				ImportExportViewer importExportViewer = new ImportExportViewer(this.IGridViewer1, ds, gridArray);
				importExportViewer.ShowDialog();
			}
			catch(Exception er)
			{
				MessageBox.Show(er.Message, MethodBase.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, (MessageBoxOptions)0x40000);
			}
		}

		/// <summary>
		/// Closes all three panes together. Each close handler removes its own tab page and
		/// disposes its viewer when the field is set, so calling one for a pane that was never
		/// opened only notifies the viewer.
		/// </summary>
		private void IGridViewer1_HyperlinkClosed(object sender, string e)
		{
			this.helpViewer1_CloseButtonClick(sender, e);
			this.hyperlinkViewer1_CloseButtonClick(sender, e);
			this.imageViewer1_CloseButtonClick(sender, e);
		}

		/// <summary>
		/// The existing hyperlink viewer is reused unless it is null, disposed, or its browser is
		/// disposed. Urls is assigned only when a new viewer is built, and every click then shows
		/// Urls[0], so an empty array throws here.
		/// </summary>
		private void IGridViewer1_HyperlinkButtonClick(object sender, string[] Urls)
		{
			if(this.hyperlinkViewer1 == null || this.hyperlinkViewer1.IsDisposed || this.hyperlinkViewer1.IsWebBrowserDisposed())
			{
				// sender is cast to Control, so any other sender throws an InvalidCastException.
				Control container					= GetHyperlinkContainer((Control)sender, "Hyperlink", "T10 Hyperlink Viewer");
				this.hyperlinkViewer1				= new HyperlinkViewer();
				this.hyperlinkViewer1.Urls = Urls;
				this.hyperlinkViewer1.CloseButtonClick += new GenericEventHandler(hyperlinkViewer1_CloseButtonClick);

				// The viewer's child controls are moved into the tab page. The viewer object
				// itself is never shown; it stays alive to raise CloseButtonClick.
				foreach(Control c in this.hyperlinkViewer1.Controls)
					container.Controls.Add(c);
			}
			this.hyperlinkViewer1.ShowHyperlink(Urls[0]);
		}
		/// <summary>
		/// Removes the "Hyperlink" tab page, notifies the viewer that the hyperlink pane is
		/// closing, disposes the viewer and forces a full collection.
		/// </summary>
		private void hyperlinkViewer1_CloseButtonClick(object sender, string e)
		{
			RemoveHyperlinkContainer(this.IGridViewer1.HyperlinkContainer, "Hyperlink");
			this.IGridViewer1.OnHyperlinkClosing();

			if(this.hyperlinkViewer1 != null)
			{

				this.hyperlinkViewer1.Dispose();
			}		
			GC.Collect();
		}
		/// <summary>
		/// Unlike the hyperlink pane, a new HelpViewer is built on every click. The local help file
		/// comes from the group's ec_TableGroup row with global variables replaced, and the
		/// integrated file comes from a global setting. Errors are shown, not thrown.
		/// </summary>
		private void IGridViewer1_HelpButtonClick(object sender, string e)
		{	
			try
			{
				Control container					= GetHyperlinkContainer((Control)sender, "Help", "T10 Live Help");
				bool isAnyGridFocused			= true;

				this.helpViewer1				= new HelpViewer();
				this.helpViewer1.CloseButtonClick	+= new GenericEventHandler(helpViewer1_CloseButtonClick);
				
				foreach(Control c in this.helpViewer1.Controls)
					container.Controls.Add(c);

				// TOP 1 returns a single value even if several rows share the group id. The value
				// is trimmed before global variables are substituted.
				this.helpViewer1.LocalHelpFile		= ecExtender.ecReplaceGlobalVariables(DataSetFactory.ExecuteScalar<string>("SELECT Top 1 rtrim(HelpFile) FROM ec_TableGroup WHERE GroupID='" + SqlEscape(m_GroupId) + "'", null));
				this.helpViewer1.IntegratedHelpFile	= ecExtender.ecReplaceGlobalVariables(GlobalVariable.IntegratedHelpFile);
					
				this.helpViewer1.ShowLocalHelpFile();
			}
			catch(Exception er)
			{
				MessageBox.Show(er.Message, MethodBase.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, (MessageBoxOptions)0x40000);
			}
		}

		private void helpViewer1_CloseButtonClick(object sender, string e)
		{
			RemoveHyperlinkContainer(this.IGridViewer1.HyperlinkContainer, "Help");
			this.IGridViewer1.OnHyperlinkClosing();
			if(this.helpViewer1 != null)
				this.helpViewer1.Dispose();		
			GC.Collect();
		}

		/// <summary>
		/// A C1TrueDBGrid sender gets its images shown inline in its focused column. Any other
		/// sender is treated as a Control and gets the image explorer pane. The wait cursor is
		/// restored in both cases.
		/// </summary>
		private void IGridViewer1_PictureButtonClick(object sender, string[] photoIDs, DataTable dtPhoto)
		{
			Cursor.Current = Cursors.WaitCursor;

			if(sender is C1TrueDBGrid)
			{
				C1TrueDBGrid grid			= (C1TrueDBGrid)sender;
				ShowImagesInGrid(grid, photoIDs, dtPhoto);			
			}
			else
				ShowImagesInImageExplorer((Control)sender, photoIDs, dtPhoto);

			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Removes the "Image" tab page, notifies the viewer and disposes the image viewer if one
		/// was created.
		/// </summary>
		private void imageViewer1_CloseButtonClick(object sender, string e)
		{
			RemoveHyperlinkContainer(this.IGridViewer1.HyperlinkContainer, "Image");
			this.IGridViewer1.OnHyperlinkClosing();
			if(this.imageViewer1 != null)
				this.imageViewer1.Dispose();		
			GC.Collect();
		}

		/// <summary>
		/// Adds image value items keyed by PhotoID with images from Photo to the display column
		/// under grid.Col in the focused split, then redraws the grid. Errors are shown in a
		/// message box.
		/// </summary>
		private void ShowImagesInGrid(C1TrueDBGrid grid, string[] photoIDs, DataTable dtPhoto)
		{
			try
			{
				c1TrueGridExtender.ecAddImageValueItems(grid, dtPhoto.Rows, "PhotoID", "Photo", grid.FocusedSplit.DisplayColumns[grid.Col].Name);
								
				grid.Refresh();
			}
			catch(Exception er)
			{
				MessageBox.Show(er.Message, MethodBase.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, (MessageBoxOptions)0x40000);
			}
		}

		/// <summary>
		/// The tab page is fetched or created on every call, before the viewer check, so a closed
		/// pane gets its page back. A live viewer is reused, its rows are rebound to dtPhoto and
		/// its first image is shown.
		/// </summary>
		private void ShowImagesInImageExplorer(Control container, string[] photoIDs, DataTable dtPhoto)
		{
			Control tabPageContainer					= GetHyperlinkContainer(container, "Image", "T10 Image Explorer");
			if(this.imageViewer1 == null || this.imageViewer1.IsDisposed)
			{
				this.imageViewer1					= new ImageViewer();
				this.imageViewer1.CloseButtonClick += new GenericEventHandler(imageViewer1_CloseButtonClick);

				foreach(Control c in this.imageViewer1.Controls)
					tabPageContainer.Controls.Add(c);
			}

			imageViewer1.DataRowImages					= dtPhoto.Rows;
			imageViewer1.ImageColumnName				= "Photo";
			imageViewer1.ImageDescriptionColumnName		= "PhotoDesc";
			// Index 0 is the first row of dtPhoto.Rows.
			imageViewer1.DisplayImage(0);
		}

		/// <summary>
		/// Loads photos from mf_Photo through an IN clause on PhotoID. Only when that returns no
		/// rows is each id treated as a file path instead. For example, with ids "a.jpg" and
		/// "b.jpg", no database rows, and only a.jpg on disk, one row is built and "Only 1 out of
		/// 2" is shown.
		/// </summary>
		private DataTable RetrieveImages(string[] photoIDs)
		{
			DataTable dtPhoto						= new DataTable();
			if(photoIDs != null && photoIDs.Length > 0)
			{
				// PhotoDesc is built in SQL as the trimmed PhotoID, a hyphen, and the trimmed
				// PhotoDesc.
				string cmd							= "SELECT Photo, PhotoID, PhotoDesc=rtrim(PhotoID) + '-' + rtrim(PhotoDesc), PhotoPath FROM mf_Photo WHERE "
													+ ecFunction.GenerateSQLWhereInClause(ecExtender.ecToStringArray("PhotoID", ',', true, true), 
																						  ecExtender.ecToStringArray("string", ',', true, true),
																						  photoIDs);		
				dtPhoto								= DataSetFactory.ExecuteQueryWithImageField<DataTable>("Table1", cmd, "", "Photo", "PhotoPath");
				
				// The file fallback runs only when the database returned nothing. A partial
				// database result is kept as it is.
				if(dtPhoto.Rows.Count == 0)
				{
					DataRow dr;
					for(int i = 0; i < photoIDs.Length; i++)
					{
						// Global variables are replaced first, then every single quote is stripped
						// from the path before the existence check.
						string fileName				= ecExtender.ecReplaceGlobalVariables(photoIDs[i]).Replace("'","");
						if(fileName != null && System.IO.File.Exists(fileName))
						{
							dr						= dtPhoto.NewRow();
							dr["PhotoID"]			= fileName;
							dr["Photo"]				= ecExtender.ecToByte(fileName);
							dr["PhotoDesc"]			= fileName;
							dtPhoto.Rows.Add(dr);
						}
					}
				}
			}
			
			// When photoIDs is null no message appears and an empty table is returned. An empty
			// array also gives no message, because 0 is not less than 0.
			if(photoIDs != null && dtPhoto.Rows.Count < photoIDs.Length)
				MessageBox.Show("Only " + dtPhoto.Rows.Count.ToString().Trim() + " out of " + photoIDs.Length.ToString().Trim(), MethodBase.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, (MessageBoxOptions)0x40000);
			return dtPhoto;
		}

		/// <summary>
		/// A non-empty disabled message throws NotImplementedException carrying that text back to
		/// whoever raised the event, before any write. Otherwise keys may be renumbered, every
		/// change is written, and the viewer is told whether saving failed or finished.
		/// </summary>
		private void IGridViewer1_SaveButtonClick(object sender, DataSet e)
		{
			if(m_SaveDisabledMessage != null && m_SaveDisabledMessage.Length > 0)
			{
				throw new NotImplementedException(m_SaveDisabledMessage);
			}
			
			
			Cursor.Current = Cursors.WaitCursor;
			// Renumbering needs global auto-numbering on, a numbering object, and either a mode
			// other than "N" or a non-blank mode expression.
			if(GlobalVariable.PrimaryKeyAutoNumbering && this.documentNumberingSystem1 != null)
				if(documentNumberingSystem1.NumberingMode != "N" || documentNumberingSystem1.NumberingModeExp.Trim().Length > 0)
					documentNumberingSystem1.RenumberPrimaryKey((Control)IGridViewer1, ref e);

			// SaveAllChangesToDatabase takes e by reference, so the dataset later passed back to
			// the viewer is whatever the writer leaves in e.
			DatasetWriter dsWriter				= new DatasetWriter();
			dsWriter.SaveAllChangesToDatabase(ref e, this.ModifiedRowSchema);

			if(dsWriter.HasErrorOccurredWhileSaving)
				IGridViewer1.SavingDatasetErrorOccured("");
			else
			{
			// For an OLE DB connection the saved dataset is always returned to the viewer.
			if(e.ecIsDataConnectionOLEDB())
				IGridViewer1.SavingDatasetCompleted(e, dsWriter.MessageOnWritingChangesToDatabase);
			else
			{
				// && binds tighter than ||, so the dataset is returned when numbering exists with
				// a mode other than "N", or when ModifiedRowSchema is non-null. For example, with
				// no numbering object and a loaded schema, even one with zero rows, e is passed;
				// with neither, null is passed.
				if(this.documentNumberingSystem1 != null && this.documentNumberingSystem1.NumberingMode != "N" || this.ModifiedRowSchema != null)
					IGridViewer1.SavingDatasetCompleted(e, dsWriter.MessageOnWritingChangesToDatabase);
				else
					IGridViewer1.SavingDatasetCompleted(null, dsWriter.MessageOnWritingChangesToDatabase);
			  }
			}
			Cursor.Current						= Cursors.Default;
		}

		
		/// <summary>
		/// Does nothing until SetWhereClauseBuilder has loaded both the lookup source and its keys.
		/// </summary>
		private void IGridViewer1_FetchDataButtonClick(object sender, string e)
		{
			if(this.m_LookupDatasource == null || this.m_LookupPrimaryKeys == null)
				return;

			if(whereClauseBuilder1 == null)
				this.whereClauseBuilder1 = new WhereClauseBuilder(m_LookupDatasource.ecGetSchema(), this.m_LookupDatasource, this.m_LookupPrimaryKeys);
			// The builder is activated before ShowDialog on every click because the same instance
			// is reused.
			this.whereClauseBuilder1.Activate();
			this.whereClauseBuilder1.ShowDialog();			
			// Records are refetched only when the user asked for them in the dialog, using the
			// where clause the builder produced.
			if(this.whereClauseBuilder1.HasFetchingOfRecordRequested)
			{
				Cursor.Current						= Cursors.WaitCursor;
				IGridViewer1.Refresh(DatasetRefresher.RefreshDataSet(this.IGridViewer1, this.whereClauseBuilder1.WhereClauseStatement));
				Cursor.Current						= Cursors.Default;
			}

		}

		/// <summary>
		/// Same path as the favourite handler. e is the DBLinkKey chosen in the DBLink combo box.
		/// </summary>
		private void IGridViewer1_DBLinkButtonClick(object sender, string e)
		{
			Cursor.Current = Cursors.WaitCursor;
			if (e != null && e.Length > 0)
			{
				if (GlobalVariable.CentralMenuDataTable != null)
				{
					ecFunction.OpenDBLink(this.IGridViewer1, e, false, false);
				}
			}
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// e is the DtsCatalogID chosen in the DTS combo box. The query returns that catalog's
		/// steps, not cancelled, ordered by OrdinalNo, joined to the step's DTSTypeID and
		/// SetFocusTo and to the group's GroupWhereClause, with NULL turned into ''. RunDTS runs
		/// only when at least one step is found.
		/// </summary>
		private void IGridViewer1_DTSButtonClick(object sender, string e)
		{
			string cmd							= "SELECT DTSTypeID, FileNameExp, TargetTable, EmptyTargetTable, DataSourceType, SourceTable, \r\n"
                                                + "                                  SelectTextExp, WhereClauseExp, GroupWhereClause=ISNULL(GroupWhereClause,''), TransferMode, RowState, \r\n"
												+ "                                  TargetColumns, SourceColumns, PrimaryKeys, AddNotFoundRecord, ColumnTypes, QuoteColumns, UnquoteColumnsWhenBlank, RenumberColumnName, SetFocusTo     \r\n"
	                                            + "                                  FROM ec_DTSList \r\n"
											    + "                                  LEFT JOIN (SELECT DtsCatalogID2=DtsCatalogID, DTSTypeID, SetFocusTo, GroupWhereClause FROM ec_DTS\r\n"
														+ "\t\t\t\t\t\t\t\t                    LEFT JOIN (SELECT GroupID2=GroupID, GroupWhereClause FROM ec_TableGroup) AS g\r\n"
														+ "\t\t\t\t\t\t\t\t\t\t\t        ON GroupID2=GroupID\r\n"
														+ "\t\t\t\t\t\t\t\t             ) AS DTS\r\n"
														+ "                                  ON DtsCatalogID=DtsCatalogID2 WHERE DtsCatalogID='" + SqlEscape(e) + "' AND " + GlobalVariable.StatusNotCancelled + " ORDER BY OrdinalNo ";

			// Passing null as the connection leaves the choice of database to DataSetFactory.
			DataTable DtsSchema					= DataSetFactory.ExecuteQuery<DataTable>(cmd, null);
			if(DtsSchema != null && DtsSchema.Rows.Count > 0)
			{
				RunDTS(DtsSchema);
			}
		}

		/// <summary>
		/// Rebuilds the journal grid from the subsidiary grid. If the subsidiary table has errors,
		/// nothing is posted. Otherwise the journal is emptied and regenerated with adding
		/// temporarily allowed. In both cases the footer totals are recomputed.
		/// </summary>
		private void CreateJournalEntry(string JournalTableName, 
										string SubsidiaryTableName, 
										bool	CompoundEntry)
		{
			Cursor.Current							= Cursors.WaitCursor;
			C1TrueDBGrid[] gridArray				= IGridViewer1.GetC1TrueDBGridArray();
			

			// Tests HasErrors on the DataTable bound to the subsidiary grid, found by name in the
			// viewer's grid array.
			if(c1TrueGridExtender.ecGetDatasource<DataTable>(gridArray[c1TrueGridExtender.ecIndexNo(gridArray, SubsidiaryTableName)]).HasErrors)
				MessageBox.Show("SL table contains error ", MethodBase.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, (MessageBoxOptions)0x40000);
			else
			{
				// AllowAddNew is saved so the posting calls can add rows; it is restored after
				// UpdateData.
				bool oldAllowAddState				= gridArray[c1TrueGridExtender.ecIndexNo(gridArray, JournalTableName)].AllowAddNew;

				gridArray[c1TrueGridExtender.ecIndexNo(gridArray, JournalTableName)].AllowAddNew = true;
				
				// The journal is emptied first, so each run replaces the earlier entries instead
				// of adding to them.
				c1TrueGridExtender.ecEmptyJournalEntry(gridArray[c1TrueGridExtender.ecIndexNo(gridArray, JournalTableName)]);
				// The five name lists are index-aligned. Position n of each list describes one
				// amount kind, e.g. index 1 pairs VATAmount with VatAccountCode, VatAccountTitle,
				// VatAccountColID and VatSLType. The last argument of both calls of this pass is the
				// callees' isEntry_FC: this pass posts the amounts themselves, for simple (J) and
				// compound (K) entries alike.
				c1TrueGridExtender.ecCreateJournalEntry(gridArray[c1TrueGridExtender.ecIndexNo(gridArray, SubsidiaryTableName)],
														gridArray[c1TrueGridExtender.ecIndexNo(gridArray, JournalTableName)],
														ecExtender.ecToStringArray("Discount,VATAmount,WTaxAmount,DownpaymentAmount,RetentionAmount,OtherAmount"),
														ecExtender.ecToStringArray("DiscountAccountCode,VatAccountCode,WTaxAccountCode,DownpaymentAccountCode,RetentionAccountCode,OtherAccountCode"),
														ecExtender.ecToStringArray("DiscountAccountTitle,VatAccountTitle,WTaxAccountTitle,DownPaymentAccountTitle,RetentionAccountTitle,OtherAccountTitle"),
														ecExtender.ecToStringArray("DiscountAccountColID,VatAccountColID,WTaxAccountColID,DownPaymentAccountColID,RetentionAccountColID,OtherAccountColID"),
														ecExtender.ecToStringArray("DiscountSLType,VatSLType,WTaxSLType,DownPaymentSLType,RetentionSLType,OtherSLType"),
														false);

				// The corollary lists are twelve long and index-aligned. Positions 0 to 5 use the
				// CE_Dr accounts with sign "+", and positions 6 to 11 repeat the same amounts
				// against the CE_Cr accounts with "-". For example, index 6 pairs Discount with
				// CE_CrDiscountAccountCode and "-".
				c1TrueGridExtender.ecCreateCorollaryJournalEntry(gridArray[c1TrueGridExtender.ecIndexNo(gridArray, SubsidiaryTableName)],
																 gridArray[c1TrueGridExtender.ecIndexNo(gridArray, JournalTableName)],
																 ecExtender.ecToStringArray("Discount,VATAmount,WTaxAmount,DownpaymentAmount,RetentionAmount,OtherAmount,Discount,VATAmount,WTaxAmount,DownpaymentAmount,RetentionAmount,OtherAmount "),
																 ecExtender.ecToStringArray("CE_DrDiscountAccountCode,CE_DrVatAccountCode,CE_DrWTaxAccountCode,CE_DrDownpaymentAccountCode,CE_DrRetentionAccountCode,CE_DrOtherAccountCode, CE_CrDiscountAccountCode,CE_CrVatAccountCode,CE_CrWTaxAccountCode,CE_CrDownpaymentAccountCode,CE_CrRetentionAccountCode,CE_CrOtherAccountCode"),
																 ecExtender.ecToStringArray("CE_DrDiscountAccountTitle,CE_DrVatAccountTitle,CE_DrWTaxAccountTitle,CE_DrDownPaymentAccountTitle,CE_DrRetentionAccountTitle,CE_DrOtherAccountTitle, CE_CrDiscountAccountTitle,CE_CrVatAccountTitle,CE_CrWTaxAccountTitle,CE_CrDownPaymentAccountTitle,CE_CrRetentionAccountTitle,CE_CrOtherAccountTitle"), 
																 ecExtender.ecToStringArray("+,+,+,+,+,+,-,-,-,-,-,-"),
																 ecExtender.ecToStringArray("CE_DrDiscountSLType,CE_DrVatSLType,CE_DrWTaxSLType,CE_DrDownPaymentSLType,CE_DrRetentionSLType,CE_DrOtherSLType, CE_CrDiscountSLType,CE_CrVatSLType,CE_CrWTaxSLType,CE_CrDownPaymentSLType,CE_CrRetentionSLType,CE_CrOtherSLType"),
																 false);
				
				// The foreign-currency pass runs only when the journal grid has a Debit_FC column.
				if(c1TrueGridExtender.ecGetColumnIndex(gridArray[c1TrueGridExtender.ecIndexNo(gridArray, JournalTableName)], "Debit_FC") >= 0)
				{
					// Same lists as the first pass, but reading the _FC amount columns, with true
					// as the last argument.
					c1TrueGridExtender.ecCreateJournalEntry(gridArray[c1TrueGridExtender.ecIndexNo(gridArray, SubsidiaryTableName)],
						gridArray[c1TrueGridExtender.ecIndexNo(gridArray, JournalTableName)],
						ecExtender.ecToStringArray("Discount_FC,VATAmount_FC,WTaxAmount_FC,DownpaymentAmount_FC,RetentionAmount_FC,OtherAmount_FC"),
						ecExtender.ecToStringArray("DiscountAccountCode,VatAccountCode,WTaxAccountCode,DownpaymentAccountCode,RetentionAccountCode,OtherAccountCode"),
						ecExtender.ecToStringArray("DiscountAccountTitle,VatAccountTitle,WTaxAccountTitle,DownPaymentAccountTitle,RetentionAccountTitle,OtherAccountTitle"),
						ecExtender.ecToStringArray("DiscountAccountColID,VatAccountColID,WTaxAccountColID,DownPaymentAccountColID,RetentionAccountColID,OtherAccountColID"),
						ecExtender.ecToStringArray("DiscountSLType,VatSLType,WTaxSLType,DownPaymentSLType,RetentionSLType,OtherSLType"),
						true);

					c1TrueGridExtender.ecCreateCorollaryJournalEntry(gridArray[c1TrueGridExtender.ecIndexNo(gridArray, SubsidiaryTableName)],
						gridArray[c1TrueGridExtender.ecIndexNo(gridArray, JournalTableName)],
						ecExtender.ecToStringArray("Discount_FC,VATAmount_FC,WTaxAmount_FC,DownpaymentAmount_FC,RetentionAmount_FC,OtherAmount_FC,Discount_FC,VATAmount_FC,WTaxAmount_FC,DownpaymentAmount_FC,RetentionAmount_FC,OtherAmount_FC "),
						ecExtender.ecToStringArray("CE_DrDiscountAccountCode,CE_DrVatAccountCode,CE_DrWTaxAccountCode,CE_DrDownpaymentAccountCode,CE_DrRetentionAccountCode,CE_DrOtherAccountCode, CE_CrDiscountAccountCode,CE_CrVatAccountCode,CE_CrWTaxAccountCode,CE_CrDownpaymentAccountCode,CE_CrRetentionAccountCode,CE_CrOtherAccountCode"),
						ecExtender.ecToStringArray("CE_DrDiscountAccountTitle,CE_DrVatAccountTitle,CE_DrWTaxAccountTitle,CE_DrDownPaymentAccountTitle,CE_DrRetentionAccountTitle,CE_DrOtherAccountTitle, CE_CrDiscountAccountTitle,CE_CrVatAccountTitle,CE_CrWTaxAccountTitle,CE_CrDownPaymentAccountTitle,CE_CrRetentionAccountTitle,CE_CrOtherAccountTitle"), 
						ecExtender.ecToStringArray("+,+,+,+,+,+,-,-,-,-,-,-"),
						ecExtender.ecToStringArray("CE_DrDiscountSLType,CE_DrVatSLType,CE_DrWTaxSLType,CE_DrDownPaymentSLType,CE_DrRetentionSLType,CE_DrOtherSLType, CE_CrDiscountSLType,CE_CrVatSLType,CE_CrWTaxSLType,CE_CrDownPaymentSLType,CE_CrRetentionSLType,CE_CrOtherSLType"),
						true);							
				}
				// UpdateData commits pending grid edits while adding is still allowed, then the
				// saved AllowAddNew state is put back.
				gridArray[c1TrueGridExtender.ecIndexNo(gridArray, JournalTableName)].UpdateData();
				gridArray[c1TrueGridExtender.ecIndexNo(gridArray, JournalTableName)].AllowAddNew = oldAllowAddState;
			}
			// This runs in both branches, so footers are refreshed even when the SL table check
			// stopped the posting.
			c1TrueGridExtender.ecSumColumnValueToFooter(gridArray[c1TrueGridExtender.ecIndexNo(gridArray, JournalTableName)], null);

			Cursor.Current							= Cursors.Default;
		}

		/// <summary>
		/// Runs one catalog's steps in order. Every expression is evaluated first, then each row is
		/// dispatched: DataSourceType "N" and "M" are tested before DTSTypeID, so those rows run as
		/// a non-query or a scalar whatever their type. Next come import ("I") and export ("E" or
		/// "X") rows. Renumbering, the empty-table notice and the export dialog follow the loop. An
		/// exception stops the remaining steps, but steps already applied stay.
		/// </summary>
		private void RunDTS(DataTable DtsSchema)
		{
			// Starts true. It becomes false when a non-query affects no rows or when any exception
			// is caught.
			GlobalVariable.DTSCompletedSuccessfully = true;
			Cursor.Current							= Cursors.WaitCursor;
            // Import steps add tables here and remove them once merged. Export steps add tables
            // that stay until the export dialog.
            DataSet ds                              = new DataSet();
			string log								= string.Empty;
			bool isThereResultedRecordSetToBeWritten= false;
			bool showencodingoption                 = false;
			string setfocusTo						= string.Empty;
			
			try
			{		
				GlobalVariable.UpdatingViaCode		= true;

				// Each array is sized to the step count and lines up with DtsSchema rows by index.
				string[] FileNameExps				= new string[DtsSchema.Rows.Count];
				string[] SelectTexts				= new string[DtsSchema.Rows.Count];
				string[] WhereClauseExps			= new string[DtsSchema.Rows.Count];
				string[] GroupWhereClauses			= new string[DtsSchema.Rows.Count];

				int counter							= 0;
				string emptyTables					= string.Empty;
				string DontCreateDefaultRecords		= string.Empty;

				// Every expression is evaluated before any step runs, so each one sees the grids
				// as they were when the DTS button was clicked. SelectTextExp has global variables
				// replaced before evaluation. GroupWhereClause is used raw.
				for(int i = 0; i < DtsSchema.Rows.Count; i++)
				{
					FileNameExps[i]					= EvaluateExpression(this.IGridViewer1.DTSContainer, DtsSchema.Rows[i]["FileNameExp"].ToString());
					SelectTexts[i]					= EvaluateExpression(this.IGridViewer1.DTSContainer, ecExtender.ecReplaceGlobalVariables(DtsSchema.Rows[i]["SelectTextExp"].ToString()));
					WhereClauseExps[i]				= EvaluateExpression(this.IGridViewer1.DTSContainer, DtsSchema.Rows[i]["WhereClauseExp"].ToString());
					GroupWhereClauses[i]			= DtsSchema.Rows[i]["GroupWhereClause"].ToString();
				}

				string renumberColumnNameString		= string.Empty;
				string renumberColumnNameTarget		= string.Empty;
				string renumberColumnNameSource		= string.Empty;
				for(int i = 0; i < DtsSchema.Rows.Count; i++)
				{

					// The first row with a RenumberColumnName fixes both the column and its target
					// grid. Later rows cannot change them.
					if(DtsSchema.Rows[i]["RenumberColumnName"].ToString().Length > 0 && renumberColumnNameSource.Length == 0)
					{
						renumberColumnNameSource	= DtsSchema.Rows[i]["RenumberColumnName"].ToString();
						renumberColumnNameTarget	= DtsSchema.Rows[i]["TargetTable"].ToString();
					}
					// A later non-empty SetFocusTo overwrites an earlier one.
					if(DtsSchema.Rows[i]["SetFocusTo"].ToString().Length > 0)
						setfocusTo				= DtsSchema.Rows[i]["SetFocusTo"].ToString();
					string FileName				= FileNameExps[i];
					string TargetTable			= DtsSchema.Rows[i]["TargetTable"].ToString();
					string[] arrTargetTable		= ecExtender.ecToStringArray(TargetTable);
					string EmptyTargetTable		= DtsSchema.Rows[i]["EmptyTargetTable"].ToString();
					string SourceTable			= DtsSchema.Rows[i]["SourceTable"].ToString();
					string SelectText			= SelectTexts[i];
					string WhereClause			= WhereClauseExps[i];
					string GroupWhereClause		= GroupWhereClauses[i];
					string DataSourceType		= DtsSchema.Rows[i]["DataSourceType"].ToString();
					string[] SourceColumns		= ecExtender.ecToStringArray(DtsSchema.Rows[i]["SourceColumns"].ToString(), ',', true, true);
					string[] TargetColumns		= ecExtender.ecToStringArray(DtsSchema.Rows[i]["TargetColumns"].ToString(), ',', true, true);
					string[] PrimaryKeys		= ecExtender.ecToStringArray(DtsSchema.Rows[i]["PrimaryKeys"].ToString(), ',', true, true);
					bool addNotFoundRecord		= ecExtender.ecToBool(DtsSchema.Rows[i]["AddNotFoundRecord"].ToString());
					string[] quoteColumns		= ecExtender.ecToStringArray(DtsSchema.Rows[i]["QuoteColumns"].ToString(), ',', true, true);
					string[] unquoteColumnsWhenBlank	= ecExtender.ecToStringArray(DtsSchema.Rows[i]["UnquoteColumnsWhenBlank"].ToString(), ',', true, true);
					// TransferMode is reused as a flag below: "1" turns on the empty-table notice
					// and "2" skips the constraint check before an import.
					DontCreateDefaultRecords	= DtsSchema.Rows[i]["TransferMode"].ToString();

					// "N" runs the SELECT text, with where and group clauses added, as a non-query
					// and reports the affected row count.
					if(DataSourceType == "N")
					{
						int retValue			= 0;
						retValue				= DataSetFactory.ExecuteNonQuery(ecExtender.ecAddWhereClause(SelectText, WhereClause, GroupWhereClause), null);	
						
						// Zero or fewer affected rows shows the second message and marks the whole
						// DTS run as not successful.
						if(retValue > 0)
							MessageBox.Show("Request was successfully completed. Total rows affected = " + retValue.ToString().Trim(), MethodBase.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, (MessageBoxOptions)0x40000);
						else
						{
							MessageBox.Show("Request was evaluated but there were no rows affected.", MethodBase.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, (MessageBoxOptions)0x40000);
							GlobalVariable.DTSCompletedSuccessfully = false;
						}
					}
					else if(DataSourceType == "M")
					{
						// "M" runs the text as a scalar query and writes the single value into the
						// listed target columns of the target grid.
						if(TargetColumns[0].Length > 0 && TargetColumns[0] != null)
						{
							string value		= DataSetFactory.ExecuteScalar<string>(ecExtender.ecAddWhereClause(SelectText, WhereClause, GroupWhereClause), null);
							c1TrueGridExtender.ecSetColumnValue(IGridViewer1.GetC1TrueDBGrid(TargetTable), TargetColumns, value);
						}
					}
					else if(DtsSchema.Rows[i]["DTSTypeID"].ToString() == "I")
					{
						// Reads as !(A && B) || !V. The import is skipped only when a target table
						// is named, TransferMode is not "2", and the grid's constraints are
						// violated. For example, target "Detail" with mode "1" and a violation
						// skips this step, including the empty-table check below.
						if (!(TargetTable.Length > 0 && DontCreateDefaultRecords != "2")
							|| !c1TrueGridExtender.ecIsTableContraintsViolated(IGridViewer1.GetC1TrueDBGrid(TargetTable), null))
							{
							// "C" and "X" import from a file through a modal dialog. The rows are
							// merged only when the dialog reports the import is ready.
							if(DataSourceType == "C" || DataSourceType == "X")
							{
								ImportFromFile impFile	= new ImportFromFile(DtsSchema.Rows[i]["TargetTable"].ToString(), 
																			TargetColumns, 
                                                                            SourceColumns,
																			ecExtender.ecToStringArray(DtsSchema.Rows[i]["ColumnTypes"].ToString(), ',', true, true));
							
								impFile.C1TrueDBGridArray = IGridViewer1.GetC1TrueDBGridArray();
								impFile.DatasetTarget = IGridViewer1.Datasource;
								impFile.ShowDialog();
								if(impFile.IsImportationReady())
								{
								
									// "Y" clears the target first, through the C1TrueDBGrid helper
									// when a grid of that name exists, otherwise through the
									// C1FlexGrid helper.
									if(EmptyTargetTable == "Y")
									{
										if(c1TrueGridExtender.ecGetIndex(IGridViewer1.GetC1TrueDBGridArray(), TargetTable) >= 0)
											c1TrueGridExtender.ecDeleteRowsFromGrid(IGridViewer1.GetC1TrueDBGrid(TargetTable), false, c1TrueGridExtender.ecGetAllRowIndeces(IGridViewer1.GetC1TrueDBGrid(TargetTable)));
										else if(c1FlexGridExtender.ecGetIndex(IGridViewer1.GetC1FlexGridArray(), TargetTable) >= 0)
											c1FlexGridExtender.ecDeleteAllRowsFromGrid(IGridViewer1.GetC1FlexGrid(TargetTable));
									}
									// Here TransferMode is split on commas before it is passed.
									// The merge further down passes the raw string instead.
									IGridViewer1.MergeDataSet(impFile.GetImportedRecords(), 
										ecExtender.ecToStringArray(DtsSchema.Rows[i]["TransferMode"].ToString(), ',', true, true), 
										PrimaryKeys,
										TargetColumns,
										TargetColumns,addNotFoundRecord);
								}
								impFile.Dispose();
							}
							else if(DataSourceType == "J" || DataSourceType == "K")
							{
								// "J" and "K" post journal entries from SourceTable into
								// TargetTable. "J" passes false and "K" passes true as
								// CompoundEntry.
								if(EmptyTargetTable == "Y")
									c1TrueGridExtender.ecDeleteRowsFromGrid(IGridViewer1.GetC1TrueDBGrid(TargetTable), false, c1TrueGridExtender.ecGetAllRowIndeces(IGridViewer1.GetC1TrueDBGrid(TargetTable)));
								if(DataSourceType == "J")
									CreateJournalEntry(DtsSchema.Rows[i]["TargetTable"].ToString(), DtsSchema.Rows[i]["SourceTable"].ToString(), false);
								else
									CreateJournalEntry(DtsSchema.Rows[i]["TargetTable"].ToString(), DtsSchema.Rows[i]["SourceTable"].ToString(), true);
							}
							else if(DataSourceType == "P")		//Link directy to a single grid column
							{
								try
								{
									IGridViewer1.GetC1TrueDBGrid(TargetTable).Columns[DtsSchema.Rows[i]["TargetColumns"].ToString()].Value = EvaluateExpression(null, DtsSchema.Rows[i]["SourceColumns"].ToString());						
								}
								catch(Exception)
								{}
							}
							else
							{
								// "B" reads dBase data through ParseDBF, which receives the column
								// lists itself; this is why the rename below skips "B".
								if(DataSourceType == "B")
								{
									string primaryKey			= string.Empty;
									// The first key listed for this step is passed on.
									if(PrimaryKeys != null && PrimaryKeys.Length > 0 && PrimaryKeys[0] != null && PrimaryKeys[0].Length > 0)
										primaryKey				= PrimaryKeys[0];
									DataTable dt				= DataSetFactory.ExecuteQueryToDataTableUsingParseDBF(null, 
																												"DBASE1", 
																												SourceTable,
																												TargetTable,
																												SelectText, 
																												WhereClause,
																												ecExtender.ecToString(SourceColumns, ","), 
																												ecExtender.ecToString(TargetColumns, ","),
																												WhereClause,
																												GroupWhereClause, 
																												primaryKey,
																												ref log);
									if(dt != null)
										ds.Tables.Add(dt);
								}
								else
								{
									// A comma-separated target list makes the query return a
									// DataSet, which is merged. A single target adds one
									// DataTable.
									if(arrTargetTable != null && arrTargetTable.Length > 1)
										ds.Merge(DataSetFactory.ExecuteQuery<DataSet>(IGridViewer1, DataSourceType, SourceTable, TargetTable, SelectText, WhereClause, GroupWhereClause, null, null, false));
									else
										ds.Tables.Add(DataSetFactory.ExecuteQuery<DataTable>(IGridViewer1, DataSourceType, SourceTable, TargetTable, SelectText, WhereClause, GroupWhereClause, null, null, false));
								}
								
								// Only the last listed key is filled. Rows where it is blank get
								// GuidGenerator.GetGuidSeq_NumOnly(12), and that row's
								// AcceptChanges then marks it Unchanged.
								if(PrimaryKeys.Length > 0)
								{
									for(int j = 0; j < arrTargetTable.Length; j++)
									{
										if(ds.Tables[arrTargetTable[j]].ecContainsColumnName(PrimaryKeys[PrimaryKeys.Length - 1].ToString()))
										{
											foreach(DataRow dr2 in ds.Tables[arrTargetTable[j]].Rows)
											{
												if(dr2[PrimaryKeys[PrimaryKeys.Length - 1].ToString()].ToString().Length == 0)
												{
													dr2[PrimaryKeys[PrimaryKeys.Length - 1].ToString()]		= GuidGenerator.GetGuidSeq_NumOnly(12);
													dr2.AcceptChanges();
												}
											}
										}
									}
								}

								// Handles each target table in turn: sets its row state, renames
								// columns, optionally clears the grid, merges the rows into the
								// viewer, and then drops the table from ds.
								if(TargetTable.Length > 0)
								{
									for(int j = 0; j < arrTargetTable.Length; j++)
									{
										// RowState "A" marks every row Added, which also covers
										// rows that AcceptChanges just marked Unchanged.
										if(DtsSchema.Rows[i]["RowState"].ToString() == "A")
											ds.Tables[arrTargetTable[j]].ecSetRowStateManually(DataViewRowState.Added);
										if(SourceColumns.Length > 0 && DataSourceType != "B")
											ds.Tables[arrTargetTable[j]].ecRenameColumns(SourceColumns, TargetColumns);

									
										// "Y" deletes the grid's rows through
										// ecDeleteRowsFromGrid. "A" calls ecDeleteAllRows with
										// true. "O", or a name that matches no true-DB grid, falls
										// through to the flex-grid check.
										if(EmptyTargetTable == "Y" || EmptyTargetTable == "A" || EmptyTargetTable == "O")
										{
											if(EmptyTargetTable == "Y" && c1TrueGridExtender.ecGetIndex(IGridViewer1.GetC1TrueDBGridArray(), arrTargetTable[j]) >= 0)
												c1TrueGridExtender.ecDeleteRowsFromGrid(IGridViewer1.GetC1TrueDBGrid(arrTargetTable[j]), false, c1TrueGridExtender.ecGetAllRowIndeces(IGridViewer1.GetC1TrueDBGrid(arrTargetTable[j])));
											else if(EmptyTargetTable == "A" && c1TrueGridExtender.ecGetIndex(IGridViewer1.GetC1TrueDBGridArray(), arrTargetTable[j]) >= 0)
												c1TrueGridExtender.ecDeleteAllRows(IGridViewer1.GetC1TrueDBGrid(arrTargetTable[j]), true);
											else if(c1FlexGridExtender.ecGetIndex(IGridViewer1.GetC1FlexGridArray(), TargetTable) >= 0)
												c1FlexGridExtender.ecDeleteAllRowsFromGrid(IGridViewer1.GetC1FlexGrid(arrTargetTable[j]));
										}

										if(EmptyTargetTable == "O")
										{
											// "O" also rebinds the grid to a copy of the fetched
											// table and builds a decorator, before the merge below
											// runs.
											IGridViewer1.GetC1TrueDBGrid(arrTargetTable[j]).DataSource = ds.Tables[arrTargetTable[j]].Copy();
											// The decorator's layout key is the user id plus the
											// table GUID at the target grid's index, e.g. "USER1-"
											// followed by that GUID.
											c1TrueGridBasicDecorator dec	= new c1TrueGridBasicDecorator(((Control)IGridViewer1.GetC1TrueDBGrid(arrTargetTable[j])).TopLevelControl, IGridViewer1.GetC1TrueDBGrid(arrTargetTable[j]), GlobalVariable.UserId.Trim() + "-" + m_TableGUIDs[c1TrueGridExtender.ecGetIndex(IGridViewer1.GetC1TrueDBGridArray(), arrTargetTable[j])]);
										}

										// The grid's ActiveDTS tag is true only for the duration
										// of MergeDataSet, and is reset right after it.
										if(c1TrueGridExtender.ecGetIndex(IGridViewer1.GetC1TrueDBGridArray(), arrTargetTable[j]) >= 0)
											ecExtender.ecSetHashTableValueToControlTag(IGridViewer1.GetC1TrueDBGrid(arrTargetTable[j]), "ActiveDTS", true);
										IGridViewer1.MergeDataSet(ds.Tables[arrTargetTable[j]], 
											DtsSchema.Rows[i]["TransferMode"].ToString(), 
											PrimaryKeys,
											TargetColumns,
											TargetColumns,addNotFoundRecord);

										if(c1FlexGridExtender.ecGetIndex(IGridViewer1.GetC1FlexGridArray(), TargetTable) >= 0)
											c1FlexGridExtender.ecUnboundColumnFormatRows(IGridViewer1.GetC1FlexGrid(arrTargetTable[j]));
										if(c1TrueGridExtender.ecGetIndex(IGridViewer1.GetC1TrueDBGridArray(), arrTargetTable[j]) >= 0)
											ecExtender.ecSetHashTableValueToControlTag(IGridViewer1.GetC1TrueDBGrid(arrTargetTable[j]), "ActiveDTS", false);
										// Removing the merged table leaves ds with only export
										// tables, and lets a later step add a table of the same
										// name.
										ds.Tables.Remove(arrTargetTable[j]);
									}

								}
								else
									ds.Tables.RemoveAt(0);
							}
								
							// After an import into a true-DB grid, an empty grid with TransferMode
							// "1" is listed. Any other case calls ecAutoShowImagesInGrid on the
							// grid.
							if(TargetTable.Length > 0 && c1TrueGridExtender.ecGetIndex(IGridViewer1.GetC1TrueDBGridArray(), TargetTable) >= 0)
							{
								if(IGridViewer1.GetC1TrueDBGrid(TargetTable).RowCount == 0  
									 && DontCreateDefaultRecords == "1")
								{
									// A grid is counted only at its last consecutive step,
									// compared case-insensitively. For example, steps targeting
									// Detail, detail and Header count Detail once, at the second
									// step.
									if(i + 1 == DtsSchema.Rows.Count || TargetTable.ToLower() != DtsSchema.Rows[i+1]["TargetTable"].ToString().ToLower() )
									{
										counter++;
										emptyTables				+= "\n   " + counter.ToString().Trim() + ". " + IGridViewer1.GetC1TrueDBGrid(TargetTable).Caption;
									}
								}
								else
									c1TrueGridExtender.ecAutoShowImagesInGrid(IGridViewer1.GetC1TrueDBGrid(TargetTable));
							}
						}
					}
					else if(DtsSchema.Rows[i]["DTSTypeID"].ToString() == "E" || DtsSchema.Rows[i]["DTSTypeID"].ToString() == "X")
					{
						// Export steps query their source. The new table is then addressed as
						// ds.Tables[i], the slot at this step's row index.
						if(DataSourceType != null && DataSourceType.Length > 0)
						{
							ds.Tables.Add(DataSetFactory.ExecuteQuery<DataTable>(IGridViewer1, DataSourceType, SourceTable, TargetTable, SelectText, WhereClause, GroupWhereClause, null, null, false));

							// With no target name, the table takes its source table's name.
							if(TargetTable.Length == 0)
								if(SourceTable.Length > 0)
									ds.Tables[i].TableName		= SourceTable;
							if(SourceColumns.Length > 0)
								ds.Tables[i].ecRenameColumns(SourceColumns, TargetColumns);
							// FileName, QuoteColumns and UnquoteColumnsWhenBlank travel as
							// extended properties of the table to ExportToFile.
							if(FileName.Length > 0)
								ds.Tables[i].ExtendedProperties.Add("FileName", FileName);
							if(quoteColumns != null && quoteColumns.Length > 0)
								ds.Tables[i].ExtendedProperties.Add("QuoteColumns", quoteColumns);
							if(unquoteColumnsWhenBlank != null && unquoteColumnsWhenBlank.Length > 0)
								ds.Tables[i].ExtendedProperties.Add("UnquoteColumnsWhenBlank", unquoteColumnsWhenBlank);
						}

						// Set for every export row, even one without a data source type, so the
						// export dialog opens. "X" also turns on its encoding option.
						isThereResultedRecordSetToBeWritten				= true;
						if(DtsSchema.Rows[i]["DTSTypeID"].ToString() == "X")
							showencodingoption = true;
					}
				}
				
				// Renumbering runs once, after all steps, on the grid chosen by the first
				// renumbering row.
				if(renumberColumnNameSource.Length > 0)
                    c1TrueGridExtender.ecRenumberNewlyAddedRecord(IGridViewer1.GetC1TrueDBGrid(renumberColumnNameTarget), renumberColumnNameSource, this.ecParser1);

				// Lists the captions as numbered lines, for example "\n   1. Detail", in one
				// message.
				if(emptyTables.Length > 0)
					MessageBox.Show("No records generated for table(s): " + emptyTables, MethodBase.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, (MessageBoxOptions)0x40000);

				// The dialog opens even when ds has no tables. Its Datasource is set only when at
				// least one table was collected.
				if(isThereResultedRecordSetToBeWritten)
				{
					ExportToFile expFile		= new ExportToFile(showencodingoption);

					if(ds.Tables.Count > 0)
						expFile.Datasource		= ds;
					expFile.ShowDialog();
				}
			}
			catch(Exception er)
			{
				// Steps that already ran are not undone. Only the flag and a message report the
				// failure.
				GlobalVariable.DTSCompletedSuccessfully = false;
				MessageBox.Show(er.Message, MethodBase.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, (MessageBoxOptions)0x40000);				
			}
			finally
			{
				// UpdatingViaCode is cleared and the cursor restored on every exit path.
				GlobalVariable.UpdatingViaCode		= false;

				Cursor.Current						= Cursors.Default;
			}
		}

		/// <summary>
		/// Ignores a blank catalog id. Otherwise it shows progress, sets EnableHyperlinkPrintButton
		/// to "N", and loads the report through the shared adapter. The progress bar is cleared in
		/// finally, whatever the outcome.
		/// </summary>
		private void IGridViewer1_PrintPreviewButtonClick(object sender, string reportCatalogID)
		{
			if(reportCatalogID == null || reportCatalogID.Trim().Length == 0)
				return;

			Cursor.Current							= Cursors.WaitCursor;
			// MDIParent1.Instance() returns the main window whose progress bar is driven here.
			MDIParent1 ctrlMDIExt					= MDIParent1.Instance();
			ctrlMDIExt.UpdateProgessBar(1,100,"Setting report catalog");
			try
			{
				GlobalVariable.EnableHyperlinkPrintButton	= "N";
				if(this.reportViewerAdapter1 == null)
					this.reportViewerAdapter1	= new ReportViewerAdapter(IGridViewer1);

				reportViewerAdapter1.LoadReportDocument(reportCatalogID);
           }
			catch(Exception er)
			{				
				MessageBox.Show("Caught exception: " + er.Message + GlobalVariable.ErrorMessageOnAccessPermission, MethodBase.GetCurrentMethod().Name, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, (MessageBoxOptions)0x40000);
			}
			finally
			{
				Cursor.Current						= Cursors.Default;
				ctrlMDIExt.ClearProgessBar();

			}
		}

		/// <summary>
		/// Reads ReportCatalogID, ConstraintsExp and Instructions from the row selected in the
		/// ComboBox sender. The report loads only when ecFunction.hasFormFilledUpProperly accepts
		/// the instructions against the evaluated constraints.
		/// </summary>
		private void IGridViewer1_PrintPreviewButtonClickxxxx(object sender, string e)
		{
			ComboBox cboBox					= (ComboBox)sender;
			DataRowView dvRow				= (DataRowView)cboBox.SelectedItem;

			string reportCatalogID			= dvRow["ReportCatalogID"].ToString().Trim();
			string constraints				= dvRow["ConstraintsExp"].ToString();
			constraints						= EvaluateExpression((Control)sender, constraints);

			if(ecFunction.hasFormFilledUpProperly(dvRow["Instructions"].ToString(), constraints))
			{
				
				if(reportCatalogID == null || reportCatalogID.Trim().Length == 0)
					return;
				Cursor.Current			= Cursors.WaitCursor;

				if(this.reportViewerAdapter1 == null)
					this.reportViewerAdapter1				= new ReportViewerAdapter(IGridViewer1);

				reportViewerAdapter1.LoadReportDocument(reportCatalogID);

				Cursor.Current					= Cursors.Default;
			}
		}

		/// <summary>
		/// Lists the group's DTS catalogs, not cancelled, by OrdinalNo, showing DTSKey and
		/// returning DtsCatalogID. A default from ec_DTSDefault is selected when it matches an
		/// item; otherwise the first item is. Errors leave the combo box as it was.
		/// </summary>
		private void SetDTSContainer()
		{
			try
			{
				string cmd				= "SELECT DtsCatalogID, DTSKey, Instructions, DtsConstraints, PaginationInputPanelGuid, PaginationSchema, PostMessage, SetFocusTo, DTSTypeID, AllowDTSBeforeSaving        \r\n"
										+ "                                  FROM ec_DTS WHERE GroupID = '" + SqlEscape(m_GroupId) + "' AND " + GlobalVariable.StatusNotCancelled + " ORDER BY OrdinalNo ";

                IGridViewer1.DTSContainer.DataSource = DataSetFactory.ExecuteQuery<DataTable>(cmd, GlobalVariable.AppConnString);
				IGridViewer1.DTSContainer.DisplayMember		= "DTSKey";
				IGridViewer1.DTSContainer.ValueMember		= "DtsCatalogID";
					
				string dtsCatalogID		= DataSetFactory.ExecuteScalar<string>("SELECT DtsCatalogID FROM ec_DTSDefault WHERE GroupID = '" + SqlEscape(m_GroupId) + "'", GlobalVariable.AppConnString);
				
				if(dtsCatalogID != null && dtsCatalogID.Length > 0)
					IGridViewer1.DTSContainer.SelectedValue = dtsCatalogID;

				// A default that matches no item leaves SelectedIndex at -1, so this falls back to
				// the first item.
				if(IGridViewer1.DTSContainer.SelectedIndex < 0 && IGridViewer1.DTSContainer.Items.Count > 0)
					IGridViewer1.DTSContainer.SelectedIndex	= 0;
			}
			catch
			{}
		}
        /// <summary>
        /// Loads the links under the global DBLinkKey, sorted by Menu. The query selects only
        /// DBLinkKey and Menu, so Menu becomes the display member.
        /// </summary>
        private void SetDBLinkContainer()
        {
            try
            {

                string cmd = "SELECT DBLinkKey, Menu   \r\n"
                                            + "                                            FROM ec_DBLink \r\n"
                                            + "                                            INNER JOIN (SELECT DBLinkKey2=DBLinkKey, Menu  \r\n"
                                            + "                                                        FROM vwEC_DBLink \r\n"
														    + "\t\t\t                                        ) AS b ON DBLinkKey2=DBLinkKey  \r\n"
                                            + "                                            WHERE GroupDBLinkKey = '" + SqlEscape(GlobalVariable.DBLinkKey) + "' AND " + GlobalVariable.StatusNotCancelled + " ORDER BY Menu ";

                DataTable rec = DataSetFactory.ExecuteQuery<DataTable>(cmd, GlobalVariable.AppConnString);
                if (rec != null)
                {
                    IGridViewer1.DBLinkContainer.DataSource = rec;
                    if (rec.ecGetColumnIndex("Description") >= 0)
                        IGridViewer1.DBLinkContainer.DisplayMember = "Description";
                    else if (rec.ecGetColumnIndex("Menu") >= 0)
                        IGridViewer1.DBLinkContainer.DisplayMember = "Menu";

                    IGridViewer1.DBLinkContainer.ValueMember = "DBLinkKey";
                }
            }
            catch
            { }
        }
        /// <summary>
        /// Binds the global favourite table. DisplayMember is set before DataSource, then switched
        /// to Description when the table has that column. A null table leaves the combo box
        /// unbound.
        /// </summary>
        private void SetFavouriteContainer()
        {
            try
            {
                DataTable rec = GlobalVariable.FavouriteMenuDataTable;

                IGridViewer1.FavouriteContainer.DisplayMember = "Menu";
                IGridViewer1.FavouriteContainer.ValueMember = "DBLinkKey";
                if (rec != null)
                {
                    IGridViewer1.FavouriteContainer.DataSource = rec;

                    if (rec.ecGetColumnIndex("Description") >= 0)
                        IGridViewer1.FavouriteContainer.DisplayMember = "Description";
                }
            }
            catch
            { }
        }
		/// <summary>
		/// Lists report catalogs for the trimmed group id whose Status is not 'I' or 'C', by SeqNo.
		/// The default from ec_ReportCatalogDefault is selected when it matches an item, else the
		/// first item.
		/// </summary>
		private void SetReportCatalogContainer()
		{
			try
			{
				string cmd					= "SELECT ReportCatalogID, ReportCatalogDesc, Instructions, ConstraintsExp, ShowGlobalSetting, PaginationInputPanelGuid, PaginationSchema, \r\n"
												+"                                       AllowPrintingBeforeSaving, PrintingMarkTableName, PrintingMarkColumnName, PrintingMarkColumnValue, ReportID       \r\n"
												+"                                      FROM ec_ReportCatalog\r\n"
												+"                                      WHERE rtrim(GroupID) = '" + SqlEscape(m_GroupId) + "' AND Status NOT IN('I','C') ORDER BY SeqNo ";

				IGridViewer1.ReportCatalogContainer.DataSource	= DataSetFactory.ExecuteQuery<DataTable>(cmd, GlobalVariable.AppConnString);
				IGridViewer1.ReportCatalogContainer.DisplayMember = "ReportCatalogDesc";
				IGridViewer1.ReportCatalogContainer.ValueMember   = "ReportCatalogID";

				string reportCatalogID		= DataSetFactory.ExecuteScalar<string>("SELECT ReportCatalogID FROM ec_ReportCatalogDefault WHERE GroupID = '" + SqlEscape(m_GroupId) + "'", GlobalVariable.AppConnString);
				
				if(reportCatalogID != null && reportCatalogID.Length > 0)
					IGridViewer1.ReportCatalogContainer.SelectedValue	= reportCatalogID;

				if(IGridViewer1.ReportCatalogContainer.SelectedIndex < 0 && IGridViewer1.ReportCatalogContainer.Items.Count > 0)
					IGridViewer1.ReportCatalogContainer.SelectedIndex	= 0;

			}
			catch
			{}
		}
		/// <summary>
		/// Reads the modified-row rules for every GUID in m_TableGUIDs, joined to each table's
		/// DatasetTableName. On failure the field stays null.
		/// </summary>
		private void SetModifiedRowSchema()
		{
			try
			{
				string cmd				= "SELECT TableGUId, DatasetTableName, SelectText, CommandText, RowFilterExpression, RowStateFilter, \r\n"
											+"                                         RowStateChangeTo, SourceColumn, DatasetColumn, SetColumnName, SetColumnValue\r\n"
											+"                                  FROM ec_TableModifiedRow \r\n"
											+"                                  LEFT JOIN (SELECT TableGUID2=TableGUID, DatasetTableName FROM ec_TableCollection) TableCollection \r\n"
											+"                                  ON TableGUID2=TableGUID WHERE tableGUID IN " + ecExtender.ecToStringSqlWhereInClauseFormat(m_TableGUIDs) + " AND " + GlobalVariable.StatusNotCancelled;

                ModifiedRowSchema		= DataSetFactory.ExecuteQuery<DataTable>(cmd, GlobalVariable.AppConnString);
			}
			catch
			{}
		}
		/// <summary>
		/// Group branch: a group id and more than one GUID. It reads row 0 of the group query and
		/// loads all lookup rows when LookupRetrieveAllRecords is true ("1=1"), or only the schema
		/// ("1=0"). Single-table branch: keys come from AdditionalKey then PrimaryKey, for example
		/// "BranchID,DocNo", and the source is a row-less clone of the first table.
		/// </summary>
		public void SetWhereClauseBuilder()
		{
			DataTable dtSchema			= new DataTable();
			string cmd					= string.Empty;
			string groupWhereClause		= string.Empty;
		
			try
			{
				if(m_GroupId.Length > 0 && m_TableGUIDs.Length > 1)
				{
					cmd						= "Select TableGUID, TopMostParentTableName, DocModeExp, DocDefinedLengthExp, GroupWhereClause, LookupSelectText, LookupPrimaryKeys, LookupRetrieveAllRecords,\r\n"
												+"                                             SourceTableName,DocModeID,DateGLColumn,PrimaryKey,AdditionalKey,DocDefinedLength\r\n"
												+"                                      FROM ec_TableGroup \r\n"
												+"                                      LEFT JOIN (SELECT TableGUID, DatasetTableName, SourceTableName, DocModeID,DateGLColumn,PrimaryKey,AdditionalKey,DocDefinedLength\r\n"
												+"                                                 FROM ec_TableCollection WHERE groupID = '" + SqlEscape(m_GroupId) + "') as TableCollections ON DatasetTableName=TopMostParentTableName WHERE groupID = '" + SqlEscape(m_GroupId) + "' AND " + GlobalVariable.StatusNotCancelled;
	
					dtSchema				= DataSetFactory.ExecuteQuery<DataTable>(cmd, GlobalVariable.AppConnString);

					// An empty result throws on Rows[0], and the catch leaves both lookup fields
					// null.
					groupWhereClause		= dtSchema.Rows[0]["GroupWhereClause"].ToString();
					groupWhereClause		= ecExtender.ecReplaceGlobalVariables(groupWhereClause);

					string fromSql			= dtSchema.Rows[0]["TopMostParentTableName"].ToString();
					string selectClause		= dtSchema.Rows[0]["LookupSelectText"].ToString();
					this.m_LookupPrimaryKeys= ecExtender.ecToStringArray(dtSchema.Rows[0]["LookupPrimaryKeys"].ToString(), ',', true, true);
					if(selectClause.Trim().Length > 0)
					{

						// The keys are already set at this point. A DBNull flag makes this cast
						// throw, which leaves the data source null, so Fetch still does nothing.
						if((bool)dtSchema.Rows[0]["LookupRetrieveAllRecords"])
							this.m_LookupDatasource	= DataSetFactory.ExecuteQueryToDataTable(GlobalVariable.DataConnString, fromSql, selectClause, "", "1=1", groupWhereClause);
						else
							this.m_LookupDatasource	= DataSetFactory.ExecuteQueryToDataTable(GlobalVariable.DataConnString, fromSql, selectClause, "", "1=0", groupWhereClause);
					}
				}
				else
				{
					this.m_LookupPrimaryKeys= ecExtender.ecToStringArray(DataSetFactory.ExecuteScalar<string>("SELECT PrimayKeys=Case When Isnull(AdditionalKey,'') = '' Then PrimaryKey Else AdditionalKey + ',' + PrimaryKey  End\r\n"
																			+"                                                                             FROM ec_TableCollection WHERE tableGUId='" + SqlEscape(m_TableGUIDs[0]) + "' AND  " + GlobalVariable.StatusNotCancelled, null), ',', true, true);
					this.m_LookupDatasource	= this.IGridViewer1.Datasource.Tables[0].Clone();
				}
			}
			catch
			{}
		}

		
		/// <summary>
		/// Builds the numbering object from the top-most parent table of the group, or from the
		/// single table, joined to its active key-pad settings. It then attaches a secondary schema
		/// for group tables that have a DocModeID2. Every error is swallowed.
		/// </summary>
		private void SetDocumentNumberingSystem()
		{
			string cmd						= string.Empty;
			string cmd2						= string.Empty;
			
			try
			{
				if(m_GroupId.Length > 0 && m_TableGUIDs.Length > 1)
				{
					cmd				= "SELECT TopMostParentTableName=DatasetTableName, SourceTableName, DocModeId, PrimaryKey, AdditionalKey, DateGLColumn,\r\n"
										+"                                      DocDefinedLength, DocModeExp, DocDefinedLengthExp, \r\n"
										+"\t\t\t\t\t                  PrePadChr, Prefix, DefinedLength    \r\n"
										+"                               FROM ec_TableCollection \r\n"
										+"                               INNER JOIN (SELECT GroupID2=GroupID, TopMostParentTableName, DocModeExp, DocDefinedLengthExp  FROM ec_TableGroup) AS tablegroup\r\n"
										+"                                     ON GroupID2=GroupID AND TopMostParentTableName = DatasetTableName\r\n"
										+"                               LEFT JOIN (SELECT TableGUID2=TableGUID, ColumnName, PrePadChr, Prefix, DefinedLength FROM ec_ColumnPad WHERE Status='A') AS KeyPad \r\n"
										+"                                    ON TableGUID2=TableGUID AND PrimaryKey=ColumnName\r\n"
										+"                              WHERE groupID = '" + SqlEscape(m_GroupId) + "' AND " + GlobalVariable.StatusNotCancelled;
				}
				else
					cmd				= "SELECT TOP 1 TopMostParentTableName=DatasetTableName, SourceTableName, DocModeId, PrimaryKey, AdditionalKey, DateGLColumn,\r\n"
										+"                                      DocDefinedLength, DocModeExp='',DocDefinedLengthExp='', \r\n"
										+"\t\t\t\t\t                  PrePadChr, Prefix, DefinedLength\r\n"
										+"                               FROM ec_TableCollection \r\n"
										+"                               LEFT JOIN (SELECT TableGUID2=TableGUID, ColumnName, PrePadChr, Prefix, DefinedLength FROM ec_ColumnPad WHERE Status='A') AS KeyPad \r\n"
										+"                               ON TableGUID2=TableGUID AND PrimaryKey=ColumnName\r\n"
										+"                               WHERE tableGUId='" + SqlEscape(m_TableGUIDs[0]) + "' AND  " + GlobalVariable.StatusNotCancelled;

				DataTable dtSchema					= DataSetFactory.ExecuteQuery<DataTable>(cmd, GlobalVariable.AppConnString);
				if(dtSchema.Rows.Count > 0)
				{
					// The object is created only for a mode other than "N" or a non-blank mode
					// expression. Otherwise the field stays null.
					if(dtSchema.Rows[0]["DocModeID"].ToString().Trim() != "N" || dtSchema.Rows[0]["DocModeExp"].ToString().Trim().Length > 0)
					{
						documentNumberingSystem1								= new DocumentNumberingSystem();
						documentNumberingSystem1.DatasetTableName				= dtSchema.Rows[0]["TopMostParentTableName"].ToString().ToUpper().Trim();
						documentNumberingSystem1.SourceTableName				= dtSchema.Rows[0]["SourceTableName"].ToString().ToUpper().Trim();
						// A blank DocModeID sets mode "N". In that case the object exists only
						// because DocModeExp was non-blank.
						if(dtSchema.Rows[0]["DocModeID"] == null || dtSchema.Rows[0]["DocModeID"].ToString().Length == 0)
							documentNumberingSystem1.NumberingMode				= "N"; 
						else
							documentNumberingSystem1.NumberingMode				= dtSchema.Rows[0]["DocModeID"].ToString().ToUpper().Trim();
						documentNumberingSystem1.DateGLColumn					= dtSchema.Rows[0]["DateGLColumn"].ToString().ToUpper().Trim();
						documentNumberingSystem1.PrimaryKey						= dtSchema.Rows[0]["PrimaryKey"].ToString().ToUpper().Trim();
						documentNumberingSystem1.AdditionKey					= ecExtender.ecToStringArray(dtSchema.Rows[0]["AdditionalKey"].ToString().ToUpper().Trim(), ',', true, true);
						documentNumberingSystem1.DefinedLengthPrimaryKey		= ecExtender.ecToNumber<int>(dtSchema.Rows[0]["DocDefinedLength"].ToString());
						documentNumberingSystem1.NumberingModeExp				= dtSchema.Rows[0]["DocModeExp"].ToString().Trim();
						documentNumberingSystem1.DefinedLengthPrimaryKeyExp		= dtSchema.Rows[0]["DocDefinedLengthExp"].ToString().Trim();
						// DataRow returns DBNull rather than null for a missing value, and
						// DBNull.ToString() gives "", so an absent pad becomes an empty string.
						if(dtSchema.Rows[0]["PrePadChr"] != null)
							documentNumberingSystem1.PrimaryKeyPadChr			= dtSchema.Rows[0]["PrePadChr"].ToString().Trim();
						if(dtSchema.Rows[0]["Prefix"] != null)
							documentNumberingSystem1.PrimaryKeyPrefix			= dtSchema.Rows[0]["Prefix"].ToString().Trim();
						// A positive pad DefinedLength overrides DocDefinedLength. For example, 10
						// with a pad of 8 gives 8, and a pad of 0 keeps 10.
						if(dtSchema.Rows[0]["DefinedLength"] != null && ecExtender.ecToNumber<int>(dtSchema.Rows[0]["DefinedLength"].ToString()) > 0)
							documentNumberingSystem1.DefinedLengthPrimaryKey	= ecExtender.ecToNumber<int>(dtSchema.Rows[0]["DefinedLength"].ToString());
					}
					// The query aliases DocModeID2 as DocModeExp and the pad's DefinedLength as
					// DefinedLength. It runs whenever the first query returned rows, even when no
					// numbering object was created; the assignment then fails inside the try.
					cmd2	= "SELECT TopMostParentTableName=DatasetTableName, SourceTableName, DocModeId, PrimaryKey, AdditionalKey, DateGLColumn,\r\n"
							+"                                           DocDefinedLength, DocModeExp=DocModeID2, DocDefinedLengthExp,\r\n"
							+" \t                                       PrePadChr, Prefix, DefinedLength=DocDefinedLengthExp\r\n"
							+"                                    FROM ec_TableCollection\r\n"
							+"                                    LEFT JOIN (SELECT TableGUID2=TableGUID, ColumnName, PrePadChr, Prefix, DocDefinedLengthExp=DefinedLength \r\n"
							+"                                                FROM ec_ColumnPad WHERE Status='A') AS KeyPad\r\n"
							+"                                    ON TableGUID2=TableGUID AND PrimaryKey=ColumnName\r\n"
							+"                              WHERE groupID = '" + SqlEscape(m_GroupId) + "' AND LEN(ISNULL(DocModeID2,'')) > 0 AND " + GlobalVariable.StatusNotCancelled;
					
					dtSchema					= DataSetFactory.ExecuteQuery<DataTable>(cmd2, GlobalVariable.AppConnString);
					if(dtSchema.Rows.Count > 0)
						documentNumberingSystem1.SecondaryNumberingSchema	= dtSchema;					
				}

			}
			catch{}
		}

		/// <summary>
		/// The command-line list is loaded once and cached in GlobalVariable.CommandLineDataTable
		/// for every later viewer. The group's default FilePath is selected when it matches an
		/// item, else the first item.
		/// </summary>
		private void SetCommandLineContainer()
		{
			DataTable commandLineTable		= GlobalVariable.CommandLineDataTable;
			try
			{
				string defaultFilePath;
				if(commandLineTable == null)
				{
					string cmd				= "SELECT KeyName, FilePath FROM ec_CommandLineInterface WHERE " + GlobalVariable.StatusNotCancelled + " ORDER BY Zorder ";
					commandLineTable		= DataSetFactory.ExecuteQuery<DataTable>(cmd, GlobalVariable.AppConnString);
					GlobalVariable.CommandLineDataTable	= commandLineTable;
				}
				IGridViewer1.CommandLineContainer.DataSource		= commandLineTable;
				IGridViewer1.CommandLineContainer.DisplayMember		= "KeyName";
				IGridViewer1.CommandLineContainer.ValueMember		= "FilePath";

				defaultFilePath			= DataSetFactory.ExecuteScalar<string>("SELECT FilePath FROM ec_CommandLineInterfaceDefault WHERE GroupID = '" + SqlEscape(m_GroupId) + "'", null);

				if(defaultFilePath != null && defaultFilePath.Length > 0)
					IGridViewer1.CommandLineContainer.SelectedValue	= defaultFilePath;

				if(IGridViewer1.CommandLineContainer.SelectedIndex < 0 && IGridViewer1.CommandLineContainer.Items.Count > 0)
					IGridViewer1.CommandLineContainer.SelectedIndex	= 0;
			}
			catch
			{}
		}

		/// <summary>
		/// Reads the group's SaveDisabledMessage with no error handling. An empty or null result
		/// leaves saving enabled.
		/// </summary>
		public void SetSaveDisableMessage()
		{
			string cmd						= string.Empty;
			cmd								= "Select SaveDisabledMessage\r\n"
											+ "                                   FROM ec_TableGroup \r\n"
											+ "                                   WHERE groupID = '" + SqlEscape(m_GroupId) + "' AND " + GlobalVariable.StatusNotCancelled;
			m_SaveDisabledMessage			= DataSetFactory.ExecuteScalar<string>(cmd, GlobalVariable.AppConnString);
		}

		#region Evaluation of Command Line Interface Expression

        /// <summary>
        /// The parser is created on first use. Its active control is reset from
        /// IGridViewer1.GetActiveControl() on every call before the formula is evaluated.
        /// </summary>
        private string EvaluateExpression(Control activeControl, string formula)
		{
			if(ecParser1 == null)
				SetupParser();
            ecParser1.ActiveControl = IGridViewer1.GetActiveControl();
			return ecParser1.EvaluateExpression(formula);

		}

		private void SetupParser()
		{
			if(ecParser1 == null)
			{
				ecParser1					= new ecParser();
			}
		}

        #endregion
		#endregion

		#region Private Methods

		/// <summary>
		/// A BlankForm is used directly. Any other container gets one docked TabControl named
		/// "tabControlHyperlink", with one page per key, for example "Help" and "Image". Each page
		/// is created once, then selected and returned on every call.
		/// </summary>
		private Control GetHyperlinkContainer(Control container, string tabPageKey, string tabPageText)
		{
			if(container is BlankForm)
				return container;
			else
			{
				TabControl tc					= null;
				if(!container.Controls.ContainsKey("tabControlHyperlink"))
				{
					tc							= new TabControl();
					tc.Dock						= DockStyle.Fill;
					tc.Name						= "tabControlHyperlink";
					container.Controls.Add(tc);
				}
				else
				{
					tc							= (TabControl)container.Controls["tabControlHyperlink"];
				}

				if(!tc.TabPages.ContainsKey(tabPageKey))
					tc.TabPages.Add(tabPageKey, tabPageText);
				tc.SelectedTab					= tc.TabPages[tabPageKey];

				return tc.TabPages[tabPageKey];
			}
		}

		/// <summary>
		/// Removes only the page for the key. The tab control itself stays in the container, even
		/// when its last page is gone.
		/// </summary>
		private void RemoveHyperlinkContainer(Control container, string tabPagekey)
		{
			if(container.Controls.ContainsKey("tabControlHyperlink"))
			{
				TabControl tc					= (TabControl)container.Controls["tabControlHyperlink"];
				// the tab control takes the focus first: Mono's TabControl fails when the focused control goes with the page
				tc.Select();
				if(tc.TabPages.ContainsKey(tabPagekey))
					tc.TabPages.RemoveByKey(tabPagekey);
			}
		}

		/// <summary>
		/// Opens the same modal import/export dialog as the toolbar handler, without its error
		/// handling.
		/// </summary>
		private void ShowImportExportExplorer(DataSet ds, C1TrueDBGrid[] gridArray)
			{
				ImportExportViewer importExportViewer = new ImportExportViewer(this.IGridViewer1, ds, gridArray);
				importExportViewer.ShowDialog();
			}

		/// <summary>
		/// Doubles every single quote so the value can sit inside a quoted SQL literal, for example
		/// ab'c becomes ab''c. Null is returned as null, which concatenates as an empty string.
		/// </summary>
		private static string SqlEscape(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}
		#endregion
	}
}
