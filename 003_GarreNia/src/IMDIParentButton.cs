namespace GarreNia
{
    /// <summary>
    /// interface to manage button command in MDI Button group
    /// </summary>
    internal interface IMDIParentButton
    {
        /// <summary>
        /// This is to fire save command for relayed child RecordViewer command Save  constrols
        /// </summary>
        void Save();


        /// <summary>
        /// This is to fire fetch command for relayed child RecordViewer command Save  constrols
        /// </summary>
        void Fetch();

        /// <summary>
        /// This is to fire print review command to the parent
        /// </summary>
        void PrintPreview();
        void ShowPrintMenuExplorer();
        void ShowDTSMenuExplorer();
        void ShowDTSExplorer();
        void ShowCommandLineMenuExplorer();
        void ShowPicture();
        void ShowHelpExplorer();
        void ShowImportExportExplorer();
        void RunBIReSubmission();
        void RefreshDatasource();
        void ExportGridsToExcel();
        /// <summary>
        /// The "Cell" default is compiled into each caller, so changing it takes effect only when
        /// callers are rebuilt.
        /// </summary>
        void CancelUpdate(string scope = "Cell");
        void CancelSort();
        void CancelFilter();
        /// <summary>
        /// This is to fire fetch RecordViewer ,real  casting is done in BIRecordViewerButton
        /// </summary>
        RecordViewer GetActiveRecordViewer();
        /// <summary>
        /// zoomType, buttonName and directionEnum are plain strings, so an unknown value still
        /// compiles and is left to the implementer.
        /// </summary>
        void ZoomGrid(string zoomType);
        void ToolStripParentButtonClick(string buttonName);
        void SelectGridCells(string directionEnum);
        void ShowRelationsExplorer();
    }
}
