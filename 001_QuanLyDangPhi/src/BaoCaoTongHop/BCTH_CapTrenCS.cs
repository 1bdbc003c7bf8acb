/*
 * Holds one row of a summary report as a plain property bag: two text fields, two whole-number
 * counts and seven decimal amounts, each backed by a private field. Every setter stores its value
 * as given, without validation or calculation. No property reads another, so callers must fill
 * every value themselves.
 */
namespace QuanLyDangPhi.BaoCaoTongHop
{
    public class BCTH_CapTrenCS
    {
  /// <summary>
  /// Text fields start as empty strings rather than null, so reading one before it is set yields
  /// "".
  /// </summary>
  private string _MaDangBo = "";
  public string MaDangBo
  {
   get { return _MaDangBo; }
   set { _MaDangBo = value; }
  }

  private string _TenDangBo = "";
  public string TenDangBo
  {
   get { return _TenDangBo; }
   set { _TenDangBo = value; }
  }

  /// <summary>
  /// Counts start at zero, and the setters accept any int, including negative values.
  /// </summary>
  private int _SoDangVien_DanhSach = 0;
  public int SoDangVien_DanhSach
  {
   get { return _SoDangVien_DanhSach; }
   set { _SoDangVien_DanhSach = value; }
  }

  private int _SoDangVien_DaDong = 0;
  public int SoDangVien_DaDong
  {
   get { return _SoDangVien_DaDong; }
   set { _SoDangVien_DaDong = value; }
  }

        private decimal _SoTienDaThu = 0;
        public decimal SoTienDaThu
  {
   get { return _SoTienDaThu; }
   set { _SoTienDaThu = value; }
  }

  private decimal _SoTienTrichGiu4 = 0;
  public decimal SoTienTrichGiu4
  {
   get { return _SoTienTrichGiu4; }
   set { _SoTienTrichGiu4 = value; }
  }

  private decimal _SoTienTrichGiu3 = 0;
  public decimal SoTienTrichGiu3
  {
   get { return _SoTienTrichGiu3; }
   set { _SoTienTrichGiu3 = value; }
  }

  private decimal _SoNopCapTren3 = 0;
  public decimal SoNopCapTren3
  {
   get { return _SoNopCapTren3; }
   set { _SoNopCapTren3 = value; }
  }

        private decimal _SoPhaiNop2 = 0;
        public decimal SoPhaiNop2
        {
            get { return _SoPhaiNop2; }
            set { _SoPhaiNop2 = value; }
        }

        private decimal _SoDaNop2 = 0;
        public decimal SoDaNop2
        {
            get { return _SoDaNop2; }
            set { _SoDaNop2 = value; }
        }

        /// <summary>
        /// This value is stored independently: changing SoPhaiNop2 or SoDaNop2 does not update it.
        /// </summary>
        private decimal _SoConPhaiNop2 = 0;
        public decimal SoConPhaiNop2
        {
            get { return _SoConPhaiNop2; }
            set { _SoConPhaiNop2 = value; }
        }

    }
}
