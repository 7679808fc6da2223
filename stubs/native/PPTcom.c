/* Stand-in for PPTcom.dll, the PPT relay client library that PPTcomcs/PPTclientE.cs imports.
 * One client = one TCP connection to the relay server (stubs/pptrelay_peer.py plays it).
 * Frames as pptframe.h reads and writes them.
 * Each received frame is handed to the registered pack callback on the client's receive thread.
 * RegisterMsgEventWnd/RegisterMsgEvent are only recorded: there is no window system to post the
 * disconnect message to; a lost link shows as Isconn() == false.
 * DownFileft (FTP download, behind PPTclientE.DownFile, which the program does not call) is not
 * stood in: it returns -1. */
#include <arpa/inet.h>
#include <errno.h>
#include <fcntl.h>
#include <netinet/in.h>
#include <poll.h>
#include <pthread.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <sys/socket.h>
#include <unistd.h>
#include "pptframe.h"

typedef void (*PACKPROC)(void *h, int cmd, int version, const char *cls, uint32_t from, uint32_t to,
                         int prtype, const char *json, int jsonlen);
typedef struct {
    int fd, running, selfclose;
    pthread_t th;
    pthread_mutex_t mu;
    PACKPROC proc;
    void *hwnd;
    int msgid[8];
    uint32_t localaddr;
    int prtype;
} client;

static void *revthread(void *arg)
{
    client *c = arg;
    int fd = c->fd;
    for (;;) {
        int32_t v[6];
        char cls[33], *json;
        int jl = readframe(fd, v, cls, &json);
        if (jl < 0) break;
        if (c->proc) c->proc(c, v[0], v[2], cls, (uint32_t)v[3], (uint32_t)v[4], v[5], json, jl);
        free(json);
    }
    c->running = 0;
    if (c->selfclose) close(fd);
    return NULL;
}

void *Create(void)
{
    client *c = calloc(1, sizeof(client));
    c->fd = -1;
    pthread_mutex_init(&c->mu, NULL);
    return c;
}

void SetPackProc(client *c, PACKPROC p) { c->proc = p; }
void RegisterMsgEventWnd(client *c, void *hwnd) { c->hwnd = hwnd; }
void RegisterMsgEvent(client *c, int ev, int msgid) { if (ev >= 0 && ev < 8) c->msgid[ev] = msgid; }
void SetLocaladrr(client *c, uint32_t addr) { c->localaddr = addr; }
void SetPrtheadtype(client *c, int prtype) { c->prtype = prtype; }
int Isconn(client *c) { return c->fd >= 0 && c->running; }

void Disconn(client *c)
{
    if (c->fd < 0) return;
    shutdown(c->fd, SHUT_RDWR);
    /* Called from the pack callback (a relogin error) the receive thread cannot wait for itself. */
    if (pthread_equal(pthread_self(), c->th)) { c->selfclose = 1; pthread_detach(c->th); }
    else { pthread_join(c->th, NULL); close(c->fd); }
    c->fd = -1;
}

int Connect(client *c, const char *ip, int port, int timeoutms)
{
    if (Isconn(c)) return 0;
    Disconn(c);
    struct sockaddr_in a = {0};
    a.sin_family = AF_INET;
    a.sin_port = htons(port);
    if (inet_pton(AF_INET, ip, &a.sin_addr) != 1) return 0;
    int fd = socket(AF_INET, SOCK_STREAM, 0);
    fcntl(fd, F_SETFL, O_NONBLOCK);
    int r = connect(fd, (struct sockaddr *)&a, sizeof a);
    if (r && errno == EINPROGRESS) {
        struct pollfd p = {fd, POLLOUT, 0};
        int err = 0;
        socklen_t l = sizeof err;
        r = (poll(&p, 1, timeoutms) == 1 && !getsockopt(fd, SOL_SOCKET, SO_ERROR, &err, &l) && !err) ? 0 : -1;
    }
    if (r) { close(fd); return 0; }
    fcntl(fd, F_SETFL, 0);
    c->fd = fd;
    c->running = 1;
    c->selfclose = 0;
    pthread_create(&c->th, NULL, revthread, c);
    return 1;
}

int SendPack(client *c, int cmd, int sn, int version, const char *cls, uint32_t toaddr, const char *json)
{
    if (!Isconn(c)) return -1;
    int32_t v[6] = {cmd, sn, version, (int32_t)c->localaddr, (int32_t)toaddr, c->prtype};
    pthread_mutex_lock(&c->mu);
    int r = sendframe(c->fd, v, cls, json);
    pthread_mutex_unlock(&c->mu);
    return r;
}

void Destory(client *c)
{
    Disconn(c);
    pthread_mutex_destroy(&c->mu);
    free(c);
}

int DownFileft(const char *ip, int port, const char *local, const char *remote) { return -1; }
