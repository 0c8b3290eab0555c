#!/usr/bin/env bash
# Stand-in for a printer: CUPS with Debian's cups-pdf as the default queue "PDF", so each
# printed job lands as a PDF file under ~/PDF. Installs nothing (see README's install line):
# starts cupsd when it is not running and adds the queue when it is missing.
set -e
if ! pgrep -x cupsd >/dev/null; then
    cupsd
    for i in $(seq 50); do lpstat -r 2>/dev/null | grep -q "is running" && break; sleep 0.2; done
fi
if ! lpstat -p PDF >/dev/null 2>&1; then
    lpadmin -p PDF -E -v cups-pdf:/ -P /usr/share/ppd/cups-pdf/CUPS-PDF_opt.ppd
fi
lpadmin -d PDF
