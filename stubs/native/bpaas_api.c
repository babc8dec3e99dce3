/* Stand-in for the payment-terminal service library bpaas_api (built as libbpaas_api.so), which
 * AbcpNative loads through LoadLibrary("C:/opt/ant-abcp/bpaas_api").
 * Written from the delegate types in AbcpNative.cs (cdecl, UTF-8 strings).
 *
 * There is no terminal: each call answers at once through its finish callback with code 0,
 * empty subCode/subMsg and a result JSON echoing what was asked, e.g.
 *   {"service":"BPaaSCashier","appId":"...","request":{...}}
 * (the request JSON is echoed as given; an empty one becomes null).
 *
 * Environment:
 *   POS_ABCP_LOG  optional: when set, each call appends a line "<function> <result JSON>" to
 *                 this file (line breaks in the JSON written as spaces).
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef void (*response_cb)(int seedId, int code, const char *subCode, const char *subMsg, const char *result);
typedef void (*string_cb)(int seedId, const char *result);

/* appends "key":"escaped value" (or raw JSON when raw is set) to out */
static void field(char **out, size_t *len, const char *key, const char *v, int raw)
{
    size_t need = *len + strlen(key) + 2 * (v ? strlen(v) : 0) + 16;
    char *p;
    *out = realloc(*out, need);
    p = *out + *len;
    p += sprintf(p, "%s\"%s\":", *len > 1 ? "," : "", key);
    if (raw) p += sprintf(p, "%s", v && *v ? v : "null");
    else {
        *p++ = '"';
        for (; v && *v; v++) {
            if (*v == '"' || *v == '\\') *p++ = '\\';
            if (*v == '\n') { *p++ = '\\'; *p++ = 'n'; continue; }
            if (*v == '\r') { *p++ = '\\'; *p++ = 'r'; continue; }
            *p++ = *v;
        }
        *p++ = '"';
        *p = 0;
    }
    *len = p - *out;
}

static char *start(size_t *len) { char *s = strdup("{"); *len = 1; return s; }

/* closes the JSON object and logs the call */
static char *finish_json(const char *fn, char *json, size_t len)
{
    const char *log = getenv("POS_ABCP_LOG");
    json = realloc(json, len + 2);
    strcpy(json + len, "}");
    if (log && *log) {
        FILE *f = fopen(log, "a");
        if (f) {
            fprintf(f, "%s ", fn);
            for (const char *c = json; *c; c++) fputc(*c == '\n' || *c == '\r' ? ' ' : *c, f);
            fputc('\n', f);
            fclose(f);
        }
    }
    return json;
}

static void answer(const char *fn, int seed, char *json, size_t len, response_cb finish)
{
    json = finish_json(fn, json, len);
    if (finish) finish(seed, 0, "", "", json);
    free(json);
}

void abcp_init(int seed, const char *appId, const char *appVersion, const char *json,
               response_cb process, response_cb finish)
{
    size_t n; char *r = start(&n);
    (void)process;
    field(&r, &n, "appId", appId, 0);
    field(&r, &n, "appVersion", appVersion, 0);
    field(&r, &n, "request", json, 1);
    answer("abcp_init", seed, r, n, finish);
}

void abcp_get_meta_info(int seed, const char *appId, const char *json,
                        response_cb process, response_cb finish)
{
    size_t n; char *r = start(&n);
    (void)process;
    field(&r, &n, "appId", appId, 0);
    field(&r, &n, "request", json, 1);
    answer("abcp_get_meta_info", seed, r, n, finish);
}

static void service(const char *fn, int seed, const char *appId, const char *serviceCode,
                    const char *json, response_cb finish)
{
    size_t n; char *r = start(&n);
    field(&r, &n, "service", serviceCode, 0);
    field(&r, &n, "appId", appId, 0);
    field(&r, &n, "request", json, 1);
    answer(fn, seed, r, n, finish);
}

void abcp_start_service(int seed, const char *appId, const char *serviceCode, const char *json,
                        response_cb process, response_cb finish)
{
    (void)process;
    service("abcp_start_service", seed, appId, serviceCode, json, finish);
}

void abcp_stop_service(int seed, const char *appId, const char *serviceCode, const char *json,
                       response_cb process, response_cb finish)
{
    (void)process;
    service("abcp_stop_service", seed, appId, serviceCode, json, finish);
}

void abcp_zimid_init_for_test(int seed, const char *zimmetainfo, const char *smileType,
                              const char *smileFlag, string_cb callback)
{
    size_t n; char *r = start(&n);
    field(&r, &n, "zimmetainfo", zimmetainfo, 0);
    field(&r, &n, "smileType", smileType, 0);
    field(&r, &n, "smileFlag", smileFlag, 0);
    r = finish_json("abcp_zimid_init_for_test", r, n);
    if (callback) callback(seed, r);
    free(r);
}
