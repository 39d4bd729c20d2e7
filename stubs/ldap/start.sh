#!/usr/bin/env bash
# Stand-in for Active Directory: loads ad.schema and directory.ldif into a fresh
# OpenLDAP database in a temporary folder and starts slapd on 127.0.0.1.
# Usage: bash stubs/ldap/start.sh [port]   (default 10389; the folder is $LDAP_RUN or /tmp/welvavik-ldap)
set -eu
here=$(cd "$(dirname "$0")" && pwd)
port=${1:-10389}
run=${LDAP_RUN:-/tmp/welvavik-ldap}

if [ -f "$run/slapd.pid" ]; then
	pid=$(cat "$run/slapd.pid")
	kill "$pid" 2>/dev/null || true
	for _ in $(seq 50); do kill -0 "$pid" 2>/dev/null || break; sleep 0.1; done
fi
rm -rf "$run"
mkdir -p "$run/db"
sed -e "s|@HERE@|$here|g" -e "s|@RUN@|$run|g" "$here/slapd.conf" > "$run/slapd.conf"
/usr/sbin/slapadd -f "$run/slapd.conf" -l "$here/directory.ldif" -q
/usr/sbin/slapd -f "$run/slapd.conf" -h "ldap://127.0.0.1:$port/"
for _ in $(seq 50); do
	ldapsearch -x -LLL -H "ldap://127.0.0.1:$port" -b "dc=welvavik,dc=test" -s base dn >/dev/null 2>&1 && { echo "slapd läuft auf 127.0.0.1:$port"; exit 0; }
	sleep 0.1
done
echo "slapd antwortet nicht auf Port $port" >&2
exit 1
