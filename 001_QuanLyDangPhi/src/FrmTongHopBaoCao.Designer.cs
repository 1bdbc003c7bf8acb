using System;
using System.Collections.Generic;

namespace QuanLyDangPhi
{
    partial class FrmTongHopBaoCao
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Lorrelor.QuanLyDangPhi.Service.Interface.IDangBoService _DangBoService = Program.ServiceFactory.GetDangBoService();

        public Lorrelor.QuanLyDangPhi.Service.Interface.IDangBoService DangBoService
        {
            get { return _DangBoService; }
            set { _DangBoService = value; }
        }

        private Lorrelor.QuanLyDangPhi.Service.Interface.IThuDangPhiService _ThuDangPhiService = Program.ServiceFactory.GetThuDangPhiService();

        public Lorrelor.QuanLyDangPhi.Service.Interface.IThuDangPhiService ThuDangPhiService
        {
            get { return _ThuDangPhiService; }
            set { _ThuDangPhiService = value; }
        }

        private Lorrelor.QuanLyDangPhi.Service.Interface.IChiDangPhiService _ChiDangPhiService = Program.ServiceFactory.GetChiDangPhiService();

        public Lorrelor.QuanLyDangPhi.Service.Interface.IChiDangPhiService ChiDangPhiService
        {
            get { return _ChiDangPhiService; }
            set { _ChiDangPhiService = value; }
        }

        private Lorrelor.QuanLyDangPhi.Service.Interface.ITongHopThuNopService _TongHopThuNopService = Program.ServiceFactory.GetTongHopThuNopService();

        public Lorrelor.QuanLyDangPhi.Service.Interface.ITongHopThuNopService TongHopThuNopService
        {
            get { return _TongHopThuNopService; }
            set { _TongHopThuNopService = value; }
        }
        List<Lorrelor.QuanLyDangPhi.Data.DangBo> lstDangBoCapDuoi = new List<Lorrelor.QuanLyDangPhi.Data.DangBo>();
        List<Lorrelor.QuanLyDangPhi.Data.ThuDangPhi> lstThuDangPhiCapDuoi = new List<Lorrelor.QuanLyDangPhi.Data.ThuDangPhi>();
        List<Lorrelor.QuanLyDangPhi.Data.ChiDangPhi> lstNopDangPhiCapTren = new List<Lorrelor.QuanLyDangPhi.Data.ChiDangPhi>();
        List<Lorrelor.QuanLyDangPhi.Data.TongHopThuNop> lstTongHopThuNopDonvi = new List<Lorrelor.QuanLyDangPhi.Data.TongHopThuNop>();
        List<Lorrelor.QuanLyDangPhi.Data.TongHopThuNop> lstTongHopThuNopMoi = new List<Lorrelor.QuanLyDangPhi.Data.TongHopThuNop>();
        List<Lorrelor.QuanLyDangPhi.Data.TongHopThuNop> lstTHTN_Last = new List<Lorrelor.QuanLyDangPhi.Data.TongHopThuNop>();
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btTongHop = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btTongHop
            // 
            this.btTongHop.Location = new System.Drawing.Point(142, 12);
            this.btTongHop.Name = "btTongHop";
            this.btTongHop.Size = new System.Drawing.Size(138, 23);
            this.btTongHop.TabIndex = 0;
            this.btTongHop.Text = "Tổng hợp báo cáo";
            this.btTongHop.UseVisualStyleBackColor = true;
            this.btTongHop.Click += new System.EventHandler(this.btTongHop_Click);
            // 
            // FrmTongHopBaoCao
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 43);
            this.Controls.Add(this.btTongHop);
            this.Name = "FrmTongHopBaoCao";
            this.Text = "Tổng hợp báo cáo";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btTongHop;
    }
}
