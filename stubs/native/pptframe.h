/* The PPT relay frame that the PPTcom and PPTServer stand-ins read and write (little endian): uint32
 * length of the rest, then int32 cmd, sn, version, uint32 fromaddr, toaddr, int32 prtype,
 * char classname[32], then the JSON text (UTF-8, no NUL). */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <sys/socket.h>

#define HEADLEN 56

static int readn(int fd, void *buf, size_t n)
{
    size_t got = 0;
    while (got < n) {
        ssize_t r = recv(fd, (char *)buf + got, n - got, 0);
        if (r <= 0) return -1;
        got += r;
    }
    return 0;
}

/* Reads one frame: the head's six numbers into v, the class name into cls, the JSON (malloc'd, NUL
 * ended) into *json; returns its length, or -1 when the link has ended. */
static int readframe(int fd, int32_t v[6], char cls[33], char **json)
{
    uint32_t len;
    unsigned char head[HEADLEN];
    if (readn(fd, &len, 4) || len < HEADLEN || readn(fd, head, HEADLEN)) return -1;
    *json = malloc(len - HEADLEN + 1);
    if (readn(fd, *json, len - HEADLEN)) { free(*json); return -1; }
    (*json)[len - HEADLEN] = 0;
    memcpy(v, head, 24);
    memcpy(cls, head + 24, 32);
    cls[32] = 0;
    return (int)(len - HEADLEN);
}

/* Sends one frame of the head's six numbers, the class name and the JSON; returns the length after
 * the length field, or -1. */
static int sendframe(int fd, const int32_t v[6], const char *cls, const char *json)
{
    size_t jl = json ? strlen(json) : 0;
    uint32_t len = HEADLEN + jl;
    unsigned char *buf = calloc(1, 4 + len);
    memcpy(buf, &len, 4);
    memcpy(buf + 4, v, 24);
    if (cls) strncpy((char *)buf + 28, cls, 32);
    if (jl) memcpy(buf + 4 + HEADLEN, json, jl);
    ssize_t r = send(fd, buf, 4 + len, MSG_NOSIGNAL);
    free(buf);
    return r == (ssize_t)(4 + len) ? (int)len : -1;
}
