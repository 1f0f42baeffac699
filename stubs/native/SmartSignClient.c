/*
 * Stand-in for the SmartSign client library (SmartSignClientDLL.dll), loaded by SignUtility
 * from the program's folder. It talks over TCP to the stand-in server in stubs/SmartSignServer:
 *  - CheckConnection(host, port): whether the server accepts a connection.
 *  - Sign(host, port, docIn, docOut): host may be "host:channel". Sends the channel line, the
 *    document's length (8 bytes, big-endian) and the document; the server answers a status byte
 *    (0 when signed), the length and the signed document, which is written to docOut.
 * Strings are UTF-16 and the functions return a Windows BOOL (non-zero for success).
 */
#include <netdb.h>
#include <stdio.h>
#include <string.h>
#include <sys/socket.h>
#include <unistd.h>

#include "utf16.h"

static int connect_to(const char *host, uint32_t port)
{
    char service[16];
    struct addrinfo hints = {0}, *res, *ai;
    hints.ai_socktype = SOCK_STREAM;
    snprintf(service, sizeof service, "%u", port);
    if (getaddrinfo(host, service, &hints, &res) != 0)
        return -1;
    int fd = -1;
    for (ai = res; ai && fd < 0; ai = ai->ai_next) {
        fd = socket(ai->ai_family, ai->ai_socktype, ai->ai_protocol);
        if (fd >= 0 && connect(fd, ai->ai_addr, ai->ai_addrlen) != 0) {
            close(fd);
            fd = -1;
        }
    }
    freeaddrinfo(res);
    return fd;
}

static int send_all(int fd, const void *data, size_t len)
{
    const char *p = data;
    while (len > 0) {
        ssize_t n = send(fd, p, len, 0);
        if (n <= 0)
            return 0;
        p += n;
        len -= n;
    }
    return 1;
}

static int recv_all(int fd, void *data, size_t len)
{
    char *p = data;
    while (len > 0) {
        ssize_t n = recv(fd, p, len, 0);
        if (n <= 0)
            return 0;
        p += n;
        len -= n;
    }
    return 1;
}

int CheckConnection(const wchar16 *host, uint32_t port)
{
    char *name = to_utf8(host);
    int fd = connect_to(name, port);
    free(name);
    if (fd < 0)
        return 0;
    close(fd);
    return 1;
}

int Sign(const wchar16 *host, uint32_t port, const wchar16 *docIn, const wchar16 *docOut)
{
    char *name = to_utf8(host), *in = to_utf8(docIn), *out = to_utf8(docOut);
    char *channel = strchr(name, ':');
    if (channel)
        *channel++ = 0;
    else
        channel = "";
    int ok = 0, fd = -1;
    unsigned char *doc = NULL, head[9];
    FILE *f = fopen(in, "rb");
    if (f) {
        fseek(f, 0, SEEK_END);
        long size = ftell(f);
        fseek(f, 0, SEEK_SET);
        doc = malloc(size);
        size = fread(doc, 1, size, f);
        fclose(f);
        fd = connect_to(name, port);
        for (int i = 0; i < 8; i++)
            head[i] = (uint64_t)size >> (56 - 8 * i);
        ok = fd >= 0 && send_all(fd, channel, strlen(channel)) && send_all(fd, "\n", 1) &&
             send_all(fd, head, 8) && send_all(fd, doc, size) && recv_all(fd, head, 9) &&
             head[0] == 0;
    }
    if (ok) {
        uint64_t size = 0;
        for (int i = 1; i < 9; i++)
            size = size << 8 | head[i];
        free(doc);
        doc = malloc(size);
        ok = recv_all(fd, doc, size) && (f = fopen(out, "wb")) != NULL;
        if (ok) {
            ok = fwrite(doc, 1, size, f) == size;
            fclose(f);
        }
    }
    if (fd >= 0)
        close(fd);
    free(doc);
    free(name);
    free(in);
    free(out);
    return ok;
}
