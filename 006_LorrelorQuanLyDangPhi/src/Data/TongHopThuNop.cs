/*
 * Carries one TongHopThuNop row: identifying data for a DangBo, the reporting period, counts,
 * money amounts and a NgayNop date, all held as plain fields. The class does no arithmetic of its
 * own; every count and amount is set from outside. Each setter only stores the value and raises
 * the shared _isChanged flag when the value differs from the current one. The three string setters
 * reject text over 20, 64 and 128 characters before touching any state. MarkAsDeleted sets both
 * flags, and Equals and GetHashCode compare by TongHopThuNopid only.
 */
using System;

#pragma warning disable 1591

namespace Lorrelor.QuanLyDangPhi.Data
{
    /// <summary>
    /// Thong tin thu nop tong hop
    /// </summary>

    #region TongHopThuNop
	[Serializable]
	public sealed class TongHopThuNop
	{
		#region Member Variables

		/// <summary>
		/// Set by any setter whose value differs from the stored one, and by MarkAsDeleted; no
		/// member of this class sets it back to false, so it records whether anything changed since
		/// construction.
		/// </summary>
		bool _isChanged;
		bool _isDeleted;
		int _tonghopthunopid;
		int _dangboid;
		string _madangbo;
		string _kyhieudangbo;
		string _tendangbo;
		/// <summary>
		/// KieuBaoCao, Thang, Quy and Nam are independent ints; the class does not check that they
		/// agree with one another or fall in any range, so Thang 13 or Quy 0 is accepted.
		/// </summary>
		int _kieubaocao;
		int _thang;
		int _quy;
		int _nam;
		/// <summary>
		/// The unprefixed counts and amounts form one set of eight, and the Xp, Dn and K fields
		/// below repeat the same eight members each. Nothing here links the sets, so keeping totals
		/// consistent across them is left to the code that fills them.
		/// </summary>
		int _tongsodangvien;
		int _tongsodanop;
		int _tongsodvmiengiam;
		decimal _sotienphaithu;
		decimal _sotiendathu;
		decimal _sotientrichgiu;
		decimal _sotiendanop;
		decimal _sotienphainop;
		int _cap;
		int _loaidangbo;
		/// <summary>
		/// TyLeTrichGiu is an int and is never applied to SoTienTrichGiu or any other amount inside
		/// this class.
		/// </summary>
		int _tyletrichgiu;
		int _xptongsodangvien;
		int _xptongsodanop;
		int _xptongsodvmiengiam;
		decimal _xpsotienphaithu;
		decimal _xpsotiendathu;
		decimal _xpsotientrichgiu;
		decimal _xpsotiendanop;
		decimal _xpsotienphainop;
		int _dntongsodangvien;
		int _dntongsodanop;
		int _dntongsodvmiengiam;
		decimal _dnsotienphaithu;
		decimal _dnsotiendathu;
		decimal _dnsotientrichgiu;
		decimal _dnsotiendanop;
		decimal _dnsotienphainop;
		int _ktongsodangvien;
		int _ktongsodanop;
		int _ktongsodvmiengiam;
		decimal _ksotienphaithu;
		decimal _ksotiendathu;
		decimal _ksotientrichgiu;
		decimal _ksotiendanop;
		decimal _ksotienphainop;
		/// <summary>
		/// The TrichGiuChiBo, KinhPhiDuocCap and ThuKhac fields each come once per Xp, Dn and K
		/// prefix, with no unprefixed counterpart.
		/// </summary>
		decimal _xptrichgiuchibobophan;
		decimal _xptrichgiuchibodangbocoso;
		decimal _dntrichgiuchibobophan;
		decimal _dntrichgiuchibodangbocoso;
		decimal _ktrichgiuchibobophan;
		decimal _ktrichgiuchibodangbocoso;
		decimal _xpkinhphiduoccap;
		decimal _xpthukhac;
		decimal _dnkinhphiduoccap;
		decimal _dnthukhac;
		decimal _kkinhphiduoccap;
		decimal _kthukhac;
		
		DateTime _ngaynop;

		#endregion Member Variables

		#region Constructors

