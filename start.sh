#!/usr/bin/env bash
# Builds the site and serves it on http://127.0.0.1:8080/ through nginx and fastcgi-mono-server4.
set -e
cd "$(dirname "$0")"
top=$(pwd)
db/setup.sh
dotnet build src
run=$(mktemp -d)
mkdir "$run/temp"
sed "s|SRC_ROOT|$top/src|" nginx.conf > "$run/nginx.conf"
fastcgi-mono-server4 --applications=/:"$top/src" --socket=tcp:127.0.0.1:9000 &
fastcgi=$!
trap 'kill $fastcgi' EXIT
echo "Serving http://127.0.0.1:8080/"
nginx -p "$run" -c "$run/nginx.conf"
