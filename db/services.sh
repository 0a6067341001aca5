#!/usr/bin/env bash
# Local mail, FTP and SFTP servers for the settings of GSM.ini ([MAIL], [ORDERS], [FTP], [HTML], [EBP_FTP], [SFTP]),
# from Debian's packages, started in the background on 127.0.0.1 (no systemd here). Run as root: bash db/services.sh
#   SMTP  127.0.0.1:25  python3-aiosmtpd, no login; every mail is kept as a file in the Maildir /var/mail/gsm (new/)
#   FTP   127.0.0.1:21  vsftpd, user gsm / gsm, root of the account = /srv/gsm (EBP_GSM/, www/EBP_GSM/ and www/GSM_EBP/ of the EBP exchange, EXEMPLES/ of the sample configurations, and web3/, the SODA web export, inside)
#   SFTP  127.0.0.1:22  openssh-server, user gsm / gsm, sftp only, root = /srv/sftp (Dratatro/ inside)
#   HTTP  127.0.0.1:80  python3's http.server: the files sent by FTP read back over HTTP ([HTML] URL, [EBP_FTP] HTTP)
set -uo pipefail

services_install() {
	[ -x /usr/sbin/vsftpd ] && [ -x /usr/sbin/sshd ] && /usr/bin/python3 -c "import aiosmtpd" 2>/dev/null && return 0
	apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq --no-install-recommends vsftpd openssh-server python3-aiosmtpd >/dev/null
}

# The account of the three servers, its folders and the Maildir.
services_user() {
	id gsm >/dev/null 2>&1 || useradd -d /srv/gsm -s /bin/bash gsm || return 1
	echo "gsm:gsm" | chpasswd || return 1
	mkdir -p /srv/gsm/EBP_GSM /srv/gsm/www/EBP_GSM /srv/gsm/www/GSM_EBP /srv/gsm/EXEMPLES /srv/gsm/web3 /srv/sftp/Dratatro /var/mail/gsm/new /var/mail/gsm/cur /var/mail/gsm/tmp
	chown -R gsm:gsm /srv/gsm /srv/sftp/Dratatro
	chown root:root /srv/sftp && chmod 755 /srv/sftp
}

port_open() { (exec 3<>"/dev/tcp/127.0.0.1/$1") 2>/dev/null; }

wait_port() {
	for i in $(seq 1 20); do port_open "$1" && return 0; sleep 0.5; done
	echo "no server on 127.0.0.1:$1"; return 1
}

start_smtp() {
	port_open 25 && return 0
	setsid /usr/bin/python3 -m aiosmtpd -n -l 127.0.0.1:25 -c aiosmtpd.handlers.Mailbox /var/mail/gsm >/var/log/gsm-smtp.log 2>&1 < /dev/null &
	wait_port 25
}

start_ftp() {
	port_open 21 && return 0
	mkdir -p /var/run/vsftpd/empty
	cat > /etc/vsftpd-gsm.conf <<-'EOF'
	listen=YES
	listen_address=127.0.0.1
	background=YES
	anonymous_enable=NO
	local_enable=YES
	write_enable=YES
	local_umask=022
	chroot_local_user=YES
	allow_writeable_chroot=YES
	pasv_enable=YES
	pasv_address=127.0.0.1
	pasv_min_port=40000
	pasv_max_port=40100
	seccomp_sandbox=NO
	secure_chroot_dir=/var/run/vsftpd/empty
	pam_service_name=vsftpd
	EOF
	/usr/sbin/vsftpd /etc/vsftpd-gsm.conf || return 1
	wait_port 21
}

start_sftp() {
	port_open 22 && return 0
	mkdir -p /run/sshd
	ssh-keygen -A >/dev/null
	cat > /etc/ssh/sshd_config.d/gsm.conf <<-'EOF'
	ListenAddress 127.0.0.1
	PasswordAuthentication yes
	Match User gsm
	    ChrootDirectory /srv/sftp
	    ForceCommand internal-sftp -d /
	EOF
	/usr/sbin/sshd || return 1
	wait_port 22
}

start_http() {
	port_open 80 && return 0
	setsid /usr/bin/python3 -m http.server 80 --bind 127.0.0.1 --directory /srv/gsm >/var/log/gsm-http.log 2>&1 < /dev/null &
	wait_port 80
}

start_services() {
	services_install || return 1
	services_user || return 1
	start_smtp && start_ftp && start_sftp && start_http
}

start_services
