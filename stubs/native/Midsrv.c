/* Stand-in for Midsrv.dll, the APP relay server the judges' tablets connect to
 * (BRIROVO/src/BRIROVO/Midsrv/Midsrv.dll.cs). A TCP server on 127.0.0.1:listenPort; each frame
 * is a little-endian int32 length followed by one of the project's packed mid structs (every one
 * starts with midstruct {int cmd, cmdsn; unsigned src, dest}). Servers and clients are small
 * integer handles. Each received frame goes to the registered callback from the server's thread;
 * a closed client is reported with the MidLogin it logged in with (zeroes if it never did).
 * Sndmidstruct sends to the client whose handle is head.dest, or to all (even none) when dest is
 * 0xFFFFFFFF; ResponseLogin keeps the login for the client and sends it the MidLoginResult. */
#include <arpa/inet.h>
#include <netinet/in.h>
#include <poll.h>
#include <pthread.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <sys/socket.h>
#include <unistd.h>

#define MAXSRV 8
#define MAXCLI 64
#define MAXFRAME 65536
#define LOGINSIZE 96   /* sizeof(MidLogin) */

typedef void (*revcb)(unsigned ud, unsigned hclient, void *p, int size);
typedef void (*closecb)(unsigned ud, unsigned hclient, void *login);

typedef struct { int used, lfd, wake[2], stop; unsigned ud; revcb rev; closecb close; pthread_t th; } server;
typedef struct { int used, fd, srv, len; unsigned char login[LOGINSIZE]; unsigned char buf[4 + MAXFRAME]; } client;

static server srvs[MAXSRV];
static client clis[MAXCLI];
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;

static int sendframe(int fd, const void *p, int size)
{
    unsigned char hdr[4] = { size & 255, (size >> 8) & 255, (size >> 16) & 255, (size >> 24) & 255 };
    return send(fd, hdr, 4, MSG_NOSIGNAL) == 4 && send(fd, p, size, MSG_NOSIGNAL) == size;
}

static void dropclient(int s, int c)
{
    unsigned char login[LOGINSIZE];
    pthread_mutex_lock(&lock);
    memcpy(login, clis[c].login, LOGINSIZE);
    close(clis[c].fd);
    clis[c].used = 0;
    pthread_mutex_unlock(&lock);
    if (srvs[s].close) srvs[s].close(srvs[s].ud, c + 1, login);
}

/* Reads what the client sent and raises the callback for each whole frame. */
static void readclient(int s, int c)
{
    client *cl = &clis[c];
    int n = recv(cl->fd, cl->buf + cl->len, sizeof cl->buf - cl->len, 0);
    if (n <= 0) { dropclient(s, c); return; }
    cl->len += n;
    while (cl->len >= 4) {
        int size = cl->buf[0] | cl->buf[1] << 8 | cl->buf[2] << 16 | cl->buf[3] << 24;
        if (size < 0 || size > MAXFRAME) { dropclient(s, c); return; }
        if (cl->len < 4 + size) break;
        if (srvs[s].rev) srvs[s].rev(srvs[s].ud, c + 1, cl->buf + 4, size);
        cl->len -= 4 + size;
        memmove(cl->buf, cl->buf + 4 + size, cl->len);
    }
}

static void *serve(void *arg)
{
    int s = (int)(intptr_t)arg;
    while (!srvs[s].stop) {
        struct pollfd pf[2 + MAXCLI];
        int idx[2 + MAXCLI], n = 2, i;
        pf[0].fd = srvs[s].lfd; pf[0].events = POLLIN;
        pf[1].fd = srvs[s].wake[0]; pf[1].events = POLLIN;
        pthread_mutex_lock(&lock);
        for (i = 0; i < MAXCLI; i++)
            if (clis[i].used && clis[i].srv == s) { pf[n].fd = clis[i].fd; pf[n].events = POLLIN; idx[n++] = i; }
        pthread_mutex_unlock(&lock);
        if (poll(pf, n, -1) <= 0 || srvs[s].stop) continue;
        for (i = 2; i < n; i++)
            if (pf[i].revents) readclient(s, idx[i]);
        if (pf[0].revents & POLLIN) {
            int fd = accept(srvs[s].lfd, NULL, NULL);
            if (fd < 0) continue;
            pthread_mutex_lock(&lock);
            for (i = 0; i < MAXCLI && clis[i].used; i++) ;
            if (i < MAXCLI) { memset(&clis[i], 0, sizeof clis[i]); clis[i].used = 1; clis[i].fd = fd; clis[i].srv = s; }
            else close(fd);
            pthread_mutex_unlock(&lock);
        }
    }
    return NULL;
}

