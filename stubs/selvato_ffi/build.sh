#!/usr/bin/env bash
# Stand-in for the native media engine selvato_ffi: builds it (CMake, Debian's libprotobuf) and copies it
# into the folder given as argument as libselvato_ffi.so (Mono's DllImport("selvato_ffi")) with the hard link
# selvato_ffi.dll (NativeRtc's NativeLibrary.Load), so both load the one library; the Direct3D stand-in
# (stubs/d3d11) is built with it and copied as libd3d11.so, which SchoolApp.exe.config maps d3d11.dll to, and so is
# the desktop shell stand-in (stubs/user32): libuser32.so, which it maps user32.dll to, and the desktop-shell program.
set -euo pipefail
here="$(cd "$(dirname "$0")" && pwd)"
out="${1:?usage: build.sh <folder of SchoolApp.exe>}"
cmake -S "$here" -B "$here/obj" -DCMAKE_BUILD_TYPE=Release >/dev/null
cmake --build "$here/obj" -j"$(nproc)" >/dev/null
mkdir -p "$out"
cp "$here/obj/libselvato_ffi.so" "$out/libselvato_ffi.so"
ln -f "$out/libselvato_ffi.so" "$out/selvato_ffi.dll"
cp "$here/obj/d3d11/libd3d11.so" "$out/libd3d11.so"
cp --remove-destination "$here/obj/user32/libuser32.so" "$here/obj/user32/desktop-shell" "$out/"
