using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using AlleFen.Helper;

namespace QuanLyDangPhi
{
    public class DatabaseUtil
    {
        /// <summary>
        /// Copies the database into ThuMucBackup as QuanLyDangPhi_new_yyyyMMdd_HHmmss.accdb. It runs
        /// while the main form closes, so any failure (no folder set, no folder, no file) only returns
        /// false.
        /// </summary>
        public bool BackUpAccessData()
        {
            return BackUpAccessData(Global.ThuMucBackup);
        }

        /// <summary>
        /// The same copy into the given folder (FrmBackupData, where the user picks it).
        /// </summary>
        public bool BackUpAccessData(string thuMuc)
        {
            if (String.IsNullOrEmpty(thuMuc))
                return false;
            try
            {
                string tenFile = Path.GetFileNameWithoutExtension(Global.FileDatabaseAccess) + "_"
                                 + DateTime.Now.ToString("yyyyMMdd_HHmmss") + Path.GetExtension(Global.FileDatabaseAccess);
                File.Copy(Global.FileDatabaseAccess, Path.Combine(thuMuc, tenFile), true);
                return true;
            }
            catch (Exception er)
            {
                Console.WriteLine(er.ToString());
                return false;
            }
        }

        /// <summary>
        /// Opens another database file of the program (a backup, an older install) with the
        /// connection type of the program's own database. The file must exist.
        /// </summary>
        public IDbConnection MoCoSoDuLieu(string tenFile)
        {
            if (!File.Exists(tenFile))
                throw new FileNotFoundException(tenFile);
            IDbConnection conn = (IDbConnection)Activator.CreateInstance(NHibernateHelper.GetCurrentSession().Connection.GetType());
            conn.ConnectionString = "Data Source=" + tenFile;
            conn.Open();
            return conn;
        }

        /// <summary>
        /// The tables of a database (SQLite), without SQLite's own.
        /// </summary>
        public List<string> DanhSachBang(IDbConnection conn)
        {
            List<string> list = new List<string>();
            IDbCommand cmd = conn.CreateCommand();
            cmd.CommandText = "select name from sqlite_master where type = 'table' and name not like 'sqlite%'";
            using (IDataReader r = cmd.ExecuteReader())
                while (r.Read())
                    list.Add(r.GetString(0));
            return list;
        }
    }
}
