#!/usr/bin/env bash
# Builds the program if needed, makes sure the database is there, and starts it under Mono.
set -e
cd "$(dirname "$0")/.."
bash tools/db-setup.sh crm
[ -f src/bin/Debug/RaldeRa.exe ] || dotnet build src/RaldeRa.csproj -v q
export MONO_IOMAP=all
exec mono src/bin/Debug/RaldeRa.exe "$@"
