using System.Collections.Generic;
using System.Data.SqlClient;

namespace MS_SQL_Tools
{
    /// <summary>
    /// A database file held in a backup set
    /// </summary>
    public class FileInfo
    {
        /// <summary>
        /// Logical name of the file
        /// </summary>
        public string OriginalFileName { get; set; }

        /// <summary>
        /// "D" for data, "L" for log
        /// </summary>
        public string FileType { get; set; }

        /// <summary>
        /// Physical file the backup is restored to
        /// </summary>
        public string RestoreAs { get; set; }

        /// <summary>
        /// Reads the files of a backup set
        /// </summary>
        public static void Read(SqlConnection aConnection, string aBackupFile, int aFileNumber, IList<FileInfo> aFiles)
        {
            using (var lCommand = new SqlCommand("RESTORE FILELISTONLY FROM DISK = @file WITH FILE = @number", aConnection))
            {
                lCommand.Parameters.AddWithValue("@file", aBackupFile);
                lCommand.Parameters.AddWithValue("@number", aFileNumber);
                using (var lReader = lCommand.ExecuteReader())
                {
                    while (lReader.Read())
                    {
                        aFiles.Add(new FileInfo { OriginalFileName = lReader["LogicalName"].ToString(), FileType = lReader["Type"].ToString() });
                    }
                }
            }
        }
    }
}
