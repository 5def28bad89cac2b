#!/usr/bin/env bash
# Serves the project's ASP.NET applications on http://127.0.0.1:8080 through nginx in front of
# fastcgi-mono-server4 (Debian's nginx and mono-fastcgi-server4). Run it again to restart; "stop" stops.
set -e
root=$(cd "$(dirname "$0")/../.." && pwd)
mkdir -p /tmp/insurance-web
[ -f /tmp/insurance-web/nginx.pid ] && nginx -c "$root/stubs/web/nginx.conf" -s stop 2>/dev/null || true
if [ -f /tmp/insurance-web/fastcgi.pid ]; then
    pid=$(cat /tmp/insurance-web/fastcgi.pid)
    kill "$pid" 2>/dev/null || true
    while kill -0 "$pid" 2>/dev/null; do sleep 0.2; done
fi
rm -f /tmp/insurance-web/*.pid
[ "$1" = stop ] && exit 0
export MONO_IOMAP=all
# SharePoint's set-up makes its key in the machine's registry (Mono's, under /etc/mono/registry); the site reads it.
mkdir -p "/etc/mono/registry/LocalMachine/software/microsoft/shared tools/web server extensions/12.0/wss"
nohup fastcgi-mono-server4 --socket=tcp:127.0.0.1:9000 \
    --applications="/:$root/stubs/FulfillerServices,/SilverlightComponent:$root/009_VelneRix,/IxrelixInsurance.Webservice:$root/stubs/IxrelixInsuranceWebservice" \
    > /tmp/insurance-web/fastcgi.log 2>&1 &
echo $! > /tmp/insurance-web/fastcgi.pid
nginx -c "$root/stubs/web/nginx.conf"
for i in $(seq 1 60); do
    curl -sf -o /dev/null "http://127.0.0.1:8080/UnderwritingService/Service.asmx" && exit 0
    sleep 1
done
echo "the web server did not answer; see /tmp/insurance-web/fastcgi.log" >&2
exit 1
