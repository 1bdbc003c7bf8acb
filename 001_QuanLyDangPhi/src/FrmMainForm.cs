/*
 * Acts as the application's MDI main window. Construction finds the program folder, then loads the
 * current unit's settings from the info store into the shared Global state. On load it seeds the
 * level and type category rows and keeps the menu hidden until the login dialog succeeds. Menu
 * clicks and the F4–F6 keys open the feature forms: some as MDI children, some as free windows and
 * some as modal dialogs; settings dialogs that report a change reload Global through
 * ThongTinDonVi. The computation handler rebuilds the current unit's monthly TongHopThuNop records
 * from those of its lower units. Restore and migration copy settings from the database Info table
 * into the info store and restart the process.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using System.Drawing.Imaging;
using Microsoft.Win32;

using AlleFen.Framework.Entities;

using Lorrelor.QuanLyDangPhi.Data;

using Lorrelor.QuanLyDangPhi.Service.Interface;


using QuanLyDangPhi.QuanLyDangBo;
using QuanLyDangPhi.QuanLyThuNopDangPhi;
using QuanLyDangPhi.QuanLyChiNopDangPhi;
using QuanLyDangPhi.QuanLyQuy;
using QuanLyDangPhi.QuanLyDuLieu;
using QuanLyDangPhi.QuanTriHeThong;
using QuanLyDangPhi.BaoCaoTongHop;

namespace QuanLyDangPhi
{
    public class FrmMainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Public and static, so a single instance is held per process and any code can reach it
        /// without a reference to the form.
        /// </summary>
        public static Microsoft.Office.Interop.Access.Application accessApp { get; set; }
        private MenuStrip menuStrip;
        private StatusStrip statusStrip;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripStatusLabel toolStripStatusLabel;
        private ToolStripMenuItem mnuChucNang;
        private ToolStripMenuItem mnuQuanLyDangBo;
        private ToolStripMenuItem exitToolStripMenuItem;
        private ToolTip ToolTip;
        private ToolStripMenuItem mnuDanhSachDangBo;
        private ToolStripMenuItem tsmQuanLyDangPhi;
        private ToolStripMenuItem tsmThuDangPhi;
        private ToolStripMenuItem tsmNopDangPhi;
        private ToolStripMenuItem tsmKyBaoCao;
        private ToolStripMenuItem tsmQuanLyND;
        private ToolStripMenuItem báoCáoToolStripMenuItem;
        private ToolStripMenuItem tsmRPS03;
        private ToolStripMenuItem tsmRPTongHop;
        private ToolStripMenuItem tsmThongTinDonVi;
        private ToolStripMenuItem tsmTongHopBaoCao;
        private ToolStripMenuItem tsmDanhMucKhac;
        private ToolStripMenuItem tsmDuLieu;
        private ToolStripMenuItem tsmXuatDuLieu;
        private ToolStripMenuItem tsmNhapDuLieu;
        private ToolStripMenuItem tsmBC2C;
        private ToolStripMenuItem tsmBaoCaoS02DP;
        private ToolStripMenuItem tsmKhaiBaoThongTinDonVi;
        private ToolStripMenuItem danhMụcToolStripMenuItem;
        private ToolStripMenuItem tsmDanhSachDangBoCapDuoi;
        private ToolStripMenuItem tsmDuToanThuNop;
        private ToolStripMenuItem tsmDanhMucCapDangBo;
        private ToolStripMenuItem tstDanhMucLoaiDangBo;
        private ToolStripMenuItem tsmSoTongHopS04;
        private ToolStripMenuItem tsmBaoCaoThuNopB01;
        private ToolStripMenuItem tiệnÍchToolStripMenuItem;
        private ToolStripMenuItem tsmKhaiBaoBienHeThong;
        private ToolStripMenuItem tsmCachHienThiSoTien;
        private ToolStripMenuItem tsmXuatDuLieuDangBo;
        private ToolStripMenuItem tsmNhanDuLieuDangBo;
        private ToolStripMenuItem tsmDangXuat;
        private ToolStripMenuItem lựaChọnKhácToolStripMenuItem;
        private ToolStripMenuItem tsmDangNhap;
        private ToolStripMenuItem tsmThayDoiMatKhau;
        private ToolStripMenuItem tsmThayDoiNamLamViec;
        private ToolStripMenuItem tsmMaHieuDangBoCapDuoi;
        private ToolStripMenuItem tsbBackupData;
        private ToolStripMenuItem tsmTongHopTinhToan;
        private ToolStripMenuItem tsmKhoiPhucGiuLieu;
        private ToolStripMenuItem tsmCapNhatPhienBan;
        private ToolStripMenuItem tsmNhapSoDuKyTruoc;
        private ToolStripMenuItem tsmTongHopSoDuCuoiNam;
        private ToolStripMenuItem tsmTaoNamLamViec;
        private ToolStripMenuItem tsmChonNamLamViec;
        private ToolStripMenuItem diTruDuLieuToolStripMenuItem;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripMenuItem aboutToolStripMenuItem;
        private ToolStripMenuItem tsmChiDangPhiNew;
        private ToolStripMenuItem tsmBaoCaoS01;
        private ToolStripMenuItem tsmDuToanThuChi;
        private ToolStripMenuItem tsmBaoCaoBC01TCD;
        private ToolStripMenuItem tsmBaoCaoBC02TCD;
        private ToolStripMenuItem dangKyBanQuyenToolStripMenuItem;
        #region fields
        /// <summary>
        /// Field initializers run before the constructor body, so this service and the others below
        /// are already set when the constructor calls ThongTinDonVi, which uses DangBoService. The
        /// public property lets a caller swap the service after construction.
        /// </summary>
        private IDanhMucService _DanhMucService = Program.ServiceFactory.GetDanhMucService();
        public Lorrelor.QuanLyDangPhi.Service.Interface.IDanhMucService DanhMucService
        {
            get { return _DanhMucService; }
            set { _DanhMucService = value; }
        }
        private IInfoService _InfoService = Program.ServiceFactory.GetInfoService();
        public Lorrelor.QuanLyDangPhi.Service.Interface.IInfoService InfoService
        {
            get { return _InfoService; }
            set { _InfoService = value; }
        }
        private IDangBoService _DangBoService = Program.ServiceFactory.GetDangBoService();
        public Lorrelor.QuanLyDangPhi.Service.Interface.IDangBoService DangBoService
        {
            get { return _DangBoService; }
            set { _DangBoService = value; }
        }
        private ITongHopThuNopService _TongHopThuNopService = Program.ServiceFactory.GetTongHopThuNopService();
        public Lorrelor.QuanLyDangPhi.Service.Interface.ITongHopThuNopService TongHopThuNopService
        {
            get { return _TongHopThuNopService; }
            set { _TongHopThuNopService = value; }
        }
        private IThuDangPhiService _ThuDangPhiService = Program.ServiceFactory.GetThuDangPhiService();
        public Lorrelor.QuanLyDangPhi.Service.Interface.IThuDangPhiService ThuDangPhiService
        {
            get { return _ThuDangPhiService; }
            set { _ThuDangPhiService = value; }
        }
        private IThongTinBaoCaoService _ThongTinBaoCaoService = Program.ServiceFactory.GetThongTinBaoCaoService();
        public Lorrelor.QuanLyDangPhi.Service.Interface.IThongTinBaoCaoService ThongTinBaoCaoService
        {
            get { return _ThongTinBaoCaoService; }
            set { _ThongTinBaoCaoService = value; }
        }
        private IChiDangPhiNewService _ChiDangPhiNewService = Program.ServiceFactory.GetChiDangPhiNewService();
        public Lorrelor.QuanLyDangPhi.Service.Interface.IChiDangPhiNewService ChiDangPhiNewService
        {
            get { return _ChiDangPhiNewService; }
            set { _ChiDangPhiNewService = value; }
        }
        #endregion
        private ToolStripSeparator toolStripSeparator1;
        /// <summary>
        /// Filled at construction like the services above, but it has no property accessor.
        /// </summary>
        private IDuToanThuChiService _DuToanThuChiService = Program.ServiceFactory.GetDuToanThuChiService();

        #region khới tạo form
        /// <summary>
        /// The order of these calls matters. KhoiTaoHeThong must set Global.ThuMucChayChuongTrinh
        /// before ThongTinDonVi builds the database and Info.xml paths from it; the other way
        /// round, those paths would have no folder prefix.
        /// </summary>
        public FrmMainForm()
        {
            InitializeComponent();
            KhoiTaoHeThong();
            ThongTinDonVi();
        }

        /// <summary>
        /// KhoiTaoHeThong
        /// </summary>
        private void KhoiTaoHeThong()
        {
            // Finds the folder of the executable by taking the last backslash-separated segment of
            // the full path as the file name and removing it. For a path such as X:\App\Tool.exe
            // the segment is Tool.exe and the result is X:\App\, with the trailing backslash kept,
            // so later code can append file names directly.
            string strApplicationPathAndExe = System.Windows.Forms.Application.ExecutablePath;
            int intTotalLength = strApplicationPathAndExe.Split('\\').Length;
            string exeName = strApplicationPathAndExe.Split('\\')[intTotalLength - 1];
            string runningDirectory = strApplicationPathAndExe.Replace(exeName, "");
            Global.ThuMucChayChuongTrinh = runningDirectory;
            // The registry value is deleted before it is written, so it always holds the folder of
            // the copy that started most recently.
            UpDateRegistry ur = new UpDateRegistry();
            ur.DeleteKey("ThuMucChayTruongTrinh");
            ur.Write("ThuMucChayTruongTrinh", runningDirectory);
        }

        /// <summary>
        ///  ThongTinDonVi
        /// </summary>
        private void ThongTinDonVi()
        {
            // Reloads every setting from the info store into Global and re-titles the window. It
            // runs from the constructor and again whenever a settings dialog reports a change, so
            // each value is read afresh on every call rather than cached.
            Util util = new Util();
            util.ConfigAccess();
            // The parameterless read returns the current unit id. Int32.Parse throws
            // FormatException when that value is empty or not a number, and the exception then
            // leaves the constructor.
            string donViId = util.ReadInfo();
            int dangBoId = Int32.Parse(donViId);
            // The working year is parsed only when a value is stored. When it is empty,
            // Global.NamLamViec keeps what it already held; on a reload after a dialog, that is
            // the previous year.
            if (util.ReadInfo("NamLamViec") != "")
                Global.NamLamViec = Int32.Parse(util.ReadInfo("NamLamViec"));
            // set version program
            util.WriteInfo("Version", "1.2");

            // set value cach thuc hien thi tien
            Global._KieuHienThiSoTien = util.ReadHienThiSoTien();
            // An empty or missing HienThiSoAm reads as 0, like CachHienThiTien.
            Int32.TryParse(util.ReadInfo("HienThiSoAm"), out Global._KieuHienThiSoAm);

            // chung từ thu tiền
            Global.TienToChungTuThu = util.ReadInfo("TienToChungTuThuTien");
            // Prefix and suffix for receipt vouchers; the spending vouchers below use their own
            // pair of keys.
            Global.HauToChungTuThu = util.ReadInfo("HauToChungTu");

            //Chung từ rút tiền
            Global.TienToChungTuChi = util.ReadInfo("TienToChungTuChiTien");
            Global.HauToChungTuChi = util.ReadInfo("HauToChungTuChi");

            // chức danh trên bán cáo
            Global.NgayHetHan = util.ReadInfo("NgayHetHan");
           
            // Report signature titles and names come from dedicated Util readers, while place name
            // uses the generic ReadInfo.
            Global.ChucDanhKeToanTruong = util.ReadChucDanhKeToanTruong();
            Global.ChucDanhNguoiLapBieu = util.ReadChucDanhNguoiLapBieu();
            Global.ChucDanhThuTruongDonVi = util.ReadChucDanhThuTruongDonVi();
            Global.ThuQuy = util.ReadThuQuy();
            Global.DiaDanh = util.ReadInfo("DiaDanh");
            Global.TenKeToanTruong = util.ReadTenKeToanTruong();
            Global.TenNguoiLapBieu = util.ReadTenNguoiLapBieu();
            Global.TenThuTruongDonVi = util.ReadTenThuTruongDonVi();
            Global.TenThuKho = util.ReadTenThuKho();

            // Both paths rely on the trailing backslash that KhoiTaoHeThong leaves on
            // ThuMucChayChuongTrinh.
            Global.FileDatabaseAccess = Global.ThuMucChayChuongTrinh + "QuanLyDangPhi_new.accdb";
            Global.FileInfo = Global.ThuMucChayChuongTrinh + "Info.xml";

            //Nhập liệu tổng hợp
            Global.KieuBackup = util.ReadInfo("KieuBackup");
            // KieuBackup is later checked in FrmMainForm_FormClosing to decide on an automatic
            // backup.
            Global.ThuMucBackup = util.ReadInfo("ThuMucBackup");
            Global.Version = util.ReadInfo("Version");
            Global.Version = "2.0.0.4";
            Global._KieuPhanCach = util.ReadKyTuPhanCach();
            // The id parsed above selects the current unit. When no unit matches, G_DangBo is
            // null: the title keeps its previous text, and every handler guarded on G_DangBo
            // refuses to open its form.
            Global.G_DangBo = DangBoService.GetById(dangBoId);

            if (Global.G_DangBo != null)
            {
                this.Text = "Phần mềm quản lý Đảng phí (" + Global.G_DangBo.TenDangBo + " )";
                // The year is added to the title only when it is positive, so an unset or zero
                // working year shows the unit name alone.
                if (Global.NamLamViec > 0)
                {
                    this.Text = "Phần mềm quản lý Đảng phí (" + Global.G_DangBo.TenDangBo + " ) Năm " + Global.NamLamViec.ToString();
                }
            }

        }
        #endregion

        /// <summary>
        /// HANDLING WINDOWS MENU EVENTS
        /// </summary>
        private void ExitToolsStripMenuItem_Click(object sender, EventArgs e)
        {
            // The program exits only on OK; Cancel or closing the box leaves it running.
            if (MessageBox.Show("Bạn có muốn thoát khỏi chương trình?", "Thông báo", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                System.Windows.Forms.Application.Exit();
            }

        }

        private void CutToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void CopyToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void PasteToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void ToolBarToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void StatusBarToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void CascadeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.Cascade);
        }

        private void TileVerticalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.TileVertical);
        }

        private void TileHorizontalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.TileHorizontal);
        }

        private void ArrangeIconsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.ArrangeIcons);
        }

        private void CloseAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Closes MDI children only. Forms opened with Show and no MdiParent, as several
            // handlers below do, stay open.
            foreach (Form childForm in MdiChildren)
            {
                childForm.Close();
            }
        }

        private void mnuThemDangBo_Click(object sender, EventArgs e)
        {
        }

        private void mnuDanhSachDangBo_Click(object sender, EventArgs e)
        {
            // Opened as an MDI child. tsmThongTinDonVi_Click opens the same form modally and also
            // acts on its result flags.
            FrmThongTinDonVi frmDS = new FrmThongTinDonVi();

            frmDS.MdiParent = this;
            frmDS.Show();
        }

        private void tsmThuDangPhi_Click(object sender, EventArgs e)
        {
            // A guard repeated in several handlers: with no current unit loaded, the form is not
            // opened and a message box appears instead.
            if (Global.G_DangBo != null)
            {
                // Shown as a free window with no MdiParent, so the MDI layout and close-all
                // commands do not affect it.
                FrmThuDangPhiCapDuoiNopNew frmThuDangPhiCapDuoiNop = new FrmThuDangPhiCapDuoiNopNew();
                frmThuDangPhiCapDuoiNop.Show();
            }
            else
            {
                MessageBox.Show("Bạn chưa chọn đơn vị đảng bộ để thu đảng phí", "Thông báo");
            }
        }
        private void tsmChiDangPhiNew_Click(object sender, EventArgs e)
        {
            if (Global.G_DangBo != null)
            {
                // Same guard and message text as tsmThuDangPhi_Click.
                FrmChiDangPhiCapDuoiNop frmChiDangPhiCapDuoiNop = new FrmChiDangPhiCapDuoiNop();
                frmChiDangPhiCapDuoiNop.Show();
            }
            else
            {
                MessageBox.Show("Bạn chưa chọn đơn vị đảng bộ để thu đảng phí", "Thông báo");
            }
        }
        private void tsmDuToanThuChi_Click(object sender, EventArgs e)
        {
            if (Global.G_DangBo != null)
            {
                // Uses the same guard as the collection form, including the same message text.
                FrmDuToanThuChiDT01 frm = new FrmDuToanThuChiDT01();
                frm.Show();
            }
            else
            {
                MessageBox.Show("Bạn chưa chọn đơn vị đảng bộ để thu đảng phí", "Thông báo");
            }
        }
        private void tsmNopDangPhi_Click(object sender, EventArgs e)
        {
            if (Global.G_DangBo != null)
            {
                // Opened as an MDI child under the current-unit guard. Text is set after
                // construction, so it replaces any title the form set for itself.
                Form frmTongHop = new FrmTongHopThuNopDangPhi();
                frmTongHop.MdiParent = this;
                frmTongHop.Text = "Nộp đảng phí";
                frmTongHop.Show();
            }
            else
            {
                MessageBox.Show("Bạn chưa chọn đơn vị đảng bộ để nộp đảng phí", "Thông báo");
            }
        }
        private void tsmQuanLyND_Click(object sender, EventArgs e)
        {

            // Opened without any guard, exactly as the F4 key does in FrmMainForm_KeyDown.
            Form frmQuanLyND = new FrmQuanLyNguoiDung();
            frmQuanLyND.MdiParent = this;
            frmQuanLyND.Text = "Quản lý người dùng";
            frmQuanLyND.Show();
        }
        private void tsmKyBaoCao_Click(object sender, EventArgs e)
        {
            // Opened as an MDI child with no current-unit guard.
            Form frmKyBaoCao = new FrmKyBaoCao();
            frmKyBaoCao.MdiParent = this;
            frmKyBaoCao.Text = "Quản lý kỳ báo cáo";
            frmKyBaoCao.Show();
        }

        /// <summary>
        /// Each report handler pairs a report definition file with a GiaTriBaoCao number. The pairs
        /// are 1 with B01, 2 with S04, 3 with S03, 4 with S02, 5 with S01, 6 with BC01 and 7 with
        /// BC02. tsmBaoCaoS02DP_Click sets the same S02 pair as this method, and only the title
        /// differs. tsmBC2C_Click reuses pair 1 with the menu item's text as its title. A new
        /// report needs its file and number set together.
        /// </summary>
        private void tsmPRS02DP_Click(object sender, EventArgs e)
        {
            FrmReport frmSoS02DP = new FrmReport();
            frmSoS02DP.Text = "Báo cáo S02/ĐP";
            frmSoS02DP.FileName = "SoTongHopThuDangPhiS02.rdlc";
            frmSoS02DP.GiaTriBaoCao = 4;
            frmSoS02DP.Show();
        }

        private void tsmRPS03_Click(object sender, EventArgs e)
        {
            FrmReport frm = new FrmReport();
            frm.Text = "Sổ theo dõi chi tiết S03";
            frm.FileName = "rptSoTheoDoiChiTietThuDangPhiCapDuoi.rdlc";
            frm.GiaTriBaoCao = 3;
            frm.Show();
        }

        private void tsmRPTongHop_Click(object sender, EventArgs e)
        {
            // Opened as an MDI child with no guard.
            Form frm = new FrmBaoCaoTongHop();
            frm.MdiParent = this;
            frm.Text = "Báo cáo tổng hợp";
            frm.Show();
        }

        private void tsmQLThuChi_Click(object sender, EventArgs e)
        {
            // Opens the same form as tsmChiDangPhiNew_Click, but as an MDI child and without the
            // current-unit check.
            Form frmThuChi = new FrmChiDangPhiCapDuoiNop();
            frmThuChi.MdiParent = this;
            frmThuChi.Text = "Quản lý sổ quỹ";
            frmThuChi.Show();
        }

        private void tsmThongTinDonVi_Click(object sender, EventArgs e)
        {
            // Modal, so the flags below are read only after the dialog has closed.
            FrmThongTinDonVi thongTin = new FrmThongTinDonVi();
            thongTin.ShowDialog();
            // hien thi thong tin don vi
            if (thongTin.ThayDoiThongTin)
                ThongTinDonVi();

            // Checked after the reload. A deleted unit restarts the process, whose constructor
            // then reads the info store from scratch.
            if (thongTin.XoaDonViSuDung)
            {
                System.Windows.Forms.Application.Restart();
            }
        }

        private void tsmTongHopBaoCao_Click(object sender, EventArgs e)
        {
            // Modal; nothing in Global is reloaded when it closes.
            new FrmTongHopBaoCao().ShowDialog();
        }

        private void FrmMainForm_Load(object sender, EventArgs e)
        {
            // Login happens only while no user is set. If G_NguoiDung is already present, the
            // whole block is skipped and the menu keeps its current visibility.
            Util util = new Util();
            if (Global.G_NguoiDung == null)
            {
                // Regional settings and the category seeding both run before the login dialog, on
                // every start that reaches this branch.
                UpDateRegistry updateRegistry = new UpDateRegistry();
                updateRegistry.SetRegionAndLanguage();

                UpdateCapDangBo_LoaiDangBo();
                // The menu is hidden while the login dialog is open, so no feature can be reached
                // before a successful login.
                menuStrip.Visible = false;

                Version myVersion = Assembly.GetExecutingAssembly().GetName().Version;

                // The version shown comes from the assembly metadata, not from Global.Version. The
                // expiry date is read from the info store.
                toolStripStatusLabel.Text = "Version: " + String.Format("{0}", myVersion)
                                            + ". Ngày hết hạn: " +
                                            util.ReadNgayHetHan("NgayHetHan").ToString();

                Login login = new Login();
                login.ShowDialog();
                // On success the menu returns and the login item is disabled. On failure the main
                // form closes.
                if (login.Ok)
                {
                    menuStrip.Visible = true;
                    tsmDangNhap.Enabled = false;
                }
                else
                    this.Close();
            }

        }

        private void tsmDanhMucKhac_Click(object sender, EventArgs e)
        {
            Form frmDanhMuc = new FrmDanhMuc();
            frmDanhMuc.MdiParent = this;
            frmDanhMuc.Text = "Danh mục khác";
            frmDanhMuc.Show();
        }

        private void tsmDuLieu_Click(object sender, EventArgs e)
        {

        }

        private void tsmXuatDuLieu_Click(object sender, EventArgs e)
        {
            // Same form and title as tsmXuatDuLieuDangBo_Click; every click creates a separate
            // instance.
            Form frmXuatDuLieu = new FrmExportData();
            frmXuatDuLieu.MdiParent = this;
            frmXuatDuLieu.Text = "Xuất dữ liệu";
            frmXuatDuLieu.Show();
        }

        private void mnuChucNang_Click(object sender, EventArgs e)
        {

        }

        private void tsmNhapDuLieu_Click(object sender, EventArgs e)
        {
            // Same form as tsmNhanDuLieuDangBo_Click, with a different title.
            Form frmNhanDuLieu = new FrmImportData();
            frmNhanDuLieu.MdiParent = this;
            frmNhanDuLieu.Text = "Nhập dữ liệu";
            frmNhanDuLieu.Show();
        }

        private void tsmBC2C_Click(object sender, EventArgs e)
        {
            FrmReport frm = new FrmReport();
            frm.Text = tsmBC2C.Text;
            frm.FileName = "rptBaoCaoThuNopDangPhiB01.rdlc";
            frm.GiaTriBaoCao = 1;
            frm.Show();
        }

        private void tsmBaoCaoS02DP_Click(object sender, EventArgs e)
        {
            FrmReport frm = new FrmReport();
            frm.Text = "Sổ tổng hợp thu đảng phí S02";
            frm.FileName = "SoTongHopThuDangPhiS02.rdlc";
            frm.GiaTriBaoCao = 4;
            frm.Show();
        }

        private void tsmKhaiBaoThongTinDonVi_Click(object sender, EventArgs e)
        {
            // This settings dialog is shared by three menu items. When it reports a change, Global
            // is reloaded through ThongTinDonVi.
            FrmThamSoHeThong thongTin = new FrmThamSoHeThong();
            thongTin.ShowDialog();

            // hien thi thong tin don vi
            if (thongTin.ThayDoiThongTin)
                ThongTinDonVi();

        }

        private void tsmDanhSachDangBoCapDuoi_Click(object sender, EventArgs e)
        {
            // Each click opens a new free window, so several copies can be open at once.
            new DanhSachDangBoCapDuoi().Show();
        }

        private void tsmDuToanThuNop_Click(object sender, EventArgs e)
        {
            new SoTongThuNopDangPhi().Show();
        }

        private void tsmDanhMucCapDangBo_Click(object sender, EventArgs e)
        {
            new FrmDanhMucCapDangBo().Show();
        }

        private void tstDanhMucLoaiDangBo_Click(object sender, EventArgs e)
        {
            new DanhMucLoaiDangBo().Show();
        }

        private void tsmSoTongHopS04_Click(object sender, EventArgs e)
        {
            FrmReport frm = new FrmReport();
            frm.Text = "Sổ tổng hợp thu đảng phí S04";
            frm.FileName = "rptSoTongHopThuTienDangPhiS04.rdlc";
            frm.GiaTriBaoCao = 2;
            frm.Show();
        }

        private void tsmBaoCaoThuNopB01_Click(object sender, EventArgs e)
        {
            FrmReport frm = new FrmReport();
            frm.Text = "Báo cáo thu, nộp đảng phí B01";
            frm.FileName = "rptBaoCaoThuNopDangPhiB01.rdlc";
            frm.GiaTriBaoCao = 1;
            frm.Show();
        }

        private void tsmCachHienThiSoTien_Click(object sender, EventArgs e)
        {
            FrmThamSoHeThong thongTin = new FrmThamSoHeThong();
            thongTin.ShowDialog();

            // hien thi thong tin don vi
            if (thongTin.ThayDoiThongTin)
                ThongTinDonVi();
        }

        private void tsmXuatDuLieuDangBo_Click(object sender, EventArgs e)
        {
            Form frmXuatDuLieu = new FrmExportData();
            frmXuatDuLieu.MdiParent = this;
            frmXuatDuLieu.Text = "Xuất dữ liệu";
            frmXuatDuLieu.Show();
        }

        private void tsmNhanDuLieuDangBo_Click(object sender, EventArgs e)
        {
            Form frmNhanDuLieu = new FrmImportData();
            frmNhanDuLieu.MdiParent = this;
            frmNhanDuLieu.Text = "Nhận dữ liệu cấp dưới";
            frmNhanDuLieu.Show();
        }

        private void tsmKhaiBaoBienHeThong_Click(object sender, EventArgs e)
        {
            FrmThamSoHeThong thongTin = new FrmThamSoHeThong();
            thongTin.ShowDialog();

            // hien thi thong tin don vi
            if (thongTin.ThayDoiThongTin)
                ThongTinDonVi();
        }

        private void tsmDangXuat_Click(object sender, EventArgs e)
        {
            // Hides the menu and asks for a fresh login. A failed or cancelled login closes the
            // main form instead of bringing the menu back.
            menuStrip.Visible = false;
            Login login = new Login();
            login.ShowDialog();
            if (login.Ok)
            {
                menuStrip.Visible = true;
            }
            else
            {
                this.Close();
            }

        }

        private void tsmThayDoiMatKhau_Click(object sender, EventArgs e)
        {
            
            // The menu is hidden only while the password dialog is open, and comes back whatever
            // the dialog returns.
            menuStrip.Visible = false;
            FrmThayDoiMatKhau login = new FrmThayDoiMatKhau();
            login.ShowDialog();
            if (login.Ok)
            {
                // A successful password change also disables the login item.
                tsmDangNhap.Enabled = false;
            }
            menuStrip.Visible = true;
        }

        private void tsmDangNhap_Click(object sender, EventArgs e)
        {
            // Same flow as tsmDangXuat_Click.
            menuStrip.Visible = false;
            Login login = new Login();
            login.ShowDialog();
            if (login.Ok)
            {
                menuStrip.Visible = true;
            }
            else
                this.Close();
        }

        private void tsmMaHieuDangBoCapDuoi_Click(object sender, EventArgs e)
        {
            new DanhSachDangBoCapDuoi().Show();
        }

        private void tsbBackupData_Click(object sender, EventArgs e)
        {
            // Backup is offered only once a current unit is loaded.
            if (Global.G_DangBo != null)
            {
                new FrmBackupData().ShowDialog();
            }
            else
            {
                MessageBox.Show("Bạn chưa chọn đơn vị đảng bộ đang sử dụng", "Thông báo");
            }

        }

        private void FrmMainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The automatic backup runs only when the stored setting is exactly "1". Any other
            // text, including an empty value, skips it.
            if (Global.KieuBackup == "1")
            {
                DatabaseUtil util = new DatabaseUtil();
                util.BackUpAccessData();
            }
        }

        /// <summary>
        /// Rebuilds, for each month of the working year, the current unit's summary record from the
        /// records of its direct lower units. Direct lower units are those whose DangBoCapTrenId
        /// equals the current unit's id.
        /// </summary>
        private void tsmTongHopTinhToan_Click(object sender, EventArgs e)
        {
            if (Global.G_DangBo != null)
            {

                // The three lists are filled together, one field, one value and one operator per
                // condition, so they line up by position. Here one condition selects the direct
                // lower units.
                IList fields = new ArrayList();
                IList values = new ArrayList();
                IList ops = new ArrayList();
                fields.Add("DangBoCapTrenId");
                values.Add(Global.G_DangBo.DangBoId);
                ops.Add("=");
                // With no lower units the loop never runs and no message appears.
                List<DangBo> listDangBoCapDuoi = DangBoService.List(-1, -1, fields, values, ops);

                if (listDangBoCapDuoi.Count > 0)
                {
                    // Months 1 to 12 run in order, and each month deletes, computes and saves on
                    // its own. Cancelling part way through leaves the earlier months already
                    // rewritten.
                    for (int i = 1; i <= 12; i++)
                    {
                        int thang = i;
                        int nam = Global.NamLamViec;
                        bool okUpdate = true;

                        IList fields1 = new ArrayList();
                        IList values1 = new ArrayList();
                        IList ops1 = new ArrayList();
                        fields1.Add("Thang");
                        values1.Add(thang);
                        ops1.Add("=");
                        fields1.Add("Nam");
                        values1.Add(nam);
                        ops1.Add("=");
                        fields1.Add("MaDangBo");
                        values1.Add(Global.G_DangBo.MaDangBo);
                        ops1.Add("=");
                        // Finds the unit's own existing record for this month and year, matched by
                        // its MaDangBo.
                        List<TongHopThuNop> listTongHopThuNop = TongHopThuNopService.List(-1, -1, fields1, values1, ops1);
                        if (listTongHopThuNop.Count > 0)
                        {
                            // Only a unit that has a parent is asked before its record is
                            // overwritten. A unit with DangBoCapTrenId of 0 or less has the record
                            // replaced without a prompt.
                            if (Global.G_DangBo.DangBoCapTrenId > 0)
                            {
                                DialogResult result = MessageBox.Show("Đơn vị " + Global.G_DangBo.TenDangBo + " đã được đơn vị cấp trên nhập tổng hợp",
                                         "Tiếp tục hay không?", MessageBoxButtons.OKCancel);
                                okUpdate = false;
                                if (result == DialogResult.OK)
                                {
                                    okUpdate = true;
                                }
                            }
                            // Cancel leaves the whole method at once. This month and all later
                            // months keep their old records, and the success message is not shown.
                            if (!okUpdate)
                                return;
                            else
                            {
                                // Only the first matching record is deleted before the new one is
                                // saved.
                                TongHopThuNopService.Delete(listTongHopThuNop[0]);
                            }
                        }

                        // tinh toan phan tong hop
                        TongHopThuNop p = new TongHopThuNop();
                        // Maps the month to its quarter: months 1–3 give 1, 4–6 give 2, 7–9 give 3
                        // and 10–12 give 4. For example, month 8 fails the first two tests and
                        // lands in quarter 3. Since thang always runs from 1 to 12 here, one
                        // branch always applies.
                        int intQuy = 1;

                        if (thang >= 1 && thang < 4)
                        {
                            intQuy = 1;
                        }
                        else
                            if (thang >= 4 && thang < 7)
                        {
                            intQuy = 2;
                        }
                        else
                                if (thang >= 7 && thang < 10)
                        {
                            intQuy = 3;
                        }
                        else
                                    if (thang >= 10 && thang <= 12)
                        {
                            intQuy = 4;
                        }

                        p.Quy = intQuy;
                        p.Thang = thang;

                        p.TenDangBo = Global.G_DangBo.TenDangBo;
                        p.KyHieuDangBo = Global.G_DangBo.KyHieu;
                        p.Cap = Global.G_DangBo.Cap;
                        p.DangBoid = Global.G_DangBo.DangBoId;
                        p.Nam = nam;

                        p.MaDangBo = Global.G_DangBo.MaDangBo;
                        // Only the lower units' records feed p; the current unit's own amounts are
                        // not added.
                        foreach (DangBo dangBo in listDangBoCapDuoi)
                        {
                            // The retention percentage is the current unit's own, applied to every
                            // lower unit's amounts.
                            decimal phanTramTrichGiu = Global.G_DangBo.PhanTram;

                            IList fields11 = new ArrayList();
                            IList values11 = new ArrayList();
                            IList ops11 = new ArrayList();
                            fields11.Add("Thang");
                            values11.Add(thang);
                            ops11.Add("=");
                            fields11.Add("Nam");
                            values11.Add(nam);
                            ops11.Add("=");
                            fields11.Add("MaDangBo");
                            values11.Add(dangBo.MaDangBo);
                            ops11.Add("=");
                            List<TongHopThuNop> listTongHopThuNopDangBoCapDuoi = TongHopThuNopService.List(-1, -1, fields11, values11, ops11);
                            // A lower unit with no record for the month adds nothing.
                            if (listTongHopThuNopDangBoCapDuoi.Count > 0)
                            {
                                // Only the first record found for the lower unit is used. Every
                                // field is summed straight across before any retention share is
                                // added.
                                TongHopThuNop thNop = listTongHopThuNopDangBoCapDuoi[0];
                                p.XpTongSoDangVien = p.XpTongSoDangVien + thNop.XpTongSoDangVien;
                                p.XpTongSoDaNop = p.XpTongSoDaNop + thNop.XpTongSoDaNop;
                                p.DnTongSoDangVien = p.DnTongSoDangVien + thNop.DnTongSoDangVien;
                                p.DnTongSoDaNop = p.DnTongSoDaNop + thNop.DnTongSoDaNop;
                                p.KtongSoDangVien = p.KtongSoDangVien + thNop.KtongSoDangVien;
                                p.KtongSoDaNop = p.KtongSoDaNop + thNop.KtongSoDaNop;
                                p.TongSoDangVien = p.TongSoDangVien + thNop.TongSoDangVien;
                                p.TongSoDaNop = p.TongSoDaNop + thNop.TongSoDaNop;
                                p.XpSoTienDaThu = p.XpSoTienDaThu + thNop.XpSoTienDaThu;
                                p.DnSoTienDaThu = p.DnSoTienDaThu + thNop.DnSoTienDaThu;
                                p.KsoTienDaThu = p.KsoTienDaThu + thNop.KsoTienDaThu;
                                p.XPTrichGiuChiBoBoPhan = p.XPTrichGiuChiBoBoPhan + thNop.XPTrichGiuChiBoBoPhan;
                                p.XPTrichGiuChiBoDangBoCoSo = p.XPTrichGiuChiBoDangBoCoSo + thNop.XPTrichGiuChiBoDangBoCoSo;
                                p.XpSoTienTrichGiu = p.XpSoTienTrichGiu + thNop.XpSoTienTrichGiu;
                                p.DNTrichGiuChiBoBoPhan = p.DNTrichGiuChiBoBoPhan + thNop.DNTrichGiuChiBoBoPhan;
                                p.DNTrichGiuChiBoDangBoCoSo = p.DNTrichGiuChiBoDangBoCoSo + thNop.DNTrichGiuChiBoDangBoCoSo;
                                p.DnSoTienTrichGiu = p.DnSoTienTrichGiu + thNop.DnSoTienTrichGiu;
                                p.KTrichGiuChiBoBoPhan = p.KTrichGiuChiBoBoPhan + thNop.KTrichGiuChiBoBoPhan;
                                p.KTrichGiuChiBoDangBoCoSo = p.KTrichGiuChiBoDangBoCoSo + thNop.KTrichGiuChiBoDangBoCoSo;
                                p.KsoTienTrichGiu = p.KsoTienTrichGiu + thNop.KsoTienTrichGiu;
                                p.SoTienDaThu = p.SoTienDaThu + thNop.SoTienDaThu;

                                // At level 4 or higher, the share is taken from what the lower
                                // unit collected minus what it kept at its own level, and is added
                                // to the DangBoCoSo fields. For example, with PhanTram 30,
                                // XpSoTienDaThu 1,000,000 and XPTrichGiuChiBoBoPhan 300,000, the
                                // share is (1,000,000 − 300,000) × 0.3 = 210,000, added on top of
                                // the summed value.
                                if (Global.G_DangBo.Cap >= 4)
                                {
                                    p.XPTrichGiuChiBoDangBoCoSo = p.XPTrichGiuChiBoDangBoCoSo +
                                        ((thNop.XpSoTienDaThu - thNop.XPTrichGiuChiBoBoPhan) * (phanTramTrichGiu / 100));
                                    p.DNTrichGiuChiBoDangBoCoSo = p.DNTrichGiuChiBoDangBoCoSo +
                                        ((thNop.DnSoTienDaThu - thNop.DNTrichGiuChiBoBoPhan) * (phanTramTrichGiu / 100));
                                    p.KTrichGiuChiBoDangBoCoSo = p.KTrichGiuChiBoDangBoCoSo +
                                        ((thNop.KsoTienDaThu - thNop.KTrichGiuChiBoBoPhan) * (phanTramTrichGiu / 100));
                                }else
                                 if (Global.G_DangBo.Cap == 2 || Global.G_DangBo.Cap == 3)
                                {
                                    // Levels 2 and 3 take the share from what remains after all
                                    // three retentions the lower unit already made, and add it to
                                    // the SoTienTrichGiu fields. For example, with PhanTram 30,
                                    // DaThu 1,000,000, TrichGiu 0, BoPhan 300,000 and CoSo
                                    // 210,000, the base is 490,000 and the share is 147,000. Level
                                    // 1 and any other level get only the straight sums.
                                    p.XpSoTienTrichGiu = p.XpSoTienTrichGiu +
                                      ( thNop.XpSoTienDaThu - thNop.XpSoTienTrichGiu - thNop.XPTrichGiuChiBoBoPhan - thNop.XPTrichGiuChiBoDangBoCoSo)
                                        * (phanTramTrichGiu / 100);

                                    p.DnSoTienTrichGiu = p.DnSoTienTrichGiu +
                                        (thNop.DnSoTienDaThu - thNop.DnSoTienTrichGiu - thNop.DNTrichGiuChiBoBoPhan - thNop.DNTrichGiuChiBoDangBoCoSo) * (phanTramTrichGiu / 100);

                                    p.KsoTienTrichGiu = p.KsoTienTrichGiu +
                                        (thNop.KsoTienDaThu - thNop.KsoTienTrichGiu - thNop.KTrichGiuChiBoBoPhan - thNop.KTrichGiuChiBoDangBoCoSo) * (phanTramTrichGiu / 100);
                                }
                            }
                        }

                        // Rounds to whole units, with halves going away from zero: 147,000.5
                        // becomes 147,001 and −0.5 becomes −1. Only the six fields that can
                        // receive a percentage share are rounded.
                        p.XPTrichGiuChiBoDangBoCoSo = Decimal.Round(p.XPTrichGiuChiBoDangBoCoSo, MidpointRounding.AwayFromZero);
                        p.DNTrichGiuChiBoDangBoCoSo = Decimal.Round(p.DNTrichGiuChiBoDangBoCoSo, MidpointRounding.AwayFromZero);
                        p.KTrichGiuChiBoDangBoCoSo = Decimal.Round(p.KTrichGiuChiBoDangBoCoSo, MidpointRounding.AwayFromZero);

                        p.XpSoTienTrichGiu = Decimal.Round(p.XpSoTienTrichGiu, MidpointRounding.AwayFromZero);
                        p.DnSoTienTrichGiu = Decimal.Round(p.DnSoTienTrichGiu, MidpointRounding.AwayFromZero);
                        p.KsoTienTrichGiu = Decimal.Round(p.KsoTienTrichGiu, MidpointRounding.AwayFromZero);
                        // p is a new object; the month's earlier record, if there was one, was
                        // deleted above.
                        TongHopThuNopService.SaveOrUpdate(p);
                    }
                    // Shown once, after all twelve months have been saved.
                    MessageBox.Show("Bạn đã tổng hợp thành công đảng phí cho đơn vị " + Global.G_DangBo.TenDangBo, "Thông báo");

                }
            }
            else
            {
                // Without a current unit, the main form closes as well.
                MessageBox.Show("Chưa khai báo đơn vị sử dụng", "Thông báo");
                this.Close();
            }
        }

        private void tsmKhoiPhucGiuLieu_Click(object sender, EventArgs e)
        {
            // Any exception from the dialog or from the copying is caught and written to the
            // console. The user sees nothing, and keys already written stay written.
            try
            {

         
            FrmRestore restore = new FrmRestore();
            restore.ShowDialog();

            // Settings are copied only after the dialog reports success. Each key is read from the
            // Info table of the restored data and written to the info store that ThongTinDonVi
            // reads at the next start.
            if (restore.IsOK)
            {
        

                Util ut = new Util();
                Info infoDonVi = GetInfoByMaInfo("DonviID");
                // For a key missing from the table, GetInfoByMaInfo returns an empty Info, and
                // that object's GiaTri is written as it is.
                ut.WriteInfo("DonviID", infoDonVi.GiaTri);

                Info infoNamLamViec = GetInfoByMaInfo("NamLamViec");
                ut.WriteInfo("NamLamViec", infoNamLamViec.GiaTri);

                Info infoCachHienThiTien = GetInfoByMaInfo("CachHienThiTien");
                ut.WriteInfo("CachHienThiTien", infoCachHienThiTien.GiaTri);

                Info infoThuTruongDonVi = GetInfoByMaInfo("ChucDanhThuTruongDonVi");
                ut.WriteInfo("ChucDanhThuTruongDonVi", infoThuTruongDonVi.GiaTri);       
                
                Info infoKeToanTruong = GetInfoByMaInfo("ChucDanhKeToanTruong");
                ut.WriteInfo("ChucDanhKeToanTruong", infoKeToanTruong.GiaTri);             
                
                Info infoNguoiLapBieu = GetInfoByMaInfo("ChucDanhNguoiLapBieu");
                ut.WriteInfo("ChucDanhNguoiLapBieu", infoNguoiLapBieu.GiaTri);   
                
                Info infoThuQuy = GetInfoByMaInfo("ThuQuy");
                ut.WriteInfo("ThuQuy", infoThuQuy.GiaTri);    
                
                Info infoTenThuTruongDonVi = GetInfoByMaInfo("TenThuTruongDonVi");
                ut.WriteInfo("TenThuTruongDonVi", infoTenThuTruongDonVi.GiaTri);       
                
                Info infoTenKeToanTruong = GetInfoByMaInfo("TenKeToanTruong");
                ut.WriteInfo("TenKeToanTruong", infoTenKeToanTruong.GiaTri);             
                
                Info infoTenNguoiLapBieu = GetInfoByMaInfo("TenNguoiLapBieu");
                ut.WriteInfo("TenNguoiLapBieu", infoTenNguoiLapBieu.GiaTri);      
                
                Info infoTenThuKho = GetInfoByMaInfo("TenThuKho");
                ut.WriteInfo("TenThuKho", infoTenThuKho.GiaTri);

                Info infoDauPhanCach = GetInfoByMaInfo("DauPhanCach");
                ut.WriteInfo("DauPhanCach", infoDauPhanCach.GiaTri);

                Info infoHienThiSoAm = GetInfoByMaInfo("HienThiSoAm");
                ut.WriteInfo("HienThiSoAm", infoHienThiSoAm.GiaTri);

                Info infoKieuBackup = GetInfoByMaInfo("KieuBackup");
                ut.WriteInfo("KieuBackup", infoKieuBackup.GiaTri);

                Info infoThuMucBackup = GetInfoByMaInfo("ThuMucBackup");
                ut.WriteInfo("ThuMucBackup", infoThuMucBackup.GiaTri);

                Info infoThuMucBackup1 = GetInfoByMaInfo("TienToChungTuThuTien");
                ut.WriteInfo("TienToChungTuThuTien", infoThuMucBackup1.GiaTri);

                Info infoThuMucBackup2 = GetInfoByMaInfo("HauToChungTu");
                ut.WriteInfo("HauToChungTu", infoThuMucBackup2.GiaTri);

                Info infoDiaDanh = GetInfoByMaInfo("DiaDanh");
                ut.WriteInfo("DiaDanh", infoDiaDanh.GiaTri);

                Info infoTienToCT = GetInfoByMaInfo("TienToChungTuChiTien");

                // The two spending voucher keys fall back to CH and 0000 when the restored value
                // is empty or null. Every other key is written exactly as read.
                if (infoTienToCT.GiaTri == "" || infoTienToCT.GiaTri == null)
                {
                    ut.WriteInfo("TienToChungTuChiTien", "CH");
                }
                else
                {
                    ut.WriteInfo("TienToChungTuChiTien", infoTienToCT.GiaTri);
                }

                Info infoHauToChi = GetInfoByMaInfo("HauToChungTuChi");

                if (infoHauToChi.GiaTri == "" || infoHauToChi.GiaTri == null)
                {
                    ut.WriteInfo("HauToChungTuChi", "0000");
                }
                else
                {
                    ut.WriteInfo("HauToChungTuChi", infoHauToChi.GiaTri);
                }

                Info infoNgayHH = GetInfoByMaInfo("NgayHetHan");
                // The expiry written is the value already in Global, not the one from the restored
                // data.
                ut.WriteInfo("NgayHetHan", Global.NgayHetHan);
                // The restart makes the new process run the constructor, which loads all these
                // keys into Global.
                System.Windows.Forms.Application.Restart();
            }

           }
            catch (Exception er)
            {
                Console.WriteLine(er.ToString());
            }
        }

        /// <summary>
        /// Returns the first Info whose MaGiaTri equals the key, or a new empty Info when none
        /// matches. Callers therefore never receive null and need no null check.
        /// </summary>
        private Info GetInfoByMaInfo(string _MaInfo)
        {
            IList fields = new ArrayList();
            IList values = new ArrayList();
            IList ops = new ArrayList();
            fields.Add("MaGiaTri");
            values.Add(_MaInfo);
            ops.Add("=");

            List<Info> listInfo = InfoService.List(-1, -1, fields, values, ops);

            Info infoTmp = new Info();

            if (listInfo.Count > 0)
                infoTmp = listInfo[0];

            return infoTmp;
        }

        private void tsmCapNhatPhienBan_Click(object sender, EventArgs e)
        {
            // The process restarts only when the update dialog reports success.
            FrmUpdate f = new FrmUpdate();
            f.ShowDialog();
            if (f.IsOK)
            {
                System.Windows.Forms.Application.Restart();
            }
        }

        private void tsmNhapSoDuKyTruoc_Click(object sender, EventArgs e)
        {
            if (Global.G_DangBo != null)
            {
                // Entering opening balances is allowed only once a current unit is loaded.
                new FrmNhapSoDu().ShowDialog();
            }
            else
            {
                MessageBox.Show("Bạn chưa chọn đơn vị đảng bộ đang sử dụng", "Thông báo");
            }



        }

        private void tsmTongHopSoDuCuoiNam_Click(object sender, EventArgs e)
        {
            new FrmTongHopSoDuCuoiNam().ShowDialog();
        }

        private void tsmTaoNamLamViec_Click(object sender, EventArgs e)
        {
            new FrmTaoNamLamViec().ShowDialog();
        }

        private void tsmChonNamLamViec_Click(object sender, EventArgs e)
        {
            // A reported change of working year reloads Global, so the window title shows the new
            // year.
            FrmChonNamLamViec frmThongTin = new FrmChonNamLamViec();
            frmThongTin.ShowDialog();
            if (frmThongTin.ThayDoiThongTin)
                ThongTinDonVi();
        }

        private void FrmMainForm_KeyDown(object sender, KeyEventArgs e)
        {
            // The designer sets KeyPreview, so these keys reach the main form even while a child
            // control has focus. The menu texts show F5 and F6 but set no ShortcutKeys, so the
            // keys work only through this handler. F5 matches tsmDuToanThuNop_Click, and F6
            // matches tsmThuDangPhi_Click, including its guard.
            if(e.KeyCode.Equals(Keys.F4))
            {
                Form frmQuanLyND = new FrmQuanLyNguoiDung();
                frmQuanLyND.MdiParent = this;
                frmQuanLyND.Text = "Quản lý người dùng";
                frmQuanLyND.Show();
            }
            if (e.KeyCode.Equals(Keys.F5))
            {
                new SoTongThuNopDangPhi().Show();
            }
            if (e.KeyCode.Equals(Keys.F6))
            {
                if (Global.G_DangBo != null)
                {
                    FrmThuDangPhiCapDuoiNopNew frmThuDangPhiCapDuoiNop = new FrmThuDangPhiCapDuoiNopNew();
                    frmThuDangPhiCapDuoiNop.Show();
                }
                else
                {
                    MessageBox.Show("Bạn chưa chọn đơn vị đảng bộ để thu đảng phí", "Thông báo");
                }
            }

        }

        /// <summary>
        ///  cập nhật tên danh mục, thêm mới nếu chưa có
        /// </summary>
        /// <param name="intGiaTri"></param>
        /// <param name="intKieuDanhMuc"></param>
        /// <param name="tenMoi"></param>
        private void UpsertDanhMuc(string maDanhMuc, int intGiaTri, int intKieuDanhMuc, string tenMoi)
        {
            // Looks for a category row that matches code, value and type together. If one exists,
            // only its name is overwritten; otherwise a new row is created with the three values
            // and the name. When several rows match, only the first is changed.
            IList fields = new ArrayList();
            IList values = new ArrayList();
            IList ops = new ArrayList();
            fields.Add("MaDanhMuc");
            values.Add(maDanhMuc);
            ops.Add("=");

            fields.Add("GiaTri");
            values.Add(intGiaTri);
            ops.Add("=");

            fields.Add("KieuDanhMuc");
            values.Add(intKieuDanhMuc);
            ops.Add("=");

            List<DanhMuc> lstDanhMuc = DanhMucService.List(-1, -1, fields, values, ops);
            DanhMuc newDM;
            if (lstDanhMuc.Count > 0)
            {
                newDM = lstDanhMuc[0];
            }
            else
            {
                newDM = new DanhMuc()
                {
                    MaDanhMuc = maDanhMuc,
                    GiaTri = intGiaTri,
                    KieuDanhMuc = intKieuDanhMuc,
                };
            }
            newDM.TenDanhMuc = tenMoi;
            DanhMucService.SaveOrUpdate(newDM);
        }

        private void UpdateCapDangBo_LoaiDangBo()
        {
            // Runs on every start before login. This first step matches on value 6 and type 1
            // alone and forces the code to "6". A row with the right value but another code is
            // therefore recoded first, so the later upsert, which also filters on code, finds it
            // instead of adding a second row.
            IList fields = new ArrayList();
            IList values = new ArrayList();
            IList ops = new ArrayList();
            fields.Add("GiaTri");
            values.Add(6);
            ops.Add("=");

            fields.Add("KieuDanhMuc");
            values.Add(1);
            ops.Add("=");

            List<DanhMuc> lstDanhMuc = DanhMucService.List(-1, -1, fields, values, ops);
            DanhMuc newDM;
            if (lstDanhMuc.Count > 0)
            {
                newDM = lstDanhMuc[0];
            }
            else
            {
                newDM = new DanhMuc()
                {
                    GiaTri = 6,
                    KieuDanhMuc = 1,
                };
            }
            newDM.MaDanhMuc = "6";
            newDM.TenDanhMuc = "Chi bộ cơ sở, chi bộ trực thuộc";
            DanhMucService.SaveOrUpdate(newDM);

            // Type 1 rows get codes and values 1 to 6, each code equal to its value. Names are
            // rewritten on every start, so any name edited elsewhere is reset here.
            UpsertDanhMuc("1", 1, 1, "Văn phòng Trung ương");
            UpsertDanhMuc("2", 2, 1, "Đảng bộ cấp trên cơ sở (Tỉnh, thành phố và tương đương)");
            UpsertDanhMuc("3", 3, 1, "Đảng bộ cấp trên cơ sở (Xã, phường, đặc khu và tương đương)");
            UpsertDanhMuc("4", 4, 1, "Đảng bộ cơ sở");
            UpsertDanhMuc("5", 5, 1, "Đảng bộ bộ phận");
            UpsertDanhMuc("6", 6, 1, "Chi bộ cơ sở, chi bộ trực thuộc");

            // Type 2 gets only the values 1 and 3.
            UpsertDanhMuc("1", 1, 2, "Đảng bộ cơ sở");
            UpsertDanhMuc("3", 3, 2, "Đảng bộ, chi bộ khác");
          
        }

        #region Designer Code
        /// <summary>
        /// INITIALIZE COMPONENTS
        /// </summary>
        private IContainer components = null;
       

        /// <summary>
        /// The components container, which owns the tooltip, is disposed only on explicit disposal;
        /// the base form then releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds the menu tree and the status bar. IsMdiContainer allows the MdiParent assignments
        /// made in the handlers, and KeyPreview routes keys to FrmMainForm_KeyDown. Several items
        /// start hidden through Visible false. Load, FormClosing and KeyDown are wired here, so
        /// FrmMainForm_Load runs after the constructor has already loaded the settings.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.mnuChucNang = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmDangNhap = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmThayDoiMatKhau = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmDangXuat = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmKhaiBaoThongTinDonVi = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmTaoNamLamViec = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmChonNamLamViec = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmKhaiBaoBienHeThong = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmCachHienThiSoTien = new System.Windows.Forms.ToolStripMenuItem();
            this.lựaChọnKhácToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmQuanLyND = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmThongTinDonVi = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmThayDoiNamLamViec = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuQuanLyDangBo = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDanhSachDangBo = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmKyBaoCao = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmDanhMucKhac = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmDuLieu = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmXuatDuLieu = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmNhapDuLieu = new System.Windows.Forms.ToolStripMenuItem();
            this.danhMụcToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmDanhMucCapDangBo = new System.Windows.Forms.ToolStripMenuItem();
            this.tstDanhMucLoaiDangBo = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmDanhSachDangBoCapDuoi = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmMaHieuDangBoCapDuoi = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmQuanLyDangPhi = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmDuToanThuNop = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmThuDangPhi = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmChiDangPhiNew = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmNopDangPhi = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmNhapSoDuKyTruoc = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmDuToanThuChi = new System.Windows.Forms.ToolStripMenuItem();
            this.báoCáoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmBaoCaoS02DP = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmRPS03 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmSoTongHopS04 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmBaoCaoThuNopB01 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmRPTongHop = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmTongHopBaoCao = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmBC2C = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmBaoCaoS01 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmBaoCaoBC01TCD = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmBaoCaoBC02TCD = new System.Windows.Forms.ToolStripMenuItem();
            this.tiệnÍchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmTongHopTinhToan = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmTongHopSoDuCuoiNam = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmXuatDuLieuDangBo = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmNhanDuLieuDangBo = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbBackupData = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmKhoiPhucGiuLieu = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmCapNhatPhienBan = new System.Windows.Forms.ToolStripMenuItem();
            this.diTruDuLieuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.ToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.dangKyBanQuyenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuChucNang,
            this.danhMụcToolStripMenuItem,
            this.tsmQuanLyDangPhi,
            this.báoCáoToolStripMenuItem,
            this.tiệnÍchToolStripMenuItem,
            this.toolStripMenuItem1});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(937, 24);
            this.menuStrip.TabIndex = 0;
            this.menuStrip.Text = "MenuStrip";
            // 
            // mnuChucNang
            // 
            this.mnuChucNang.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmDangNhap,
            this.tsmThayDoiMatKhau,
            this.tsmDangXuat,
            this.toolStripSeparator3,
            this.tsmKhaiBaoThongTinDonVi,
            this.tsmTaoNamLamViec,
            this.tsmChonNamLamViec,
            this.toolStripSeparator1,
            this.tsmKhaiBaoBienHeThong,
            this.tsmQuanLyND,
            this.tsmThongTinDonVi,
            this.exitToolStripMenuItem,
            this.tsmThayDoiNamLamViec,
            this.mnuQuanLyDangBo,
            this.tsmDuLieu});
            this.mnuChucNang.ImageTransparentColor = System.Drawing.SystemColors.ActiveBorder;
            this.mnuChucNang.Name = "mnuChucNang";
            this.mnuChucNang.Size = new System.Drawing.Size(69, 20);
            this.mnuChucNang.Text = "&Hệ thống";
            this.mnuChucNang.Click += new System.EventHandler(this.mnuChucNang_Click);
            // 
            // tsmDangNhap
            // 
            this.tsmDangNhap.Name = "tsmDangNhap";
            this.tsmDangNhap.Size = new System.Drawing.Size(206, 22);
            this.tsmDangNhap.Text = "Đăng nhập";
            this.tsmDangNhap.Click += new System.EventHandler(this.tsmDangNhap_Click);
            // 
            // tsmThayDoiMatKhau
            // 
            this.tsmThayDoiMatKhau.Name = "tsmThayDoiMatKhau";
            this.tsmThayDoiMatKhau.Size = new System.Drawing.Size(206, 22);
            this.tsmThayDoiMatKhau.Text = "Thay đổi mật khẩu";
            this.tsmThayDoiMatKhau.Click += new System.EventHandler(this.tsmThayDoiMatKhau_Click);
            // 
            // tsmDangXuat
            // 
            this.tsmDangXuat.Name = "tsmDangXuat";
            this.tsmDangXuat.Size = new System.Drawing.Size(206, 22);
            this.tsmDangXuat.Text = "Đăng xuất";
            this.tsmDangXuat.Click += new System.EventHandler(this.tsmDangXuat_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(203, 6);
            // 
            // tsmKhaiBaoThongTinDonVi
            // 
            this.tsmKhaiBaoThongTinDonVi.Name = "tsmKhaiBaoThongTinDonVi";
            this.tsmKhaiBaoThongTinDonVi.Size = new System.Drawing.Size(206, 22);
            this.tsmKhaiBaoThongTinDonVi.Text = "Khai báo biến hệ thống...";
            this.tsmKhaiBaoThongTinDonVi.Click += new System.EventHandler(this.tsmKhaiBaoThongTinDonVi_Click);
            // 
            // tsmTaoNamLamViec
            // 
            this.tsmTaoNamLamViec.Name = "tsmTaoNamLamViec";
            this.tsmTaoNamLamViec.Size = new System.Drawing.Size(206, 22);
            this.tsmTaoNamLamViec.Text = "Tạo năm làm việc";
            this.tsmTaoNamLamViec.Click += new System.EventHandler(this.tsmTaoNamLamViec_Click);
            // 
            // tsmChonNamLamViec
            // 
            this.tsmChonNamLamViec.Name = "tsmChonNamLamViec";
            this.tsmChonNamLamViec.Size = new System.Drawing.Size(206, 22);
            this.tsmChonNamLamViec.Text = "Chọn năm làm việc";
            this.tsmChonNamLamViec.Click += new System.EventHandler(this.tsmChonNamLamViec_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(203, 6);
            // 
            // tsmKhaiBaoBienHeThong
            // 
            this.tsmKhaiBaoBienHeThong.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmCachHienThiSoTien,
            this.lựaChọnKhácToolStripMenuItem});
            this.tsmKhaiBaoBienHeThong.Name = "tsmKhaiBaoBienHeThong";
            this.tsmKhaiBaoBienHeThong.Size = new System.Drawing.Size(206, 22);
            this.tsmKhaiBaoBienHeThong.Text = "Khai báo biến hệ thống";
            this.tsmKhaiBaoBienHeThong.Visible = false;
            this.tsmKhaiBaoBienHeThong.Click += new System.EventHandler(this.tsmKhaiBaoBienHeThong_Click);
            // 
            // tsmCachHienThiSoTien
            // 
            this.tsmCachHienThiSoTien.Name = "tsmCachHienThiSoTien";
            this.tsmCachHienThiSoTien.Size = new System.Drawing.Size(199, 22);
            this.tsmCachHienThiSoTien.Text = "6.1 Giá trị ngầm định";
            this.tsmCachHienThiSoTien.Visible = false;
            this.tsmCachHienThiSoTien.Click += new System.EventHandler(this.tsmCachHienThiSoTien_Click);
            // 
            // lựaChọnKhácToolStripMenuItem
            // 
            this.lựaChọnKhácToolStripMenuItem.Name = "lựaChọnKhácToolStripMenuItem";
            this.lựaChọnKhácToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            this.lựaChọnKhácToolStripMenuItem.Text = "6.2 Cập nhật chức danh";
            this.lựaChọnKhácToolStripMenuItem.Visible = false;
            // 
            // tsmQuanLyND
            // 
            this.tsmQuanLyND.Name = "tsmQuanLyND";
            this.tsmQuanLyND.Size = new System.Drawing.Size(206, 22);
            this.tsmQuanLyND.Text = "Quản lý người dùng...";
            this.tsmQuanLyND.Click += new System.EventHandler(this.tsmQuanLyND_Click);
            // 
            // tsmThongTinDonVi
            // 
            this.tsmThongTinDonVi.Name = "tsmThongTinDonVi";
            this.tsmThongTinDonVi.Size = new System.Drawing.Size(206, 22);
            this.tsmThongTinDonVi.Text = "Chọn lại đơn vị sử dụng";
            this.tsmThongTinDonVi.Click += new System.EventHandler(this.tsmThongTinDonVi_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.T)));
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(206, 22);
            this.exitToolStripMenuItem.Text = "Thoát";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.ExitToolsStripMenuItem_Click);
            // 
            // tsmThayDoiNamLamViec
            // 
            this.tsmThayDoiNamLamViec.Name = "tsmThayDoiNamLamViec";
            this.tsmThayDoiNamLamViec.Size = new System.Drawing.Size(206, 22);
            this.tsmThayDoiNamLamViec.Text = "Thay đổi năm làm việc...";
            this.tsmThayDoiNamLamViec.Visible = false;
            // 
            // mnuQuanLyDangBo
            // 
            this.mnuQuanLyDangBo.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuDanhSachDangBo,
            this.tsmKyBaoCao,
            this.tsmDanhMucKhac});
            this.mnuQuanLyDangBo.ImageTransparentColor = System.Drawing.Color.Black;
            this.mnuQuanLyDangBo.Name = "mnuQuanLyDangBo";
            this.mnuQuanLyDangBo.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.mnuQuanLyDangBo.Size = new System.Drawing.Size(206, 22);
            this.mnuQuanLyDangBo.Text = "Danh mục...";
            this.mnuQuanLyDangBo.Visible = false;
            // 
            // mnuDanhSachDangBo
            // 
            this.mnuDanhSachDangBo.Name = "mnuDanhSachDangBo";
            this.mnuDanhSachDangBo.Size = new System.Drawing.Size(158, 22);
            this.mnuDanhSachDangBo.Text = "Đảng bộ, đơn vị";
            this.mnuDanhSachDangBo.Click += new System.EventHandler(this.mnuDanhSachDangBo_Click);
            // 
            // tsmKyBaoCao
            // 
            this.tsmKyBaoCao.Name = "tsmKyBaoCao";
            this.tsmKyBaoCao.Size = new System.Drawing.Size(158, 22);
            this.tsmKyBaoCao.Text = "Kỳ báo cáo";
            this.tsmKyBaoCao.Visible = false;
            this.tsmKyBaoCao.Click += new System.EventHandler(this.tsmKyBaoCao_Click);
            // 
            // tsmDanhMucKhac
            // 
            this.tsmDanhMucKhac.Name = "tsmDanhMucKhac";
            this.tsmDanhMucKhac.Size = new System.Drawing.Size(158, 22);
            this.tsmDanhMucKhac.Text = "Danh mục khác";
            this.tsmDanhMucKhac.Click += new System.EventHandler(this.tsmDanhMucKhac_Click);
            // 
            // tsmDuLieu
            // 
            this.tsmDuLieu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmXuatDuLieu,
            this.tsmNhapDuLieu});
            this.tsmDuLieu.Name = "tsmDuLieu";
            this.tsmDuLieu.Size = new System.Drawing.Size(206, 22);
            this.tsmDuLieu.Text = "Dữ liệu";
            this.tsmDuLieu.Visible = false;
            this.tsmDuLieu.Click += new System.EventHandler(this.tsmDuLieu_Click);
            // 
            // tsmXuatDuLieu
            // 
            this.tsmXuatDuLieu.Name = "tsmXuatDuLieu";
            this.tsmXuatDuLieu.Size = new System.Drawing.Size(142, 22);
            this.tsmXuatDuLieu.Text = "Xuất dữ liệu";
            this.tsmXuatDuLieu.Click += new System.EventHandler(this.tsmXuatDuLieu_Click);
            // 
            // tsmNhapDuLieu
            // 
            this.tsmNhapDuLieu.Name = "tsmNhapDuLieu";
            this.tsmNhapDuLieu.Size = new System.Drawing.Size(142, 22);
            this.tsmNhapDuLieu.Text = "Nhận dữ liệu";
            this.tsmNhapDuLieu.Click += new System.EventHandler(this.tsmNhapDuLieu_Click);
            // 
            // danhMụcToolStripMenuItem
            // 
            this.danhMụcToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmDanhMucCapDangBo,
            this.tstDanhMucLoaiDangBo,
            this.tsmDanhSachDangBoCapDuoi,
            this.tsmMaHieuDangBoCapDuoi});
            this.danhMụcToolStripMenuItem.Name = "danhMụcToolStripMenuItem";
            this.danhMụcToolStripMenuItem.Size = new System.Drawing.Size(62, 20);
            this.danhMụcToolStripMenuItem.Text = "&Mã hiệu";
            // 
            // tsmDanhMucCapDangBo
            // 
            this.tsmDanhMucCapDangBo.Name = "tsmDanhMucCapDangBo";
            this.tsmDanhMucCapDangBo.Size = new System.Drawing.Size(225, 22);
            this.tsmDanhMucCapDangBo.Text = "Danh mục cấp đảng bộ";
            this.tsmDanhMucCapDangBo.Click += new System.EventHandler(this.tsmDanhMucCapDangBo_Click);
            // 
            // tstDanhMucLoaiDangBo
            // 
            this.tstDanhMucLoaiDangBo.Name = "tstDanhMucLoaiDangBo";
            this.tstDanhMucLoaiDangBo.Size = new System.Drawing.Size(225, 22);
            this.tstDanhMucLoaiDangBo.Text = "Danh mục loại đảng bộ";
            this.tstDanhMucLoaiDangBo.Click += new System.EventHandler(this.tstDanhMucLoaiDangBo_Click);
            // 
            // tsmDanhSachDangBoCapDuoi
            // 
            this.tsmDanhSachDangBoCapDuoi.Name = "tsmDanhSachDangBoCapDuoi";
            this.tsmDanhSachDangBoCapDuoi.Size = new System.Drawing.Size(225, 22);
            this.tsmDanhSachDangBoCapDuoi.Text = "Danh mục đảng bộ cấp dưới";
            this.tsmDanhSachDangBoCapDuoi.Click += new System.EventHandler(this.tsmDanhSachDangBoCapDuoi_Click);
            // 
            // tsmMaHieuDangBoCapDuoi
            // 
            this.tsmMaHieuDangBoCapDuoi.Name = "tsmMaHieuDangBoCapDuoi";
            this.tsmMaHieuDangBoCapDuoi.Size = new System.Drawing.Size(225, 22);
            this.tsmMaHieuDangBoCapDuoi.Text = "Danh mục đảng bộ cấp dưới";
            this.tsmMaHieuDangBoCapDuoi.Visible = false;
            this.tsmMaHieuDangBoCapDuoi.Click += new System.EventHandler(this.tsmMaHieuDangBoCapDuoi_Click);
            // 
            // tsmQuanLyDangPhi
            // 
            this.tsmQuanLyDangPhi.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmDuToanThuNop,
            this.tsmThuDangPhi,
            this.tsmChiDangPhiNew,
            this.tsmNopDangPhi,
            this.tsmNhapSoDuKyTruoc,
            this.tsmDuToanThuChi});
            this.tsmQuanLyDangPhi.Name = "tsmQuanLyDangPhi";
            this.tsmQuanLyDangPhi.Size = new System.Drawing.Size(110, 20);
            this.tsmQuanLyDangPhi.Text = "&Quản lý đảng phí";
            // 
            // tsmDuToanThuNop
            // 
            this.tsmDuToanThuNop.Name = "tsmDuToanThuNop";
            this.tsmDuToanThuNop.Size = new System.Drawing.Size(213, 22);
            this.tsmDuToanThuNop.Text = "Tổng hợp đảng phí        F5";
            this.tsmDuToanThuNop.Click += new System.EventHandler(this.tsmDuToanThuNop_Click);
            // 
            // tsmThuDangPhi
            // 
            this.tsmThuDangPhi.Name = "tsmThuDangPhi";
            this.tsmThuDangPhi.Size = new System.Drawing.Size(213, 22);
            this.tsmThuDangPhi.Text = "Thu đảng phí          F6";
            this.tsmThuDangPhi.Click += new System.EventHandler(this.tsmThuDangPhi_Click);
            // 
            // tsmChiDangPhiNew
            // 
            this.tsmChiDangPhiNew.Name = "tsmChiDangPhiNew";
            this.tsmChiDangPhiNew.Size = new System.Drawing.Size(213, 22);
            this.tsmChiDangPhiNew.Text = "Chi đảng phí";
            this.tsmChiDangPhiNew.Click += new System.EventHandler(this.tsmChiDangPhiNew_Click);
            // 
            // tsmNopDangPhi
            // 
            this.tsmNopDangPhi.Name = "tsmNopDangPhi";
            this.tsmNopDangPhi.Size = new System.Drawing.Size(213, 22);
            this.tsmNopDangPhi.Text = "Nộp đảng phí";
            this.tsmNopDangPhi.Visible = false;
            this.tsmNopDangPhi.Click += new System.EventHandler(this.tsmNopDangPhi_Click);
            // 
            // tsmNhapSoDuKyTruoc
            // 
            this.tsmNhapSoDuKyTruoc.Name = "tsmNhapSoDuKyTruoc";
            this.tsmNhapSoDuKyTruoc.Size = new System.Drawing.Size(213, 22);
            this.tsmNhapSoDuKyTruoc.Text = "Nhập số dư kỳ trước";
            this.tsmNhapSoDuKyTruoc.Click += new System.EventHandler(this.tsmNhapSoDuKyTruoc_Click);
            // 
            // tsmDuToanThuChi
            // 
            this.tsmDuToanThuChi.Name = "tsmDuToanThuChi";
            this.tsmDuToanThuChi.Size = new System.Drawing.Size(213, 22);
            this.tsmDuToanThuChi.Text = "Dự toán thu - chi tài chính";
            this.tsmDuToanThuChi.Click += new System.EventHandler(this.tsmDuToanThuChi_Click);
            // 
            // báoCáoToolStripMenuItem
            // 
            this.báoCáoToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmBaoCaoS02DP,
            this.tsmRPS03,
            this.tsmSoTongHopS04,
            this.tsmBaoCaoThuNopB01,
            this.tsmRPTongHop,
            this.tsmTongHopBaoCao,
            this.tsmBC2C,
            this.tsmBaoCaoS01,
            this.tsmBaoCaoBC01TCD,
            this.tsmBaoCaoBC02TCD});
            this.báoCáoToolStripMenuItem.Name = "báoCáoToolStripMenuItem";
            this.báoCáoToolStripMenuItem.Size = new System.Drawing.Size(61, 20);
            this.báoCáoToolStripMenuItem.Text = "&Báo cáo";
            // 
            // tsmBaoCaoS02DP
            // 
            this.tsmBaoCaoS02DP.Name = "tsmBaoCaoS02DP";
            this.tsmBaoCaoS02DP.Size = new System.Drawing.Size(396, 22);
            this.tsmBaoCaoS02DP.Text = "Sổ tổng hợp thu, nộp đảng phí (S02)";
            this.tsmBaoCaoS02DP.Click += new System.EventHandler(this.tsmBaoCaoS02DP_Click);
            // 
            // tsmRPS03
            // 
            this.tsmRPS03.Name = "tsmRPS03";
            this.tsmRPS03.Size = new System.Drawing.Size(396, 22);
            this.tsmRPS03.Text = "Sổ theo dõi chi tiết (S03)";
            this.tsmRPS03.Click += new System.EventHandler(this.tsmRPS03_Click);
            // 
            // tsmSoTongHopS04
            // 
            this.tsmSoTongHopS04.Name = "tsmSoTongHopS04";
            this.tsmSoTongHopS04.Size = new System.Drawing.Size(396, 22);
            this.tsmSoTongHopS04.Text = "Sổ tổng hợp thu đảng phí (S04)";
            this.tsmSoTongHopS04.Click += new System.EventHandler(this.tsmSoTongHopS04_Click);
            // 
            // tsmBaoCaoThuNopB01
            // 
            this.tsmBaoCaoThuNopB01.Name = "tsmBaoCaoThuNopB01";
            this.tsmBaoCaoThuNopB01.Size = new System.Drawing.Size(396, 22);
            this.tsmBaoCaoThuNopB01.Text = "Báo cáo thu, nộp đảng phí B01";
            this.tsmBaoCaoThuNopB01.Click += new System.EventHandler(this.tsmBaoCaoThuNopB01_Click);
            // 
            // tsmRPTongHop
            // 
            this.tsmRPTongHop.Name = "tsmRPTongHop";
            this.tsmRPTongHop.Size = new System.Drawing.Size(396, 22);
            this.tsmRPTongHop.Text = "Báo cáo tổng hợp";
            this.tsmRPTongHop.Visible = false;
            this.tsmRPTongHop.Click += new System.EventHandler(this.tsmRPTongHop_Click);
            // 
            // tsmTongHopBaoCao
            // 
            this.tsmTongHopBaoCao.Name = "tsmTongHopBaoCao";
            this.tsmTongHopBaoCao.Size = new System.Drawing.Size(396, 22);
            this.tsmTongHopBaoCao.Text = "Tổng hợp báo cáo";
            this.tsmTongHopBaoCao.Visible = false;
            this.tsmTongHopBaoCao.Click += new System.EventHandler(this.tsmTongHopBaoCao_Click);
            // 
            // tsmBC2C
            // 
            this.tsmBC2C.Name = "tsmBC2C";
            this.tsmBC2C.Size = new System.Drawing.Size(396, 22);
            this.tsmBC2C.Text = "Báo cáo tình hình thu, nộp đảng phí";
            this.tsmBC2C.Visible = false;
            this.tsmBC2C.Click += new System.EventHandler(this.tsmBC2C_Click);
            // 
            // tsmBaoCaoS01
            // 
            this.tsmBaoCaoS01.Name = "tsmBaoCaoS01";
            this.tsmBaoCaoS01.Size = new System.Drawing.Size(396, 22);
            this.tsmBaoCaoS01.Text = "Sổ thu, chi tài chính (S01)";
            this.tsmBaoCaoS01.Click += new System.EventHandler(this.tsmBaoCaoS01_Click);
            // 
            // tsmBaoCaoBC01TCD
            // 
            this.tsmBaoCaoBC01TCD.Name = "tsmBaoCaoBC01TCD";
            this.tsmBaoCaoBC01TCD.Size = new System.Drawing.Size(396, 22);
            this.tsmBaoCaoBC01TCD.Text = "Báo cáo thu chi tài chính (BC01-TCĐ)";
            this.tsmBaoCaoBC01TCD.Click += new System.EventHandler(this.tsmBaoCaoBC01TCD_Click);
            // 
            // tsmBaoCaoBC02TCD
            // 
            this.tsmBaoCaoBC02TCD.Name = "tsmBaoCaoBC02TCD";
            this.tsmBaoCaoBC02TCD.Size = new System.Drawing.Size(396, 22);
            this.tsmBaoCaoBC02TCD.Text = "Báo cáo tình hình kinh phí  hoạt động của chi bộ (BC02-TCD)";
            this.tsmBaoCaoBC02TCD.Click += new System.EventHandler(this.tsmBaoCaoBC02TCD_Click);
            // 
            // tiệnÍchToolStripMenuItem
            // 
            this.tiệnÍchToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmTongHopTinhToan,
            this.tsmTongHopSoDuCuoiNam,
            this.tsmXuatDuLieuDangBo,
            this.tsmNhanDuLieuDangBo,
            this.tsbBackupData,
            this.tsmKhoiPhucGiuLieu,
            this.tsmCapNhatPhienBan,
            this.diTruDuLieuToolStripMenuItem,
            this.dangKyBanQuyenToolStripMenuItem});
            this.tiệnÍchToolStripMenuItem.Name = "tiệnÍchToolStripMenuItem";
            this.tiệnÍchToolStripMenuItem.Size = new System.Drawing.Size(60, 20);
            this.tiệnÍchToolStripMenuItem.Text = "&Tiện ích";
            // 
            // tsmTongHopTinhToan
            // 
            this.tsmTongHopTinhToan.Name = "tsmTongHopTinhToan";
            this.tsmTongHopTinhToan.Size = new System.Drawing.Size(220, 22);
            this.tsmTongHopTinhToan.Text = "Tổng hợp tính toán";
            this.tsmTongHopTinhToan.Click += new System.EventHandler(this.tsmTongHopTinhToan_Click);
            // 
            // tsmTongHopSoDuCuoiNam
            // 
            this.tsmTongHopSoDuCuoiNam.Name = "tsmTongHopSoDuCuoiNam";
            this.tsmTongHopSoDuCuoiNam.Size = new System.Drawing.Size(220, 22);
            this.tsmTongHopSoDuCuoiNam.Text = "Tổng hợp số dư của năm";
            this.tsmTongHopSoDuCuoiNam.Click += new System.EventHandler(this.tsmTongHopSoDuCuoiNam_Click);
            // 
            // tsmXuatDuLieuDangBo
            // 
            this.tsmXuatDuLieuDangBo.Name = "tsmXuatDuLieuDangBo";
            this.tsmXuatDuLieuDangBo.Size = new System.Drawing.Size(220, 22);
            this.tsmXuatDuLieuDangBo.Text = "Xuất báo cáo gửi cấp trên...";
            this.tsmXuatDuLieuDangBo.Click += new System.EventHandler(this.tsmXuatDuLieuDangBo_Click);
            // 
            // tsmNhanDuLieuDangBo
            // 
            this.tsmNhanDuLieuDangBo.Name = "tsmNhanDuLieuDangBo";
            this.tsmNhanDuLieuDangBo.Size = new System.Drawing.Size(220, 22);
            this.tsmNhanDuLieuDangBo.Text = "Nhận báo cáo từ cấp dưới...";
            this.tsmNhanDuLieuDangBo.Click += new System.EventHandler(this.tsmNhanDuLieuDangBo_Click);
            // 
            // tsbBackupData
            // 
            this.tsbBackupData.Name = "tsbBackupData";
            this.tsbBackupData.Size = new System.Drawing.Size(220, 22);
            this.tsbBackupData.Text = "Sao lưu dữ liệu...";
            this.tsbBackupData.Click += new System.EventHandler(this.tsbBackupData_Click);
            // 
            // tsmKhoiPhucGiuLieu
            // 
            this.tsmKhoiPhucGiuLieu.Name = "tsmKhoiPhucGiuLieu";
            this.tsmKhoiPhucGiuLieu.Size = new System.Drawing.Size(220, 22);
            this.tsmKhoiPhucGiuLieu.Text = "Khôi phục dữ liệu...";
            this.tsmKhoiPhucGiuLieu.Click += new System.EventHandler(this.tsmKhoiPhucGiuLieu_Click);
            // 
            // tsmCapNhatPhienBan
            // 
            this.tsmCapNhatPhienBan.Name = "tsmCapNhatPhienBan";
            this.tsmCapNhatPhienBan.Size = new System.Drawing.Size(220, 22);
            this.tsmCapNhatPhienBan.Text = "Cập nhật phiên bản...";
            this.tsmCapNhatPhienBan.Visible = false;
            this.tsmCapNhatPhienBan.Click += new System.EventHandler(this.tsmCapNhatPhienBan_Click);
            // 
            // diTruDuLieuToolStripMenuItem
            // 
            this.diTruDuLieuToolStripMenuItem.Name = "diTruDuLieuToolStripMenuItem";
            this.diTruDuLieuToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.diTruDuLieuToolStripMenuItem.Text = "Di trú dữ liệu cũ...";
            this.diTruDuLieuToolStripMenuItem.Click += new System.EventHandler(this.diTruDuLieuToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutToolStripMenuItem});
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(24, 20);
            this.toolStripMenuItem1.Text = "?";
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(107, 22);
            this.aboutToolStripMenuItem.Text = "About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel});
            this.statusStrip.Location = new System.Drawing.Point(0, 431);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(937, 22);
            this.statusStrip.TabIndex = 2;
            this.statusStrip.Text = "StatusStrip";
            // 
            // toolStripStatusLabel
            // 
            this.toolStripStatusLabel.Name = "toolStripStatusLabel";
            this.toolStripStatusLabel.Size = new System.Drawing.Size(39, 17);
            this.toolStripStatusLabel.Text = "Status";
            // 
            // dangKyBanQuyenToolStripMenuItem
            // 
            this.dangKyBanQuyenToolStripMenuItem.Name = "dangKyBanQuyenToolStripMenuItem";
            this.dangKyBanQuyenToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.dangKyBanQuyenToolStripMenuItem.Text = "Đăng ký bản quyền";
            this.dangKyBanQuyenToolStripMenuItem.Click += new System.EventHandler(this.dangKyBanQuyenToolStripMenuItem_Click);
            // 
            // FrmMainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::QuanLyDangPhi.Properties.Resources.background;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(937, 453);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.menuStrip);
            this.IsMdiContainer = true;
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuStrip;
            this.Name = "FrmMainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Chương trình quản lý Đảng Phí";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmMainForm_FormClosing);
            this.Load += new System.EventHandler(this.FrmMainForm_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmMainForm_KeyDown);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Does the same copying as tsmKhoiPhucGiuLieu_Click, but after the migration dialog
        /// instead of the restore dialog. A key added to one list has to be added to the other for
        /// both paths to restore it.
        /// </summary>
        private void diTruDuLieuToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {

                FrmMigrate migrate = new FrmMigrate();
                migrate.ShowDialog();

                if (migrate.IsOK)
                {

                    Util ut = new Util();
                    Info infoDonVi = GetInfoByMaInfo("DonviID");
                    ut.WriteInfo("DonviID", infoDonVi.GiaTri);

                    Info infoNamLamViec = GetInfoByMaInfo("NamLamViec");
                    ut.WriteInfo("NamLamViec", infoNamLamViec.GiaTri);

                    Info infoCachHienThiTien = GetInfoByMaInfo("CachHienThiTien");
                    ut.WriteInfo("CachHienThiTien", infoCachHienThiTien.GiaTri);

                    Info infoThuTruongDonVi = GetInfoByMaInfo("ChucDanhThuTruongDonVi");
                    ut.WriteInfo("ChucDanhThuTruongDonVi", infoThuTruongDonVi.GiaTri);

                    Info infoKeToanTruong = GetInfoByMaInfo("ChucDanhKeToanTruong");
                    ut.WriteInfo("ChucDanhKeToanTruong", infoKeToanTruong.GiaTri);

                    Info infoNguoiLapBieu = GetInfoByMaInfo("ChucDanhNguoiLapBieu");
                    ut.WriteInfo("ChucDanhNguoiLapBieu", infoNguoiLapBieu.GiaTri);

                    Info infoThuQuy = GetInfoByMaInfo("ThuQuy");
                    ut.WriteInfo("ThuQuy", infoThuQuy.GiaTri);

                    Info infoTenThuTruongDonVi = GetInfoByMaInfo("TenThuTruongDonVi");
                    ut.WriteInfo("TenThuTruongDonVi", infoTenThuTruongDonVi.GiaTri);

                    Info infoTenKeToanTruong = GetInfoByMaInfo("TenKeToanTruong");
                    ut.WriteInfo("TenKeToanTruong", infoTenKeToanTruong.GiaTri);

                    Info infoTenNguoiLapBieu = GetInfoByMaInfo("TenNguoiLapBieu");
                    ut.WriteInfo("TenNguoiLapBieu", infoTenNguoiLapBieu.GiaTri);

                    Info infoTenThuKho = GetInfoByMaInfo("TenThuKho");
                    ut.WriteInfo("TenThuKho", infoTenThuKho.GiaTri);

                    Info infoDauPhanCach = GetInfoByMaInfo("DauPhanCach");
                    ut.WriteInfo("DauPhanCach", infoDauPhanCach.GiaTri);

                    Info infoHienThiSoAm = GetInfoByMaInfo("HienThiSoAm");
                    ut.WriteInfo("HienThiSoAm", infoHienThiSoAm.GiaTri);

                    Info infoKieuBackup = GetInfoByMaInfo("KieuBackup");
                    ut.WriteInfo("KieuBackup", infoKieuBackup.GiaTri);

                    Info infoThuMucBackup = GetInfoByMaInfo("ThuMucBackup");
                    ut.WriteInfo("ThuMucBackup", infoThuMucBackup.GiaTri);

                    Info infoThuMucBackup1 = GetInfoByMaInfo("TienToChungTuThuTien");
                    ut.WriteInfo("TienToChungTuThuTien", infoThuMucBackup1.GiaTri);

                    Info infoThuMucBackup2 = GetInfoByMaInfo("HauToChungTu");
                    ut.WriteInfo("HauToChungTu", infoThuMucBackup2.GiaTri);

                    Info infoDiaDanh = GetInfoByMaInfo("DiaDanh");
                    ut.WriteInfo("DiaDanh", infoDiaDanh.GiaTri);

                    Info infoTienToCT = GetInfoByMaInfo("TienToChungTuChiTien");

                    // Spending voucher keys fall back to CH and 0000 here too, when empty or null.
                    if (infoTienToCT.GiaTri == "" || infoTienToCT.GiaTri == null)
                    {
                        ut.WriteInfo("TienToChungTuChiTien", "CH");
                    }
                    else
                    {
                        ut.WriteInfo("TienToChungTuChiTien", infoTienToCT.GiaTri);
                    }

                    Info infoHauToChi = GetInfoByMaInfo("HauToChungTuChi");

                    if (infoHauToChi.GiaTri == "" || infoHauToChi.GiaTri == null)
                    {
                        ut.WriteInfo("HauToChungTuChi", "0000");
                    }
                    else
                    {
                        ut.WriteInfo("HauToChungTuChi", infoHauToChi.GiaTri);
                    }

                    Info infoNgayHH = GetInfoByMaInfo("NgayHetHan");
                    // Keeps the expiry already in Global, as the restore handler does.
                    ut.WriteInfo("NgayHetHan", Global.NgayHetHan);
                    System.Windows.Forms.Application.Restart();
                }

            }
            catch (Exception er)
            {
                // Exceptions are written to the console only, and keys already copied stay in the
                // info store.
                Console.WriteLine(er.ToString());
            }
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FrmAbout frm = new FrmAbout();
            frm.ShowDialog();
        }

        private void tsmBaoCaoS01_Click(object sender, EventArgs e)
        {
            // Sets pair 5 of the report mapping described at tsmPRS02DP_Click.
            FrmReport frm = new FrmReport();
            frm.Text = "Sổ thu, chi tài chính  S01";
            frm.FileName = "rptSoThuChiTaiChinhS01.rdlc";
            frm.GiaTriBaoCao = 5;
            frm.Show();
        }

        private void tsmBaoCaoBC01TCD_Click(object sender, EventArgs e)
        {
            // Sets pair 6 of the same mapping.
            FrmReport frm = new FrmReport();
            frm.Text = "Báo cáo thu chi tài chính (BC01-TCĐ)";
            frm.FileName = "rptBaoCaoThuChiTaiChinhBC01TCD.rdlc";
            frm.GiaTriBaoCao = 6;
            frm.Show();
        }

        private void tsmBaoCaoBC02TCD_Click(object sender, EventArgs e)
        {
            // Sets pair 7 of the same mapping.
            FrmReport frm = new FrmReport();
            frm.Text = "Báo cáo tình hình kinh phí hoạt động của chi bộ (BC02-TCĐ)";
            frm.FileName = "rptBaoCaoThuChiTaiChinhBC02TCD.rdlc";
            frm.GiaTriBaoCao = 7;
            frm.Show();
        }

        private void dangKyBanQuyenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new FrmDKBanQuyen().ShowDialog();
        }
    }
}
