/*
 * Holds one DuToanThuChi record (unit identity, reporting period, head counts, and two parallel
 * sets of decimal amounts prefixed DT and DD) and tracks whether it has been edited or flagged for
 * deletion. Every setter compares the incoming value with the stored one and ORs the result into
 * one shared change flag. That flag turns true on the first real change and stays true. String
 * setters reject values over their length limit before any state is touched. Equals and
 * GetHashCode depend on the id field alone.
 */
using System;

namespace Lorrelor.QuanLyDangPhi.Data
{
	/// <summary>
	/// Marked serializable so the whole instance, including the private tracking flags, can travel
	/// through runtime serialization.
	/// </summary>
	[System.Serializable]
    public sealed class DuToanThuChi
    {
		/// <summary>
		/// Only the setters and MarkAsDeleted raise this flag, and nothing shown lowers it. Setting
		/// a property back to its original value still leaves the record marked changed.
		/// </summary>
		private bool _isChanged;
		/// <summary>
		/// Set only by MarkAsDeleted; no property setter touches it.
		/// </summary>
		private bool _isDeleted;

		private int _dutoanthuchiid;
		private int _dangboid;
		private string _madangbo;
		private string _kyhieudangbo;
		private string _tendangbo;
		private int _kieubaocao;
		private int _thang;
		private int _quy;
		private int _nam;
		private int _tongsodangvien;
		/// <summary>
		/// Unlike the neighbouring counts this is a string, capped at 128 characters by its setter.
		/// </summary>
		private string _socapuyvien;
		private int _sochibotructhuoc;
		private int _sochibocoso;
		private int _tongsocbnv;
		private decimal _tongquytienluong;
		/// <summary>
		/// The eleven DT amounts mirror the eleven DD amounts below, field for field. The two
		/// TongChi values are stored as given; nothing here sums the individual expense fields into
		/// them.
		/// </summary>
		private decimal _dtthunoibo;
		private decimal _dtdangphiduoctrichlai;
		private decimal _dtthukhac;
		private decimal _dttongchi;
		private decimal _dtchimuabaotapchi;
		private decimal _dtchitochucdaihoi;
		private decimal _dtchikhenthuong;
		private decimal _dtchihotro;
		private decimal _dtchiphucapcapuy;
		private decimal _dtchikhac;
		private decimal _dtkinhphiduoccapcl;
		private decimal _ddthunoibo;
		private decimal _dddangphiduoctrichlai;
		private decimal _ddthukhac;
		private decimal _ddtongchi;
		private decimal _ddchimuabaotapchi;
		private decimal _ddchitochucdaihoi;
		private decimal _ddchikhenthuong;
		private decimal _ddchihotro;
		private decimal _ddchiphucapcapuy;
		private decimal _ddchikhac;
		private decimal _ddkinhphiduoccapcl;

		
        /// <summary>
        /// Assigns the fields directly rather than through the properties, so a new instance starts
        /// with IsChanged false and strings start empty rather than null.
        /// </summary>
        public DuToanThuChi()
        {
            // Default constructor

			_dutoanthuchiid = 0;
			_dangboid = 0;
			_madangbo = string.Empty;
			_kyhieudangbo = string.Empty;
			_tendangbo = string.Empty;
			_kieubaocao = 0;
			_thang = 0;
			_quy = 0;
			_nam = 0;
			_tongsodangvien = 0;
			_socapuyvien = string.Empty;
			_sochibotructhuoc = 0;
			_sochibocoso = 0;
			_tongsocbnv = 0;
			_tongquytienluong = 0;
			_dtthunoibo = 0;
			_dtdangphiduoctrichlai = 0;
			_dtthukhac = 0;
			_dttongchi = 0;
			_dtchimuabaotapchi = 0;
			_dtchitochucdaihoi = 0;
			_dtchikhenthuong = 0;
			_dtchihotro = 0;
			_dtchiphucapcapuy = 0;
			_dtchikhac = 0;
			_dtkinhphiduoccapcl = 0;
			_ddthunoibo = 0;
			_dddangphiduoctrichlai = 0;
			_ddthukhac = 0;
			_ddtongchi = 0;
			_ddchimuabaotapchi = 0;
			_ddchitochucdaihoi = 0;
			_ddchikhenthuong = 0;
			_ddchihotro = 0;
			_ddchiphucapcapuy = 0;
			_ddchikhac = 0;
			_ddkinhphiduoccapcl = 0;
		}

