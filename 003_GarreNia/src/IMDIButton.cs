namespace GarreNia
{
    /// <summary>
    /// interface to manage button command in MDI Button group
    /// </summary>
    internal interface IMDIButton
    {
        /// <summary>
        /// This is to fire save command for relayed to all  child RecordViewer command Save  constrols
        /// </summary>
        bool Save();
    }
}