		/// <summary>
		/// Simple Constructor
		/// </summary>
		public TongHopThuNop()
		{
			// A new record's NgayNop is DateTime.MaxValue rather than default(DateTime), so code
			// testing for an unset date must compare with MaxValue.
			_ngaynop = DateTime.MaxValue;
			// All other fields are written directly, not through setters, so a new instance has
			// IsChanged false even though every field has been assigned.
			_tonghopthunopid = 0;
			_dangboid = 0;
			_madangbo = string.Empty;
			_kyhieudangbo = string.Empty;
			_tendangbo = string.Empty;
			_kieubaocao = 0;
			_thang = 0;
			_quy = 0;
			_nam = 0;
			_tongsodangvien = 0;
			_tongsodanop = 0;
			_tongsodvmiengiam = 0;
			_sotienphaithu = 0;
			_sotiendathu = 0;
			_sotientrichgiu = 0;
			_sotiendanop = 0;
			_sotienphainop = 0;
			_cap = 0;
			_loaidangbo = 0;
			_tyletrichgiu = 0;
			_xptongsodangvien = 0;
			_xptongsodanop = 0;
			_xptongsodvmiengiam = 0;
			_xpsotienphaithu = 0;
			_xpsotiendathu = 0;
			_xpsotientrichgiu = 0;
			_xpsotiendanop = 0;
			_xpsotienphainop = 0;
			_dntongsodangvien = 0;
			_dntongsodanop = 0;
			_dntongsodvmiengiam = 0;
			_dnsotienphaithu = 0;
			_dnsotiendathu = 0;
			_dnsotientrichgiu = 0;
			_dnsotiendanop = 0;
			_dnsotienphainop = 0;
			_ktongsodangvien = 0;
			_ktongsodanop = 0;
			_ktongsodvmiengiam = 0;
			_ksotienphaithu = 0;
			_ksotiendathu = 0;
			_ksotientrichgiu = 0;
			_ksotiendanop = 0;
			_ksotienphainop = 0;			
			_xptrichgiuchibobophan = 0;
			_xptrichgiuchibodangbocoso = 0;
			_dntrichgiuchibobophan = 0;
			_dntrichgiuchibodangbocoso = 0;
			_ktrichgiuchibobophan = 0;
			_ktrichgiuchibodangbocoso = 0;
			_xpkinhphiduoccap = 0;
			_xpthukhac = 0;
			_dnkinhphiduoccap = 0;
			_dnthukhac = 0;
			_kkinhphiduoccap = 0;
			_kthukhac = 0;
		}
		#endregion Constructors

		#region Public Properties

		
		/// <summary>
		/// Key used by Equals and GetHashCode; the constructor leaves it at 0 until it is assigned.
		/// </summary>
		public  int TongHopThuNopid
		{ 
			get { return _tonghopthunopid; } 
			// Assigning the value already held leaves _isChanged untouched; the same rule holds
			// for every setter below.
			set { _isChanged |= ( _tonghopthunopid != value ); _tonghopthunopid = value; }
		}
		
		public  int DangBoid
		{ 
			get { return _dangboid; } 
			set { _isChanged |= ( _dangboid != value ); _dangboid = value; }
		}
		
		public  string MaDangBo
		{ 
			get { return _madangbo; } 
			set 
			{
				// MaDangBo is capped at 20 characters here; a 21-character value throws
				// ArgumentOutOfRangeException before the field or the flag changes, while null
				// skips the check and is stored.
				if( value != null )
					if( value.Length > 20)
						 throw new ArgumentOutOfRangeException("Invalid value for MaDangBo", value, value.ToString());
				
				// String != compares contents, so re-assigning an equal string keeps the flag
				// unchanged, while going from an empty string to null counts as a change.
				_isChanged |= ( _madangbo != value ); _madangbo = value; 
			}
		}
		
		public  string KyHieuDangBo
		{ 
			get { return _kyhieudangbo; } 
			set 
			{
				// The limit here is 64 characters, with the same null and failure behaviour as
				// MaDangBo.
				if( value != null )
					if( value.Length > 64)
						 throw new ArgumentOutOfRangeException("Invalid value for KyHieuDangBo", value, value.ToString());
				
				_isChanged |= ( _kyhieudangbo != value ); _kyhieudangbo = value; 
			}
		}
		
		public  string TenDangBo
		{ 
			get { return _tendangbo; } 
			set 
			{
				// The limit is 128 characters; a 129-character name throws and leaves the old name
				// in place.
				if( value != null )
					if( value.Length > 128)
						 throw new ArgumentOutOfRangeException("Invalid value for TenDangBo", value, value.ToString());
				
				_isChanged |= ( _tendangbo != value ); _tendangbo = value; 
			}
		}
		
