/* Stand-in for the template printer SDK masf_pos_sdk.dll (built as libmasf_pos_sdk.so).
 * Written from the calls in PosSdkApis.cs and PrintTicket.printColor.
 *
 * get_command turns the JSON into readable text: a "template: <id>" line, then one
 * "key: value" line per field (nested objects and arrays indented). print_to_driver appends
 * a "printer: <device>" line and that text to the print-out file shared with pos_ad_dll.
 * There is no server: the token and app infos are kept as given, and there is no template
 * store (any template id renders).
 *
 * Environment:
 *   POS_PRINT_OUT  print-out file, appended to (default: pos_print_out.txt in the current folder)
 *
 * Strings arrive as UTF-8 char* (Mono's Ansi and Auto on Linux); results are C strings.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

enum { SUCCESS = 0, JSON_FORMAT_ERROR = 1, OUT_OF_MEMORY = 2, TEMPLATE_NOT_EXIST = 3,
       DRIVER_PRINT_ERROR = 4, UNAUTHORIZED = 401 };

static char app_id[256], app_secret[256], grad_type[64], token[1024];

static void keep(char *dst, size_t n, const char *s)
{
    snprintf(dst, n, "%s", s ? s : "");
}

static int put_out(char *out, int size, const char *s)
{
    if (!out || size <= 0 || strlen(s) >= (size_t)size) return OUT_OF_MEMORY;
    strcpy(out, s);
    return SUCCESS;
}

const char *get_pos_sdk_version(void) { return "masf_pos_sdk stand-in 1.0"; }

int set_app_infos(const char *id, const char *secret, const char *grad)
{
    keep(app_id, sizeof app_id, id);
    keep(app_secret, sizeof app_secret, secret);
    keep(grad_type, sizeof grad_type, grad);
    return SUCCESS;
}

int set_token(const char *t) { keep(token, sizeof token, t); return SUCCESS; }

int get_token(char *out, int size)
{
    if (!token[0]) return UNAUTHORIZED;
    return put_out(out, size, token);
}

int get_template_type(char *out, int size) { return put_out(out, size, "[]"); }

int get_template_by_condition(const char *types, const char *codes, char *out, int size)
{
    (void)types; (void)codes;
    return put_out(out, size, "[]");
}

const char *get_error_msg(int code)
{
    switch (code) {
    case 0: return "success";
    case 1: return "JSON format error";
    case 2: return "out of memory (output buffer too small)";
    case 3: return "template does not exist";
    case 4: return "driver print error";
    case 201: return "created";
    case 401: return "unauthorized";
    case 402: return "forbidden";
    case 404: return "not found";
    case 500: return "service processing error";
    default: return "error";
    }
}

/* ---- a small JSON walker writing "key: value" lines ---- */
struct text { char *buf; size_t len, cap; };
struct scan { const char *p, *end; struct text *t; };

static void add(struct text *t, const char *s, size_t n)
{
    if (t->len + n + 1 > t->cap) {
        t->cap = (t->len + n + 1) * 2;
        t->buf = realloc(t->buf, t->cap);
    }
    memcpy(t->buf + t->len, s, n);
    t->len += n;
    t->buf[t->len] = 0;
}

static void indent(struct text *t, int depth)
{
    for (int i = 0; i < depth; i++) add(t, "  ", 2);
}

static void ws(struct scan *s)
{
    while (s->p < s->end && strchr(" \t\r\n", *s->p)) s->p++;
}

/* reads a JSON string (at the opening quote) into t; returns 0 on error */
static int str(struct scan *s, struct text *t)
{
    s->p++;
    while (s->p < s->end && *s->p != '"') {
        char c = *s->p++;
        if (c != '\\') { add(t, &c, 1); continue; }
        if (s->p >= s->end) return 0;
        c = *s->p++;
        if (c == 'n') add(t, "\n", 1);
        else if (c == 't') add(t, "\t", 1);
        else if (c == 'r' || c == 'b' || c == 'f') ;
        else if (c == 'u') {
            unsigned u; char b[4];
            if (s->end - s->p < 4 || sscanf(s->p, "%4x", &u) != 1) return 0;
            s->p += 4;
            if (u < 0x80) { b[0] = u; add(t, b, 1); }
            else if (u < 0x800) { b[0] = 0xC0 | u >> 6; b[1] = 0x80 | (u & 63); add(t, b, 2); }
            else { b[0] = 0xE0 | u >> 12; b[1] = 0x80 | (u >> 6 & 63); b[2] = 0x80 | (u & 63); add(t, b, 3); }
        } else add(t, &c, 1);
    }
    if (s->p >= s->end) return 0;
    s->p++;
    return 1;
}

/* writes a value; key (may be NULL) is printed before it at depth */
static int value(struct scan *s, const char *key, int depth)
{
    ws(s);
    if (s->p >= s->end) return 0;
    char open = *s->p;
    if (open == '{' || open == '[') {
        char close = open == '{' ? '}' : ']';
        int inner = depth;
        if (key) { indent(s->t, depth); add(s->t, key, strlen(key)); add(s->t, ":\n", 2); inner++; }
        s->p++;
        ws(s);
        if (s->p < s->end && *s->p == close) { s->p++; return 1; }
        for (;;) {
            if (open == '{') {
                struct text k = {0};
                ws(s);
                if (s->p >= s->end || *s->p != '"' || !str(s, &k)) { free(k.buf); return 0; }
                ws(s);
                if (s->p >= s->end || *s->p != ':') { free(k.buf); return 0; }
                s->p++;
                int ok = value(s, k.buf ? k.buf : "", inner);
                free(k.buf);
                if (!ok) return 0;
            } else if (!value(s, NULL, inner)) return 0;
            ws(s);
            if (s->p < s->end && *s->p == ',') { s->p++; continue; }
            if (s->p < s->end && *s->p == close) { s->p++; return 1; }
            return 0;
        }
    }
    indent(s->t, depth);
    if (key) { add(s->t, key, strlen(key)); add(s->t, ": ", 2); }
    if (open == '"') {
        if (!str(s, s->t)) return 0;
    } else {
        const char *b = s->p;
        while (s->p < s->end && !strchr(",]} \t\r\n", *s->p)) s->p++;
        if (s->p == b) return 0;
        add(s->t, b, s->p - b);
    }
    add(s->t, "\n", 1);
    return 1;
}

int get_command(const char *template_id, const char *data_json, int data_json_size,
                const char *code, char *out, int out_size)
{
    struct text t = {0};
    struct scan s = { data_json, data_json + (data_json_size > 0 ? data_json_size : 0), &t };
    int r;
    (void)code;
    if (!template_id || !template_id[0]) return TEMPLATE_NOT_EXIST;
    add(&t, "template: ", 10);
    add(&t, template_id, strlen(template_id));
    add(&t, "\n", 1);
    if (!data_json || !value(&s, NULL, 0)) r = JSON_FORMAT_ERROR;
    else { ws(&s); r = s.p == s.end ? put_out(out, out_size, t.buf) : JSON_FORMAT_ERROR; }
    free(t.buf);
    return r;
}

int print_to_driver(const char *device, const char *command)
{
    const char *path = getenv("POS_PRINT_OUT");
    FILE *f = fopen(path && *path ? path : "pos_print_out.txt", "ab");
    if (!f) return DRIVER_PRINT_ERROR;
    fprintf(f, "printer: %s\n", device ? device : "");
    if (command) fputs(command, f);
    fflush(f);
    fclose(f);
    return SUCCESS;
}
