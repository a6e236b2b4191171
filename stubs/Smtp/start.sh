#!/usr/bin/env bash
# Starts the mail server stand-in (see Program.cs): makes its self-signed certificate once, has this
# machine's store and Mono's store trust it, builds, runs it in the background and waits for its port.
# Environment (all optional): SMTP_PORT (2525), MAIL_DIR (/tmp/BrisaNia/Mail/),
# SMTP_CERT_DIR (/tmp/BrisaNia/SmtpCert), SMTP_LOG (/tmp/BrisaNia/Logs/smtp-standin.log),
# SMTP_PID (/tmp/BrisaNia/smtp-standin.pid).
set -euo pipefail
here="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)"
port="${SMTP_PORT:-2525}"
mail_dir="${MAIL_DIR:-/tmp/BrisaNia/Mail/}"
cert_dir="${SMTP_CERT_DIR:-/tmp/BrisaNia/SmtpCert}"
log="${SMTP_LOG:-/tmp/BrisaNia/Logs/smtp-standin.log}"
pid="${SMTP_PID:-/tmp/BrisaNia/smtp-standin.pid}"
mkdir -p "$mail_dir" "$cert_dir" "$(dirname "$log")" "$(dirname "$pid")"

port_open() { (exec 3<>"/dev/tcp/127.0.0.1/$1") 2>/dev/null; }

# 1. certificate for 127.0.0.1 and localhost (made here, never committed)
if [ ! -s "$cert_dir/cert.pem" ] || [ ! -s "$cert_dir/key.pem" ]; then
  openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj "/CN=localhost" \
    -addext "subjectAltName=IP:127.0.0.1,DNS:localhost,DNS:127.0.0.1" -addext "extendedKeyUsage=serverAuth" \
    -keyout "$cert_dir/key.pem" -out "$cert_dir/cert.pem" 2>/dev/null
fi

# 2. trust it: system store, then Mono's store (cert-sync, from ca-certificates-mono)
trusted=/usr/local/share/ca-certificates/brisania-smtp-standin.crt
if ! command -v cert-sync >/dev/null; then
  apt-get install -y -q ca-certificates-mono >/dev/null 2>&1 \
    || { apt-get update -q >/dev/null && apt-get install -y -q ca-certificates-mono >/dev/null; }
fi
if ! cmp -s "$cert_dir/cert.pem" "$trusted"; then
  cp "$cert_dir/cert.pem" "$trusted"
  update-ca-certificates >/dev/null 2>&1
  cert-sync --quiet /etc/ssl/certs/ca-certificates.crt
fi

# 3. build and run (once: a stand-in already listening is left as it is); OPENSSL_CONF lets it
#    accept the TLS 1.0 that Mono's SmtpClient asks for after STARTTLS
if port_open "$port"; then echo "SMTP stand-in already listening on 127.0.0.1:$port"; exit 0; fi
dotnet build "$here/Smtp.csproj" -nologo -v q -clp:ErrorsOnly
OPENSSL_CONF="$here/openssl-legacy-tls.cnf" nohup dotnet "$here/bin/Debug/net10.0/SmtpStandIn.dll" "$port" "$mail_dir" "$cert_dir/cert.pem" "$cert_dir/key.pem" \
  >>"$log" 2>&1 </dev/null &
echo $! > "$pid"
for _ in $(seq 1 60); do
  if port_open "$port"; then echo "SMTP stand-in listening on 127.0.0.1:$port (mail in $mail_dir)"; exit 0; fi
  sleep 0.5
done
echo "SMTP stand-in did not open 127.0.0.1:$port; see $log" >&2
exit 1
