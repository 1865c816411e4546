#!/usr/bin/env bash
# Starts every stand-in that the program and its tests need (README, "Stand-ins"), each only when it
# isn't running yet: MariaDB with the schema, the SMTP server and the web service. Build first.
# Their logs, data and received mail are in .run/.
set -eu
cd "$(dirname "$0")/.."
run="$PWD/.run"
bash stubs/start-mariadb.sh "$@"
up() { (exec 3<>"/dev/tcp/127.0.0.1/$1") 2>/dev/null; }
wait_for() { for _ in $(seq 60); do up "$1" && return 0; sleep 1; done; echo "port $1 did not open" >&2; return 1; }

# The SMTP server's certificate, trusted by Mono for the user that runs the program.
if [ ! -f "$run/smtp.pem" ]; then
  openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj /CN=localhost \
    -addext "subjectAltName=DNS:localhost,DNS:127.0.0.1" -keyout "$run/smtp.key" -out "$run/smtp.pem" 2>/dev/null
fi
trust="$HOME/.config/.mono/new-certs/Trust"
mkdir -p "$trust"
cp "$run/smtp.pem" "$trust/$(openssl x509 -noout -subject_hash -in "$run/smtp.pem").0"
if ! up 587; then
  nohup python3 stubs/smtp_server.py 127.0.0.1 587 "$run/smtp.pem" "$run/smtp.key" "$run/mail" >"$run/smtp.log" 2>&1 &
  wait_for 587
fi
echo "SMTP stand-in on 127.0.0.1:587, mail in .run/mail"

if ! up 8731; then
  nohup mono stubs/WebService/bin/Debug/net48/WebService.exe stubs/WebService/webdata.xml \
    src/bin/Debug/net48/G_EchoDownloader.exe >"$run/webservice.log" 2>&1 &
  wait_for 8731
fi
echo "Web service stand-in on the address of src/App.config"
