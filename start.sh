#!/bin/sh
# Builds the site and serves src/ with fastcgi-mono-server4 behind nginx on 127.0.0.1:8080.
cd "$(dirname "$0")" || exit 1
dotnet build src/Web.csproj -v q || exit 1
mkdir -p src/App_Data
nginx -c "$PWD/nginx.conf" -s stop 2>/dev/null
pkill -f fastcgi-mono-server4
sleep 1
nohup fastcgi-mono-server4 /applications=/:"$PWD/src" /socket=tcp:127.0.0.1:9000 >/tmp/web-fastcgi.log 2>&1 &
nginx -c "$PWD/nginx.conf" || exit 1
for i in $(seq 60); do curl -sf -o /dev/null http://127.0.0.1:8080/User.aspx && break; sleep 1; done
echo http://127.0.0.1:8080/User.aspx
