// Stand-in: the vendor's licence service, which checks a registration code and gives the new expiry
// date (NgayHetHan), can't be had. This stand-in always refuses: no code passes and no date is given.
namespace BanQuyen.Service
{
    public class BanQuyenService
    {
        /// <summary>
        /// Checks the registration code of a unit; true with the new expiry date when accepted.
        /// </summary>
        public bool DangKy(string maDonVi, string maDangKy, out string ngayHetHan)
        {
            ngayHetHan = null;
            return false;
        }
    }
}
