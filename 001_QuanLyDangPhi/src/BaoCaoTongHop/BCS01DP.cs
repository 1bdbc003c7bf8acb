/*
 * Holds the figures for one report row in two sets, a SoDu_ set and an unprefixed set, and exposes
 * them as display text. Each set has three PT amounts, six PC amounts and derived totals. The PT
 * and PC total getters add up the current parts on every read, and the TonQuy getter subtracts the
 * PC total from the PT total, so a caller only has to set the parts. Every Str amount property
 * passes its figure to ReportFormat.Format_Decimal when read, so text taken after the parts are
 * set already includes the recomputed totals.
 */
using System;

namespace QuanLyDangPhi.BaoCaoTongHop
{
    /// <summary>
    /// A new instance starts with empty strings, every amount at zero and NgayThang at
    /// DateTime.MaxValue. All derived totals and balances therefore read as zero until parts are
    /// assigned.
    /// </summary>
    public class BCS01DP
    {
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
        //------------------------------
        private string _SoChungTu ="";
        /// <summary>
        /// SoChungTu and DienGiai are kept as given with no checks, and their default is an empty
        /// string, not null.
        /// </summary>
        public string SoChungTu
        {
            get { return _SoChungTu; }
            set { _SoChungTu = value; }
        }
        private string _DienGiai = "";
        public string DienGiai
        {
            get { return _DienGiai; }
            set { _DienGiai = value; }
        }
        /// <summary>
        /// An instance whose date is never assigned reports DateTime.MaxValue, so in any date
        /// comparison an unset row sorts after every real date.
        /// </summary>
        private DateTime _NgayThang = DateTime.MaxValue;
        public DateTime NgayThang
        {
            get { return _NgayThang; }
            set
            {
                // Any DateTime is accepted here. StrNgayThang is a separate stored string and is
                // not refreshed from this value.
                _NgayThang = value;
            }
        }

        //Số dư đầu kỳ
        //----------------
        //PT
        private decimal _SoDu_PTDangPhi = 0;
        public decimal SoDu_PTDangPhi
        {
            get { return _SoDu_PTDangPhi; }
            set { _SoDu_PTDangPhi = value; }
        }
        private decimal _SoDu_PTKinhPhiDuocCap = 0;
        public decimal SoDu_PTKinhPhiDuocCap
        {
            get { return _SoDu_PTKinhPhiDuocCap; }
            set { _SoDu_PTKinhPhiDuocCap = value; }
        }

        private decimal _SoDu_PTThuKhac = 0;
        public decimal SoDu_PTThuKhac
        {
            get { return _SoDu_PTThuKhac; }
            set { _SoDu_PTThuKhac = value; }
        }

        private decimal _SoDu_PTTongThu = 0;
        public decimal SoDu_PTTongThu
        {
            // Adds the three SoDu_ PT parts straight from their backing fields; for example 100 +
            // 20 + 5 gives 125. Decimal addition throws OverflowException instead of wrapping if
            // the sum leaves the decimal range.
            get { return _SoDu_PTKinhPhiDuocCap + _SoDu_PTThuKhac + _SoDu_PTDangPhi; }
            set { _SoDu_PTTongThu = value; }
        }

        //PC
        private decimal _SoDu_PCBaoTapChi = 0;
        public decimal SoDu_PCBaoTapChi
        {
            get { return _SoDu_PCBaoTapChi; }
            set { _SoDu_PCBaoTapChi = value; }
        }
        private decimal _SoDu_PCDaiHoi = 0;
        public decimal SoDu_PCDaiHoi
        {
            get { return _SoDu_PCDaiHoi; }
            set { _SoDu_PCDaiHoi = value; }
        }
        private decimal _SoDu_PCKhenThuong = 0;
        public decimal SoDu_PCKhenThuong
        {
            get { return _SoDu_PCKhenThuong; }
            set { _SoDu_PCKhenThuong = value; }
        }
        private decimal _SoDu_PCChiHoTro = 0;
        public decimal SoDu_PCChiHoTro
        {
            get { return _SoDu_PCChiHoTro; }
            set { _SoDu_PCChiHoTro = value; }
        }
        private decimal _SoDu_PCPCCapUy = 0;
        public decimal SoDu_PCPCCapUy
        {
            get { return _SoDu_PCPCCapUy; }
            set { _SoDu_PCPCCapUy = value; }
        }
        private decimal _SoDu_PCChiKhac = 0;
        public decimal SoDu_PCChiKhac
        {
            get { return _SoDu_PCChiKhac; }
            set { _SoDu_PCChiKhac = value; }
        }
        private decimal _SoDu_PCTongChi = 0;
        public decimal SoDu_PCTongChi
        {
            // Adds all six SoDu_ PC parts; with 30, 10, 0, 0, 25 and 15 the total is 80.
            get { return _SoDu_PCChiKhac + _SoDu_PCPCCapUy + _SoDu_PCChiHoTro + _SoDu_PCKhenThuong + _SoDu_PCDaiHoi + _SoDu_PCBaoTapChi; }
            set { _SoDu_PCTongChi = value; }
        }

