#!/bin/bash
# Starts NetSurfer's test FTP server (vsftpd, ftp/vsftpd.conf) on 127.0.0.1:2121 unless it already runs.
# Served folder: pub/, with two files to download, owned by the ftp user so that uploads land there too.
set -e
root=/tmp/netsurfer-ftp
mkdir -p $root/pub /var/run/vsftpd/empty
[ -f $root/pub/test256K.bin ] || head -c 262144 /dev/urandom > $root/pub/test256K.bin
[ -f $root/pub/test1M.bin ] || head -c 1048576 /dev/urandom > $root/pub/test1M.bin
chown ftp $root/pub
if ! (exec 3<>/dev/tcp/127.0.0.1/2121) 2>/dev/null; then
    /usr/sbin/vsftpd "$(dirname "$0")/vsftpd.conf"
    sleep 1
fi
