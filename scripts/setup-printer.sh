#!/bin/sh
# Stands in for a printer: starts CUPS and makes a queue of printer-driver-cups-pdf, named PDF,
# the default. What is printed to it is written as a PDF into $HOME/PDF. Run it as root.
set -e
if ! lpstat -r 2>/dev/null | grep -q "is running"; then
    cupsd
    for i in 1 2 3 4 5 6 7 8 9 10; do lpstat -r 2>/dev/null | grep -q "is running" && break; sleep 1; done
fi
lpadmin -p PDF -v cups-pdf:/ -E -m lsb/usr/cups-pdf/CUPS-PDF_opt.ppd
lpadmin -d PDF
