#!/usr/bin/python3
# Stand-in for the maker's FTP server: Debian's pyftpdlib serving one folder, read-only, to one user.
# Usage: /usr/bin/python3 stubs/ftp_server.py PORT USER PASSWORD FOLDER
import logging
import sys

from pyftpdlib.authorizers import DummyAuthorizer
from pyftpdlib.handlers import FTPHandler
from pyftpdlib.servers import FTPServer


class Handler(FTPHandler):
    def ftp_SIZE(self, path):
        # Mono's FtpWebRequest sends SIZE before TYPE I; pyftpdlib refuses SIZE in ASCII mode.
        current, self._current_type = self._current_type, 'i'
        try:
            FTPHandler.ftp_SIZE(self, path)
        finally:
            self._current_type = current


port, user, password, folder = sys.argv[1:5]
logging.basicConfig(level=logging.INFO)
Handler.authorizer = DummyAuthorizer()
Handler.authorizer.add_user(user, password, folder, perm='elr')
FTPServer(('127.0.0.1', int(port)), Handler).serve_forever()
