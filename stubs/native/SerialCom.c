/* Stand-in for SerialCom.dll, the serial-port lister (DriverQWvs/SerialCom/SerialComCollect.cs).
 * Lists the machine's serial ports: ttyS*, ttyUSB*, ttyACM* in /dev (or in $SERIALCOM_DIR), sorted;
 * comname is the device path and port the number at its end. */
#include <dirent.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef struct { char comname[256]; int port; } __attribute__((packed)) Comport;
typedef struct { int n; Comport *p; } Enum;

static int cmp(const void *a, const void *b) { return strcmp(((const Comport *)a)->comname, ((const Comport *)b)->comname); }

void *EnumSerialCom(void) {
    const char *dir = getenv("SERIALCOM_DIR");
    Enum *e = calloc(1, sizeof *e);
    DIR *d = opendir(dir ? dir : "/dev");
    struct dirent *de;
    while (d && (de = readdir(d))) {
        const char *n = de->d_name, *pre[] = {"ttyS", "ttyUSB", "ttyACM"};
        for (int i = 0; i < 3; i++) {
            size_t k = strlen(pre[i]);
            if (strncmp(n, pre[i], k) || !n[k] || strspn(n + k, "0123456789") != strlen(n + k)) continue;
            e->p = realloc(e->p, (e->n + 1) * sizeof(Comport));
            memset(&e->p[e->n], 0, sizeof(Comport));
            snprintf(e->p[e->n].comname, 256, "%s/%s", dir ? dir : "/dev", n);
            e->p[e->n++].port = atoi(n + k);
        }
    }
    if (d) closedir(d);
    if (e->n) qsort(e->p, e->n, sizeof(Comport), cmp);
    return e;
}
void CloseEnum(void *h) { if (h) { free(((Enum *)h)->p); free(h); } }
int GetSearialComCount(void *h) { return h ? ((Enum *)h)->n : 0; }
int GetComPortInfo(void *h, int idx, Comport *out) {
    Enum *e = h;
    if (!e || idx < 0 || idx >= e->n) return 0;
    *out = e->p[idx];
    return 1;
}
