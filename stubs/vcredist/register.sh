#!/bin/sh
# Stands in for the installer of the Microsoft Visual C++ 2015-2022 Redistributable (x64) that Tesseract needs on Windows.
# Here Debian's libtesseract brings its own C++ runtime; this checks that it is there and writes the registry value the
# installer writes and UtilClass.VCRedistForTesseractSuitable reads (HKLM\SOFTWARE\Wow6432Node\Microsoft\VisualStudio\
# 14.0\VC\Runtimes\X64: Installed = 1, Version) into Mono's registry for the machine: a folder per key (lower case) with
# a values.xml, under $MONO_REGISTRY_PATH or else /etc/mono/registry (root, like the installer).
set -e
ldconfig -p | grep -q 'libtesseract\.so\.5 ' || { echo "libtesseract 5 is missing (apt-get install tesseract-ocr)" >&2; exit 1; }
key="${MONO_REGISTRY_PATH:-/etc/mono/registry}/LocalMachine/software/wow6432node/microsoft/visualstudio/14.0/vc/runtimes/x64"
mkdir -p "$key"
cat > "$key/values.xml" <<'XML'
<values>
<value name="Installed" type="int">1</value>
<value name="Version" type="string">v14.40.33810.00</value>
</values>
XML
echo "registered in $key"
