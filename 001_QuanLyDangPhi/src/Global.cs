/*
 * Keeps the running program's settings and the current selections as static fields that any form
 * reads directly. Nothing here sets or checks them, so each field holds its default (null, or 0)
 * until it is assigned.
 */
using Lorrelor.QuanLyDangPhi.Data;

namespace QuanLyDangPhi
{
    /// <summary>
    /// Settings of the running program, loaded by FrmMainForm.ThongTinDonVi from Info.xml and the database.
    /// </summary>
    public static class Global
    {
        public static string ThuMucChayChuongTrinh;
        /// <summary>
        /// The working year. At 0, HienKyBaoCao gives new rows the current calendar year instead.
        /// The payment list shows only rows of this year.
        /// </summary>
        public static int NamLamViec;
        public static int _KieuHienThiSoTien;
        public static int _KieuHienThiSoAm;
        public static string TienToChungTuThu;
        public static string HauToChungTuThu;
        /// <summary>
        /// The prefix and suffix that ChungTu.SoChungTu puts around the sequence number of a new
        /// payment voucher.
        /// </summary>
        public static string TienToChungTuChi;
        public static string HauToChungTuChi;
        public static string NgayHetHan;
        public static string ChucDanhKeToanTruong;
        public static string ChucDanhNguoiLapBieu;
        public static string ChucDanhThuTruongDonVi;
        public static string ThuQuy;
        public static string DiaDanh;
        public static string TenKeToanTruong;
        public static string TenNguoiLapBieu;
        public static string TenThuTruongDonVi;
        public static string TenThuKho;
        public static string FileDatabaseAccess;
        public static string FileInfo;
        public static string KieuBackup;
        public static string ThuMucBackup;
        public static string Version;
        public static string _KieuPhanCach;
        /// <summary>
        /// The unit in use. Null means none is chosen, and forms that need a unit refuse to open
        /// while it is null.
        /// </summary>
        public static DangBo G_DangBo;
        public static NguoiDung G_NguoiDung;
    }
}
