/*
 * A Windows Forms report window that holds the report settings, a set of service objects and typed
 * lists for report rows. The report settings are a file name, month range, year, quarter, previous
 * year, report type, value and unit identifiers. Callers set these through the public properties
 * before using the form. The services come from Program.ServiceFactory, and a caller can swap any
 * of them through its property. AddDataParameter reads every ThongTinBaoCao record from the
 * report-info service and turns the ones matching the current FileName into ReportParameter
 * entries.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using AlleFen.Framework.Service;
using Lorrelor.QuanLyDangPhi.Service;
using Lorrelor.QuanLyDangPhi.Service.Interface;
using Lorrelor.QuanLyDangPhi.Data;

namespace QuanLyDangPhi.BaoCaoTongHop
{
    public partial class FrmReport : Form
    {
        private ToolStrip toolStrip1;
        private ToolStripButton btnXem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton btnThoat;
        private SplitContainer splitContainer1;
        private TreeView tvChiTieu;
        private UCTieuDeBaoCao ucTieuDeBaoCao1;
        private UCTieuDeLoc ucTieuDeLoc1;
        private UCNguoiKy ucNguoiKy;
        private UCThongTinBoSung ucThongTinBoSung;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Compared with ThongTinBaoCao.MaBaoCao in AddDataParameter, so it must be set before that
        /// method runs or no matching parameters are added.
        /// </summary>
        private string _FileName = "";
        /// <summary>
        /// These numeric fields keep their initial values until a caller assigns the property, and
        /// nothing in this file checks or validates them.
        /// </summary>
        private int _GiaTriBaoCao = -1;
        private int _TuThang = -1;
        private int _DenThang = -1;
        /// <summary>
        /// Unlike the other numeric fields, the year starts at a fixed value rather than -1.
        /// </summary>
        private int _Nam = 2011;
        private int _DangBoId = -1;
        private string _MaDangBo = "";
        private int _KieuBaoCao = 0;
        private int _Quy = -1;
        private int _NamTruoc = -1;

        public string FileName
        {
            get { return _FileName; }
            set { _FileName = value; }
        }
        public int GiaTriBaoCao
        {
            set { _GiaTriBaoCao = value; }
            get { return _GiaTriBaoCao; }
        }
        public int TuThang
        {
            set { _TuThang = value; }
            get { return _TuThang; }
        }
        public int DenThang
        {
            set { _DenThang = value; }
            get { return _DenThang; }
        }
        public int Nam
        {
            set { _Nam = value; }
            get { return _Nam; }
        }
        public int DangBoId
        {
            set { _DangBoId = value; }
            get { return _DangBoId; }
        }
        public string MaDangBo
        {
            set { _MaDangBo = value; }
            get { return _MaDangBo; }
        }
        public int KieuBaoCao
        {
            get { return _KieuBaoCao; }
            set { _KieuBaoCao = value; }
        }
        public int Quy
        {
            get { return _Quy; }
            set { _Quy = value; }
        }
        public int NamTruoc
        {
            get { return _NamTruoc; }
            set { _NamTruoc = value; }
        }

        /// <summary>
        /// Each list starts empty and is created once per form instance.
        /// </summary>
        List<SoTHS04DP> listBaoCao_S04 = new List<SoTHS04DP>();
        List<BCS01DP> listBaoCao_S01 = new List<BCS01DP>();
        List<BCTNB01> listBaoCao_B01 = new List<BCTNB01>();
        List<BCB01TCD> listBaoCao_B01TCD = new List<BCB01TCD>();
        List<BCS03DP> DSDataSource = new List<BCS03DP>();

        /// <summary>
        /// Field initializers run before the constructor body, so Program.ServiceFactory must be
        /// usable before any FrmReport is constructed.
        /// </summary>
        private IThuDangPhiService _ThuDangPhiService = Program.ServiceFactory.GetThuDangPhiService();
        private IDangBoService _DangBoService = Program.ServiceFactory.GetDangBoService();
        private ITongHopThuNopService _TongHopThuNopService = Program.ServiceFactory.GetTongHopThuNopService();
        private IThongTinBaoCaoService _ThongTinBaoCaoService = Program.ServiceFactory.GetThongTinBaoCaoService();
        private ISoDuService _SoDuService = Program.ServiceFactory.GetSoDuService();
        private IChiDangPhiNewService _ChiDangPhiNewService = Program.ServiceFactory.GetChiDangPhiNewService();
        private IDuToanThuChiService _DuToanThuChiService = Program.ServiceFactory.GetDuToanThuChiService();

        /// <summary>
        /// Replacing a service through a setter affects later calls only, because methods read the
        /// backing field at call time.
        /// </summary>
        public IThuDangPhiService ThuDangPhiService
        {
            set { _ThuDangPhiService = value; }
            get { return _ThuDangPhiService; }
        }
        public IDangBoService DangBoService
        {
            set { _DangBoService = value; }
            get { return _DangBoService; }
        }
        public ITongHopThuNopService TongHopThuNopService
        {
            set { _TongHopThuNopService = value; }
            get { return _TongHopThuNopService; }
        }
        public IThongTinBaoCaoService ThongTinBaoCaoService
        {
            set { _ThongTinBaoCaoService = value; }
            get { return _ThongTinBaoCaoService; }
        }
        public ISoDuService SoDuService
        {
            set { _SoDuService = value; }
            get { return _SoDuService; }
        }
        public IChiDangPhiNewService ChiDangPhiNewService
        {
            set { _ChiDangPhiNewService = value; }
            get { return _ChiDangPhiNewService; }
        }
        public IDuToanThuChiService DuToanThuChiService
        {
            set { _DuToanThuChiService = value; }
            get { return _DuToanThuChiService; }
        }

        List<BCS02DP> lstBaocao_S02 = new List<BCS02DP>();
        private List<ThongTinBaoCao> lstThongTin = new List<ThongTinBaoCao>();

        /// <summary>
        /// InitializeComponent is defined in the designer part of this partial class and creates
        /// the controls declared above.
        /// </summary>
        public FrmReport()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Appends to the caller's list rather than replacing it, so parameters already in the list
        /// stay and new ones follow them. For example, if GetAll returns three records and two have
        /// MaBaoCao equal to FileName but only one of those has Loai 1, exactly one parameter is
        /// added.
        /// </summary>
        private void AddDataParameter(ref List<ReportParameter> _tempparameter)
        {
            lstThongTin = new List<ThongTinBaoCao>();
            foreach (ThongTinBaoCao _tttb in _ThongTinBaoCaoService.GetAll())
            {
                // String == is an ordinal, case-sensitive comparison, so a MaBaoCao differing from
                // FileName only in letter case does not match.
                if (_tttb.MaBaoCao == _FileName && _tttb.Loai == 1)
                    _tempparameter.Add(new ReportParameter(_tttb.MaGiaTri, _tttb.GiaTri));
            }
        }
    }
}
