namespace QuanLyDangPhi
{
    public static class Program
    {
        public static Lorrelor.QuanLyDangPhi.Service.IServiceFactory ServiceFactory =
            new Lorrelor.QuanLyDangPhi.Service.ServiceFactory(new Lorrelor.QuanLyDangPhi.NHibernateDaoFactory());
    }
}
