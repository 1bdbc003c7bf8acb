#!/bin/sh
# Starts the AlleFen portal on http://127.0.0.1:$PORTAL_PORT/ (default 8085): Debian's nginx in front of
# Debian's fastcgi-mono-server4 (packages nginx-light, mono-fastcgi-server4; the database needs sqlite3).
# Builds the site's bin/ if it is missing and makes the database site/App_Data/AlleFenPortal.db from
# db/schema.sql and seed.sql if it is missing. Stop with stop.sh.
set -e
HERE=$(cd "$(dirname "$0")" && pwd)
SITE=$(cd "$HERE/../site" && pwd)
ROOT=$(cd "$HERE/../.." && pwd)
PORT=${PORTAL_PORT:-8085}
FCGI=${PORTAL_FCGI_PORT:-9085}
RUN="$HERE/run"
mkdir -p "$RUN"
if [ -f "$RUN/fastcgi.pid" ] && kill -0 "$(cat "$RUN/fastcgi.pid")" 2>/dev/null; then
    echo "AlleFen portal already started (stop it with stop.sh)"
    exit 0
fi

if [ ! -f "$SITE/bin/AlleFen.Portal.WebUIControls.dll" ]; then
    dotnet build "$ROOT/005_AlleFenPortalWebUIControls/AlleFen.Portal.WebUIControls.csproj"
fi
if [ ! -f "$SITE/App_Data/AlleFenPortal.db" ]; then
    mkdir -p "$SITE/App_Data"
    cat "$ROOT/db/schema.sql" "$HERE/seed.sql" | sqlite3 "$SITE/App_Data/AlleFenPortal.db"
fi

sed -e "s|@RUN@|$RUN|g" -e "s|@PORT@|$PORT|g" -e "s|@FCGI@|$FCGI|g" -e "s|@SITE@|$SITE|g" \
    "$HERE/nginx.conf.in" > "$RUN/nginx.conf"
nohup fastcgi-mono-server4 --applications=/:"$SITE" --socket=tcp:127.0.0.1:$FCGI \
    --printlog --loglevels=Standard > "$RUN/fastcgi.log" 2>&1 &
echo $! > "$RUN/fastcgi.pid"
nginx -p "$RUN" -c "$RUN/nginx.conf"

# Wait until the first page answers (the first request compiles the site).
i=0
until curl -sf -o /dev/null "http://127.0.0.1:$PORT/Default.aspx"; do
    i=$((i + 1))
    if [ $i -ge 120 ]; then echo "portal did not answer on 127.0.0.1:$PORT" >&2; exit 1; fi
    sleep 1
done
echo "AlleFen portal: http://127.0.0.1:$PORT/Default.aspx"
