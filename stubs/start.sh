#!/usr/bin/env bash
# Tries UP2015 as a user would, against the stand-ins: builds it, lays out an install folder with an
# old product and a release folder with a new one, starts the update service and FTP stand-ins,
# starts UP2015.exe in the install folder and stops the stand-ins when it exits.
# Needs root (port 80, /etc/hosts) and an X display. Usage: bash stubs/start.sh [WORK_FOLDER]
set -e
cd "$(dirname "$0")/.."
work=${1:-/tmp/up2015-try}
dotnet build src -o "$work/bin/UP2015"
dotnet build stubs/UpdateService -o "$work/bin/UpdateService"
for version in 1.0.0.0 1.1.0.0; do
  dotnet build stubs/Product -o "$work/bin/$version" -p:Company=ZENDETRO -p:Description=UP2015TRY%2Czh-tw -p:FileVersion=$version
done
bash stubs/hosts.sh

rm -rf "$work/install" "$work/release"
mkdir -p "$work/install" "$work/release"
cp "$work"/bin/UP2015/*.exe "$work"/bin/UP2015/*.dll "$work/install/"
cp "$work/bin/1.0.0.0/Product.exe" "$work/install/"
cp "$work/bin/1.1.0.0/Product.exe" "$work/release/"
echo "What is new in Product 1.1.0.0" > "$work/release/ReadMe.txt"
printf '1.1.0.0\nProduct.exe\nReadMe.txt\n' > "$work/release/1version.txt"

mono "$work/bin/UpdateService/UpdateService.exe" UP2015TRY ftp://127.0.0.1:2121 up2015 up2015pw "$work/release" &
service=$!
/usr/bin/python3 stubs/ftp_server.py 2121 up2015 up2015pw "$work/release" &
ftp=$!
trap 'kill $service $ftp' EXIT
sleep 2
cd "$work/install"
MONO_IOMAP=all mono UP2015.exe
ls -l "$work/install"
