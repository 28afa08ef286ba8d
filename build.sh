#!/bin/sh
set -e
mkdir -p bin obj/payload
flags="-r:System.Windows.Forms -r:System.Drawing -r:System.IO.Compression -r:System.IO.Compression.FileSystem"
mcs -target:winexe $flags -out:obj/payload/TabBestExplorer.exe stubs/TabBestExplorer.cs
(cd "${PAYLOAD:-obj/payload}" && zip -qrD - .) > obj/payload.zip
chunks() { base64 -w 60000 "$1" | sed 's/.*/"&",/'; }
{
    echo 'namespace TabBestExplorerInstaller { static partial class Program { static Program() {'
    echo 'PayloadChunks = new[] {'; chunks obj/payload.zip
    echo '}; MascotImageChunks = new[] {'; chunks src/mascot.png
    echo '}; } } }'
} > obj/Resources.cs
mcs -target:winexe $flags -out:bin/TabBestExplorerSetup.exe src/*.cs obj/Resources.cs
if [ "$1" = test ]; then
    mcs -target:library -pkg:nunit $flags -out:obj/Tests.dll src/*.cs obj/Resources.cs tests/*.cs
    nunit-console -noresult obj/Tests.dll
fi