		public  int KieuBaoCao
		{ 
			get { return _kieubaocao; } 
			set { _isChanged |= ( _kieubaocao != value ); _kieubaocao = value; }
		}
		
		public  int Thang
		{ 
			get { return _thang; } 
			set { _isChanged |= ( _thang != value ); _thang = value; }
		}
		
		public  int Quy
		{ 
			get { return _quy; } 
			set { _isChanged |= ( _quy != value ); _quy = value; }
		}
		
		public  int Nam
		{ 
			get { return _nam; } 
			set { _isChanged |= ( _nam != value ); _nam = value; }
		}
		
		public  int TongSoDangVien
		{ 
			get { return _tongsodangvien; } 
			// Counts are plain ints with no lower bound; negative values are stored and flagged as
			// changes like any other value.
			set { _isChanged |= ( _tongsodangvien != value ); _tongsodangvien = value; }
		}
		
		public  int TongSoDaNop
		{ 
			get { return _tongsodanop; } 
			set { _isChanged |= ( _tongsodanop != value ); _tongsodanop = value; }
		}
		
		public  int TongSodvMienGiam
		{ 
			get { return _tongsodvmiengiam; } 
			set { _isChanged |= ( _tongsodvmiengiam != value ); _tongsodvmiengiam = value; }
		}
		
		public  decimal SoTienPhaiThu
		{ 
			get { return _sotienphaithu; } 
			// Amounts are decimal, so sums that callers build from them keep exact base-10 values
			// such as 0.1, without binary rounding.
			set { _isChanged |= ( _sotienphaithu != value ); _sotienphaithu = value; }
		}
		
		public  decimal SoTienDaThu
		{ 
			get { return _sotiendathu; } 
			set { _isChanged |= ( _sotiendathu != value ); _sotiendathu = value; }
		}
		
		public  decimal SoTienTrichGiu
		{ 
			get { return _sotientrichgiu; } 
			set { _isChanged |= ( _sotientrichgiu != value ); _sotientrichgiu = value; }
		}

		public  decimal SoTienDaNop
		{ 
			get { return _sotiendanop; } 
			set { _isChanged |= ( _sotiendanop != value ); _sotiendanop = value; }
		}
		
		public  decimal SoTienPhaiNop
		{ 
			get { return _sotienphainop; } 
			set { _isChanged |= ( _sotienphainop != value ); _sotienphainop = value; }
		}
		
		/// <summary>
		/// Cap and LoaiDangBo are plain ints with no range checks; any value is stored.
		/// </summary>
		public  int Cap
		{ 
			get { return _cap; } 
			set { _isChanged |= ( _cap != value ); _cap = value; }
		}
		
		public  int LoaiDangBo
		{ 
			get { return _loaidangbo; } 
			set { _isChanged |= ( _loaidangbo != value ); _loaidangbo = value; }
		}
		
		public  int TyLeTrichGiu
		{ 
			get { return _tyletrichgiu; } 
			set { _isChanged |= ( _tyletrichgiu != value ); _tyletrichgiu = value; }
		}
		
		public  int XpTongSoDangVien
		{ 
			get { return _xptongsodangvien; } 
			set { _isChanged |= ( _xptongsodangvien != value ); _xptongsodangvien = value; }
		}
		
		public  int XpTongSoDaNop
		{ 
			get { return _xptongsodanop; } 
			set { _isChanged |= ( _xptongsodanop != value ); _xptongsodanop = value; }
		}
		
		public  int XpTongSodvMienGiam
		{ 
			get { return _xptongsodvmiengiam; } 
			set { _isChanged |= ( _xptongsodvmiengiam != value ); _xptongsodvmiengiam = value; }
		}
		
		public  decimal XpSoTienPhaiThu
		{ 
			get { return _xpsotienphaithu; } 
			set { _isChanged |= ( _xpsotienphaithu != value ); _xpsotienphaithu = value; }
		}
		
		public  decimal XpSoTienDaThu
		{ 
			get { return _xpsotiendathu; } 
			set { _isChanged |= ( _xpsotiendathu != value ); _xpsotiendathu = value; }
		}
		
		public  decimal XpSoTienTrichGiu
		{ 
			get { return _xpsotientrichgiu; } 
			set { _isChanged |= ( _xpsotientrichgiu != value ); _xpsotientrichgiu = value; }
		}
		
