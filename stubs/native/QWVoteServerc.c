/* Stand-in for QWVoteServerc.dll, the QW200 gateway server library (DriverQWvs/QWExport.cs, CLog.cs).
 * A qlink listens on UDP 127.0.0.1: the server port given to OpenQWUDPServer, or
 * (QW_COM_UDP_BASE, default 46000) + COM port for OpenQWSerialServer. Its thread raises the
 * registered callbacks (ids 1-8 of QWServer_callbackID, first argument the server handle):
 *  - heartbeat (3) every QW_HEART_MS ms (default 10000), register (2) after SndRestartNetgate,
 *    session acks (4) and hardware-info acks (7) after the calls that ask for them, so that the
 *    qlink comes up and stays up as with a gateway;
 *  - one callback per datagram: [u8 id][body] with the body in the argument order of callback id
 *    (packed, little endian; strings NUL-terminated), e.g. a PF score (stubs/feed.py qwpf) is
 *    05 <u16 SessionID> 22 <YFDevIDEx: 6 bytes, sn last> <f32 score>.
 * Commands return a sequence number (>0) while the qlink is open, 0 otherwise. */
#include <arpa/inet.h>
#include <pthread.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/socket.h>
#include <sys/time.h>
#include <time.h>
#include <unistd.h>

typedef unsigned char u8;
typedef unsigned short u16;
typedef struct srv srv;
typedef struct qlink {
    srv *s;
    int fd, run, incb, detached, port;
    pthread_t th;
    pthread_mutex_t mu;
    struct { u8 id; u16 seq; u8 a; } q[64]; /* pending acks: 2 register, 4 session, 7 hardware */
    int qn;
} qlink;
struct srv {
    void *cb[9];
    qlink *l;
    int mode, seq;
    pthread_mutex_t mu;
    u8 devid[6], hw[28], reg[28];
    int havehw, havereg;
};

typedef void (*cb_err)(void *, int, const char *);
typedef void (*cb_reg)(void *, const char *, const char *, const char *, const char *);
typedef void (*cb_h)(void *);
typedef void (*cb_ses)(void *, u16, u8);
typedef void (*cb_tlv)(void *, u16, u8, void *);
typedef void (*cb_ack)(void *, void *, u16, u8, u8);
typedef void (*cb_hw)(void *, int, u8);
typedef void (*cb_thw)(void *, u8, void *, const char *, u8, const char *, const char *);

static long nowms(void) {
    struct timespec t;
    clock_gettime(CLOCK_MONOTONIC, &t);
    return t.tv_sec * 1000L + t.tv_nsec / 1000000;
}
static const char *str(u8 *b, int *off, int n) { /* next NUL-terminated string (buffer is zero-padded) */
    const char *p = (const char *)b + (*off < n ? *off : n);
    *off += strlen(p) + 1;
    return p;
}

/* Raises callback id unless the qlink was closed; the arguments are read inside. */
static int enter(qlink *l, int id) {
    pthread_mutex_lock(&l->mu);
    int ok = l->run && l->s->cb[id];
    l->incb = ok;
    pthread_mutex_unlock(&l->mu);
    return ok;
}
static void leave(qlink *l) { pthread_mutex_lock(&l->mu); l->incb = 0; pthread_mutex_unlock(&l->mu); }

static void dispatch(qlink *l, u8 *b, int n) {
    srv *s = l->s;
    int o = 1;
    u8 id = b[0];
    if (id < 1 || id > 8) return;
    if (id == 2) { /* remember the register body for GetQwRegisterInfo */
        const char *fc = str(b, &o, n), *sv = str(b, &o, n), *dn = str(b, &o, n);
        pthread_mutex_lock(&s->mu);
        memset(s->reg, 0, 28);
        strncpy((char *)s->reg, fc, 12); strncpy((char *)s->reg + 12, sv, 4); strncpy((char *)s->reg + 16, dn, 12);
        s->havereg = 1;
        pthread_mutex_unlock(&s->mu);
        o = 1;
    }
    if (id == 7 && n >= 37) { /* gateway hardware info for GetQwHardwareInfo */
        pthread_mutex_lock(&s->mu);
        memcpy(s->devid, b + 3, 6); memcpy(s->hw, b + 9, 28); s->havehw = 1;
        pthread_mutex_unlock(&s->mu);
    }
    if (!enter(l, id)) return;
    void *f = s->cb[id];
    switch (id) {
    case 1: { int code; memcpy(&code, b + 1, 4); o = 5; ((cb_err)f)(s, code, str(b, &o, n)); break; }
    case 2: { const char *a = str(b, &o, n), *c = str(b, &o, n), *d = str(b, &o, n); ((cb_reg)f)(s, a, c, d, str(b, &o, n)); break; }
    case 3: ((cb_h)f)(s); break;
    case 4: { u16 q; memcpy(&q, b + 1, 2); ((cb_ses)f)(s, q, b[3]); break; }
    case 5: { u16 sid; memcpy(&sid, b + 1, 2); ((cb_tlv)f)(s, sid, b[3], b + 4); break; }
    case 6: { u16 q; memcpy(&q, b + 7, 2); ((cb_ack)f)(s, b + 1, q, b[9], b[10]); break; }
    case 7: ((cb_hw)f)(s, b[1], b[2]); break;
    case 8: { o = 9; const char *fc = str(b, &o, n), *dn = str(b, &o, n); ((cb_thw)f)(s, b[1], b + 2, fc, b[8], dn, str(b, &o, n)); break; }
    }
    leave(l);
}

