#!/usr/bin/env bash
# Makes the stand-in's self-signed certificate for localhost (once, at setup; the key is never committed):
# Mono's HttpListener takes it from ~/.config/.mono/httplistener/<port>.cer/.pvk, and Mono's client trusts it
# after cert-sync --user. Mono's client store keeps one certificate a subject, so every port shares one
# certificate, made the first time. Usage: make-cert.sh [port] (default 7001).
set -euo pipefail
port="${1:-7001}"
dir="$HOME/.config/.mono/httplistener"
mkdir -p "$dir"
# Mono's TLS refuses a key whose private exponent or a CRT part is shorter than the full length (the PVK pads it with
# a leading zero, which is no valid DER) and its listener then closes every connection: such a key is made anew.
short() {
  openssl rsa -in "$dir/localhost.key" -traditional -outform DER 2>/dev/null | openssl asn1parse -inform DER |
    awk '/INTEGER/ { n++; match($0, / l= *[0-9]+/); l = substr($0, RSTART + 3) + 0; if ((n == 4 && l < 256) || (n > 4 && l < 128)) s = 1 } END { exit !s }'
}
made=
while [ ! -f "$dir/localhost.pem" ] || [ ! -f "$dir/localhost.key" ] || short; do
  made=1
  openssl req -x509 -newkey rsa:2048 -nodes -days 825 -subj "/CN=localhost" \
    -addext "subjectAltName=DNS:localhost,IP:127.0.0.1" -keyout "$dir/localhost.key" -out "$dir/localhost.pem" 2>/dev/null
done
openssl x509 -in "$dir/localhost.pem" -outform DER -out "$dir/$port.cer"
openssl rsa -in "$dir/localhost.key" -outform PVK -pvk-none -out "$dir/$port.pvk" 2>/dev/null
cert-sync --user "$dir/localhost.pem" >/dev/null
# A certificate made anew in place of one of its subject is dropped with the old one from the BTLS store: again adds it.
[ -z "$made" ] || cert-sync --user "$dir/localhost.pem" >/dev/null
echo "certificate for https://localhost:$port/ in $dir"
