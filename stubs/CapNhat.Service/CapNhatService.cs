// Stand-in: the vendor's update service, which tells whether a newer version of the program exists
// and puts its files in the program folder, can't be had. This stand-in answers that there is no
// newer version and updates nothing.
namespace CapNhat.Service
{
    public class CapNhatService
    {
        /// <summary>
        /// True with the newer version's number when the vendor has one newer than phienBan.
        /// </summary>
        public bool KiemTraPhienBanMoi(string phienBan, out string phienBanMoi)
        {
            phienBanMoi = null;
            return false;
        }

        /// <summary>
        /// Puts the files of the given version into the program folder; true when done.
        /// </summary>
        public bool CapNhat(string phienBanMoi, string thuMucChuongTrinh)
        {
            return false;
        }
    }
}
