#!/bin/sh
# Stand-in for the Windows HTML Help viewer (hh.exe): Mono's Help.ShowHelp runs the program named by
# MONO_HELP_VIEWER with "file.chm", or "file.chm::/topic.htm" for a topic. This opens the file, at
# the topic, in Debian's kchmviewer.
case "$1" in
  *::/*) exec kchmviewer -showPage "/${1#*::/}" "${1%%::/*}" ;;
  *) exec kchmviewer "$@" ;;
esac
