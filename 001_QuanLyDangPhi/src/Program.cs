/*
 * Runs the main form on an STA thread until the form closes. Also holds the one service factory
 * that the forms' field initializers take their services from.
 */
using System;
using System.Windows.Forms;

namespace QuanLyDangPhi
{
    public static class Program
    {
        public static Lorrelor.QuanLyDangPhi.Service.IServiceFactory ServiceFactory =
            new Lorrelor.QuanLyDangPhi.Service.ServiceFactory(new Lorrelor.QuanLyDangPhi.NHibernateDaoFactory());

        [STAThread]
        public static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FrmMainForm());
        }
    }
}
