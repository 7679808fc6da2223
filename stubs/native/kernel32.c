/* Stand-in for the Windows kernel32 profile (INI file) API that Tools/Templet IniFiles imports:
 * GetPrivateProfileString and WritePrivateProfileString (ANSI: Mono passes UTF-8 bytes here).
 * Behaves as Windows does for the calls IniFiles makes: section/key names match case-insensitively,
 * values are trimmed and unquoted, a missing key gives the default, the returned length excludes the
 * terminating zero (and is truncated to size-1, or size-2 for the zero-separated name lists),
 * writing creates the file, section and key as needed, a NULL key erases the section, a NULL value
 * deletes the key, and all-NULL is the cache flush (returns FALSE). Backslashes in paths become '/'. */
#include <ctype.h>
#include <pthread.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;

typedef struct { const char *p; int len; } span;
typedef struct { span line; int kind; span name, value; } iniline; /* kind: 0 other, 1 section, 2 key */

static char *unixpath(const char *f)
{
    char *s = strdup(f), *c;
    for (c = s; *c; c++) if (*c == '\\') *c = '/';
    return s;
}

static char *load(const char *path, long *n)
{
    FILE *fp = fopen(path, "rb");
    char *buf;
    *n = 0;
    if (!fp) return calloc(1, 1);
    fseek(fp, 0, SEEK_END); *n = ftell(fp); fseek(fp, 0, SEEK_SET);
    buf = malloc(*n + 1);
    *n = (long)fread(buf, 1, *n, fp);
    buf[*n] = 0;
    fclose(fp);
    return buf;
}

static span trim(const char *p, int len)
{
    span s;
    while (len > 0 && isspace((unsigned char)*p)) { p++; len--; }
    while (len > 0 && isspace((unsigned char)p[len - 1])) len--;
    s.p = p; s.len = len;
    return s;
}

static int eq(span s, const char *name)
{
    span n = trim(name, (int)strlen(name));
    return s.len == n.len && strncasecmp(s.p, n.p, n.len) == 0;
}

/* Splits buf into lines and classifies each; returns the count. */
static int parse(char *buf, long n, iniline **out)
{
    int cap = 64, cnt = 0;
    const char *p = buf, *end = buf + n;
    iniline *ls = malloc(cap * sizeof *ls);
    if (n >= 3 && memcmp(p, "\xEF\xBB\xBF", 3) == 0) p += 3;
    while (p < end) {
        const char *e = memchr(p, '\n', end - p);
        int full = e ? (int)(e - p + 1) : (int)(end - p), body = full;
        iniline *l;
        span t;
        while (body > 0 && (p[body - 1] == '\n' || p[body - 1] == '\r')) body--;
        if (cnt == cap) ls = realloc(ls, (cap *= 2) * sizeof *ls);
        l = &ls[cnt++];
        memset(l, 0, sizeof *l);
        l->line.p = p; l->line.len = full;
        t = trim(p, body);
        if (t.len >= 2 && t.p[0] == '[') {
            const char *close = memchr(t.p, ']', t.len);
            if (close) { l->kind = 1; l->name = trim(t.p + 1, (int)(close - t.p - 1)); }
        } else if (t.len > 0 && t.p[0] != ';') {
            const char *q = memchr(t.p, '=', t.len);
            if (q) {
                l->kind = 2;
                l->name = trim(t.p, (int)(q - t.p));
                l->value = trim(q + 1, (int)(t.p + t.len - q - 1));
                if (l->value.len >= 2 && (l->value.p[0] == '"' || l->value.p[0] == '\'') &&
                    l->value.p[l->value.len - 1] == l->value.p[0]) { l->value.p++; l->value.len -= 2; }
            }
        }
        p += full;
    }
    *out = ls;
    return cnt;
}

/* Appends name to a zero-separated list; returns 0 when the buffer is full. */
static int addname(char *buf, int size, int *pos, span name)
{
    if (*pos + name.len + 2 > size) {
        int room = size - 2 - *pos;
        if (room > 0) { memcpy(buf + *pos, name.p, room); *pos += room; }
        buf[*pos] = 0; buf[*pos + 1] = 0; *pos = size - 2;
        return 0;
    }
    memcpy(buf + *pos, name.p, name.len);
    *pos += name.len;
    buf[(*pos)++] = 0;
    buf[*pos] = 0;
    return 1;
}

