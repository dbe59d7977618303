/*
 * Stand-in for the Windows-only 39dll.dll, which cannot be had here. The build compiles it into
 * lib39dll.so, which Mono loads for DllImport("39dll.dll"). Written from the program's own calls
 * in _39DllClass, FormChat, InternalClient and Form1; it exports only those.
 *
 * Every id and number is a double. A buffer is a growing byte array with a read position. Over
 * TCP a message is the buffer's size as 4 bytes, then its bytes, so the receiver finds its end.
 */
#include <errno.h>
#include <fcntl.h>
#include <netdb.h>
#include <netinet/in.h>
#include <poll.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/socket.h>
#include <unistd.h>

typedef struct { unsigned char *data; size_t len, cap, pos; } buffer;
typedef struct { int fd; buffer in; } sock;

static buffer *buffers;
static int nbuffers;
static sock *socks;
static int nsocks;

static buffer *buf(double id) { return &buffers[(int)id - 1]; }
static sock *sck(double id) { return &socks[(int)id - 1]; }

static void put(buffer *b, const void *p, size_t n)
{
    if (b->len + n > b->cap) {
        b->cap = (b->len + n) * 2;
        b->data = realloc(b->data, b->cap);
    }
    memcpy(b->data + b->len, p, n);
    b->len += n;
}

/* The next n unread bytes, or NULL when fewer are left. */
static unsigned char *take(buffer *b, size_t n)
{
    if (b->pos + n > b->len)
        return NULL;
    b->pos += n;
    return b->data + b->pos - n;
}

/* State lives in statics, so a second call keeps the sockets and buffers that exist. */
double dllInit(void) { return 1; }

double createbuffer(void)
{
    buffers = realloc(buffers, ++nbuffers * sizeof *buffers);
    memset(&buffers[nbuffers - 1], 0, sizeof *buffers);
    return nbuffers;
}

double clearbuffer(double buffid)
{
    buf(buffid)->len = buf(buffid)->pos = 0;
    return 1;
}

double writebyte(double val, double buffid)
{
    unsigned char c = (unsigned char)(int)val;
    put(buf(buffid), &c, 1);
    return 1;
}

double writeint(double val, double buffid)
{
    int32_t v = (int32_t)val;
    put(buf(buffid), &v, 4);
    return 4;
}

double writestring(const char *str, double buffid)
{
    put(buf(buffid), str, strlen(str) + 1);
    return strlen(str) + 1;
}

double readbyte(double buffid)
{
    unsigned char *p = take(buf(buffid), 1);
    return p ? *p : 0;
}

double readint(double buffid)
{
    int32_t v = 0;
    unsigned char *p = take(buf(buffid), 4);
    if (p)
        memcpy(&v, p, 4);
    return v;
}

/* The string stays in this library's own memory until the next call; the caller copies it. */
char *readstring(double buffid)
{
    static char *s;
    static size_t cap;
    buffer *b = buf(buffid);
    size_t n = 0;
    while (b->pos + n < b->len && b->data[b->pos + n])
        n++;
    if (n + 1 > cap)
        s = realloc(s, cap = n + 1);
    memcpy(s, b->data + b->pos, n);
    s[n] = 0;
    b->pos += n;
    if (b->pos < b->len)
        b->pos++;
    return s;
}

static double add_sock(int fd, double mode)
{
    if (mode == 1)
        fcntl(fd, F_SETFL, fcntl(fd, F_GETFL) | O_NONBLOCK);
    socks = realloc(socks, ++nsocks * sizeof *socks);
    memset(&socks[nsocks - 1], 0, sizeof *socks);
    socks[nsocks - 1].fd = fd;
    return nsocks;
}

double tcplisten(double port, double max, double mode)
{
    int one = 1, fd = socket(AF_INET, SOCK_STREAM, 0);
    struct sockaddr_in a = { .sin_family = AF_INET, .sin_port = htons((int)port),
                             .sin_addr.s_addr = htonl(INADDR_ANY) };
    setsockopt(fd, SOL_SOCKET, SO_REUSEADDR, &one, sizeof one);
    if (bind(fd, (struct sockaddr *)&a, sizeof a) || listen(fd, (int)max)) {
        close(fd);
        return -1;
    }
    return add_sock(fd, mode);
}

double tcpaccept(double sockid, double mode)
{
    int fd = accept(sck(sockid)->fd, NULL, NULL);
    return fd < 0 ? -1 : add_sock(fd, mode);
}

double tcpconnect(const char *host, double port, double mode)
{
    struct addrinfo hints = { .ai_family = AF_INET, .ai_socktype = SOCK_STREAM }, *r;
    char service[16];
    snprintf(service, sizeof service, "%d", (int)port);
    if (getaddrinfo(host, service, &hints, &r))
        return -1;
    int fd = socket(AF_INET, SOCK_STREAM, 0);
    int connected = connect(fd, r->ai_addr, r->ai_addrlen) == 0;
    freeaddrinfo(r);
    if (!connected) {
        close(fd);
        return -1;
    }
    return add_sock(fd, mode);
}

double closesock(double sockid)
{
    sock *s = sck(sockid);
    close(s->fd);
    free(s->in.data);
    memset(s, 0, sizeof *s);
    s->fd = -1;
    return 1;
}

/* ip and port are for UDP; over TCP they are not used. */
double sendmessage(double sockid, const char *ip, double port, double buffid)
{
    buffer *b = buf(buffid);
    uint32_t n = b->len;
    size_t done = 0, total = n + 4;
    unsigned char *msg = malloc(total);
    memcpy(msg, &n, 4);
    memcpy(msg + 4, b->data, n);
    while (done < total) {
        ssize_t r = send(sck(sockid)->fd, msg + done, total - done, MSG_NOSIGNAL);
        if (r > 0) {
            done += r;
        } else if (r < 0 && (errno == EAGAIN || errno == EWOULDBLOCK)) {
            struct pollfd p = { .fd = sck(sockid)->fd, .events = POLLOUT };
            poll(&p, 1, -1);
        } else {
            break;
        }
    }
    free(msg);
    return done == total ? n : -1;
}

/* The next whole message into the cleared buffer and its size; 0 when the other side has
   closed; -1 when no whole message has come yet. Bytes of a partial message wait in s->in. */
double receivemessage(double sockid, double len, double buffid)
{
    sock *s = sck(sockid);
    unsigned char chunk[65536];
    for (;;) {
        uint32_t n = 0;
        if (s->in.len >= 4)
            memcpy(&n, s->in.data, 4);
        if (s->in.len >= 4 && s->in.len >= 4 + (size_t)n) {
            clearbuffer(buffid);
            put(buf(buffid), s->in.data + 4, n);
            s->in.len -= 4 + n;
            memmove(s->in.data, s->in.data + 4 + n, s->in.len);
            return n;
        }
        ssize_t r = recv(s->fd, chunk, sizeof chunk, 0);
        if (r == 0)
            return 0;
        if (r < 0)
            return -1;
        put(&s->in, chunk, r);
    }
}
