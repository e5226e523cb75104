#!/usr/bin/env bash
# Makes the stand-in's self-signed certificate for localhost (once, at setup; the key is never committed):
# Mono's HttpListener takes it from ~/.config/.mono/httplistener/<port>.cer/.pvk, and Mono's client trusts it
# after cert-sync --user. Usage: make-cert.sh [port] (default 7001).
set -euo pipefail
port="${1:-7001}"
dir="$HOME/.config/.mono/httplistener"
mkdir -p "$dir"
tmp="$(mktemp -d)"
openssl req -x509 -newkey rsa:2048 -nodes -days 825 -subj "/CN=localhost" \
  -addext "subjectAltName=DNS:localhost,IP:127.0.0.1" -keyout "$tmp/key.pem" -out "$tmp/cert.pem" 2>/dev/null
openssl x509 -in "$tmp/cert.pem" -outform DER -out "$dir/$port.cer"
openssl rsa -in "$tmp/key.pem" -outform PVK -pvk-none -out "$dir/$port.pvk" 2>/dev/null
cert-sync --user "$tmp/cert.pem" >/dev/null
rm -rf "$tmp"
echo "certificate for https://localhost:$port/ in $dir"