		public int DuToanThuChiid
		{
			get { return _dutoanthuchiid; }
			// The id drives equality and the hash code, so changing it on an instance already held
			// in a hashed collection leaves it filed under the old hash.
			set { _isChanged |= (_dutoanthuchiid != value); _dutoanthuchiid = value; }
		}
		public int DangBoid
		{
			get { return _dangboid; }
			set { _isChanged |= (_dangboid != value); _dangboid = value; }
		}
		public string MaDangBo
		{
			get { return _madangbo; }
			// Null skips the length check and is stored. A 21-character value throws before either
			// the flag or the field changes, while exactly 20 is accepted. String inequality
			// compares contents, so assigning an equal string does not flag a change.
			set { if ((value != null) && (value.Length > 20)) { throw new ArgumentOutOfRangeException("Invalid value for MaDangBo", value, value.ToString()); } _isChanged |= (_madangbo != value); _madangbo = value; }
		}
		public string KyHieuDangBo
		{
			get { return _kyhieudangbo; }
			// Same pattern as MaDangBo with a 64-character limit.
			set { if ((value != null) && (value.Length > 64)) { throw new ArgumentOutOfRangeException("Invalid value for KyHieuDangBo", value, value.ToString()); } _isChanged |= (_kyhieudangbo != value); _kyhieudangbo = value; }
		}
		public string TenDangBo
		{
			get { return _tendangbo; }
			// Same pattern with a 128-character limit.
			set { if ((value != null) && (value.Length > 128)) { throw new ArgumentOutOfRangeException("Invalid value for TenDangBo", value, value.ToString()); } _isChanged |= (_tendangbo != value); _tendangbo = value; }
		}
		public int KieuBaoCao
		{
			get { return _kieubaocao; }
			set { _isChanged |= (_kieubaocao != value); _kieubaocao = value; }
		}
		public int Thang
		{
			get { return _thang; }
			set { _isChanged |= (_thang != value); _thang = value; }
		}
		public int Quy
		{
			get { return _quy; }
			set { _isChanged |= (_quy != value); _quy = value; }
		}
		public int Nam
		{
			get { return _nam; }
			set { _isChanged |= (_nam != value); _nam = value; }
		}
		public int TongSoDangVien
		{
			get { return _tongsodangvien; }
			set { _isChanged |= (_tongsodangvien != value); _tongsodangvien = value; }
		}
		public string SoCapUyVien
		{
			get { return _socapuyvien; }
			set { if ((value != null) && (value.Length > 128)) { throw new ArgumentOutOfRangeException("Invalid value for SoCapUyVien", value, value.ToString()); } _isChanged |= (_socapuyvien != value); _socapuyvien = value; }
		}
		public int SoChiBoTrucThuoc
		{
			get { return _sochibotructhuoc; }
			set { _isChanged |= (_sochibotructhuoc != value); _sochibotructhuoc = value; }
		}
		public int SoChiBoCoSo
		{
			get { return _sochibocoso; }
			set { _isChanged |= (_sochibocoso != value); _sochibocoso = value; }
		}
		public int TongSoCbnv
		{
			get { return _tongsocbnv; }
			set { _isChanged |= (_tongsocbnv != value); _tongsocbnv = value; }
		}
		public decimal TongQuyTienLuong
		{
			get { return _tongquytienluong; }
			// Decimal comparison is by numeric value, so replacing 1.0 with 1.00 leaves IsChanged
			// untouched even though the stored scale changes.
			set { _isChanged |= (_tongquytienluong != value); _tongquytienluong = value; }
		}
		public decimal DTThuNoiBo
		{
			get { return _dtthunoibo; }
			set { _isChanged |= (_dtthunoibo != value); _dtthunoibo = value; }
		}
		public decimal DTDangPhiDuocTrichLai
		{
			get { return _dtdangphiduoctrichlai; }
			set { _isChanged |= (_dtdangphiduoctrichlai != value); _dtdangphiduoctrichlai = value; }
		}
		public decimal DTThuKhac
		{
			get { return _dtthukhac; }
			set { _isChanged |= (_dtthukhac != value); _dtthukhac = value; }
		}
		public decimal DTTongChi
		{
			get { return _dttongchi; }
			// This total is independent of the individual DT expense properties, so editing them
			// does not update it.
			set { _isChanged |= (_dttongchi != value); _dttongchi = value; }
		}
		public decimal DTChiToChucDaiHoi
		{
			get { return _dtchitochucdaihoi; }
			set { _isChanged |= (_dtchitochucdaihoi != value); _dtchitochucdaihoi = value; }
		}
		public decimal DTChiMuaBaoTapChi
		{
			get { return _dtchimuabaotapchi; }
			set { _isChanged |= (_dtchimuabaotapchi != value); _dtchimuabaotapchi = value; }
		}
		public decimal DTChiKhenThuong
		{
			get { return _dtchikhenthuong; }
			set { _isChanged |= (_dtchikhenthuong != value); _dtchikhenthuong = value; }
		}
		public decimal DTChiHoTro
		{
			get { return _dtchihotro; }
			set { _isChanged |= (_dtchihotro != value); _dtchihotro = value; }
		}
		public decimal DTChiPhuCapCapUy
		{
			get { return _dtchiphucapcapuy; }
			set { _isChanged |= (_dtchiphucapcapuy != value); _dtchiphucapcapuy = value; }
		}
		public decimal DTChiKhac
		{
			get { return _dtchikhac; }
			set { _isChanged |= (_dtchikhac != value); _dtchikhac = value; }
		}
		public decimal DTKinhPhiDuocCapCL
		{
			get { return _dtkinhphiduoccapcl; }
			set { _isChanged |= (_dtkinhphiduoccapcl != value); _dtkinhphiduoccapcl = value; }
		}
		public decimal DDThuNoiBo
		{
			get { return _ddthunoibo; }
			set { _isChanged |= (_ddthunoibo != value); _ddthunoibo = value; }
		}
		public decimal DDDangPhiDuocTrichLai
		{
			get { return _dddangphiduoctrichlai; }
			set { _isChanged |= (_dddangphiduoctrichlai != value); _dddangphiduoctrichlai = value; }
		}
		public decimal DDThuKhac
		{
			get { return _ddthukhac; }
			set { _isChanged |= (_ddthukhac != value); _ddthukhac = value; }
		}
		public decimal DDTongChi
		{
			get { return _ddtongchi; }
			set { _isChanged |= (_ddtongchi != value); _ddtongchi = value; }
		}
		public decimal DDChiMuaBaoTapChi
		{
			get { return _ddchimuabaotapchi; }
			set { _isChanged |= (_ddchimuabaotapchi != value); _ddchimuabaotapchi = value; }
		}
		public decimal DDChiToChucDaiHoi
		{
			get { return _ddchitochucdaihoi; }
			set { _isChanged |= (_ddchitochucdaihoi != value); _ddchitochucdaihoi = value; }
		}
		public decimal DDChiKhenThuong
		{
			get { return _ddchikhenthuong; }
			set { _isChanged |= (_ddchikhenthuong != value); _ddchikhenthuong = value; }
		}
		public decimal DDChiHoTro
		{
			get { return _ddchihotro; }
			set { _isChanged |= (_ddchihotro != value); _ddchihotro = value; }
		}
		public decimal DDChiPhuCapCapUy
		{
			get { return _ddchiphucapcapuy; }
			set { _isChanged |= (_ddchiphucapcapuy != value); _ddchiphucapcapuy = value; }
		}
		public decimal DDChiKhac
		{
			get { return _ddchikhac; }
			set { _isChanged |= (_ddchikhac != value); _ddchikhac = value; }
		}
		public decimal DDKinhPhiDuocCapCL
		{
			get { return _ddkinhphiduoccapcl; }
			set { _isChanged |= (_ddkinhphiduoccapcl != value); _ddkinhphiduoccapcl = value; }
		}

