#!/usr/bin/env bash
# The SCP server for the tests and for a try by hand: Debian's OpenSSH server on 127.0.0.1 with a
# user, a password and a host key of its own, and a SOCKS proxy on loopback through it (ssh -D).
#   bash tests/scp-server.sh start   prints the settings that point at it (also in $dir/settings)
#   bash tests/scp-server.sh stop    stops both by their process ids
set -eu
dir=${NSIPS_SSHD_DIR:-/tmp/nsips-sshd}
port=${NSIPS_SSHD_PORT:-2222}
socks=${NSIPS_SOCKS_PORT:-1080}
user=nsipsscp
password=nsips-scp-pass

stop() {
  for pid in "$dir/socks.pid" "$dir/sshd.pid"; do
    [ -f "$pid" ] && { kill "$(cat "$pid")" 2>/dev/null || true; }; rm -f "$pid"
  done
}

case "${1:-}" in
start)
  stop
  mkdir -p /run/sshd "$dir"
  [ -f "$dir/host_key" ] || ssh-keygen -q -t rsa -b 2048 -N "" -f "$dir/host_key"
  if [ ! -f "$dir/user_key.ppk" ]; then
    ssh-keygen -q -t rsa -b 2048 -N "" -f "$dir/user_key"
    puttygen "$dir/user_key" -O private -o "$dir/user_key.ppk"
  fi
  id "$user" >/dev/null 2>&1 || useradd -m "$user"
  echo "$user:$password" | chpasswd
  home=$(getent passwd "$user" | cut -d: -f6)
  install -d -o "$user" -m 700 "$home/.ssh"
  install -d -o "$user" "$home/nsips"
  install -o "$user" -m 600 "$dir/user_key.pub" "$home/.ssh/authorized_keys"
  cat > "$dir/sshd_config" <<EOF
ListenAddress 127.0.0.1
Port $port
HostKey $dir/host_key
PasswordAuthentication yes
UsePAM no
AllowTcpForwarding yes
PidFile $dir/sshd.pid
EOF
  /usr/sbin/sshd -f "$dir/sshd_config"
  ssh -N -D "127.0.0.1:$socks" -i "$dir/user_key" -o StrictHostKeyChecking=no -o UserKnownHostsFile=/dev/null \
      -o LogLevel=ERROR -p "$port" "$user@127.0.0.1" </dev/null >"$dir/socks.log" 2>&1 &
  echo $! > "$dir/socks.pid"
  for _ in $(seq 100); do (: < "/dev/tcp/127.0.0.1/$socks") 2>/dev/null && break; sleep 0.1; done
  cat > "$dir/settings" <<EOF
SCP_HOST_NAME=127.0.0.1
SCP_PORT_NUMBER=$port
LOGIN_USER_NAME=$user
LOGIN_PASSWORD=$password
SCP_HOST_KEY=ssh-rsa 2048 $(ssh-keygen -l -E md5 -f "$dir/host_key.pub" | awk '{print $2}' | sed 's/^MD5://')
SCP_HOST_DIRECTORY_BASE=$home/nsips
TUNNEL_PRIVATE_KEY=$dir/user_key.ppk
PROXY_PORT_NUMBER=$socks
EOF
  cat "$dir/settings"
  ;;
stop)
  stop
  ;;
*)
  echo "usage: $0 start|stop" >&2
  exit 2
  ;;
esac
