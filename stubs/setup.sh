#!/usr/bin/env bash
# Prepares this machine for SyroTec and its stand-ins (see the README); run as root after the
# build. Each step is skipped where it is already done.
set -e
here=$(cd "$(dirname "$0")" && pwd)
bin=bin/Debug/net48

# The update server's names point at this machine.
grep -q 'update\.example' /etc/hosts || echo '127.0.0.1 update.example updates.example' >> /etc/hosts

# The services key that Windows always has, in Mono's registry.
mkdir -p "${MONO_REGISTRY_PATH:-/etc/mono/registry}/LocalMachine/system/currentcontrolset/services"

# InstallUtil where SyroTec looks for it: RuntimeEnvironment.GetRuntimeDirectory() + "Installutil".
runtime=$(dirname "$(readlink -f "$(command -v mono)")")/../lib/mono/4.5
printf '#!/bin/sh\nexec mono "%s" "$@"\n' "$here/InstallUtil/$bin/InstallUtil.exe" > "$(readlink -f "$runtime")Installutil"
chmod +x "$(readlink -f "$runtime")Installutil"

# The update server, in the background, unless it already answers.
if ! (exec 3<>/dev/tcp/127.0.0.1/80) 2>/dev/null; then
    nohup mono "$here/UpdateServer/$bin/UpdateServer.exe" > /tmp/syrotec-updateserver.log 2>&1 &
    sleep 2
fi
