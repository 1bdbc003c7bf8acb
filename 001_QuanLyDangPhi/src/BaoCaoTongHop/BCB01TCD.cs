
/*
 * Holds one row of figures for a summary report and turns each monetary figure into display text.
 * A caller fills the two strings, the three int counts and the decimal amounts through the
 * setters. Each decimal has a read-only Str property that passes the current value to
 * ReportFormat.Format_Decimal on every read, so the text follows the latest assignment and should
 * be read only after all setters have run. The amounts come in two mirrored sets of fourteen, one
 * suffixed _KyNay and one _LuyKe, and no property here derives one value from another.
 */
namespace QuanLyDangPhi.BaoCaoTongHop
{
    /// <summary>
    /// The class does nothing beyond storing and formatting fields. A new instance starts with
    /// empty strings and every number at zero, and that zero is what the Str properties format
    /// until a setter runs.
    /// </summary>
    public class BCB01TCD
    {
        //--------------------------------------------------------
        private string _MaDangBo = "";
        /// <summary>
        /// Stored as a plain string with no checks, so an empty or duplicate value is kept exactly
        /// as given.
        /// </summary>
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
        /// Unlike the decimal amounts, these three int counts have no Str property here and are
        /// never passed to ReportFormat.Format_Decimal.
        /// </summary>
        private int _TongSoDV = 0;
        public int TongSoDV
        {
            get { return _TongSoDV; }
            set { _TongSoDV = value; }
        }

        private int _SoCapUyVien = 0;
        public int SoCapUyVien
        {
            get { return _SoCapUyVien; }
            set { _SoCapUyVien = value; }
        }

        private int _TongSoCBNV = 0;
        public int TongSoCBNV
        {
            get { return _TongSoCBNV; }
            set { _TongSoCBNV = value; }
        }

        //Tổng quỹ lương      :QuyLuongTL1:  
        private decimal _TongQuyLuong = 00;
        /// <summary>
        /// The literal 00 is simply decimal zero, as in every amount field below. TongQuyLuong
        /// belongs to neither the _KyNay set nor the _LuyKe set and appears only once.
        /// </summary>
        public decimal TongQuyLuong
        {
            get { return _TongQuyLuong; }
            set { _TongQuyLuong = value; }
        }
        //Tổng thu:         KinhPhiKyTruoc_TL2:KinhPhiPhatSinh_TL3:ThuKhac_TL4

        private decimal _TongThu_KyNay = 00;
        /// <summary>
        /// TongThu_KyNay is stored, not summed. Setting KinhPhiKyTruoc_KyNay,
        /// KinhPhiPhatSinh_KyNay, ThuDPTrichLai_KyNay, KinhPhiDuocCap_KyNay or ThuKhac_KyNay leaves
        /// it unchanged, so a caller that changes a part must also set the total itself to keep the
        /// printed row consistent. For example, parts of 100 and 50 with the total left unset print
        /// a total of 0.
        /// </summary>
        public decimal TongThu_KyNay
        {
            get { return _TongThu_KyNay; }
            set { _TongThu_KyNay = value; }
        }
        private decimal _KinhPhiPhatSinh_KyNay = 00;
        public decimal KinhPhiPhatSinh_KyNay
        {
            get { return _KinhPhiPhatSinh_KyNay; }
            set { _KinhPhiPhatSinh_KyNay = value; }
        }
        private decimal _KinhPhiKyTruoc_KyNay = 00;
        public decimal KinhPhiKyTruoc_KyNay
        {
            get { return _KinhPhiKyTruoc_KyNay; }
            set { _KinhPhiKyTruoc_KyNay = value; }
        }
        private decimal _ThuDPTrichLai_KyNay = 00;
        public decimal ThuDPTrichLai_KyNay
        {
            get { return _ThuDPTrichLai_KyNay; }
            set { _ThuDPTrichLai_KyNay = value; }
        }
        private decimal _KinhPhiDuocCap_KyNay = 00;
        public decimal KinhPhiDuocCap_KyNay
        {
            get { return _KinhPhiDuocCap_KyNay; }
            set { _KinhPhiDuocCap_KyNay = value; }
        }
        private decimal _ThuKhac_KyNay = 00;
        public decimal ThuKhac_KyNay
        {
            get { return _ThuKhac_KyNay; }
            set { _ThuKhac_KyNay = value; }
        }

