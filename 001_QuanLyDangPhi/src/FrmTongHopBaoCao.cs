/*
 * Builds the current party unit's summary of fees collected from its subordinate units and paid to
 * the upper level, then replaces the unit's stored summaries with the new ones. A button click
 * runs four steps in a fixed order over form-level lists. The steps are: load and filter the
 * source records for the unit in Global.G_DangBo, aggregate them into per-period summaries, delete
 * the unit's old summaries, and save the new ones. Aggregation runs in two passes, first per
 * submitting unit and period, then across units into one record per report type and period, before
 * payments are applied. Before saving, monthly summaries get their quarter filled in, and
 * quarterly ones are split into three monthly records.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace QuanLyDangPhi
{
    public partial class FrmTongHopBaoCao : Form
    {
        
        /// <summary>
        /// The service fields used by the handlers are set by their field initializers from
        /// Program.ServiceFactory, which run before this constructor body.
        /// </summary>
        public FrmTongHopBaoCao()
        {
            // Creates the single button and wires its Click event to btTongHop_Click.
            InitializeComponent();

        }

        /// <summary>
        /// Each step reads the lists the previous one left in the form's fields, so the order
        /// matters: grouping needs the filtered lists, and the old summaries are deleted only after
        /// the new ones are built.
        /// </summary>
        private void btTongHop_Click(object sender, EventArgs e)
        {
            // Any exception in any step shows the failure message; deletes or saves already made
            // before the exception are not undone here.
            try
            {
                KhoiTaoThongTin();
                NhomThongTinThuDangPhi(lstThuDangPhiCapDuoi);
                XoaDSTongHopThuNopCu(lstTongHopThuNopDonvi);
                ThemDSTongHopThuNopMoi(lstTongHopThuNopMoi);

                MessageBox.Show("Quá trình tạo báo cáo thành công!", "Thông báo");

            }
            catch
            {
                MessageBox.Show("Quá trình tạo báo cáo không thành công!", "Thông báo");
            }
        }

        /// <summary>
        /// Fills the shared lists: subordinate units of the current unit, fee collection and
        /// upper-level payment records whose DonViSuDung is the current unit, and every stored
        /// summary with no filter applied.
        /// </summary>
        private void KhoiTaoThongTin()
        {
            //Khởi tạo danh sách các Đảng bộ cấp dưới
            lstDangBoCapDuoi = _DangBoService.GetAll();
            // Keeps only units whose parent is the current unit.
            List<Lorrelor.QuanLyDangPhi.Data.DangBo> temp1 = new List<Lorrelor.QuanLyDangPhi.Data.DangBo>();

            foreach (Lorrelor.QuanLyDangPhi.Data.DangBo dangbotemp in lstDangBoCapDuoi)
            {
                if (dangbotemp.DangBoCapTrenId == Global.G_DangBo.DangBoId)
                    temp1.Add(dangbotemp);
            }
            lstDangBoCapDuoi = temp1;
            // KHỞI TẠO DANH SÁCH THU ĐẢNG PHÍ CỦA CÁC ĐẢNG BỘ CẤP DƯỚI
            lstThuDangPhiCapDuoi = _ThuDangPhiService.GetAll();
            // Keeps only collection records whose DonViSuDung equals the current unit's id.
            var temp2 = new List<Lorrelor.QuanLyDangPhi.Data.ThuDangPhi>();
            foreach (var thudangphitemp2 in lstThuDangPhiCapDuoi)
            {
                if (thudangphitemp2.DonViSuDung == Global.G_DangBo.DangBoId)
                    temp2.Add(thudangphitemp2);
            }
            lstThuDangPhiCapDuoi = temp2;
            //KHOI TAO DANH SACH TONG HOP NOP CU

            lstTongHopThuNopDonvi = _TongHopThuNopService.GetAll();
            // KHOI TAO DANH SACH CHI DANG PHI CAP TREN
            lstNopDangPhiCapTren = _ChiDangPhiService.GetAll();

            // Keeps only payment records whose DonViSuDung equals the current unit's id, the same
            // test as for collections.
            var temp4 = new List<Lorrelor.QuanLyDangPhi.Data.ChiDangPhi>();

            foreach (var chidangphi in lstNopDangPhiCapTren)
            {
                if (chidangphi.DonViSuDung == Global.G_DangBo.DangBoId)
                    temp4.Add(chidangphi);
            }
            lstNopDangPhiCapTren = temp4;
        }

        /// <summary>
        /// Deletes each stored summary owned by the current unit; summaries of other units loaded
        /// by KhoiTaoThongTin are left alone.
        /// </summary>
        private void XoaDSTongHopThuNopCu(List<Lorrelor.QuanLyDangPhi.Data.TongHopThuNop> lst)
        {
            foreach (Lorrelor.QuanLyDangPhi.Data.TongHopThuNop t in lst)
            {
                if (t.DangBoid == Global.G_DangBo.DangBoId)
                    _TongHopThuNopService.Delete(t);

            }
        }
        /// <summary>
        /// Rebuilds lstTHTN_Last from scratch, so records from an earlier click are never saved
        /// twice.
        /// </summary>
        private void ThemDSTongHopThuNopMoi(List<Lorrelor.QuanLyDangPhi.Data.TongHopThuNop> lst)
        {
            lstTHTN_Last = new List<Lorrelor.QuanLyDangPhi.Data.TongHopThuNop>();
            // Quarterly records expand to three entries here, so lstTHTN_Last can hold more
            // records than the input list.
            foreach (Lorrelor.QuanLyDangPhi.Data.TongHopThuNop filtemp1 in lst)
                ChuyenDuLieuQuy_Thang(filtemp1);

            foreach (Lorrelor.QuanLyDangPhi.Data.TongHopThuNop filtemp2 in lstTHTN_Last)
                _TongHopThuNopService.Save(filtemp2);
        }

        /// <summary>
        /// Three passes follow. The first merges collections per submitting unit and period. The
        /// second merges those across units into one record per report type and period. The third
        /// adds the payments to the upper level to the matching periods.
        /// </summary>
        private void NhomThongTinThuDangPhi(List<Lorrelor.QuanLyDangPhi.Data.ThuDangPhi> lstThudangphitemp)
        {
            lstTongHopThuNopMoi = new List<Lorrelor.QuanLyDangPhi.Data.TongHopThuNop>();
            // Called with lstThuDangPhiCapDuoi, so the loop bound and the indexed list refer to
            // the same records.
            for (int i = 0; i < lstThudangphitemp.Count; i++)
                ThemVaoDanhSachTongHop(lstThuDangPhiCapDuoi[i]);


            // Tổng hợp báo cáo lần 2
            var listtemp =lstTongHopThuNopMoi;
            // The first-pass list is kept in listtemp while the field is reset, because
            // ThemVaoDanhSachTongHop2 appends to the field.
            lstTongHopThuNopMoi = new List<Lorrelor.QuanLyDangPhi.Data.TongHopThuNop>();
            
            for (int i = 0; i < listtemp.Count; i++)
                ThemVaoDanhSachTongHop2(listtemp[i]);

            // A payment whose report type, year, month and quarter match no summary changes
            // nothing.
            for (int n = 0; n < lstNopDangPhiCapTren.Count; n++)
                ThemVaoDanhSachTongHopNop(lstNopDangPhiCapTren[n]);

        }

        /// <summary>
        /// Uses a linear search for a summary with the same submitting unit, report type, year,
        /// month and quarter. On a match it adds SoTienThu to SoTienDaThu and TongSoDangVien to
        /// TongSoDaNop.
        /// </summary>
        private void ThemVaoDanhSachTongHop(Lorrelor.QuanLyDangPhi.Data.ThuDangPhi thudangphi)
        {
            bool exist = false;
            foreach (Lorrelor.QuanLyDangPhi.Data.TongHopThuNop filtemp in lstTongHopThuNopMoi)
            {
                // Nếu Đảng bộ, kiểu báo  cáo, năm, tháng, quý giống nhau thì cộng lại thành 1 tổng hợp
                if (filtemp.DangBoid == thudangphi.DangBoNopId && filtemp.KieuBaoCao == thudangphi.KieuBaoCao && filtemp.Nam == thudangphi.Nam && filtemp.Thang == thudangphi.Thang && filtemp.Quy == thudangphi.Quy)
                {
                    filtemp.SoTienDaThu += thudangphi.SoTienThu;
                    filtemp.TongSoDaNop += thudangphi.TongSoDangVien;
                    exist = true;
                    break;
                }
            }
            // Nếu không tồn tại thì khởi tạo thêm 1 tổng hợp mới
            if (exist)
                return;
            // TongSoDangVien and SoTienPhaiThu come from the first record of a group only; later
            // merges do not add to them. For example, two records of one unit for month 3 with
            // SoTienThu 100 and 50 give SoTienDaThu 150, while SoTienPhaiThu stays at the first
            // record's value.
            Lorrelor.QuanLyDangPhi.Data.TongHopThuNop newTonghopthunop = new Lorrelor.QuanLyDangPhi.Data.TongHopThuNop();
            newTonghopthunop.DangBoid = thudangphi.DangBoNopId;
            newTonghopthunop.Nam = thudangphi.Nam;
            newTonghopthunop.Thang = thudangphi.Thang;
            newTonghopthunop.Quy = thudangphi.Quy;
            newTonghopthunop.KieuBaoCao = thudangphi.KieuBaoCao;
            newTonghopthunop.SoTienDaThu += thudangphi.SoTienThu;
            newTonghopthunop.TongSoDaNop += thudangphi.TongSoDangVien;
            newTonghopthunop.TongSoDangVien = thudangphi.SoDangVienDangBo;
            newTonghopthunop.SoTienPhaiThu = thudangphi.SoTienPhaiThu;
            lstTongHopThuNopMoi.Add(newTonghopthunop);
        }
        /// <summary>
        /// hàm bắt 2 biến để tổng hợp và gán lại
        /// </summary>
        /// <param name="tonghopthunop"></param>
        private void ThemVaoDanhSachTongHop2(Lorrelor.QuanLyDangPhi.Data.TongHopThuNop tonghopthunop)
        {
            // Unlike the first pass, the key leaves out the unit, so the records of all
            // subordinate units for the same report type, year, month and quarter collapse into
            // one.
            bool exist = false;
            foreach (Lorrelor.QuanLyDangPhi.Data.TongHopThuNop filtemp in lstTongHopThuNopMoi)
            {
                // Nếu kiểu báo  cáo, năm, tháng, quý giống nhau thì cộng lại thành 1 tổng hợp
                if ( filtemp.KieuBaoCao == tonghopthunop.KieuBaoCao && filtemp.Nam == tonghopthunop.Nam && filtemp.Thang == tonghopthunop.Thang && filtemp.Quy == tonghopthunop.Quy)
                {
                    filtemp.SoTienDaThu += tonghopthunop.SoTienDaThu;
                    filtemp.TongSoDaNop += tonghopthunop.TongSoDaNop;
                    filtemp.TongSoDangVien += tonghopthunop.TongSoDangVien;
                    filtemp.SoTienPhaiThu += tonghopthunop.SoTienPhaiThu;
                    // When a record is merged into an existing one, TyLeTrichGiu is overwritten
                    // with the value from the later record instead of being summed.
                    filtemp.TyLeTrichGiu = tonghopthunop.TyLeTrichGiu;
                    exist = true;
                    break;
                }
            }
            // Nếu không tồn tại thì khởi tạo thêm 1 tổng hợp mới
            if (exist)
                return;
            // The merged record is labelled with the current unit's id, name, level, symbol and
            // code, not with a subordinate's. For example, units A and B with 150 and 80 collected
            // in the same period give one record of 230 owned by the current unit.
            Lorrelor.QuanLyDangPhi.Data.TongHopThuNop newTonghopthunop = new Lorrelor.QuanLyDangPhi.Data.TongHopThuNop();
            newTonghopthunop.DangBoid = Global.G_DangBo.DangBoId;
            newTonghopthunop.TenDangBo = Global.G_DangBo.TenDangBo;
            newTonghopthunop.Cap = Global.G_DangBo.Cap;
            newTonghopthunop.KyHieuDangBo = Global.G_DangBo.KyHieu;
            newTonghopthunop.MaDangBo = Global.G_DangBo.MaDangBo;
            newTonghopthunop.KieuBaoCao = tonghopthunop.KieuBaoCao;
            newTonghopthunop.Nam = tonghopthunop.Nam;
            newTonghopthunop.Thang =tonghopthunop.Thang;
            newTonghopthunop.Quy = tonghopthunop.Quy;

            newTonghopthunop.SoTienDaThu += tonghopthunop.SoTienDaThu;
            newTonghopthunop.TongSoDaNop += tonghopthunop.TongSoDaNop;
            newTonghopthunop.TongSoDangVien += tonghopthunop.TongSoDangVien;
            newTonghopthunop.SoTienPhaiThu += tonghopthunop.SoTienPhaiThu;

            lstTongHopThuNopMoi.Add(newTonghopthunop);
        }

        /// <summary>
        /// The loop has no break, but after the second pass each report type and period appears at
        /// most once, so at most one summary matches.
        /// </summary>
        private void ThemVaoDanhSachTongHopNop(Lorrelor.QuanLyDangPhi.Data.ChiDangPhi chidangphi)
        {
            foreach (Lorrelor.QuanLyDangPhi.Data.TongHopThuNop filtemp in lstTongHopThuNopMoi)
            {
                // Nếu kiểu báo  cáo, năm, tháng, quý giống nhau thì cập nhật số tiền đã nộp
                if (filtemp.KieuBaoCao == chidangphi.KieuBaoCao && filtemp.Nam == chidangphi.Nam && filtemp.Thang == chidangphi.Thang && filtemp.Quy == chidangphi.Quy)
                {
                    // SoTienDaNop accumulates across payments, and SoTienTrichGiu is recomputed
                    // after each one. For example, with 230 collected and payments of 100 and 50,
                    // it ends at 80. SoTienPhaiNop and TyLeTrichGiu take the last matching
                    // payment's values.
                    filtemp.SoTienDaNop += chidangphi.SoTienChi;
                    filtemp.SoTienTrichGiu = filtemp.SoTienDaThu - filtemp.SoTienDaNop;
                    filtemp.SoTienPhaiNop = chidangphi.SoTienNopCapTren;
                    filtemp.TyLeTrichGiu = chidangphi.TrichGiuDonVi;
                }
              

            }
      
        }

        private void ChuyenDuLieuQuy_Thang(Lorrelor.QuanLyDangPhi.Data.TongHopThuNop temp)
        {

            // Report type 0 is handled as monthly: the record is kept as is, with its quarter
            // derived from the month.
            if (temp.KieuBaoCao == 0)
            {
                temp.Quy = GetQuy(temp.Thang);
                lstTHTN_Last.Add(temp);
            }
            else
            {
                // Otherwise the record is handled as quarterly and gives the first month of that
                // quarter. For example, Quy 2 gives month 4, and the three split records get
                // months 4, 5 and 6.
                int Thang = ((temp.Quy - 1) * 3) + 1;
                Lorrelor.QuanLyDangPhi.Data.TongHopThuNop temp1 = new Lorrelor.QuanLyDangPhi.Data.TongHopThuNop();
                Lorrelor.QuanLyDangPhi.Data.TongHopThuNop temp2 = new Lorrelor.QuanLyDangPhi.Data.TongHopThuNop();
                Lorrelor.QuanLyDangPhi.Data.TongHopThuNop temp3 = new Lorrelor.QuanLyDangPhi.Data.TongHopThuNop();

                // Unit identity, report type and the head counts are copied unchanged into all
                // three months; only the money amounts below are divided.
                temp1.DangBoid = temp.DangBoid;
                temp1.TenDangBo = temp.TenDangBo;
                temp1.Cap = temp.Cap;
                temp1.KyHieuDangBo = temp.KyHieuDangBo;
                temp1.MaDangBo = temp.MaDangBo;
                temp1.KieuBaoCao = temp.KieuBaoCao;
                temp1.TongSoDangVien = temp.TongSoDangVien;
                temp1.TongSoDaNop = temp.TongSoDaNop;
                temp1.TongSodvMienGiam = temp.TongSodvMienGiam;
                temp1.LoaiDangBo = temp.LoaiDangBo;

                temp2.DangBoid = temp.DangBoid;
                temp2.TenDangBo = temp.TenDangBo;
                temp2.Cap = temp.Cap;
                temp2.KyHieuDangBo = temp.KyHieuDangBo;
                temp2.MaDangBo = temp.MaDangBo;
                temp2.KieuBaoCao = temp.KieuBaoCao;
                temp2.TongSoDangVien = temp.TongSoDangVien;
                temp2.TongSoDaNop = temp.TongSoDaNop;
                temp2.TongSodvMienGiam = temp.TongSodvMienGiam;
                temp2.LoaiDangBo = temp.LoaiDangBo;

                temp3.DangBoid = temp.DangBoid;
                temp3.TenDangBo = temp.TenDangBo;
                temp3.Cap = temp.Cap;
                temp3.KyHieuDangBo = temp.KyHieuDangBo;
                temp3.MaDangBo = temp.MaDangBo;
                temp3.KieuBaoCao = temp.KieuBaoCao;
                temp3.TongSoDangVien = temp.TongSoDangVien;
                temp3.TongSoDaNop = temp.TongSoDaNop;
                temp3.TongSodvMienGiam = temp.TongSodvMienGiam;
                temp3.LoaiDangBo = temp.LoaiDangBo;


                temp1.Thang = Thang;
                temp2.Thang = (++Thang);
                temp3.Thang = (++Thang);

                temp1.Quy = temp.Quy;
                temp2.Quy = temp.Quy;
                temp3.Quy = temp.Quy;

                temp1.Nam = temp.Nam;
                temp2.Nam = temp.Nam;
                temp3.Nam = temp.Nam;


                decimal t1 = 0, t2 = 0, t3 = 0;


                // Each amount is split so that the three months always add up exactly to the
                // quarterly total.
                Chia3(temp.SoTienPhaiThu, out t1, out t2, out t3);
                temp1.SoTienPhaiThu = t1;
                temp2.SoTienPhaiThu = t2;
                temp3.SoTienPhaiThu = t3;

                Chia3(temp.SoTienDaThu, out t1, out t2, out t3);
                temp1.SoTienDaThu = t1;
                temp2.SoTienDaThu =t2;
                temp3.SoTienDaThu =t3;

                Chia3(temp.SoTienTrichGiu, out t1, out t2, out t3);
                temp1.SoTienTrichGiu =t1;
                temp2.SoTienTrichGiu =t2;
                temp3.SoTienTrichGiu =t3;

                Chia3(temp.SoTienDaNop, out t1, out t2, out t3);
                temp1.SoTienDaNop=t1;
                temp2.SoTienDaNop =t2;
                temp3.SoTienDaNop =t3;

                Chia3(temp.SoTienPhaiNop, out t1, out t2, out t3);
                temp1.SoTienPhaiNop = t1;
                temp2.SoTienPhaiNop = t2;
                temp3.SoTienPhaiNop = t3;

                lstTHTN_Last.Add(temp1);
                lstTHTN_Last.Add(temp2);
                lstTHTN_Last.Add(temp3);
            }
        }

      

        /// <summary>
        /// Rounds a third of the total to a whole number with decimal.Round (half to even) for the
        /// first two parts, and gives the last part the remainder. For example, 100 gives 33, 33
        /// and 34, and 200 gives 67, 67 and 66.
        /// </summary>
        private void Chia3(decimal _tong, out decimal t1, out decimal t2, out decimal t3)
        {
            decimal temtong = _tong / 3;
            t1 = t2 = decimal.Round(temtong);
            t3 = _tong - t1 - t2;
        }

        /// <summary>
        /// Maps months 1 to 3, 4 to 6, 7 to 9 and 10 to 12 to quarters 1 to 4. For example, month 8
        /// gives 3.
        /// </summary>
        private int GetQuy(int _thang)
        {
            int quy = 0;
            if (_thang >= 1 && _thang <= 3)
                return quy = 1;
            if (_thang >= 4 && _thang <= 6)
                return quy = 2;
            if (_thang >= 7 && _thang <= 9)
                return quy = 3;
            if (_thang >= 10 && _thang <= 12)
                return quy = 4;
            // A month outside 1 to 12 falls through and returns 0.
            return quy;
        }


    }
}
