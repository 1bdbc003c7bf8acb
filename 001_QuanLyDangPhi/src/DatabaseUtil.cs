using System;
using System.IO;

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
            if (String.IsNullOrEmpty(Global.ThuMucBackup))
                return false;
            try
            {
                string tenFile = Path.GetFileNameWithoutExtension(Global.FileDatabaseAccess) + "_"
                                 + DateTime.Now.ToString("yyyyMMdd_HHmmss") + Path.GetExtension(Global.FileDatabaseAccess);
                File.Copy(Global.FileDatabaseAccess, Path.Combine(Global.ThuMucBackup, tenFile), true);
                return true;
            }
            catch (Exception er)
            {
                Console.WriteLine(er.ToString());
                return false;
            }
        }
    }
}