        //Tổng chi:         BTCT11:DHDB12:KNTB13:COTB14:
        private decimal _TongChi_KyNay = 00;
        /// <summary>
        /// Like TongThu_KyNay, this total is a plain stored value, and the six _KyNay spending
        /// amounts that follow never update it.
        /// </summary>
        public decimal TongChi_KyNay
        {
            get { return _TongChi_KyNay; }
            set { _TongChi_KyNay = value; }
        }

        private decimal _ChiBaoTapChi_KyNay = 00;
        public decimal ChiBaoTapChi_KyNay
        {
            get { return _ChiBaoTapChi_KyNay; }
            set { _ChiBaoTapChi_KyNay = value; }
        }

        private decimal _ChiDaiHoi_KyNay = 00;
        public decimal ChiDaiHoi_KyNay
        {
            get { return _ChiDaiHoi_KyNay; }
            set { _ChiDaiHoi_KyNay = value; }
        }

        private decimal _ChiKhenThuong_KyNay = 00;
        public decimal ChiKhenThuong_KyNay
        {
            get { return _ChiKhenThuong_KyNay; }
            set { _ChiKhenThuong_KyNay = value; }
        }

        private decimal _ChiHoTro_KyNay = 00;
        public decimal ChiHoTro_KyNay
        {
            get { return _ChiHoTro_KyNay; }
            set { _ChiHoTro_KyNay = value; }
        }

        private decimal _ChiPCCapUy_KyNay = 00;
        public decimal ChiPCCapUy_KyNay
        {
            get { return _ChiPCCapUy_KyNay; }
            set { _ChiPCCapUy_KyNay = value; }
        }

        private decimal _ChiKhac_KyNay = 00;
        public decimal ChiKhac_KyNay
        {
            get { return _ChiKhac_KyNay; }
            set { _ChiKhac_KyNay = value; }
        }

        /// <summary>
        /// Also only stored: nothing here computes it from TongThu_KyNay and TongChi_KyNay, so it
        /// can disagree with them if the caller sets them separately.
        /// </summary>
        private decimal _KinhPhiConChuyenKySau_KyNay = 00;
        public decimal KinhPhiConChuyenKySau_KyNay
        {
            get { return _KinhPhiConChuyenKySau_KyNay; }
            set { _KinhPhiConChuyenKySau_KyNay = value; }
        }
        //---------------------------------------------------
        //Luy ke
        //Tổng thu:         KinhPhiKyTruoc_TL2:KinhPhiPhatSinh_TL3:ThuKhac_TL4
        private decimal _TongThu_LuyKe = 00;
        /// <summary>
        /// The _LuyKe set mirrors the _KyNay set one for one, with the same fourteen names and the
        /// same zero start. It is filled independently, so nothing here adds a _KyNay value into
        /// its _LuyKe partner.
        /// </summary>
        public decimal TongThu_LuyKe
        {
            get { return _TongThu_LuyKe; }
            set { _TongThu_LuyKe = value; }
        }
        private decimal _KinhPhiKyTruoc_LuyKe = 00;
        public decimal KinhPhiKyTruoc_LuyKe
        {
            get { return _KinhPhiKyTruoc_LuyKe; }
            set { _KinhPhiKyTruoc_LuyKe = value; }
        }
        private decimal _KinhPhiPhatSinh_LuyKe = 00;
        public decimal KinhPhiPhatSinh_LuyKe
        {
            get { return _KinhPhiPhatSinh_LuyKe; }
            set { _KinhPhiPhatSinh_LuyKe = value; }
        }
        private decimal _ThuDPTrichLai_LuyKe = 00;
        public decimal ThuDPTrichLai_LuyKe
        {
            get { return _ThuDPTrichLai_LuyKe; }
            set { _ThuDPTrichLai_LuyKe = value; }
        }

        private decimal _KinhPhiDuocCap_LuyKe = 00;
        public decimal KinhPhiDuocCap_LuyKe
        {
            get { return _KinhPhiDuocCap_LuyKe; }
            set { _KinhPhiDuocCap_LuyKe = value; }
        }
        private decimal _ThuKhac_LuyKe = 00;
        public decimal ThuKhac_LuyKe
        {
            get { return _ThuKhac_LuyKe; }
            set { _ThuKhac_LuyKe = value; }
        }

