/*
 * Builds a database file from the schema script plus insert statements, and finds controls by
 * name; tests run one at a time since several change the config file, working directory or
 * ErrorLog.txt.
 */
using System;
using System.Data.OleDb;
using System.IO;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SMSConfigurator.Tests
{
    /// <summary>
    /// Makes a fresh database from src/Database/schema.sql plus the given rows.
    /// </summary>
    static class TestDatabase
    {
        public static OleDbConnection Create(string inserts, string path = null)
        {
            path = path ?? Path.GetTempFileName();
            // Empties the file first, so a reused path starts blank.
            File.WriteAllBytes(path, new byte[0]);
            OleDbConnection connection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + path);
            connection.Open();
            new OleDbCommand(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Database", "schema.sql")) + inserts, connection).ExecuteReader();
            connection.Close();
            return connection;
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            // Searches all descendants and throws when no control has the name.
            return (T)parent.Controls.Find(name, true)[0];
        }
    }
}