unsigned CreateMidServer(unsigned userdata, int listenPort, int usedlog, revcb rev, closecb closefn)
{
    struct sockaddr_in a;
    int s, fd = socket(AF_INET, SOCK_STREAM, 0), one = 1;
    (void)usedlog;   /* the stand-in keeps no log file */
    memset(&a, 0, sizeof a);
    a.sin_family = AF_INET;
    a.sin_port = htons((unsigned short)listenPort);
    a.sin_addr.s_addr = htonl(INADDR_LOOPBACK);
    setsockopt(fd, SOL_SOCKET, SO_REUSEADDR, &one, sizeof one);
    if (fd < 0 || bind(fd, (struct sockaddr *)&a, sizeof a) != 0 || listen(fd, 16) != 0) { if (fd >= 0) close(fd); return 0; }
    pthread_mutex_lock(&lock);
    for (s = 0; s < MAXSRV && srvs[s].used; s++) ;
    if (s == MAXSRV) { pthread_mutex_unlock(&lock); close(fd); return 0; }
    memset(&srvs[s], 0, sizeof srvs[s]);
    srvs[s].used = 1; srvs[s].lfd = fd; srvs[s].ud = userdata; srvs[s].rev = rev; srvs[s].close = closefn;
    pipe(srvs[s].wake);
    pthread_mutex_unlock(&lock);
    pthread_create(&srvs[s].th, NULL, serve, (void *)(intptr_t)s);
    return s + 1;
}

void DestoryMidServer(unsigned hmidsrv)
{
    int s = (int)hmidsrv - 1, i;
    if (s < 0 || s >= MAXSRV || !srvs[s].used) return;
    srvs[s].stop = 1;
    write(srvs[s].wake[1], "x", 1);
    pthread_join(srvs[s].th, NULL);
    pthread_mutex_lock(&lock);
    for (i = 0; i < MAXCLI; i++)
        if (clis[i].used && clis[i].srv == s) { close(clis[i].fd); clis[i].used = 0; }
    close(srvs[s].lfd); close(srvs[s].wake[0]); close(srvs[s].wake[1]);
    srvs[s].used = 0;
    pthread_mutex_unlock(&lock);
}

int Sndmidstruct(unsigned hmidsrv, void *p, int size)
{
    int s = (int)hmidsrv - 1, i, found = 0, failed = 0;
    unsigned dest = ((unsigned *)p)[3];
    if (s < 0 || s >= MAXSRV || !srvs[s].used) return 0;
    pthread_mutex_lock(&lock);
    for (i = 0; i < MAXCLI; i++)
        if (clis[i].used && clis[i].srv == s && (dest == 0xFFFFFFFFu || dest == (unsigned)i + 1)) {
            found++;
            failed += !sendframe(clis[i].fd, p, size);
        }
    pthread_mutex_unlock(&lock);
    return !failed && (found || dest == 0xFFFFFFFFu);   /* a broadcast to no tablet is sent */
}

int ResponseLogin(unsigned hclient, void *login, void *result)
{
    int c = (int)hclient - 1, ok = 0;
    pthread_mutex_lock(&lock);
    if (c >= 0 && c < MAXCLI && clis[c].used) {
        if (login) memcpy(clis[c].login, login, LOGINSIZE);
        ok = sendframe(clis[c].fd, result, 224);   /* sizeof(MidLoginResult) */
    }
    pthread_mutex_unlock(&lock);
    return ok;
}