        //Tổng chi:         BTCT11:DHDB12:KNTB13:COTB14:
        private decimal _TongChi_LuyKe = 00;
        /// <summary>
        /// As with the _KyNay total, this stored total is not kept in step with the six _LuyKe
        /// spending amounts below.
        /// </summary>
        public decimal TongChi_LuyKe
        {
            get { return _TongChi_LuyKe; }
            set { _TongChi_LuyKe = value; }
        }
        private decimal _ChiBaoTapChi_LuyKe = 00;
        public decimal ChiBaoTapChi_LuyKe
        {
            get { return _ChiBaoTapChi_LuyKe; }
            set { _ChiBaoTapChi_LuyKe = value; }
        }
        private decimal _ChiDaiHoi_LuyKe = 00;
        public decimal ChiDaiHoi_LuyKe
        {
            get { return _ChiDaiHoi_LuyKe; }
            set { _ChiDaiHoi_LuyKe = value; }
        }
        private decimal _ChiKhenThuong_LuyKe = 00;
        public decimal ChiKhenThuong_LuyKe
        {
            get { return _ChiKhenThuong_LuyKe; }
            set { _ChiKhenThuong_LuyKe = value; }
        }
        private decimal _ChiHoTro_LuyKe = 00;
        public decimal ChiHoTro_LuyKe
        {
            get { return _ChiHoTro_LuyKe; }
            set { _ChiHoTro_LuyKe = value; }
        }

        private decimal _ChiPCCapUy_LuyKe = 00;
        public decimal ChiPCCapUy_LuyKe
        {
            get { return _ChiPCCapUy_LuyKe; }
            set { _ChiPCCapUy_LuyKe = value; }
        }
        private decimal _ChiKhac_LuyKe = 00;
        public decimal ChiKhac_LuyKe
        {
            get { return _ChiKhac_LuyKe; }
            set { _ChiKhac_LuyKe = value; }
        }

        /// <summary>
        /// Closes the _LuyKe set. To keep the two sets mirrored and the text columns aligned, a new
        /// amount in either set would need a partner in the other set and its own Str property.
        /// </summary>
        private decimal _KinhPhiConChuyenKySau_LuyKe = 00;
        public decimal KinhPhiConChuyenKySau_LuyKe
        {
            get { return _KinhPhiConChuyenKySau_LuyKe; }
            set { _KinhPhiConChuyenKySau_LuyKe = value; }
        }

        //Tổng quỹ lương      :QuyLuongTL1:  
        public string StrTongQuyLuong
        {
            // Each Str getter keeps no cache and reads the decimal property at call time. If a
            // value changes from 0 to 1500, the next read formats 1500. There is no setter, so
            // report code can only read these properties.
            get { return ReportFormat.Format_Decimal (TongQuyLuong); }
        }

        /// <summary>
        /// Formats the stored total as given, not a fresh sum of the income parts formatted by the
        /// next few properties.
        /// </summary>
        public string StrTongThu_KyNay
        {
            get { return ReportFormat.Format_Decimal(TongThu_KyNay); }
        }

        public string StrKinhPhiKyTruoc_KyNay
        {
            get { return ReportFormat.Format_Decimal(KinhPhiKyTruoc_KyNay); }
        }

        public string StrKinhPhiPhatSinh_KyNay
        {
            get { return ReportFormat.Format_Decimal(KinhPhiPhatSinh_KyNay); }
        }

        public string StrThuDPTrichLai_KyNay
        {
            get { return ReportFormat.Format_Decimal(ThuDPTrichLai_KyNay); }
        }

        public string StrKinhPhiDuocCap_KyNay
        {
            get { return ReportFormat.Format_Decimal(KinhPhiDuocCap_KyNay); }
        }

        public string StrThuKhac_KyNay
        {
            get { return ReportFormat.Format_Decimal(ThuKhac_KyNay); }
        }

        //Tổng chi:         BTCT11:DHDB12:KNTB13:COTB14:
        public string StrTongChi_KyNay
        {
            // Formats whatever was last assigned to TongChi_KyNay, so its text matches the six
            // spending columns only if the caller set them consistently.
            get { return ReportFormat.Format_Decimal(TongChi_KyNay); }
        }

