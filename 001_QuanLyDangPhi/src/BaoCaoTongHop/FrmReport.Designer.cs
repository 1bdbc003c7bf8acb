namespace QuanLyDangPhi.BaoCaoTongHop
{
    partial class FrmReport
    {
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

        private void btnThoat_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("Lọc chỉ tiêu");
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("Tiêu đề báo cáo");
            System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("Người ký");
            System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode("Thông tin bổ sung");
            System.Windows.Forms.TreeNode treeNode5 = new System.Windows.Forms.TreeNode("Chỉ tiêu báo cáo", new System.Windows.Forms.TreeNode[] { treeNode1, treeNode2, treeNode3, treeNode4 });
            this.components = new System.ComponentModel.Container();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnXem = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnThoat = new System.Windows.Forms.ToolStripButton();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.tvChiTieu = new System.Windows.Forms.TreeView();
            this.ucTieuDeLoc1 = new QuanLyDangPhi.BaoCaoTongHop.UCTieuDeLoc();
            this.ucTieuDeBaoCao1 = new QuanLyDangPhi.BaoCaoTongHop.UCTieuDeBaoCao();
            this.ucNguoiKy = new QuanLyDangPhi.BaoCaoTongHop.UCNguoiKy();
            this.ucThongTinBoSung = new QuanLyDangPhi.BaoCaoTongHop.UCThongTinBoSung();
            this.toolStrip1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnXem,
            this.toolStripSeparator1,
            this.btnThoat});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(684, 25);
            this.toolStrip1.TabIndex = 0;
            // 
            // btnXem
            // 
            this.btnXem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnXem.Name = "btnXem";
            this.btnXem.Text = "Xem";
            this.btnXem.Click += new System.EventHandler(this.btnXem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // btnThoat
            // 
            this.btnThoat.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnThoat.Name = "btnThoat";
            this.btnThoat.Text = "Thoát";
            this.btnThoat.Click += new System.EventHandler(this.btnThoat_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 25);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Size = new System.Drawing.Size(684, 337);
            this.splitContainer1.SplitterDistance = 200;
            this.splitContainer1.TabIndex = 1;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.tvChiTieu);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.ucTieuDeLoc1);
            this.splitContainer1.Panel2.Controls.Add(this.ucTieuDeBaoCao1);
            this.splitContainer1.Panel2.Controls.Add(this.ucNguoiKy);
            this.splitContainer1.Panel2.Controls.Add(this.ucThongTinBoSung);
            // 
            // tvChiTieu
            // 
            this.tvChiTieu.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvChiTieu.HideSelection = false;
            this.tvChiTieu.Name = "tvChiTieu";
            treeNode1.Name = "nodeLocChiTieu";
            treeNode1.Tag = "LocChiTieu";
            treeNode2.Name = "nodeTieuDe";
            treeNode2.Tag = "TieuDe";
            treeNode3.Name = "nodeNguoiKy";
            treeNode3.Tag = "NguoiKy";
            treeNode4.Name = "nodeThongTinBoSung";
            treeNode4.Tag = "ThongTinBoSung";
            treeNode5.Name = "nodeChiTieu";
            treeNode5.Tag = "ChiTieu";
            this.tvChiTieu.Nodes.AddRange(new System.Windows.Forms.TreeNode[] { treeNode5 });
            this.tvChiTieu.TabIndex = 0;
            this.tvChiTieu.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvChiTieu_AfterSelect);
            // 
            // ucTieuDeLoc1
            // 
            this.ucTieuDeLoc1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucTieuDeLoc1.Name = "ucTieuDeLoc1";
            // 
            // ucTieuDeBaoCao1
            // 
            this.ucTieuDeBaoCao1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucTieuDeBaoCao1.Name = "ucTieuDeBaoCao1";
            this.ucTieuDeBaoCao1.Visible = false;
            // 
            // ucNguoiKy
            // 
            this.ucNguoiKy.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucNguoiKy.Name = "ucNguoiKy";
            this.ucNguoiKy.Visible = false;
            // 
            // ucThongTinBoSung
            // 
            this.ucThongTinBoSung.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucThongTinBoSung.Name = "ucThongTinBoSung";
            this.ucThongTinBoSung.Visible = false;
            // 
            // FrmReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(684, 362);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.toolStrip1);
            this.Name = "FrmReport";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Báo cáo";
            this.Load += new System.EventHandler(this.FrmReport_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
            this.tvChiTieu.ExpandAll();
            this.tvChiTieu.SelectedNode = treeNode1;

        }

        #endregion
    }
}
