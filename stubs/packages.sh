#!/usr/bin/env bash
# Installs the Debian packages that the build, the tests and the stand-ins need, when missing.
packages=(mono-complete xvfb chromium trayer curl jq python3 cmake g++ libprotobuf-dev protobuf-compiler libx11-dev)
missing=()
for p in "${packages[@]}"; do dpkg -s "$p" >/dev/null 2>&1 || missing+=("$p"); done
if [ ${#missing[@]} -gt 0 ]; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq "${missing[@]}" >/dev/null
fi
