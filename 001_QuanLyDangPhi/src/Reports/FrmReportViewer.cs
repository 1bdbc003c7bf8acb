/*
 * Shows one report in an embedded viewer. The caller sets _ReportType, fills the one list field
 * that report reads, and fills prReportParameter, all before the form loads. The Load handler maps
 * the type to an embedded layout and its row list, binds that list under a name built from its
 * element type, and then sets the parameters and renders.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using QuanLyDangPhi.BaoCaoTongHop;

namespace QuanLyDangPhi.Reports
{
    /// <summary>
    /// Shows one report: _ReportType chooses the layout and the row list handed to it; the
    /// parameters in prReportParameter are set on the report as they are.
    /// </summary>
    public partial class FrmReportViewer : Form
    {
        /// <summary>
        /// The values are not contiguous; _ReportType holds them as plain ints and is cast back to
        /// this enum at load.
        /// </summary>
        public enum ReportType
        {
            SoTongHop_S02 = 1,
            SoTheoDoi_S03 = 5,
            SoTongHop_S04 = 6,
            ToBia = 10,
            ToBia_S02 = 11,
            SoThuChi_S01 = 14,
            TongHop_B01 = 15,
            ThuChi_BC01TCD = 16,
            ThuChi_BC02TCD = 17,
            TongHop_CapTrenCS = 18
        }

        /// <summary>
        /// 0 and any value outside the enum match no case, so no layout name and no rows are
        /// chosen.
        /// </summary>
        public int _ReportType = 0;
        public List<SoTHS04DP> _lstSoTHS04 = new List<SoTHS04DP>();
        public List<BCS02DP> _lstBCS02DP = new List<BCS02DP>();
        public List<BCS03DP> _lstBaoCaoS03 = new List<BCS03DP>();
        public List<BCTNB01> _lstBCTNB01 = new List<BCTNB01>();
        public List<BCS01DP> _lstBCS01DP = new List<BCS01DP>();
        public List<BCB01TCD> _lstBCB01TCD = new List<BCB01TCD>();
        public List<BCTH_CapTrenCS> _lstBCTH_CapTrenCS = new List<BCTH_CapTrenCS>();
        /// <summary>
        /// Passed to the report unchanged, so every name here must be a parameter the chosen layout
        /// declares.
        /// </summary>
        public List<ReportParameter> prReportParameter = new List<ReportParameter>();

        public FrmReportViewer()
        {
            InitializeComponent();
        }

        private void FrmReportViewer_Load(object sender, EventArgs e)
        {
            string tenBaoCao = "";
            object duLieu = null;
            switch ((ReportType)_ReportType)
            {
                case ReportType.SoTongHop_S02:
                    tenBaoCao = "SoTongHopThuDangPhiS02.rdlc";
                    duLieu = _lstBCS02DP;
                    break;
                case ReportType.SoTheoDoi_S03:
                    tenBaoCao = "rptSoTheoDoiChiTietThuDangPhiCapDuoi.rdlc";
                    duLieu = _lstBaoCaoS03;
                    break;
                case ReportType.SoTongHop_S04:
                    tenBaoCao = "rptSoTongHopThuTienDangPhiS04.rdlc";
                    duLieu = _lstSoTHS04;
                    break;
                // The cover layouts take no rows: duLieu stays null and no data source is added.
                case ReportType.ToBia:
                    tenBaoCao = "rptToBia.rdlc";
                    break;
                case ReportType.ToBia_S02:
                    tenBaoCao = "rptToBiaS02.rdlc";
                    break;
                case ReportType.SoThuChi_S01:
                    tenBaoCao = "rptSoThuChiTaiChinhS01.rdlc";
                    duLieu = _lstBCS01DP;
                    break;
                case ReportType.TongHop_B01:
                    tenBaoCao = "rptBaoCaoThuNopDangPhiB01.rdlc";
                    duLieu = _lstBCTNB01;
                    break;
                case ReportType.ThuChi_BC01TCD:
                    tenBaoCao = "rptBaoCaoThuChiTaiChinhBC01TCD.rdlc";
                    duLieu = _lstBCB01TCD;
                    break;
                // BC02TCD reads the same list as BC01TCD, so only _lstBCB01TCD needs filling for
                // either one.
                case ReportType.ThuChi_BC02TCD:
                    tenBaoCao = "rptBaoCaoThuChiTaiChinhBC02TCD.rdlc";
                    duLieu = _lstBCB01TCD;
                    break;
                case ReportType.TongHop_CapTrenCS:
                    tenBaoCao = "rptBaoCaoTongHopCapTrenCS.rdlc";
                    duLieu = _lstBCTH_CapTrenCS;
                    break;
            }

            this.reportViewer1.LocalReport.ReportEmbeddedResource = "QuanLyDangPhi.Reports." + tenBaoCao;
            this.reportViewer1.LocalReport.DataSources.Clear();
            if (duLieu != null)
                this.reportViewer1.LocalReport.DataSources.Add(new ReportDataSource(duLieu.GetType().GetGenericArguments()[0].FullName.Replace('.', '_'), duLieu));
            // Parameters are set before RefreshReport, so the first render already uses them.
            this.reportViewer1.LocalReport.SetParameters(prReportParameter);
            this.reportViewer1.RefreshReport();
        }
    }
}
