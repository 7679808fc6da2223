/* Stand-in for PPTServer.dll, the PPT relay server library that PPTcomcs/PPTServer.cs imports.
 * A TCP server on the port given to OpenSrv (all addresses); clients are keyed 1, 2, ... per server.
 * Frames as pptframe.h reads and writes them, as the PPTcom stand-in does; SendPackto sends
 * addresses and head type as 0.
 * Each client has a receive thread that hands every frame to the ClientRev callback and reports the
 * client closed when its link ends. OpenSrv returns 1, or 0 (and raises the Error callback with
 * LISTEN_ERROR, the port and errno) when the port cannot be opened. */
#include <errno.h>
#include <netinet/in.h>
#include <pthread.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <sys/socket.h>
#include <unistd.h>
#include "pptframe.h"

#define MAXCLI 64
enum { LISTEN_ERROR = 1, ACCEPT_CLIENT_ERROR = 2 };
typedef void (*KEYPROC)(void *h, uint32_t key);
typedef void (*ERRPROC)(void *h, int errorid, uint32_t wparam, int lparam);
typedef void (*REVPROC)(void *h, uint32_t key, int cmd, int version, const char *cls, const char *json, int jsonlen);
typedef struct server server;
typedef struct { server *s; int fd, state; pthread_t th; } client;   /* state: 0 free, 1 live, 2 ended */
struct server {
    int lfd, open;
    pthread_t th;
    pthread_mutex_t mu;
    KEYPROC accept, closed;
    ERRPROC error;
    REVPROC rev;
    client cli[MAXCLI];
};

static void *revthread(void *arg)
{
    client *c = arg;
    server *s = c->s;
    uint32_t key = c - s->cli + 1;
    for (;;) {
        int32_t v[6];
        char cls[33], *json;
        int jl = readframe(c->fd, v, cls, &json);
        if (jl < 0) break;
        if (s->rev) s->rev(s, key, v[0], v[2], cls, json, jl);
        free(json);
    }
    pthread_mutex_lock(&s->mu);
    close(c->fd);
    c->state = 2;
    pthread_mutex_unlock(&s->mu);
    if (s->closed) s->closed(s, key);
    return NULL;
}

static void *acceptthread(void *arg)
{
    server *s = arg;
    for (;;) {
        int fd = accept(s->lfd, NULL, NULL), i;
        if (fd < 0) {
            if (!s->open) break;
            if (s->error) s->error(s, ACCEPT_CLIENT_ERROR, 0, errno);
            continue;
        }
        pthread_mutex_lock(&s->mu);
        for (i = 0; i < MAXCLI && s->cli[i].state == 1; i++) ;
        if (i < MAXCLI) {
            if (s->cli[i].state == 2) pthread_join(s->cli[i].th, NULL);
            s->cli[i] = (client){s, fd, 1};
        }
        pthread_mutex_unlock(&s->mu);
        if (i == MAXCLI) { close(fd); continue; }
        if (s->accept) s->accept(s, i + 1);
        pthread_create(&s->cli[i].th, NULL, revthread, &s->cli[i]);
    }
    return NULL;
}

void *CreateSrv(void)
{
    server *s = calloc(1, sizeof(server));
    s->lfd = -1;
    pthread_mutex_init(&s->mu, NULL);
    return s;
}

void RegSrvAcceptClientCallback(server *s, KEYPROC p) { s->accept = p; }
void RegSrvClientClosedCallback(server *s, KEYPROC p) { s->closed = p; }
void RegSrvErrorCallback(server *s, ERRPROC p) { s->error = p; }
void RegSrvClientRevCallback(server *s, REVPROC p) { s->rev = p; }

int OpenSrv(server *s, int port)
{
    if (s->open) return 0;
    struct sockaddr_in a = {0};
    int one = 1, fd = socket(AF_INET, SOCK_STREAM, 0);
    a.sin_family = AF_INET;
    a.sin_port = htons(port);
    a.sin_addr.s_addr = htonl(INADDR_ANY);
    setsockopt(fd, SOL_SOCKET, SO_REUSEADDR, &one, sizeof one);
    if (bind(fd, (struct sockaddr *)&a, sizeof a) || listen(fd, 16)) {
        int err = errno;
        close(fd);
        if (s->error) s->error(s, LISTEN_ERROR, port, err);
        return 0;
    }
    s->lfd = fd;
    s->open = 1;
    pthread_create(&s->th, NULL, acceptthread, s);
    return 1;
}

/* Stops accepting and ends every client's link, waiting for their threads. */
void CloseSrv(server *s)
{
    int i;
    if (!s->open) return;
    s->open = 0;
    shutdown(s->lfd, SHUT_RDWR);
    pthread_join(s->th, NULL);
    close(s->lfd);
    s->lfd = -1;
    for (i = 0; i < MAXCLI; i++) {
        pthread_mutex_lock(&s->mu);
        if (s->cli[i].state == 1) shutdown(s->cli[i].fd, SHUT_RDWR);
        pthread_mutex_unlock(&s->mu);
        if (s->cli[i].state) pthread_join(s->cli[i].th, NULL);
        s->cli[i].state = 0;
    }
}

void DestorySrv(server *s)
{
    CloseSrv(s);
    pthread_mutex_destroy(&s->mu);
    free(s);
}

int SendPackto(server *s, uint32_t key, int cmd, int sn, int version, const char *cls, const char *json)
{
    int32_t v[6] = {cmd, sn, version};
    int r = -1;
    pthread_mutex_lock(&s->mu);
    if (key >= 1 && key <= MAXCLI && s->cli[key - 1].state == 1)
        r = sendframe(s->cli[key - 1].fd, v, cls, json);
    pthread_mutex_unlock(&s->mu);
    return r;
}

void CloseClientto(server *s, uint32_t key)
{
    pthread_mutex_lock(&s->mu);
    if (key >= 1 && key <= MAXCLI && s->cli[key - 1].state == 1) shutdown(s->cli[key - 1].fd, SHUT_RDWR);
    pthread_mutex_unlock(&s->mu);
}
