#!/usr/bin/env bash
# Builds the client and the exam server's replacement, starts the server on port 5080 in the
# background, runs the client (a question Id as the argument starts preview mode), and stops the
# server when the window closes. Without a screen: xvfb-run -a ./start.sh
set -e
cd "$(dirname "$0")"
dotnet build src/IXVAVAN.Client.csproj -nologo -v q
dotnet build stubs/Server/Server.csproj -nologo -v q
mono stubs/Server/bin/Debug/net48/Server.exe 5080 &
server=$!
trap 'kill $server' EXIT
sleep 1
MONO_IOMAP=all mono src/bin/Debug/net48/IXVAVAN.Client.exe "$@"
