/*
 * Handler signature describing a viewer to open; readOnly, showDialog and topMost default to false
 * when callers omit them.
 */
using System;

namespace GarreNia
{
    public delegate void NewRecordViewerEventHanlder(String tableGUID, String groupID, String viewerTemplate, String viewerTemplateAssemblyName, String viewerTemplateID, String description, Boolean RetrieveAllRecords, Boolean viewerInTabControl,Boolean readOnly = false, Boolean showDialog = false, Boolean topMost = false);
}
