using SQLite;
using System;
using System.IO;

namespace Library.SelveTor.Shared.SqlLite
{
    public static class Constants
    {
        public const string DatabaseFilename = "SelveTorDatabase.db3";

        /// <summary>
        /// SharedCache lets connections in one process share a cache; all connections must use
        /// these same flags and path.
        /// </summary>
        public const SQLite.SQLiteOpenFlags Flags =
            // open the database in read/write mode
            SQLite.SQLiteOpenFlags.ReadWrite |
            // create the database if it doesn't exist
            SQLite.SQLiteOpenFlags.Create |
            // enable multi-threaded database access
            SQLite.SQLiteOpenFlags.SharedCache;

        public static string DatabasePath
        {
            get
            {
                // The file sits in the app's private data folder and survives app restarts.
                var basePath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                return Path.Combine(basePath, DatabaseFilename);
            }
        }
    }
}