        public string StrChiBaoTapChi_KyNay
        {
            get { return ReportFormat.Format_Decimal(ChiBaoTapChi_KyNay); }
        }

        public string StrChiDaiHoi_KyNay
        {
            get { return ReportFormat.Format_Decimal(ChiDaiHoi_KyNay); }
        }

        public string StrChiKhenThuong_KyNay
        {
            get { return ReportFormat.Format_Decimal(ChiKhenThuong_KyNay); }
        }

        public string StrChiHoTro_KyNay
        {
            get { return ReportFormat.Format_Decimal(ChiHoTro_KyNay); }
        }

        public string StrChiPCCapUy_KyNay
        {
            get { return ReportFormat.Format_Decimal(ChiPCCapUy_KyNay); }
        }

        public string StrChiKhac_KyNay
        {
            get { return ReportFormat.Format_Decimal(ChiKhac_KyNay); }
        }

        /// <summary>
        /// The carried amount is printed as stored, and a negative value reaches
        /// ReportFormat.Format_Decimal unchanged because nothing here clamps it.
        /// </summary>
        public string StrKinhPhiConChuyenKySau_KyNay
        {
            get { return ReportFormat.Format_Decimal(KinhPhiConChuyenKySau_KyNay); }
        }

        //Luy Ke

        //Tổng thu:         KinhPhiKyTruoc_TL2:KinhPhiPhatSinh_TL3:ThuKhac_TL4
        public string StrTongThu_LuyKe
        {
            // The _LuyKe text properties follow the _KyNay order, except that the two income parts
            // after the total appear in swapped order. Each still reads only its own field.
            get { return ReportFormat.Format_Decimal(TongThu_LuyKe); }
        }

        public string StrKinhPhiPhatSinh_LuyKe
        {
            get { return ReportFormat.Format_Decimal(KinhPhiPhatSinh_LuyKe); }
        }

        public string StrKinhPhiKyTruoc_LuyKe
        {
            get { return ReportFormat.Format_Decimal(KinhPhiKyTruoc_LuyKe); }
        }

        public string StrThuDPTrichLai_LuyKe
        {
            get { return ReportFormat.Format_Decimal(ThuDPTrichLai_LuyKe); }
        }

        public string StrKinhPhiDuocCap_LuyKe
        {
            get { return ReportFormat.Format_Decimal(KinhPhiDuocCap_LuyKe); }
        }

        public string StrThuKhac_LuyKe
        {
            get { return ReportFormat.Format_Decimal(ThuKhac_LuyKe); }
        }

        //Tổng chi:         BTCT11:DHDB12:KNTB13:COTB14:
        public string StrTongChi_LuyKe
        {
            // Like its _KyNay counterpart, this formats the stored cumulative total rather than
            // summing the six _LuyKe spending fields.
            get { return ReportFormat.Format_Decimal(TongChi_LuyKe); }
        }
        public string StrChiBaoTapChi_LuyKe
        {
            get { return ReportFormat.Format_Decimal(ChiBaoTapChi_LuyKe); }
        }

        public string StrChiDaiHoi_LuyKe
        {
            get { return ReportFormat.Format_Decimal(ChiDaiHoi_LuyKe); }
        }

        public string StrChiKhenThuong_LuyKe
        {
            get { return ReportFormat.Format_Decimal(ChiKhenThuong_LuyKe); }
        }

        public string StrChiHoTro_LuyKe
        {
            get { return ReportFormat.Format_Decimal(ChiHoTro_LuyKe); }
        }

        public string StrChiPCCapUy_LuyKe
        {
            get { return ReportFormat.Format_Decimal(ChiPCCapUy_LuyKe); }
        }

        public string StrChiKhac_LuyKe
        {
            get { return ReportFormat.Format_Decimal(ChiKhac_LuyKe); }
        }

        public string StrKinhPhiConChuyenKySau_LuyKe
        {
            // This is the last of the fourteen _LuyKe text properties. Together with
            // StrTongQuyLuong and the fourteen _KyNay ones, it gives every decimal in the class
            // exactly one formatted counterpart.
            get { return ReportFormat.Format_Decimal(KinhPhiConChuyenKySau_LuyKe); }
        }

    }
}
