using System;
using System.IO;
using Dalrilin.Stubs.SQLite;

namespace Dalrilin.Tests
{
    /// <summary>
    /// The test side of the SQLite stand-in for SQL Server: call Use() before the first context of
    /// a test. Once per run it registers the stand-in and deletes the database files, so each run
    /// starts from the contexts' own migrations and Seed.
    /// </summary>
    public static class TestDatabase
    {
        static TestDatabase()
        {
            var folder = AppDomain.CurrentDomain.BaseDirectory;
            AppDomain.CurrentDomain.SetData("DataDirectory", folder);
            foreach (var file in Directory.GetFiles(folder, "*.sqlite"))
            {
                File.Delete(file);
            }
            SQLiteStandIn.Register();
        }

        public static void Use()
        {
        }
    }
}
