namespace MS_SQL_Tools
{
    /// <summary>
    /// A backup set in a backup file
    /// </summary>
    public class BackUpSet
    {
        /// <summary>
        /// Position of the set in the backup file
        /// </summary>
        public int FileNumber { get; set; }
    }
}
