-- Seed rows of a new QuanLyDangPhi_new.accdb (after schema.sql): the one user to log in.
INSERT INTO "NguoiDung" ("NguoiDungName", "MatKhau", "HoTen", "HetHan") VALUES ('admin', 'admin', 'Quản trị hệ thống', 0);
