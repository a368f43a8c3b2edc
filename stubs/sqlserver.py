"""Stand-in for SQL Server, which can't be had here: listens on 127.0.0.1, accepts any login, speaks
the few TDS messages that SqlClient needs, and runs each batch on one SQLite database in memory.
Usage: python3 stubs/sqlserver.py PORT (0 picks a free one); prints the port once it listens."""
import socketserver, sqlite3, struct, sys, threading

database = sqlite3.connect(':memory:', check_same_thread=False, isolation_level=None)
lock = threading.Lock()


def b_varchar(text):
    return bytes([len(text)]) + text.encode('utf-16-le')


def done(status, rows):
    return struct.pack('<BHHQ', 0xFD, status, 0, rows)


def run(sql):
    """Runs the batch's statements in turn and answers with the last one's rows, or with the error."""
    try:
        with lock:
            cursor = database.cursor()
            for statement in sql.split(';'):
                if statement.strip():
                    cursor.execute(statement)
            if cursor.description is None:
                return done(0x10, max(cursor.rowcount, 0))
            rows = cursor.fetchall()
    except sqlite3.Error as error:
        message = str(error)
        body = (struct.pack('<IBBH', 50000, 1, 16, len(message)) + message.encode('utf-16-le')
                + b_varchar('sqlserver.py') + b_varchar('') + struct.pack('<I', 1))
        return struct.pack('<BH', 0xAA, len(body)) + body + done(0x02, 0)
    reply = struct.pack('<BH', 0x81, len(cursor.description))
    for column in cursor.description:
        reply += struct.pack('<IHBH', 0, 1, 0xE7, 8000) + bytes([9, 4, 0xD0, 0, 0x34]) + b_varchar(column[0])
    for row in rows:
        reply += b'\xD1'
        for value in row:
            text = str(value).encode('utf-16-le')
            reply += b'\xFF\xFF' if value is None else struct.pack('<H', len(text)) + text
    return reply + done(0x10, len(rows))


class Client(socketserver.BaseRequestHandler):
    def read(self, count):
        data = b''
        while len(data) < count:
            chunk = self.request.recv(count - len(data))
            if not chunk:
                raise EOFError
            data += chunk
        return data

    def receive(self):
        """Reads one message, of one or more packets, and returns its type and payload."""
        payload, status = b'', 0
        while not status & 0x01:
            kind, status, length = struct.unpack('>BBH', self.read(8)[:4])
            payload += self.read(length - 8)
        return kind, payload

    def send(self, payload):
        for start in range(0, len(payload), 4088):
            part = payload[start:start + 4088]
            last = start + 4088 >= len(payload)
            self.request.sendall(struct.pack('>BBHHBB', 0x04, last, len(part) + 8, 0, 1, 0) + part)

    def handle(self):
        try:
            while True:
                kind, payload = self.receive()
                if kind == 0x12:
                    self.send(bytes([0, 0, 11, 0, 6, 1, 0, 17, 0, 1, 0xFF, 15, 0, 0, 0, 0, 0, 0x02]))
                elif kind == 0x10:
                    ack = bytes([0x01, 0x74, 0, 0, 0x04]) + b_varchar('sqlserver.py') + bytes([15, 0, 0, 0])
                    self.send(struct.pack('<BH', 0xAD, len(ack)) + ack + done(0, 0))
                elif kind == 0x01:
                    headers = struct.unpack('<I', payload[:4])[0]
                    self.send(run(payload[headers:].decode('utf-16-le')))
        except (EOFError, ConnectionError):
            pass


if __name__ == '__main__':
    socketserver.ThreadingTCPServer.daemon_threads = True
    socketserver.ThreadingTCPServer.allow_reuse_address = True
    server = socketserver.ThreadingTCPServer(('127.0.0.1', int(sys.argv[1])), Client)
    print(server.server_address[1], flush=True)
    server.serve_forever()
