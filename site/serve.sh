#!/usr/bin/env bash
# Builds the grid into site/bin and serves site/ on 127.0.0.1: fastcgi-mono-server4 runs the pages,
# nginx in front of it. Ctrl+C (or ending the script) stops both.
set -euo pipefail
site=$(cd "$(dirname "$0")" && pwd)
run="$site/../.run"
port=${PORT:-8080}
fcgi=${FCGI_PORT:-9000}
dotnet build "$site/../src/Grid.csproj" -nologo -v q -o "$site/bin" > /dev/null
mkdir -p "$run"
cat > "$run/nginx.conf" <<CONF
daemon off;
pid $run/nginx.pid;
error_log $run/nginx-error.log;
events {}
http {
	access_log off;
	client_body_temp_path $run/body;
	fastcgi_temp_path $run/fastcgi;
	proxy_temp_path $run/proxy;
	uwsgi_temp_path $run/uwsgi;
	scgi_temp_path $run/scgi;
	server {
		listen 127.0.0.1:$port;
		root $site;
		index Default.aspx;
		location / {
			fastcgi_pass 127.0.0.1:$fcgi;
			include /etc/nginx/fastcgi_params;
			fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
			fastcgi_param PATH_INFO "";
		}
	}
}
CONF
fastcgi-mono-server4 /applications=/:"$site" /socket=tcp:127.0.0.1:$fcgi > "$run/fastcgi.log" 2>&1 &
mono_pid=$!
nginx -c "$run/nginx.conf" &
nginx_pid=$!
trap 'kill $nginx_pid $mono_pid 2>/dev/null || true' EXIT INT TERM
echo "Serving http://127.0.0.1:$port/Default.aspx (Ctrl+C stops it)"
wait $nginx_pid
