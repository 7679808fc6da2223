/* Stand-in for wrpprotocol1.dll, the CPW serial keypad receiver library (RallaVel/protocol_c.cs).
 * Instead of serial port N it listens on UDP 127.0.0.1:(WRP_UDP_BASE, default 47000) + N and hands
 * every datagram, as a POBJ buffer (32-byte header + body, zero-padded to 512 bytes), to the
 * callback given to CreateProtocolObj, from its own reader thread (stubs/feed.py cpw / cpwma).
 * Sends go to the peer that sent the last datagram. Handles are small slot numbers (the managed
 * side tests them with ToInt32). */
#include <arpa/inet.h>
#include <pthread.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <sys/socket.h>
#include <sys/time.h>
#include <unistd.h>

#define SLOTS 16
#define BUFLEN 512
typedef void (*revcb)(void *pobj);
typedef struct {
    int used, fd, ansy;
    volatile int run;
    revcb cb;
    pthread_t th;
    struct sockaddr_in peer;
    int havepeer;
    unsigned char rev[BUFLEN]; /* RevPobj's buffer */
} wrp;
static wrp g[SLOTS];
static pthread_mutex_t mu = PTHREAD_MUTEX_INITIALIZER;

static wrp *get(void *h) {
    intptr_t i = (intptr_t)h;
    return (i >= 1 && i <= SLOTS && g[i - 1].used) ? &g[i - 1] : NULL;
}

static int readone(wrp *w, unsigned char *buf, int timeoutms) {
    struct timeval tv = {timeoutms / 1000, (timeoutms % 1000) * 1000};
    struct sockaddr_in from;
    socklen_t fl = sizeof from;
    setsockopt(w->fd, SOL_SOCKET, SO_RCVTIMEO, &tv, sizeof tv);
    memset(buf, 0, BUFLEN);
    int n = recvfrom(w->fd, buf, BUFLEN, 0, (struct sockaddr *)&from, &fl);
    if (n > 0) { w->peer = from; w->havepeer = 1; }
    return n;
}

static void *reader(void *arg) {
    wrp *w = arg;
    unsigned char buf[BUFLEN];
    while (w->run) {
        if (w->ansy && readone(w, buf, 200) > 0 && w->run) w->cb(buf);
        else if (!w->ansy) usleep(50000);
    }
    return NULL;
}

void *CreateProtocolObj(int nPort, int nBaud, revcb cb) {
    const char *e = getenv("WRP_UDP_BASE");
    struct sockaddr_in a = {0};
    a.sin_family = AF_INET;
    a.sin_addr.s_addr = htonl(INADDR_LOOPBACK);
    a.sin_port = htons((e ? atoi(e) : 47000) + nPort);
    int fd = socket(AF_INET, SOCK_DGRAM, 0);
    if (fd < 0 || bind(fd, (struct sockaddr *)&a, sizeof a) < 0) { if (fd >= 0) close(fd); return NULL; }
    pthread_mutex_lock(&mu);
    int i = 0;
    while (i < SLOTS && g[i].used) i++;
    if (i == SLOTS) { pthread_mutex_unlock(&mu); close(fd); return NULL; }
    memset(&g[i], 0, sizeof g[i]);
    g[i].used = 1; g[i].fd = fd; g[i].cb = cb; g[i].run = 1;
    pthread_mutex_unlock(&mu);
    pthread_create(&g[i].th, NULL, reader, &g[i]);
    return (void *)(intptr_t)(i + 1);
}

int SetRevMode(void *h, int bAnsy) { wrp *w = get(h); if (!w) return 0; w->ansy = bAnsy; return 1; }
int IsRevAnsyMode(void *h) { wrp *w = get(h); return w && w->ansy; }

void ReleaseProtocolObj(void *h) {
    wrp *w = get(h);
    if (!w) return;
    w->run = 0;
    if (!pthread_equal(pthread_self(), w->th)) pthread_join(w->th, NULL);
    close(w->fd);
    pthread_mutex_lock(&mu);
    w->used = 0;
    pthread_mutex_unlock(&mu);
}

int SendBuf(void *h, unsigned char *p, int len) {
    wrp *w = get(h);
    if (!w || !w->havepeer || len < 0) return 0;
    return sendto(w->fd, p, len, 0, (struct sockaddr *)&w->peer, sizeof w->peer) == len;
}
int SendPobj(void *h, void *pOBJ) { return pOBJ ? SendBuf(h, pOBJ, *(int *)pOBJ) : 0; }
int SendHexStr(void *h, char *hex, int len) {
    unsigned char b[BUFLEN];
    int n = 0;
    for (int i = 0; i + 1 < len && n < BUFLEN; i += 2) {
        char t[3] = {hex[i], hex[i + 1], 0};
        b[n++] = (unsigned char)strtol(t, NULL, 16);
    }
    return SendBuf(h, b, n);
}

/* Sync receive (only when not in async mode): points into the stand-in's own buffer. */
void *RevPobj(void *h, unsigned char *buf, int len, int timeoutMs) {
    wrp *w = get(h);
    if (!w || w->ansy) return NULL;
    return readone(w, w->rev, timeoutMs) > 0 ? w->rev : NULL;
}

/* Receiver mode commands: no serial receiver to switch here, so they succeed on an open handle. */
int StartRevDatacmd(void *h) { return get(h) != NULL; }
int StopRevDatacmd(void *h) { return get(h) != NULL; }
int EnterDownData(void *h) { return get(h) != NULL; }
int QuitDownData(void *h) { return get(h) != NULL; }
int DownDataOne(void *h, int tid, int idx) { return get(h) != NULL; }
int DownDataAll(void *h, int tid) { return get(h) != NULL; }
