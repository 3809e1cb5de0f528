#!/usr/bin/env bash
# Builds the site and serves http://127.0.0.1:8080/WebForm1.aspx until stopped.
set -e
cd "$(dirname "$0")"
dotnet build src -nodeReuse:false
tmp=$(mktemp -d)
trap 'kill $(jobs -p); rm -rf "$tmp"' EXIT
fastcgi-mono-server4 /applications=/:"$PWD/src/" /socket=tcp:127.0.0.1:9000 &
nginx -p "$tmp/" -e stderr -c "$PWD/nginx.conf" &
wait
