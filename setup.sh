#!/usr/bin/env bash
# Installs what the build, the content pipeline and the tests need on Debian (run as root; idempotent).
set -euo pipefail
packages=(libsdl2-2.0-0 libopenal-dev libfreeimage-dev libfreetype-dev fontconfig fonts-dejavu-core ffmpeg xvfb xauth)
missing=()
for p in "${packages[@]}"; do
  dpkg -s "$p" >/dev/null 2>&1 || missing+=("$p")
done
if [ "${#missing[@]}" -gt 0 ]; then
  apt-get update
  DEBIAN_FRONTEND=noninteractive apt-get install -y --no-install-recommends "${missing[@]}"
fi
ln -sf /usr/bin/ffmpeg /usr/local/bin/mgcb-ffmpeg
ln -sf /usr/bin/ffprobe /usr/local/bin/mgcb-ffprobe