static void *reader(void *arg) {
    qlink *l = arg;
    const char *e = getenv("QW_HEART_MS");
    long heart = e && atol(e) > 0 ? atol(e) : 10000, next = nowms() + heart;
    u8 b[1100];
    for (;;) {
        pthread_mutex_lock(&l->mu);
        int run = l->run, qn = l->qn;
        u8 q[64][8];
        for (int i = 0; i < qn; i++) { /* datagram form of each pending ack */
            memset(q[i], 0, 8);
            q[i][0] = l->q[i].id;
            if (l->q[i].id == 4) { memcpy(q[i] + 1, &l->q[i].seq, 2); q[i][3] = l->q[i].a; }
            if (l->q[i].id == 7) { q[i][1] = l->q[i].a; }
        }
        l->qn = 0;
        pthread_mutex_unlock(&l->mu);
        if (!run) break;
        for (int i = 0; i < qn; i++) {
            if (q[i][0] == 2) { /* register: FeatureCode "", SoftVer "", DevName, DevId = port */
                u8 r[64] = {2, 0, 0};
                int k = 3 + sprintf((char *)r + 3, "QW200 stand-in") + 1;
                k += sprintf((char *)r + k, "%d", l->port) + 1;
                dispatch(l, r, k);
            } else if (q[i][0] == 7) {
                pthread_mutex_lock(&l->s->mu);
                memset(b, 0, 37); b[0] = 7; b[1] = 1; b[2] = 0;
                memcpy(b + 3, l->s->devid, 6); memcpy(b + 9, l->s->hw, 28);
                pthread_mutex_unlock(&l->s->mu);
                dispatch(l, b, 37);
            } else dispatch(l, q[i], 8);
        }
        if (nowms() >= next) { u8 h = 3; dispatch(l, &h, 1); next += heart; }
        memset(b, 0, sizeof b);
        int n = recv(l->fd, b, 1024, 0);
        if (n > 0) dispatch(l, b, n);
    }
    pthread_mutex_lock(&l->mu);
    int detached = l->detached;
    pthread_mutex_unlock(&l->mu);
    if (detached) { close(l->fd); free(l); }
    return NULL;
}

static void closelink(srv *s) {
    qlink *l = s->l;
    if (!l) return;
    s->l = NULL;
    pthread_mutex_lock(&l->mu);
    l->run = 0;
    /* A callback in progress may wait for a lock the closing caller holds: leave it to finish. */
    l->detached = l->incb || pthread_equal(pthread_self(), l->th);
    int detached = l->detached;
    pthread_mutex_unlock(&l->mu);
    if (detached) { pthread_detach(l->th); return; }
    pthread_join(l->th, NULL);
    close(l->fd);
    free(l);
}

static int openlink(srv *s, int port) {
    if (!s) return 0;
    closelink(s);
    struct sockaddr_in a = {0};
    a.sin_family = AF_INET;
    a.sin_addr.s_addr = htonl(INADDR_LOOPBACK);
    a.sin_port = htons(port);
    int fd = socket(AF_INET, SOCK_DGRAM, 0);
    if (fd < 0 || bind(fd, (struct sockaddr *)&a, sizeof a) < 0) { if (fd >= 0) close(fd); return 0; }
    struct timeval tv = {0, 100000};
    setsockopt(fd, SOL_SOCKET, SO_RCVTIMEO, &tv, sizeof tv);
    qlink *l = calloc(1, sizeof *l);
    l->s = s; l->fd = fd; l->run = 1; l->port = port;
    pthread_mutex_init(&l->mu, NULL);
    s->l = l;
    pthread_create(&l->th, NULL, reader, l);
    return 1;
}

/* Next sequence number if the qlink is open; ack (0 = none) is raised later by the qlink thread. */
static int command(void *h, int mode, u8 ack) {
    srv *s = h;
    if (!s || !s->l) return 0;
    pthread_mutex_lock(&s->mu);
    int seq = ++s->seq;
    if (mode >= 0) s->mode = mode;
    pthread_mutex_unlock(&s->mu);
    qlink *l = s->l;
    pthread_mutex_lock(&l->mu);
    if (ack && l->qn < 64) { l->q[l->qn].id = ack; l->q[l->qn].seq = (u16)seq; l->q[l->qn].a = 0; l->qn++; }
    pthread_mutex_unlock(&l->mu);
    return seq;
}

