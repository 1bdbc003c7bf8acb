#!/bin/sh
# Builds the desktop program if needed and starts it under Mono from its output folder (where Info.xml,
# hibernate.cfg.xml and QuanLyDangPhi_new.accdb lie; the program reads them from the current directory).
# Seeded login: admin / admin. Where there is no display: xvfb-run -a 001_QuanLyDangPhi/run.sh
cd "$(dirname "$0")" || exit 1
[ -f bin/Debug/net48/QuanLyDangPhi.exe ] || dotnet build QuanLyDangPhi.csproj || exit 1
cd bin/Debug/net48 && exec mono QuanLyDangPhi.exe "$@"