		/// <summary>
		/// Read-only from outside; it can only become true, through a setter or MarkAsDeleted.
		/// </summary>
		public bool IsChanged
        {
			get { return _isChanged; }
		}

		public bool IsDeleted
        {
			get { return _isDeleted; }
		}

		/// <summary>
		/// Also raises IsChanged, so a deletion counts as a pending change even when no property
		/// was edited. The field values are kept as they are.
		/// </summary>
		public void MarkAsDeleted()
		{
			_isDeleted = true;
			_isChanged = true;
		}


		public override bool Equals(object obj)
		{
			// No == operator is defined for this type, so this is a reference comparison.
			if (this == obj) return true;

			// Requires the exact runtime type, and null never matches.
			if ((obj == null) || (obj.GetType() != this.GetType())) return false;

			var dutoanthuchi = (DuToanThuChi)obj;
			// Equality rests solely on the id. Two new records that both still hold id 0 compare
			// equal, whatever their other fields.
			return ((dutoanthuchi != null) &&
			(_dutoanthuchiid == dutoanthuchi.DuToanThuChiid));
		}

		public override int GetHashCode()
		{
			// Example: id 2 gives 3078. Equal records share an id and therefore a hash. In the
			// default unchecked context, large ids wrap around rather than throwing.
			return 1539 * _dutoanthuchiid.GetHashCode();
		}
	}

}
