#!/usr/bin/env bash
# Starts the program here: the data server stand-in on 127.0.0.1:8765 (stubs/DataServer) and the
# program, under Xvfb when there is no display. ALVOLIX_HOME (default ~/alvolix) holds the data
# folder, the server's folder and the program's settings; the server starts with one user,
# demo/demo, and no subscription.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build Alvolix.csproj -v q -nologo
dotnet build stubs/DataServer/DataServer.csproj -v q -nologo
home="${ALVOLIX_HOME:-$HOME/alvolix}"
mkdir -p "$home/server" "$home/data/bin"
[ -f "$home/server/users.txt" ] || printf 'demo\tdemo\n' > "$home/server/users.txt"
# The program keeps its settings (Mono's registry) and logs under HOME: give it ALVOLIX_HOME.
export HOME="$home"
# The settings the program reads at start: where it is installed, its data folder (unless one is
# kept, as Master Database > Browse keeps it), its servers, and each time zone's offset from UTC now
# in minutes (tzi, read by UnixTimeZoneInfo) from this machine's zone data.
csharp -e "
var k = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@\"Software\\ELVONIA\\Alvolix\");
k.SetValue(\"BasePath\", \"$PWD/app\");
if (k.GetValue(\"DataPath\") == null) k.SetValue(\"DataPath\", \"$home/data\");
foreach (var n in new[] { \"url.01\", \"url.02\", \"url.03\", \"url.04\" }) k.SetValue(n, \"http://127.0.0.1:8765/datafeed/\");
var tzi = k.CreateSubKey(\"tzi\");
foreach (var z in new[] { \"AUS Eastern Standard Time=Australia/Sydney\", \"Eastern Standard Time=America/New_York\", \"South Africa Standard Time=Africa/Johannesburg\", \"Singapore Standard Time=Asia/Singapore\", \"W. Europe Standard Time=Europe/Berlin\" })
  tzi.SetValue(z.Split('=')[0], (int)TimeZoneInfo.FindSystemTimeZoneById(z.Split('=')[1]).GetUtcOffset(DateTime.UtcNow).TotalMinutes);
tzi.Close();
k.Close();"
mono stubs/DataServer/bin/Debug/net48/DataServer.exe "$home/server" 8765 &
server=$!
trap 'kill $server' EXIT
export MONO_IOMAP=all
if [ -n "${DISPLAY:-}" ]; then mono app/bin/Alvolix.exe "$@"; else xvfb-run -a mono app/bin/Alvolix.exe "$@"; fi
