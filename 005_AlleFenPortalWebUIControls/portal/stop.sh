#!/bin/sh
# Stops the nginx and fastcgi-mono-server4 that start.sh started (by the ids it wrote in run/).
HERE=$(cd "$(dirname "$0")" && pwd)
RUN="$HERE/run"
if [ -f "$RUN/nginx.pid" ]; then
    kill "$(cat "$RUN/nginx.pid")" 2>/dev/null
    rm -f "$RUN/nginx.pid"
fi
if [ -f "$RUN/fastcgi.pid" ]; then
    kill "$(cat "$RUN/fastcgi.pid")" 2>/dev/null
    rm -f "$RUN/fastcgi.pid"
fi
exit 0