		public  decimal XpSoTienDaNop
		{ 
			get { return _xpsotiendanop; } 
			set { _isChanged |= ( _xpsotiendanop != value ); _xpsotiendanop = value; }
		}

		public  decimal XpSoTienPhaiNop
		{ 
			get { return _xpsotienphainop; } 
			set { _isChanged |= ( _xpsotienphainop != value ); _xpsotienphainop = value; }
		}
		
		public  int DnTongSoDangVien
		{ 
			get { return _dntongsodangvien; } 
			set { _isChanged |= ( _dntongsodangvien != value ); _dntongsodangvien = value; }
		}
		
		public  int DnTongSoDaNop
		{ 
			get { return _dntongsodanop; } 
			set { _isChanged |= ( _dntongsodanop != value ); _dntongsodanop = value; }
		}
		
		public  int DnTongSodvMienGiam
		{ 
			get { return _dntongsodvmiengiam; } 
			set { _isChanged |= ( _dntongsodvmiengiam != value ); _dntongsodvmiengiam = value; }
		}
		
		public  decimal DnSoTienPhaiThu
		{ 
			get { return _dnsotienphaithu; } 
			set { _isChanged |= ( _dnsotienphaithu != value ); _dnsotienphaithu = value; }
		}
		
		public  decimal DnSoTienDaThu
		{ 
			get { return _dnsotiendathu; } 
			set { _isChanged |= ( _dnsotiendathu != value ); _dnsotiendathu = value; }
		}
		
		public  decimal DnSoTienTrichGiu
		{ 
			get { return _dnsotientrichgiu; } 
			set { _isChanged |= ( _dnsotientrichgiu != value ); _dnsotientrichgiu = value; }
		}
		
		public  decimal DnSoTienDaNop
		{ 
			get { return _dnsotiendanop; } 
			set { _isChanged |= ( _dnsotiendanop != value ); _dnsotiendanop = value; }
		}

		public  decimal DnSoTienPhaiNop
		{ 
			get { return _dnsotienphainop; } 
			set { _isChanged |= ( _dnsotienphainop != value ); _dnsotienphainop = value; }
		}
		
		public  int KtongSoDangVien
		{ 
			get { return _ktongsodangvien; } 
			set { _isChanged |= ( _ktongsodangvien != value ); _ktongsodangvien = value; }
		}
		
		public  int KtongSoDaNop
		{ 
			get { return _ktongsodanop; } 
			set { _isChanged |= ( _ktongsodanop != value ); _ktongsodanop = value; }
		}
		
		public  int KtongSodvMienGiam
		{ 
			get { return _ktongsodvmiengiam; } 
			set { _isChanged |= ( _ktongsodvmiengiam != value ); _ktongsodvmiengiam = value; }
		}
		
		public  decimal KsoTienPhaiThu
		{ 
			get { return _ksotienphaithu; } 
			set { _isChanged |= ( _ksotienphaithu != value ); _ksotienphaithu = value; }
		}
		
		public  decimal KsoTienDaThu
		{ 
			get { return _ksotiendathu; } 
			set { _isChanged |= ( _ksotiendathu != value ); _ksotiendathu = value; }
		}
		
		public  decimal KsoTienTrichGiu
		{ 
			get { return _ksotientrichgiu; } 
			set { _isChanged |= ( _ksotientrichgiu != value ); _ksotientrichgiu = value; }
		}
		
		public  decimal KsoTienDaNop
		{ 
			get { return _ksotiendanop; } 
			set { _isChanged |= ( _ksotiendanop != value ); _ksotiendanop = value; }
		}

		public  decimal KsoTienPhaiNop
		{ 
			get { return _ksotienphainop; } 
			set { _isChanged |= ( _ksotienphainop != value ); _ksotienphainop = value; }
		}

		/// <summary>
		/// These property names use capitalised XP, DN and K prefixes, while the matching count
		/// properties use Xp, Dn and Ktong or Kso; callers binding by name must match each spelling
		/// exactly.
		/// </summary>
		public decimal XPTrichGiuChiBoBoPhan
		{
			get { return _xptrichgiuchibobophan; }
			set { _isChanged |= (_xptrichgiuchibobophan != value); _xptrichgiuchibobophan = value; }
		}
		
		public decimal XPTrichGiuChiBoDangBoCoSo
		{
			get { return _xptrichgiuchibodangbocoso; }
			set { _isChanged |= (_xptrichgiuchibodangbocoso != value); _xptrichgiuchibodangbocoso = value; }
		}

