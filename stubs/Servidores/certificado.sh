#!/usr/bin/env bash
# Stand-in chat server certificate: creates (if missing) a self-signed certificate for
# irc.twitch.tv (certificado.pem + certificado.key) and bundle.pem = system roots + that
# certificate, for clients run with SSL_CERT_FILE=<folder>/bundle.pem.
# Usage: certificado.sh [output folder]   (default: this script's folder)
set -euo pipefail
destino="${1:-$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)}"
mkdir -p "$destino"
if [ ! -f "$destino/certificado.pem" ] || [ ! -f "$destino/certificado.key" ]; then
    openssl req -x509 -newkey rsa:2048 -nodes -days 3650 \
        -subj "/CN=irc.twitch.tv" -addext "subjectAltName=DNS:irc.twitch.tv" \
        -keyout "$destino/certificado.key" -out "$destino/certificado.pem" 2>/dev/null
fi
cat /etc/ssl/certs/ca-certificates.crt "$destino/certificado.pem" > "$destino/bundle.pem"
echo "$destino/bundle.pem"
