using System;
using System.Data;
using System.IO;
using AlleFen.Helper;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// The test database: QuanLyDangPhi_new.accdb in the test folder, made from db/schema.sql on first
    /// use; Clean() empties every table and the shared NHibernate session before a test.
    /// </summary>
    public static class TestDatabase
    {
        private static bool created;

        public static void Clean()
        {
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            if (!created)
            {
                File.Delete("QuanLyDangPhi_new.accdb");
                Execute(File.ReadAllText("schema.sql"));
                created = true;
            }
            IDbCommand cmd = NHibernateHelper.GetCurrentSession().Connection.CreateCommand();
            cmd.CommandText = "select name from sqlite_master where type = 'table'";
            string sql = "";
            using (IDataReader r = cmd.ExecuteReader())
                while (r.Read())
                    sql += "delete from \"" + r.GetString(0) + "\";";
            Execute(sql);
            NHibernateHelper.GetCurrentSession().Clear();
        }

        public static void Execute(string sql)
        {
            IDbCommand cmd = NHibernateHelper.GetCurrentSession().Connection.CreateCommand();
            cmd.CommandText = sql;
            cmd.ExecuteNonQuery();
        }
    }
}
