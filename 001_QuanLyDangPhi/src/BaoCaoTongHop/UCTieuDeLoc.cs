/*
 * Collects the filter that FrmReport reads through the underscore getters, each of which reads its
 * control directly. A caller sets _GiaTriBaoCao and then calls LoadControls. LoadControls sets the
 * year once, refills the unit list with the lower units of Global.G_DangBo and keeps the earlier
 * choice when it can. It then enables the unit list and cover box for the chosen report and syncs
 * the month and quarter boxes to the period kind.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using AlleFen.Framework.Entities;
using Lorrelor.QuanLyDangPhi.Data;
using Lorrelor.QuanLyDangPhi.Service.Interface;

namespace QuanLyDangPhi.BaoCaoTongHop
{
    /// <summary>
    /// The filter of FrmReport: period kind (0 month range, 1 quarter, 2 year), months, quarter,
    /// year, the unit (one lower unit of the unit in use, or all: -1) and the cover flag.
    /// </summary>
    public class UCTieuDeLoc : UserControl
    {
        /// <summary>
        /// Used only by LoadControls to list the lower units.
        /// </summary>
        private IDangBoService _DangBoService = Program.ServiceFactory.GetDangBoService();
        /// <summary>
        /// At -1 both the unit list and the cover box are disabled.
        /// </summary>
        private int giaTriBaoCao = -1;
        /// <summary>
        /// Makes the year default apply only on the first load, so a year the user picked survives
        /// later calls.
        /// </summary>
        private bool daNapNam = false;

        public int _GiaTriBaoCao
        {
            get { return giaTriBaoCao; }
            set { giaTriBaoCao = value; }
        }
        public int _KieuBaoCao
        {
            // The index follows the item order set in InitializeComponent: 0 Tháng, 1 Quý, 2 Năm.
            get { return cboKieuBaoCao.SelectedIndex; }
        }
        public int _TuThang
        {
            // The NumericUpDown value is decimal; the range set in InitializeComponent keeps it
            // between 1 and 12.
            get { return (int)nudTuThang.Value; }
        }
        public int _DenThang
        {
            get { return (int)nudDenThang.Value; }
        }
        public int _Quy
        {
            get { return (int)nudQuy.Value; }
        }
        public int _Nam
        {
            get { return (int)nudNam.Value; }
        }
        public int _DangBoId
        {
            // "Tất cả" is a string, so the cast gives null and the id is -1; _MaDangBo likewise
            // gives "".
            get { DangBo dangBo = cboDangBo.SelectedItem as DangBo; return dangBo == null ? -1 : dangBo.DangBoId; }
        }
        public string _MaDangBo
        {
            get { DangBo dangBo = cboDangBo.SelectedItem as DangBo; return dangBo == null ? "" : dangBo.MaDangBo; }
        }
        public bool _InToBia
        {
            get { return chkInToBia.Checked; }
        }

        public UCTieuDeLoc()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fills the unit list with the lower units of the unit in use and sets the year, the first
        /// time, to the working year; enables what the chosen report reads: the unit for B01 (1) and
        /// S03 (3), the cover for S04 (2), S03 (3) and S02 (4).
        /// </summary>
        public void LoadControls()
        {
            if (!daNapNam)
            {
                // A NamLamViec of 0 or less falls back to the current calendar year.
                nudNam.Value = Global.NamLamViec > 0 ? Global.NamLamViec : DateTime.Today.Year;
                daNapNam = true;
            }
            // Read before Items.Clear, which drops the selection.
            object chon = cboDangBo.SelectedItem;
            cboDangBo.Items.Clear();
            cboDangBo.Items.Add("Tất cả");
            if (Global.G_DangBo != null)
            {
                IList props = new ArrayList();
                IList values = new ArrayList();
                IList operators = new ArrayList();
                // One condition: units whose DangBoCapTrenId equals the current unit's id, listed
                // by MaDangBo; with no current unit the list holds only "Tất cả".
                props.Add("DangBoCapTrenId"); values.Add(Global.G_DangBo.DangBoId); operators.Add("=");
                foreach (DangBo dangBo in _DangBoService.List(-1, -1, props, values, operators, new Order("MaDangBo", true)))
                    cboDangBo.Items.Add(dangBo);
            }
            // The earlier choice is restored if Items.Contains still finds it; otherwise index 0,
            // "Tất cả", is chosen.
            cboDangBo.SelectedIndex = chon != null && cboDangBo.Items.Contains(chon) ? cboDangBo.Items.IndexOf(chon) : 0;
            cboDangBo.Enabled = _GiaTriBaoCao == 1 || _GiaTriBaoCao == 3;
            chkInToBia.Enabled = _GiaTriBaoCao == 2 || _GiaTriBaoCao == 3 || _GiaTriBaoCao == 4;
            // Unchecking a disabled box means _InToBia reads false for reports that do not print a
            // cover.
            if (!chkInToBia.Enabled)
                chkInToBia.Checked = false;
            // Called directly because the handler is attached after SelectedIndex is set in
            // InitializeComponent, so it never ran for the initial Tháng.
            cboKieuBaoCao_SelectedIndexChanged(this, EventArgs.Empty);
        }

        private void cboKieuBaoCao_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Months are editable only for index 0 and the quarter only for 1; for Năm (2) all
            // three are disabled and only the year applies.
            nudTuThang.Enabled = nudDenThang.Enabled = cboKieuBaoCao.SelectedIndex == 0;
            nudQuy.Enabled = cboKieuBaoCao.SelectedIndex == 1;
        }

        private void cboDangBo_Format(object sender, ListControlConvertEventArgs e)
        {
            DangBo dangBo = e.ListItem as DangBo;
            // Units are shown as code, " - ", then name; string items such as "Tất cả" keep their
            // own text.
            if (dangBo != null)
                e.Value = dangBo.MaDangBo + " - " + dangBo.TenDangBo;
        }

        private void InitializeComponent()
        {
            this.lblKieuBaoCao = new System.Windows.Forms.Label();
            this.cboKieuBaoCao = new System.Windows.Forms.ComboBox();
            this.lblTuThang = new System.Windows.Forms.Label();
            this.nudTuThang = new System.Windows.Forms.NumericUpDown();
            this.lblDenThang = new System.Windows.Forms.Label();
            this.nudDenThang = new System.Windows.Forms.NumericUpDown();
            this.lblQuy = new System.Windows.Forms.Label();
            this.nudQuy = new System.Windows.Forms.NumericUpDown();
            this.lblNam = new System.Windows.Forms.Label();
            this.nudNam = new System.Windows.Forms.NumericUpDown();
            this.lblDangBo = new System.Windows.Forms.Label();
            this.cboDangBo = new System.Windows.Forms.ComboBox();
            this.chkInToBia = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // lblKieuBaoCao
            // 
            this.lblKieuBaoCao.AutoSize = true;
            this.lblKieuBaoCao.Location = new System.Drawing.Point(12, 15);
            this.lblKieuBaoCao.Text = "Kiểu báo cáo";
            // 
            // cboKieuBaoCao
            // 
            this.cboKieuBaoCao.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboKieuBaoCao.Items.AddRange(new object[] { "Tháng", "Quý", "Năm" });
            this.cboKieuBaoCao.Location = new System.Drawing.Point(110, 12);
            this.cboKieuBaoCao.Size = new System.Drawing.Size(120, 21);
            this.cboKieuBaoCao.SelectedIndex = 0;
            this.cboKieuBaoCao.SelectedIndexChanged += new System.EventHandler(this.cboKieuBaoCao_SelectedIndexChanged);
            // 
            // lblTuThang
            // 
            this.lblTuThang.AutoSize = true;
            this.lblTuThang.Location = new System.Drawing.Point(12, 45);
            this.lblTuThang.Text = "Từ tháng";
            // 
            // nudTuThang
            // 
            this.nudTuThang.Location = new System.Drawing.Point(110, 42);
            this.nudTuThang.Minimum = 1;
            this.nudTuThang.Maximum = 12;
            this.nudTuThang.Size = new System.Drawing.Size(60, 20);
            this.nudTuThang.Value = 1;
            // 
            // lblDenThang
            // 
            this.lblDenThang.AutoSize = true;
            this.lblDenThang.Location = new System.Drawing.Point(190, 45);
            this.lblDenThang.Text = "Đến tháng";
            // 
            // nudDenThang
            // 
            this.nudDenThang.Location = new System.Drawing.Point(260, 42);
            this.nudDenThang.Minimum = 1;
            this.nudDenThang.Maximum = 12;
            this.nudDenThang.Size = new System.Drawing.Size(60, 20);
            this.nudDenThang.Value = 1;
            // 
            // lblQuy
            // 
            this.lblQuy.AutoSize = true;
            this.lblQuy.Location = new System.Drawing.Point(12, 75);
            this.lblQuy.Text = "Quý";
            // 
            // nudQuy
            // 
            this.nudQuy.Location = new System.Drawing.Point(110, 72);
            this.nudQuy.Minimum = 1;
            this.nudQuy.Maximum = 4;
            this.nudQuy.Size = new System.Drawing.Size(60, 20);
            this.nudQuy.Value = 1;
            // 
            // lblNam
            // 
            this.lblNam.AutoSize = true;
            this.lblNam.Location = new System.Drawing.Point(12, 105);
            this.lblNam.Text = "Năm";
            // 
            // nudNam
            // 
            this.nudNam.Location = new System.Drawing.Point(110, 102);
            this.nudNam.Minimum = 1900;
            this.nudNam.Maximum = 2100;
            this.nudNam.Size = new System.Drawing.Size(80, 20);
            this.nudNam.Value = 2011;
            // 
            // lblDangBo
            // 
            this.lblDangBo.AutoSize = true;
            this.lblDangBo.Location = new System.Drawing.Point(12, 135);
            this.lblDangBo.Text = "Đơn vị";
            // 
            // cboDangBo
            // 
            this.cboDangBo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDangBo.FormattingEnabled = true;
            this.cboDangBo.Location = new System.Drawing.Point(110, 132);
            this.cboDangBo.Size = new System.Drawing.Size(300, 21);
            this.cboDangBo.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.cboDangBo_Format);
            // 
            // chkInToBia
            // 
            this.chkInToBia.AutoSize = true;
            this.chkInToBia.Location = new System.Drawing.Point(110, 162);
            this.chkInToBia.Text = "In tờ bìa";
            // 
            // UCTieuDeLoc
            // 
            this.Controls.Add(this.lblKieuBaoCao);
            this.Controls.Add(this.cboKieuBaoCao);
            this.Controls.Add(this.lblTuThang);
            this.Controls.Add(this.nudTuThang);
            this.Controls.Add(this.lblDenThang);
            this.Controls.Add(this.nudDenThang);
            this.Controls.Add(this.lblQuy);
            this.Controls.Add(this.nudQuy);
            this.Controls.Add(this.lblNam);
            this.Controls.Add(this.nudNam);
            this.Controls.Add(this.lblDangBo);
            this.Controls.Add(this.cboDangBo);
            this.Controls.Add(this.chkInToBia);
            this.Name = "UCTieuDeLoc";
            this.Size = new System.Drawing.Size(440, 200);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        internal System.Windows.Forms.Label lblKieuBaoCao;
        internal System.Windows.Forms.ComboBox cboKieuBaoCao;
        internal System.Windows.Forms.Label lblTuThang;
        internal System.Windows.Forms.NumericUpDown nudTuThang;
        internal System.Windows.Forms.Label lblDenThang;
        internal System.Windows.Forms.NumericUpDown nudDenThang;
        internal System.Windows.Forms.Label lblQuy;
        internal System.Windows.Forms.NumericUpDown nudQuy;
        internal System.Windows.Forms.Label lblNam;
        internal System.Windows.Forms.NumericUpDown nudNam;
        internal System.Windows.Forms.Label lblDangBo;
        internal System.Windows.Forms.ComboBox cboDangBo;
        internal System.Windows.Forms.CheckBox chkInToBia;
    }
}