int GetPrivateProfileString(const char *section, const char *key, const char *def, char *buf, int size, const char *file)
{
    long n;
    char *path, *data;
    iniline *ls;
    int cnt, i, insec = 0, pos = 0, found = 0;
    span v;
    if (size <= 0 || !buf) return 0;
    pthread_mutex_lock(&lock);
    path = unixpath(file);
    data = load(path, &n);
    cnt = parse(data, n, &ls);
    buf[0] = 0;
    if (size > 1) buf[1] = 0;
    for (i = 0; i < cnt; i++) {
        if (ls[i].kind == 1) {
            insec = section && eq(ls[i].name, section);
            if (!section && !addname(buf, size, &pos, ls[i].name)) break;
        } else if (ls[i].kind == 2 && insec) {
            if (!key) { if (!addname(buf, size, &pos, ls[i].name)) break; }
            else if (eq(ls[i].name, key)) { v = ls[i].value; found = 1; break; }
        }
    }
    if (section && key) {
        if (!found) v = trim(def ? def : "", def ? (int)strlen(def) : 0);
        pos = v.len < size - 1 ? v.len : size - 1;
        memcpy(buf, v.p, pos);
        buf[pos] = 0;
    }
    free(ls); free(data); free(path);
    pthread_mutex_unlock(&lock);
    return pos;
}

int WritePrivateProfileString(const char *section, const char *key, const char *val, const char *file)
{
    long n;
    char *path, *data;
    const char *nl = "\r\n";
    iniline *ls;
    int cnt, i, sec = -1, secend = -1, keyline = -1, ok = 0;
    FILE *fp;
    if (!section) return 0; /* flush of a cache this stand-in does not keep */
    pthread_mutex_lock(&lock);
    path = unixpath(file);
    data = load(path, &n);
    cnt = parse(data, n, &ls);
    if (cnt > 0 && ls[0].line.len >= 1 && ls[0].line.p[ls[0].line.len - 1] == '\n' &&
        !(ls[0].line.len >= 2 && ls[0].line.p[ls[0].line.len - 2] == '\r')) nl = "\n";
    for (i = 0; i < cnt; i++) {
        if (ls[i].kind == 1) {
            if (sec >= 0) break;
            if (eq(ls[i].name, section)) sec = secend = i;
        } else if (sec >= 0) {
            if (ls[i].kind != 0) secend = i;
            if (ls[i].kind == 2 && key && keyline < 0 && eq(ls[i].name, key)) keyline = i;
        }
    }
    fp = fopen(path, "wb");
    if (fp) {
        int skipfrom = -1, skipto = -1, insertafter = -1;
        if (!key) { if (sec >= 0) { skipfrom = sec; skipto = i - 1; } }
        else if (keyline >= 0) { skipfrom = skipto = keyline; if (val) insertafter = keyline; }
        else if (val && sec >= 0) insertafter = secend;
        if (n >= 3 && memcmp(data, "\xEF\xBB\xBF", 3) == 0) fwrite(data, 1, 3, fp);
        for (i = 0; i < cnt; i++) {
            if (i < skipfrom || i > skipto) fwrite(ls[i].line.p, 1, ls[i].line.len, fp);
            if (i == insertafter) {
                const char *last = ls[i].line.p + ls[i].line.len - 1;
                if (i != keyline && *last != '\n') fputs(nl, fp);
                fprintf(fp, "%s=%s%s", key, val, nl);
            }
        }
        if (key && val && sec < 0) {
            if (cnt > 0 && ls[cnt - 1].line.p[ls[cnt - 1].line.len - 1] != '\n') fputs(nl, fp);
            fprintf(fp, "[%s]%s%s=%s%s", section, nl, key, val, nl);
        }
        ok = fclose(fp) == 0;
    }
    free(ls); free(data); free(path);
    pthread_mutex_unlock(&lock);
    return ok;
}
