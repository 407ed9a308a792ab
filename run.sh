#!/usr/bin/env bash
# Starts the site: fastcgi-mono-server4 behind nginx on 127.0.0.1:$PORT (default 8080; the
# fastcgi port is the next one). ETIVO_DATA names the stand-in's data file. Ends both on exit.
set -eu
here=$(cd "$(dirname "$0")" && pwd)
root="$here/EtiVo.Web"
PORT=${PORT:-8080}
fcgi=$((PORT + 1))
export ETIVO_DATA=${ETIVO_DATA:-$here/stubs/EtiVo.Service.Api/EtiVoData.xml}
tmp=$(mktemp -d)
cat > "$tmp/nginx.conf" <<CONF
daemon off;
pid $tmp/nginx.pid;
error_log $tmp/error.log;
events {}
http {
  access_log off;
  client_body_temp_path $tmp; fastcgi_temp_path $tmp; proxy_temp_path $tmp;
  uwsgi_temp_path $tmp; scgi_temp_path $tmp;
  server {
    listen 127.0.0.1:$PORT;
    root $root;
    location / {
      fastcgi_pass 127.0.0.1:$fcgi;
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
    }
  }
}
CONF
fastcgi-mono-server4 /applications=/:"$root" /socket=tcp:127.0.0.1:$fcgi &
mono_pid=$!
nginx -c "$tmp/nginx.conf" &
nginx_pid=$!
trap 'kill $mono_pid $nginx_pid 2>/dev/null; wait; rm -rf "$tmp"' EXIT
trap 'exit 0' INT TERM
echo "EtiVo web: http://127.0.0.1:$PORT/EtiVoStatus.aspx"
wait -n
