#!/usr/bin/env bash
# Makes the stand-in's self-signed certificate for localhost (once, at setup; the key is never committed):
# Mono's HttpListener takes it from ~/.config/.mono/httplistener/<port>.cer/.pvk, and Mono's client trusts it
# after cert-sync --user. Mono's client store keeps one certificate a subject, so every port shares one
# certificate, made the first time. Usage: make-cert.sh [port] (default 7001).
set -euo pipefail
port="${1:-7001}"
dir="$HOME/.config/.mono/httplistener"
mkdir -p "$dir"
if [ ! -f "$dir/localhost.pem" ] || [ ! -f "$dir/localhost.key" ]; then
  openssl req -x509 -newkey rsa:2048 -nodes -days 825 -subj "/CN=localhost" \
    -addext "subjectAltName=DNS:localhost,IP:127.0.0.1" -keyout "$dir/localhost.key" -out "$dir/localhost.pem" 2>/dev/null
fi
openssl x509 -in "$dir/localhost.pem" -outform DER -out "$dir/$port.cer"
openssl rsa -in "$dir/localhost.key" -outform PVK -pvk-none -out "$dir/$port.pvk" 2>/dev/null
cert-sync --user "$dir/localhost.pem" >/dev/null
echo "certificate for https://localhost:$port/ in $dir"
