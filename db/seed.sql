-- Seed rows of a new QuanLyDangPhi_new.accdb (after schema.sql): the one user to log in.
INSERT INTO "NguoiDung" ("NguoiDungName", "MatKhau", "HoTen", "HetHan") VALUES ('admin', 'admin', 'Quản trị hệ thống', 0);
-- The settings of a new Info.xml (001_QuanLyDangPhi/Info.xml) as rows of the Info table, which restore and
-- migrate copy back into Info.xml: a backup taken before the settings were first saved must still give a
-- HienThiSoAm and a DonviID the program can start with.
INSERT INTO "Info" ("MaGiaTri", "GiaTri") VALUES
    ('DonviID', '0'), ('NamLamViec', ''), ('CachHienThiTien', '0'), ('HienThiSoAm', '0'),
    ('TienToChungTuThuTien', ''), ('HauToChungTu', '0000'), ('TienToChungTuChiTien', 'CH'), ('HauToChungTuChi', '0000'),
    ('NgayHetHan', ''), ('ChucDanhKeToanTruong', ''), ('ChucDanhNguoiLapBieu', ''), ('ChucDanhThuTruongDonVi', ''),
    ('ThuQuy', ''), ('DiaDanh', ''), ('TenKeToanTruong', ''), ('TenNguoiLapBieu', ''), ('TenThuTruongDonVi', ''),
    ('TenThuKho', ''), ('KieuBackup', '0'), ('ThuMucBackup', ''), ('DauPhanCach', ',');
