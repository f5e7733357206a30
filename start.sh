#!/usr/bin/env bash
# Starts the database (MariaDB behind the SQL Server stand-in of stubs/SqlServer) and the web site
# (fastcgi-mono-server4 behind nginx on http://127.0.0.1:8080/). Build first: dotnet build
set -e
root=$(cd "$(dirname "$0")" && pwd)
run="$root/.run"
mkdir -p "$run" /tmp/obvovio-mail
export NTLM_USER_FILE="$root/stubs/ntlm_user"

# MariaDB on a private data folder
if [ ! -d "$run/mariadb/mysql" ]; then
  mariadb-install-db --user=root --datadir="$run/mariadb" --auth-root-authentication-method=normal >"$run/mariadb-install.log"
fi
if ! mariadb-admin --socket="$run/mysqld.sock" -uroot status >/dev/null 2>&1; then
  mariadbd --user=root --datadir="$run/mariadb" --socket="$run/mysqld.sock" --bind-address=127.0.0.1 --port=3306 \
    --pid-file="$run/mariadb.pid" --max-connections=1000 --character-set-server=utf8mb4 --sql-mode=NO_ENGINE_SUBSTITUTION \
    >"$run/mariadb.log" 2>&1 &
  for i in $(seq 60); do mariadb-admin --socket="$run/mysqld.sock" -uroot status >/dev/null 2>&1 && break; sleep 1; done
fi
# the database: tables, views and procedures of Database/, loaded again at each start
cat "$root"/Database/*.sql | mariadb --socket="$run/mysqld.sock" -uroot

# SQL Server stand-in on 127.0.0.1:1433
if ! (exec 3<>/dev/tcp/127.0.0.1/1433) 2>/dev/null; then
  mono "$root/stubs/SqlServer/bin/SqlServerStandIn.exe" >"$run/sqlserver.log" 2>&1 &
  echo $! >"$run/sqlserver.pid"
  for i in $(seq 30); do (exec 3<>/dev/tcp/127.0.0.1/1433) 2>/dev/null && break; sleep 1; done
fi

# the web site
sed "s#@SITE@#$root/Site#; s#@RUN@#$run#" >"$run/nginx.conf" <<'EOF'
pid @RUN@/nginx.pid;
error_log @RUN@/nginx-error.log;
events {}
http {
  include /etc/nginx/mime.types;
  access_log @RUN@/nginx-access.log;
  client_body_temp_path @RUN@/nginx-body;
  server {
    listen 127.0.0.1:8080;
    root @SITE@;
    index Default.aspx default.aspx;
    location = / { return 302 /JobSeekers/; }
    location ~ \.(aspx|ashx|asax|axd)$ {
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME $document_root$fastcgi_script_name;
      fastcgi_pass 127.0.0.1:9000;
    }
    location ~ \.(cs|csproj|config)$ { deny all; }
  }
}
EOF
if ! (exec 3<>/dev/tcp/127.0.0.1/9000) 2>/dev/null; then
  (cd "$root/Site" && exec fastcgi-mono-server4 /applications=/:"$root/Site" /socket=tcp:127.0.0.1:9000 >"$run/fastcgi.log" 2>&1) &
  echo $! >"$run/fastcgi.pid"
fi
[ -f "$run/nginx.pid" ] && kill -0 "$(cat "$run/nginx.pid")" 2>/dev/null || nginx -c "$run/nginx.conf" >>"$run/nginx-error.log" 2>&1
for i in $(seq 60); do curl -s -o /dev/null http://127.0.0.1:8080/ && break; sleep 1; done
echo "Site: http://127.0.0.1:8080/JobSeekers/  Administration: http://127.0.0.1:8080/Management/login.aspx"