        //Tồn quỹ
        //----------------
        private decimal _SoDu_PCTonQuy = 0;
        public decimal SoDu_PCTonQuy
        {
            // Uses the derived totals rather than stored values, so with the figures above the
            // balance is 125 - 80 = 45. If spending exceeds income the result is negative, since
            // nothing clamps it.
            get { return SoDu_PTTongThu - SoDu_PCTongChi; }
            set { _SoDu_PCTonQuy = value; }
        }

        //các khoản phát sinh trong kỳ
        //PT
        private decimal _PTDangPhi = 0;
        /// <summary>
        /// The unprefixed amounts repeat the SoDu_ layout and are set independently; nothing here
        /// adds them into, or subtracts them from, the SoDu_ figures.
        /// </summary>
        public decimal PTDangPhi
        {
            get { return _PTDangPhi; }
            set { _PTDangPhi = value; }
        }
        private decimal _PTKinhPhiDuocCap = 0;
        public decimal PTKinhPhiDuocCap
        {
            get { return _PTKinhPhiDuocCap; }
            set { _PTKinhPhiDuocCap = value; }
        }

        private decimal _PTThuKhac = 0;
        public decimal PTThuKhac
        {
            get { return _PTThuKhac; }
            set { _PTThuKhac = value; }
        }

        private decimal _PTTongThu = 0;
        public decimal PTTongThu
        {
            // Recomputed on every read from the three unprefixed PT parts, e.g. 40 + 0 + 10 = 50.
            get { return _PTKinhPhiDuocCap + _PTThuKhac + _PTDangPhi; }
            set { _PTTongThu = value; }
        }
        //PC
        private decimal _PCBaoTapChi = 0;
        public decimal PCBaoTapChi
        {
            get { return _PCBaoTapChi; }
            set { _PCBaoTapChi = value; }
        }
        private decimal _PCDaiHoi = 0;
        public decimal PCDaiHoi
        {
            get { return _PCDaiHoi; }
            set { _PCDaiHoi = value; }
        }
        private decimal _PCKhenThuong = 0;
        public decimal PCKhenThuong
        {
            get { return _PCKhenThuong; }
            set { _PCKhenThuong = value; }
        }
        private decimal _PCChiHoTro = 0;
        public decimal PCChiHoTro
        {
            get { return _PCChiHoTro; }
            set { _PCChiHoTro = value; }
        }
        private decimal _PCPCCapUy = 0;
        public decimal PCPCCapUy
        {
            get { return _PCPCCapUy; }
            set { _PCPCCapUy = value; }
        }
        private decimal _PCChiKhac = 0;
        public decimal PCChiKhac
        {
            get { return _PCChiKhac; }
            set { _PCChiKhac = value; }
        }
        private decimal _PCTongChi = 0;
        public decimal PCTongChi
        {
            // Same six-part sum as SoDu_PCTongChi, taken over the unprefixed PC fields.
            get { return _PCChiKhac + _PCPCCapUy + _PCChiHoTro + _PCKhenThuong + _PCDaiHoi + _PCBaoTapChi; }
            set { _PCTongChi = value; }
        }
        //----------------------
        //Tồn quỹ
        //----------------
        private decimal _PCTonQuy = 0;
        public decimal PCTonQuy
        {
            // Balances only this set, as PTTongThu - PCTongChi, so totals of 50 and 35 give 15.
            // The SoDu_ balance plays no part in it.
            get { return PTTongThu - PCTongChi; }
            set { _PCTonQuy = value; }
        }

        private string _strNgayThang= "";
        public string StrNgayThang        
        {
            // Returns exactly what was assigned, empty by default. Unlike the amount texts it is
            // not built from a value, so the caller must format the date and keep it in step with
            // NgayThang.
            get { return _strNgayThang;}
            set{_strNgayThang=value;}
        }

        //Số dư đầu kỳ
        //----------------

        //PT
        private string _strSoDu_PTDangPhi= "";
        public string StrSoDu_PTDangPhi        
        {
            // The Str amount getters always format the live property, so reading the same property
            // before and after a setter call can give different text.
            get { return ReportFormat.Format_Decimal(SoDu_PTDangPhi); }
	        
        }
        private string _strSoDu_PTKinhPhiDuocCap= "";
        public string StrSoDu_PTKinhPhiDuocCap        
        {
            get { return ReportFormat.Format_Decimal ( SoDu_PTKinhPhiDuocCap);}
	        
        }

        private string _strSoDu_PTThuKhac= "";
        public string StrSoDu_PTThuKhac        
        {
            get { return ReportFormat.Format_Decimal (SoDu_PTThuKhac);}
	        
        }

