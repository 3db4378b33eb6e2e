#!/usr/bin/env bash
# Stand-in for the domain controller: starts Debian's slapd (Active Directory stand-in, see ad.schema) on
# ldap://127.0.0.1:3389/ with its configuration and database in FOLDER, waits until it answers, and loads
# seed.ldif when the database is new. slapd goes to the background; FOLDER/slapd.pid holds its process id
# (stop it with: kill "$(cat FOLDER/slapd.pid)"). Delete FOLDER for a fresh directory.
# Needs: apt-get install -y --no-install-recommends slapd ldap-utils.
# Usage: start-slapd.sh FOLDER
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
folder=${1:?usage: start-slapd.sh FOLDER}
mkdir -p "$folder/db"
folder=$(cd "$folder" && pwd)
url=ldap://127.0.0.1:3389/
cp "$here/ad.schema" "$folder/ad.schema"
sed "s|@FOLDER@|$folder|g" "$here/slapd.conf.in" > "$folder/slapd.conf"
new=0
[ -f "$folder/db/data.mdb" ] || new=1
slapd -f "$folder/slapd.conf" -h "$url" || { echo "slapd did not start (is $url taken? slapd logs to syslog)" >&2; exit 1; }
for i in $(seq 1 50); do
  if ldapsearch -x -H "$url" -b "" -s base namingContexts >/dev/null 2>&1; then break; fi
  if [ "$i" = 50 ]; then echo "slapd did not answer on $url" >&2; exit 1; fi
  sleep 0.2
done
if [ "$new" = 1 ]; then
  ldapadd -x -H "$url" -D "cn=admin,dc=example,dc=local" -w admin -f "$here/seed.ldif" >/dev/null
fi
echo "slapd on $url (pid $(cat "$folder/slapd.pid"), data in $folder)"
