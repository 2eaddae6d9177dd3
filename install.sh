#!/usr/bin/env bash
# Installs with apt-get what a new machine lacks beside the .NET SDK: Mono runs the program and its
# tests, Xvfb gives them a display, xchm shows the help file.
set -euo pipefail
if ! command -v mono >/dev/null || ! command -v xvfb-run >/dev/null || ! command -v xchm >/dev/null; then
  apt-get update
  DEBIAN_FRONTEND=noninteractive apt-get install -y mono-devel xvfb xauth xchm
fi