        private string _strSoDu_PTTongThu= "";
        public string StrSoDu_PTTongThu        
        {
            // Formats the derived total, so its text changes whenever any of the three SoDu_ PT
            // parts changes, with no extra call needed.
            get { return ReportFormat.Format_Decimal(SoDu_PTTongThu);}
	        
        }
        //PC
        private string _strSoDu_PCBaoTapChi = "";
        public string StrSoDu_PCBaoTapChi
        {
            get { return ReportFormat.Format_Decimal (SoDu_PCBaoTapChi); } 
        }
        private string _strSoDu_PCDaiHoi= "";
        public string StrSoDu_PCDaiHoi        
        {
            get { return ReportFormat.Format_Decimal (SoDu_PCDaiHoi);}
	        
        }
        private string _strSoDu_PCKhenThuong= "";
        public string StrSoDu_PCKhenThuong        
        {
            get { return ReportFormat.Format_Decimal (SoDu_PCKhenThuong ); }
        }
        private string _strSoDu_PCChiHoTro= "";
        public string StrSoDu_PCChiHoTro        
        {
            get { return ReportFormat.Format_Decimal(SoDu_PCChiHoTro);}
	        
        }
        private string _strSoDu_PCPCCapUy= "";
        public string StrSoDu_PCPCCapUy        
        {
            get { return ReportFormat.Format_Decimal(SoDu_PCPCCapUy);}
	        
        }
        private string _strSoDu_PCChiKhac= "";
        public string StrSoDu_PCChiKhac        
        {
            get { return ReportFormat.Format_Decimal(SoDu_PCChiKhac);}
	        
        }
        private string _strSoDu_PCTongChi= "";
        public string StrSoDu_PCTongChi        
        {
            get { return ReportFormat.Format_Decimal(SoDu_PCTongChi);}
	        
        }
        //Tồn quỹ
        //----------------
        private string _strSoDu_PCTonQuy= "";
        public string StrSoDu_PCTonQuy        
        {
            // Formats the computed balance, which can be negative; the text is whatever
            // ReportFormat.Format_Decimal produces for that sign.
            get { return ReportFormat.Format_Decimal(SoDu_PCTonQuy);}
	        
        }
        //-------------------------------

        //các khoản phát sinh trong kỳ
        //PT

        private string _strPTDangPhi= "";
        public string StrPTDangPhi        
        {
            get { return ReportFormat.Format_Decimal(PTDangPhi);}
	        
        }
        private string _strPTKinhPhiDuocCap= "";
        public string StrPTKinhPhiDuocCap        
        {
            get { return ReportFormat.Format_Decimal(PTKinhPhiDuocCap );}
	        
        }

        private string _strPTThuKhac= "";
        public string StrPTThuKhac        
        {
            get { return ReportFormat.Format_Decimal(PTThuKhac);}
	        
        }

        private string _strPTTongThu= "";
        public string StrPTTongThu        
        {
            // Reads PTTongThu at call time, so the text follows the three unprefixed PT parts.
            get { return ReportFormat.Format_Decimal(PTTongThu);}
	        
        }
        //PC
        private string _strPCBaoTapChi= "";
        public string StrPCBaoTapChi        
        {
            get { return ReportFormat.Format_Decimal ( PCBaoTapChi );}
	        
        }
        private string _strPCDaiHoi= "";
        public string StrPCDaiHoi        
        {
            get { return ReportFormat.Format_Decimal (PCDaiHoi);}
	        
        }
        private string _strPCKhenThuong= "";
        public string StrPCKhenThuong        
        {
            get { return ReportFormat.Format_Decimal(PCKhenThuong );}
	        
        }
        private string _strPCChiHoTro= "";
        public string StrPCChiHoTro        
        {
            get { return ReportFormat.Format_Decimal(PCChiHoTro);}
	        
        }
        private string _strPCPCCapUy= "";
        public string StrPCPCCapUy        
        {
            get { return ReportFormat.Format_Decimal (PCPCCapUy);}
	        
        }
        private string _strPCChiKhac= "";
        public string StrPCChiKhac        
        {
            get { return ReportFormat.Format_Decimal(PCChiKhac  ) ;}
	        
        }
        private string _strPCTongChi= "";
        public string StrPCTongChi        
        {
            // Formats the six-part sum computed by PCTongChi, not a stored total.
            get { return ReportFormat.Format_Decimal(PCTongChi ) ;}
	        
        }
        //----------------------
        //Tồn quỹ
        //----------------
        private string _strPCTonQuy= "";
        public string StrPCTonQuy        
        {
            // The last text property formats PCTonQuy, so it reflects the PT and PC parts of the
            // unprefixed set as they stand when read.
            get { return ReportFormat.Format_Decimal(PCTonQuy);}
	        
        }
    }
}
