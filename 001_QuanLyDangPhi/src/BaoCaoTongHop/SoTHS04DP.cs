
namespace QuanLyDangPhi.BaoCaoTongHop
{
    /// <summary>
    /// One row of the S04 summary: one subordinate unit's amounts owed and paid for the period and
    /// from the start of the year, and its balance before the period.
    /// </summary>
    public class SoTHS04DP
    {
        private string _TenDonVi = "";
        public string TenDonVi
        {
            get { return _TenDonVi; }
            set { _TenDonVi = value; }
        }

        private decimal _SoDuKyTruoc = 0;
        public decimal SoDuKyTruoc
        {
            get { return _SoDuKyTruoc; }
            set { _SoDuKyTruoc = value; }
        }

        private decimal _SoTienPhaiNop_KyBaoCao = 0;
        public decimal SoTienPhaiNop_KyBaoCao
        {
            get { return _SoTienPhaiNop_KyBaoCao; }
            set { _SoTienPhaiNop_KyBaoCao = value; }
        }

        private decimal _SoTienDaNop_KyBaoCao = 0;
        public decimal SoTienDaNop_KyBaoCao
        {
            get { return _SoTienDaNop_KyBaoCao; }
            set { _SoTienDaNop_KyBaoCao = value; }
        }

        private decimal _SoTienPhaiNop_LuyKe = 0;
        public decimal SoTienPhaiNop_LuyKe
        {
            get { return _SoTienPhaiNop_LuyKe; }
            set { _SoTienPhaiNop_LuyKe = value; }
        }

        private decimal _SoTienDaNop_LuyKe = 0;
        public decimal SoTienDaNop_LuyKe
        {
            get { return _SoTienDaNop_LuyKe; }
            set { _SoTienDaNop_LuyKe = value; }
        }

        /// <summary>
        /// Still owed at the end of the period: the balance before it plus what fell due in it minus
        /// what was paid in it, as S03 computes its rows.
        /// </summary>
        public decimal SoTienConPhaiNop
        {
            get { return SoDuKyTruoc + SoTienPhaiNop_KyBaoCao - SoTienDaNop_KyBaoCao; }
        }
    }
}