void *CreateQWServer(unsigned userdata) {
    srv *s = calloc(1, sizeof *s);
    pthread_mutex_init(&s->mu, NULL);
    return s;
}
void DestoryQWServer(void *h) { if (h) { closelink(h); free(h); } }
void Registercallback(void *h, int id, void *fn) { if (h && id >= 1 && id <= 8) ((srv *)h)->cb[id] = fn; }
int OpenQWUDPServer(void *h, const char *srvIP, int srvPort, const char *gateIP, int gatePort) { return openlink(h, srvPort); }
int OpenQWSerialServer(void *h, int port, int rate) {
    const char *e = getenv("QW_COM_UDP_BASE");
    return openlink(h, (e ? atoi(e) : 46000) + port);
}
void CloseQWServer(void *h) { if (h) closelink(h); }
int GetSessionMode(void *h) { return h ? ((srv *)h)->mode : 0; }

typedef struct { u8 f[4]; u8 reserve[4]; } F;
int SndSetSessionIndle(void *h, u16 sid, F *p) { return command(h, 0x00, 4); }
int SndSetSessionVote(void *h, u16 sid, u8 m, u8 g, F *p) { return command(h, 0x01, 4); }
int SndSetSessionQiangda(void *h, u16 sid, F *p) { return command(h, 0x01, 4); }
int SndSetSessionMSelect(void *h, u16 sid, u8 a, u8 b, F *p) { return command(h, 0x02, 4); }
int SndSetSessionPF(void *h, u16 sid, u8 dot, const char *up, const char *low, int fuhao, F *p) { return command(h, 0x03, 4); }
int SndSetSessionKSxuanju(void *h, u16 sid, u16 t, u16 o, F *p) { return command(h, 0x20, 4); }
int SndSetSessionKSxuanze(void *h, u16 sid, u8 a, u8 b, u16 t, F *p) { return command(h, 0x21, 4); }
int SndSetSessionKSPF(void *h, u16 sid, u8 dot, const char *up, const char *low, int fuhao, u16 t, F *p) { return command(h, 0x22, 4); }
int SndSetSessionZuoyebuzhi(void *h, u16 sid, u8 a, u8 b, u16 t, F *p) { return command(h, 0x23, 4); }
int SndSetSessionZuoyeshouji(void *h, u16 sid, F *p) { return command(h, 0x24, 4); }
int SndSetSessionAutoCommTest(void *h, u16 sid, F *p, u8 m, u8 k, u8 p1, u16 t) { return command(h, 0x10, 4); }

int SndRestartNetgate(void *h, u8 sign) { return command(h, -1, 2); }
int SndSetNetgateCtrlInfo(void *h, const char *ini) { return command(h, -1, 0); }
int SndSetDevPowOff(void *h, void *id) { return command(h, -1, 0); }
int SndLedColor(void *h, void *id, int c) { return command(h, -1, 0); }
int SndSetDevDisplayScoure(void *h, void *id, float v, u8 dot, u8 c) { return command(h, -1, 0); }
int SndSetDevDisplayJS(void *h, void *id, u8 opt, u8 t, u16 times, u8 c) { return command(h, -1, 0); }
int SndSetDevDisplayTexiao(void *h, void *id, u8 t, u8 c) { return command(h, -1, 0); }
int SndSetDevDisplayColor(void *h, void *id, u8 c) { return command(h, -1, 0); }
int SndGetDevResult(void *h, void *id, u16 pos) { return command(h, -1, 0); }
int SndSetDevHardwareInfo(void *h, void *id, const char *fc, u8 pow, const char *name) { return command(h, -1, 0); }
int SndSetNetgateHardwareInfo(void *h, void *id, void *hw) {
    srv *s = h;
    if (!s || !s->l) return 0;
    pthread_mutex_lock(&s->mu);
    memcpy(s->devid, id, 6); memcpy(s->hw, hw, 28); s->havehw = 1;
    pthread_mutex_unlock(&s->mu);
    return command(h, -1, 7);
}
int GetQwHardwareInfo(void *h, void *id, void *hw) {
    srv *s = h;
    if (!s || !s->havehw) return 0;
    pthread_mutex_lock(&s->mu);
    memcpy(id, s->devid, 6); memcpy(hw, s->hw, 28);
    pthread_mutex_unlock(&s->mu);
    return 1;
}
int GetQwRegisterInfo(void *h, void *out) {
    srv *s = h;
    if (!s || !s->havereg) return 0;
    pthread_mutex_lock(&s->mu);
    memcpy(out, s->reg, 28);
    pthread_mutex_unlock(&s->mu);
    return 1;
}

/* Log (CLog.cs: the 4-argument QWLogWrite is the one called) */
static FILE *logfile;
void QWInitLog(const char *file) { if (!logfile && file) logfile = fopen(file, "a"); }
void QWUnInitLog(void) { if (logfile) fclose(logfile); logfile = NULL; }
void QWLogWrite(int bshow, unsigned mask, const char *title, const char *txt) {
    if (logfile) { fprintf(logfile, "%s: %s\n", title, txt); fflush(logfile); }
    if (bshow) fprintf(stderr, "%s: %s\n", title, txt);
}
