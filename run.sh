#!/bin/bash
# 建站并启动：Mono 的 FastCGI 服务器在后台，nginx 在前台，http://127.0.0.1:8080/
set -e
cd "$(dirname "$0")"
dotnet build src
fastcgi-mono-server4 /applications=/:"$PWD/src" /socket=tcp:127.0.0.1:9000 &
trap 'kill $!' EXIT
nginx -p "$PWD" -e stderr -c nginx.conf