		public decimal DNTrichGiuChiBoBoPhan
		{
			get { return _dntrichgiuchibobophan; }
			set { _isChanged |= (_dntrichgiuchibobophan != value); _dntrichgiuchibobophan = value; }
		}
		
		public decimal DNTrichGiuChiBoDangBoCoSo
		{
			get { return _dntrichgiuchibodangbocoso; }
			set { _isChanged |= (_dntrichgiuchibodangbocoso != value); _dntrichgiuchibodangbocoso = value; }
		}

		public decimal KTrichGiuChiBoBoPhan
		{
			get { return _ktrichgiuchibobophan; }
			set { _isChanged |= (_ktrichgiuchibobophan != value); _ktrichgiuchibobophan = value; }
		}
		
		public decimal KTrichGiuChiBoDangBoCoSo
		{
			get { return _ktrichgiuchibodangbocoso; }
			set { _isChanged |= (_ktrichgiuchibodangbocoso != value); _ktrichgiuchibodangbocoso = value; }
		}
		
		public decimal XPKinhPhiDuocCap
		{
			get { return _xpkinhphiduoccap; }
			set { _isChanged |= (_xpkinhphiduoccap != value); _xpkinhphiduoccap = value; }
		}
		
		public decimal XPThuKhac
		{
			get { return _xpthukhac; }
			set { _isChanged |= (_xpthukhac != value); _xpthukhac = value; }
		}
		
		public decimal DNKinhPhiDuocCap
		{
			get { return _dnkinhphiduoccap; }
			set { _isChanged |= (_dnkinhphiduoccap != value); _dnkinhphiduoccap = value; }
		}
		
		public decimal DNThuKhac
		{
			get { return _dnthukhac; }
			set { _isChanged |= (_dnthukhac != value); _dnthukhac = value; }
		}
		
		public decimal KKinhPhiDuocCap
		{
			get { return _kkinhphiduoccap; }
			set { _isChanged |= (_kkinhphiduoccap != value); _kkinhphiduoccap = value; }
		}
		
		public decimal KThuKhac
		{
			get { return _kthukhac; }
			set { _isChanged |= (_kthukhac != value); _kthukhac = value; }
		}
		
		public  DateTime NgayNop
		{ 
			get { return _ngaynop; } 
			// DateTime's != operator checks only the tick count, so two times with the same ticks
			// but a different Kind count as equal and do not mark a change.
			set { _isChanged |= ( _ngaynop != value ); _ngaynop = value; }
		}

		/// <summary>
		/// Is true if one or more of the properties of the
		/// instance have been changed.
		/// </summary>
		/// <returns>Bool</returns>
		public bool IsChanged
		{
			get { return _isChanged; }
		}
		
		/// <summary>
		/// Is true if IsMarkAsDeleted method have been called.
		/// </summary>
		/// <returns>Bool</returns>
		public bool IsDeleted
		{
			get { return _isDeleted; }
		}
		#endregion Public Properties

		#region Public methods

		
		/// <summary>
		/// Mark this instance as deleted.  Also marks this
		/// instance as changed.  You are still responsible for
		/// calling Save on this instance or its containing
		/// collection.
		/// </summary>
		public void MarkAsDeleted()
		{
			// Only the flags change: field values stay readable after marking, and no member of
			// this class can unmark the record.
			_isDeleted = true;
			_isChanged = true;
		}
		#endregion

		#region Equals and GetHashCode

      public override bool Equals(object obj)
      {
        // This class has no == overload, so this comparison is reference identity, a fast path
        // before the id test.
        if (this == obj)
          return true;

        if (null == obj || GetType() != obj.GetType())
          return false;

        TongHopThuNop objToCompare = (TongHopThuNop)obj;
        // Two unsaved rows that both still hold id 0 compare equal even when every other field
        // differs, so they collapse into one entry in a set.
        return (null != objToCompare && _tonghopthunopid == objToCompare.TongHopThuNopid);
      }

      public override int GetHashCode()
      {
        // Both Equals and this method read only _tonghopthunopid, which keeps equal objects on
        // equal hashes; id 10 gives 15390. Changing the id after adding the object to a hashed
        // collection leaves it filed under the old hash.
        return 1539 * _tonghopthunopid.GetHashCode();
      }


		#endregion Equals and GetHashCode

	}	// End of Class TongHopThuNop
	#endregion TongHopThuNop
	
}	// End of Namespace
#pragma warning restore 1591
