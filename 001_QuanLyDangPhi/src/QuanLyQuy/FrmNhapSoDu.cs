/*
 * Edits SoDu balances for the unit in use and for units whose DangBoCapTrenId points to it.
 * LayDanhSach refills cboDangBo first and then keeps only the balances of the units it holds, so
 * the grid and the picker cover the same units. Every save goes through GhiSoDu, which keeps a
 * single row per unit and year.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Lorrelor.QuanLyDangPhi.Data;
using Lorrelor.QuanLyDangPhi.Service.Interface;

namespace QuanLyDangPhi.QuanLyQuy
{
    /// <summary>
    /// "Nhập số dư kỳ trước": the balances SoDu of the unit in use and of its lower units, one
    /// row per unit and year. The reports of year N open with the row of year N − 1: S01 reads
    /// the unit's SoDuName, SDKinhPhiDuocCap and SDThuKhac, S03 and S04 a lower unit's SoDuName.
    /// </summary>
    public class FrmNhapSoDu : FrmCapNhatDanhSach<SoDu>
    {
        private ISoDuService _SoDuService = Program.ServiceFactory.GetSoDuService();
        private IDangBoService _DangBoService = Program.ServiceFactory.GetDangBoService();

        public FrmNhapSoDu()
        {
            Service = _SoDuService;
            CanDonViSuDung = true;
            InitializeComponent();
        }

        /// <summary>
        /// Saves a balance as the only row of its unit and year: the reports read just the first
        /// row they find, so an earlier row of the same unit and year is deleted.
        /// </summary>
        public static void GhiSoDu(ISoDuService service, SoDu soDu)
        {
            IList fields = new ArrayList();
            IList values = new ArrayList();
            IList ops = new ArrayList();
            fields.Add("DangBoId"); values.Add(soDu.DangBoId); ops.Add("=");
            fields.Add("Nam"); values.Add(soDu.Nam); ops.Add("=");
            // Deletes every other row with the same DangBoId and Nam before saving. Saving row 8
            // when rows 5 and 8 exist for one unit and year deletes row 5; a new row whose SoDuId
            // matches none of them deletes all of them.
            foreach (SoDu cu in service.List(-1, -1, fields, values, ops))
                if (cu.SoDuId != soDu.SoDuId)
                    service.Delete(cu);
            service.SaveOrUpdate(soDu);
        }

        protected override List<SoDu> LayDanhSach()
        {
            // The units are the unit in use and its lower units.
            cboDangBo.Items.Clear();
            // The unit in use goes first, so index 0 is what a new entry preselects.
            cboDangBo.Items.Add(Global.G_DangBo);
            IList fields = new ArrayList();
            IList values = new ArrayList();
            IList ops = new ArrayList();
            fields.Add("DangBoCapTrenId"); values.Add(Global.G_DangBo.DangBoId); ops.Add("=");
            foreach (DangBo dangBo in _DangBoService.List(-1, -1, fields, values, ops))
                cboDangBo.Items.Add(dangBo);

            List<SoDu> danhSach = new List<SoDu>();
            // Every balance is loaded and filtered in memory against the units in the picker, so
            // the work grows with rows × units.
            foreach (SoDu soDu in _SoDuService.GetAll())
                foreach (DangBo dangBo in cboDangBo.Items)
                    if (soDu.DangBoId == dangBo.DangBoId)
                        danhSach.Add(soDu);
            // Newest year first, because b is compared to a; within a year, rows are ordered by
            // DangBoId ascending.
            danhSach.Sort(delegate (SoDu a, SoDu b) { return a.Nam != b.Nam ? b.Nam.CompareTo(a.Nam) : a.DangBoId.CompareTo(b.DangBoId); });
            return danhSach;
        }

        protected override object[] DongHienThi(SoDu item)
        {
            return new object[] { item.Nam, item.TenDangBo, HienSo(item.SoDuName), HienSo(item.SDKinhPhiDuocCap), HienSo(item.SDThuKhac), item.LoaiSoDu };
        }

        protected override void HienThi(SoDu item)
        {
            bool moi = item == null;
            if (moi)
                item = new SoDu();
            // A new entry selects the unit in use. An existing row selects its own unit, or
            // nothing if that unit is no longer in the list, in which case KiemTra blocks the
            // save.
            cboDangBo.SelectedIndex = moi && cboDangBo.Items.Count > 0 ? 0 : -1;
            for (int i = 0; i < cboDangBo.Items.Count; i++)
                if (!moi && ((DangBo)cboDangBo.Items[i]).DangBoId == item.DangBoId)
                    cboDangBo.SelectedIndex = i;
            // A new balance defaults to the year before the working year, or before the current
            // calendar year when NamLamViec is not positive, so working year N gives N − 1.
            txtNam.Text = (moi ? (Global.NamLamViec > 0 ? Global.NamLamViec : DateTime.Today.Year) - 1 : item.Nam).ToString();
            txtSoDuName.Text = item.SoDuName.ToString();
            txtSDKinhPhiDuocCap.Text = item.SDKinhPhiDuocCap.ToString();
            txtSDThuKhac.Text = item.SDThuKhac.ToString();
            txtLoaiSoDu.Text = item.LoaiSoDu.ToString();
        }

        protected override string KiemTra(SoDu item)
        {
            // Checked before the numbers, because GhiVao casts the selection without a null test.
            if (cboDangBo.SelectedItem == null)
                return "Bạn chưa chọn đơn vị";
            return KiemTraSo(txtNam, "Năm", txtSoDuName, "Số dư đảng phí", txtSDKinhPhiDuocCap, "Số dư kinh phí được cấp",
                txtSDThuKhac, "Số dư thu khác", txtLoaiSoDu, "Loại số dư");
        }

        protected override void GhiVao(SoDu item)
        {
            DangBo dangBo = (DangBo)cboDangBo.SelectedItem;
            item.DangBoId = dangBo.DangBoId;
            item.MaDangBo = dangBo.MaDangBo;
            item.TenDangBo = dangBo.TenDangBo;
            item.Nam = SoNguyen(txtNam);
            item.SoDuName = So(txtSoDuName);
            item.SDKinhPhiDuocCap = So(txtSDKinhPhiDuocCap);
            item.SDThuKhac = So(txtSDThuKhac);
            item.LoaiSoDu = SoNguyen(txtLoaiSoDu);
        }

        /// <summary>
        /// Routes every save through GhiSoDu so the one-row-per-unit-and-year rule also holds for
        /// edits made here.
        /// </summary>
        protected override void LuuVaoCSDL(SoDu item)
        {
            GhiSoDu(_SoDuService, item);
        }

        /// <summary>
        /// The year field is labelled as the year whose closing balance is stored, matching the N −
        /// 1 row that the reports read.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.dgvDanhSach.Columns.Add("colNam", "Năm");
            this.dgvDanhSach.Columns.Add("colTenDangBo", "Đơn vị");
            this.dgvDanhSach.Columns.Add("colSoDuName", "Đảng phí");
            this.dgvDanhSach.Columns.Add("colSDKinhPhiDuocCap", "Kinh phí được cấp");
            this.dgvDanhSach.Columns.Add("colSDThuKhac", "Thu khác");
            this.dgvDanhSach.Columns.Add("colLoaiSoDu", "Loại số dư");
            // 
            // fields
            // 
            this.cboDangBo = TaoChon("Đơn vị", 10, 20);
            this.cboDangBo.DisplayMember = "TenDangBo";
            this.txtNam = TaoOSo("Số dư cuối năm", 10, 46);
            this.txtNam.SetConstraints(0, 1, 9999);
            this.txtNam.ShowSeparator = false;
            this.txtLoaiSoDu = TaoOSo("Loại số dư", 10, 72);
            this.txtLoaiSoDu.SetConstraints(0, 0, int.MaxValue);
            this.txtSoDuName = TaoOSo("Số dư đảng phí", 330, 46);
            this.txtSDKinhPhiDuocCap = TaoOSo("Số dư kinh phí được cấp", 330, 72);
            this.txtSDThuKhac = TaoOSo("Số dư thu khác", 330, 98);
            // 
            // FrmNhapSoDu
            // 
            DatKichThuoc(640, 140);
            this.Name = "FrmNhapSoDu";
            this.Text = "Nhập số dư kỳ trước";
            this.ResumeLayout(false);
        }

        internal System.Windows.Forms.ComboBox cboDangBo;
        internal NumberTextBox txtSoDuName;
        internal NumberTextBox txtSDKinhPhiDuocCap;
        internal NumberTextBox txtSDThuKhac;
        internal NumberTextBox txtLoaiSoDu;
    }
}
