#!/usr/bin/env bash
# The start: builds, starts the stand-in CRM server, then the host page with the shell.
# Type show / click / type / pick at the host's prompt; quit ends both programs.
cd "$(dirname "$0")"
dotnet build GalviVia.sln -v q -nologo || exit 1
export MONO_IOMAP=all
exec 3> >(cd stubs/Crm/bin/Debug/net48 && exec mono CrmServer.exe)
sleep 4
mono 009_GalviViaUIShell/bin/Debug/net48/SilverlightHost.exe
echo quit >&3
exec 3>&-
sleep 1
