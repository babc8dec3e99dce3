/* Stand-in for the POS device library pos_ad_dll.dll (built as libpos_ad_dll.so).
 * Written from the calls the PosCommons code makes (PrintTicket, PosScaleHelper, GetWeightWin).
 *
 * Printer: PrintTextByPaperWidth/PrintBitmapFile queue lines, BeginPrint appends the queue to
 *   the print-out file and clears it. Printer calls return 240.
 * Scale: weights come from the scale input file; tare and zero offset live in this library.
 *
 * Environment:
 *   POS_PRINT_OUT    print-out file, appended to (default: pos_print_out.txt in the current folder)
 *   POS_SCALE_INPUT  text file; first line "<gross kg>" [" unstable"], or "over" or "under".
 *                    Read on every call. No file: 0.000 kg, stable.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

#define OK 240

static char *queue;          /* queued print text */
static size_t queue_len;
static double tare, zero;    /* kg */

static void queue_add(const char *s, size_t n)
{
    queue = realloc(queue, queue_len + n + 1);
    memcpy(queue + queue_len, s, n);
    queue_len += n;
    queue[queue_len] = 0;
}

int PrintTextByPaperWidth(const char *str, int FontSize, int PaperWidth)
{
    (void)FontSize; (void)PaperWidth;
    if (str) queue_add(str, strlen(str));
    return OK;
}

/* C# passes fileName.ToCharArray() with CharSet.Ansi: Mono hands over one byte per char, with
   no terminator promised and no length. Read up to a NUL, or to the end of ".bmp". */
int PrintBitmapFile(const char *fileName, int x)
{
    char line[1100];
    size_t n = snprintf(line, sizeof line, "[bitmap ");
    (void)x;
    for (; fileName && *fileName && n < sizeof line - 3; fileName++) {
        line[n++] = *fileName;
        if (n >= 12 && strncasecmp(line + n - 4, ".bmp", 4) == 0) break;
    }
    line[n++] = ']';
    line[n++] = '\n';
    queue_add(line, n);
    return OK;
}

int BeginPrint(int PrintType)
{
    const char *path = getenv("POS_PRINT_OUT");
    FILE *f = fopen(path && *path ? path : "pos_print_out.txt", "ab");
    (void)PrintType;
    if (!f) return -1;
    if (queue_len) fwrite(queue, 1, queue_len, f);
    fflush(f);
    fclose(f);
    queue_len = 0;
    return OK;
}

int SetUSBPrinterDirection(int d) { (void)d; return OK; }
int SetTakeupMotorDirection(int d) { (void)d; return OK; }
int SetPrintContrast(int c) { (void)c; return OK; }

#include "scale_input.h"

static int read_scale(unsigned char *buf)
{
    double gross, net;
    int stable, r = scale_input(&gross, &stable);
    char num[16];
    if (r) return r;
    net = gross - zero - tare;
    if (net > 99.9994 || tare > 99.9994) return -2;   /* 6 characters hold up to 99.999 */
    if (net < -9.9994) return -1;
    memset(buf, ' ', 32);
    buf[0] = (stable ? 1 : 0) | (gross - zero < 0.0005 && gross - zero > -0.0005 ? 2 : 0) | (tare != 0 ? 4 : 0);
    snprintf(num, sizeof num, "%6.3f", net);
    memcpy(buf + 1, num, 6);
    snprintf(num, sizeof num, "%6.3f", tare);
    memcpy(buf + 9, num, 6);
    buf[31] = 0;
    return 0xF0;
}

int read_standard_stdcall(unsigned char *buf) { return read_scale(buf); }
int read_baseinfo_stdcall(unsigned char *buf) { return read_scale(buf); }

/* Codes the callers understand: 1 unstable, 2 underload, 3 overload, 240 done. */
int send_zero_stdcall(void)
{
    double gross;
    int stable, r = scale_input(&gross, &stable);
    if (r) return r == -2 ? 3 : 2;
    if (!stable) return 1;
    if (tare == 0) zero = gross;
    return OK;
}

int set_tare_bykey_stdcall(unsigned char *buf)
{
    double gross;
    int stable, r = scale_input(&gross, &stable);
    if (r) return r == -2 ? 3 : 2;
    if (!stable) return 1;
    tare = gross - zero;
    /* the tare set, as text, for the caller to show */
    if (buf) snprintf((char *)buf, 32, "%.3f", tare);
    return OK;
}

int clear_tare(unsigned char *buf)
{
    (void)buf;
    tare = 0;
    return OK;
}
