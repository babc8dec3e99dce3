/* Stand-in for the scale libraries of the other brands GetWeightWin drives (one source, built
 * once per library name by Native.targets):
 *   libMtArivaComm.so  ARVAS   (DllDeclare: MtArivaComm_Init, MtProtocol_*)
 *   libScaleLib.so     QH      (CallLib: OpenPort, IsStable, IsTare, IsZero, GetStringWeight,
 *                               GetTareValue, Zero, Tare, CloseScale)
 *   libis1scale.so     PBX/CX  (DllClass: __SetCallBackFunc, __Open, __ReadTare, __Zero, __Tare;
 *                               the weight comes through the IS1INFO callback, every 200 ms)
 *   libabxscale.so     ABX     (GetWeightWin: fOpenPort, fClosePort, fgetvalue, fsettare, fsetzero)
 * Written from the calls the PosCommons code makes. Weights come from the same scale input as
 * the pos_ad_dll stand-in; tare and zero offset live in each library.
 *
 * Environment:
 *   POS_SCALE_INPUT  text file; first line "<gross kg>" [" unstable"], or "over" or "under".
 *                    Read on every call. No file: 0.000 kg, stable.
 */
#include <pthread.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

static double tare, zero;    /* kg */

#include "scale_input.h"

/* One reading: r as scale_input, net weight, stable, at zero */
static int reading(double *net, int *stable, int *at_zero)
{
    double gross;
    int r = scale_input(&gross, stable);
    *net = gross - zero - tare;
    *at_zero = gross - zero < 0.0005 && gross - zero > -0.0005;
    return r;
}

/* Zero (only without tare) and tare on a stable, in-range reading: 1 done, 0 refused */
static int do_zero(void)
{
    double gross;
    int stable;
    if (scale_input(&gross, &stable) || !stable || tare != 0) return 0;
    zero = gross;
    return 1;
}

static int do_tare(void)
{
    double gross;
    int stable;
    if (scale_input(&gross, &stable) || !stable) return 0;
    tare = gross - zero;
    return 1;
}

/* ---- ARVAS: weights in thousandths of a kg; status 20 unstable, 31 under, 32 over ---- */
static int arvas_status;

int MtArivaComm_Init(int port, int baud, int dataBits, int stopBits, int parity)
{
    (void)port; (void)baud; (void)dataBits; (void)stopBits; (void)parity;
    return 1;
}

void MtProtocol_StartContinueOutputScaleWgtTareInfo(void) {}

int MtProtocol_GetWgtPriceInfoData(int *status, int *wgt, int *tareVal, int *unitPrice, int *totalPrice)
{
    double net;
    int stable, at_zero, r = reading(&net, &stable, &at_zero);
    *status = r == -2 ? 32 : r == -1 ? 31 : stable ? 0 : 20;
    *wgt = r ? 0 : (int)(net * 1000 + (net < 0 ? -0.5 : 0.5));
    *tareVal = (int)(tare * 1000 + 0.5);
    *unitPrice = 0;
    *totalPrice = 0;
    return 1;
}

static int arvas_command(int ok)
{
    double net;
    int stable, at_zero, r = reading(&net, &stable, &at_zero);
    arvas_status = r == -2 ? 32 : r == -1 ? 31 : !stable ? 20 : 1;
    return ok;
}

int MtProtocol_DoScaleZero(void) { return arvas_command(do_zero()); }
int MtProtocol_DoScalePushbuttonTare(void) { return arvas_command(do_tare()); }

int MtProtocol_GetScaleStatusCode(int *code)
{
    *code = arvas_status;
    return 1;
}

/* ---- QH: yes/no as 1/0, weight and tare as strings owned by the library ---- */
static char qh_weight[32], qh_tare[32];

int OpenPort(int index, int baud) { (void)index; (void)baud; return 1; }

int IsStable(void)
{
    double net;
    int stable, at_zero, r = reading(&net, &stable, &at_zero);
    return !r && stable;
}

int IsTare(void) { return tare != 0; }

int IsZero(void)
{
    double net;
    int stable, at_zero;
    reading(&net, &stable, &at_zero);
    return at_zero;
}

const char *GetStringWeight(void)
{
    double net;
    int stable, at_zero, r = reading(&net, &stable, &at_zero);
    snprintf(qh_weight, sizeof qh_weight, "%.3f", r ? 0.0 : net);
    return qh_weight;
}

const char *GetTareValue(void)
{
    snprintf(qh_tare, sizeof qh_tare, "%.3f", tare);
    return qh_tare;
}

void Zero(void) { do_zero(); }
void Tare(void) { do_tare(); }
void CloseScale(void) {}

/* ---- PBX / CX: IS1INFO(status S/U/F, sign, weight, unit, flag) every 200 ms after __Open ---- */
typedef void (*is1info_cb)(const char *status, const char *sign, const char *weight, const char *unit, int flag);
static is1info_cb is1info;
static pthread_t is1_thread;
static int is1_running;

void __SetCallBackFunc(const char *name, is1info_cb cb)
{
    if (name && strcmp(name, "IS1INFO") == 0) is1info = cb;
}

static void *is1_loop(void *arg)
{
    (void)arg;
    for (;;) {
        double net;
        int stable, at_zero, r = reading(&net, &stable, &at_zero);
        char weight[32];
        snprintf(weight, sizeof weight, "%.3f", net < 0 ? -net : net);
        if (is1info) is1info(r ? "F" : stable ? "S" : "U", net < 0 ? "-" : "", r ? "" : weight, "kg", 0);
        usleep(200000);
    }
    return NULL;
}

int __Open(const char *port, int baud)
{
    (void)port; (void)baud;
    if (!is1_running && pthread_create(&is1_thread, NULL, is1_loop, NULL) == 0) {
        pthread_detach(is1_thread);
        is1_running = 1;
    }
    return is1_running;
}

int __ReadTare(const char *password, char *out)
{
    (void)password;
    sprintf(out, "%.3f", tare);
    return 1;
}

int __Zero(const char *password) { (void)password; return do_zero(); }
int __Tare(const char *password) { (void)password; return do_tare(); }

/* ---- ABX: fgetvalue hands out strings the caller frees (malloc): the weight shown, S/U,
 *      the tare, Z at zero, T with tare ---- */
static char *copy_str(const char *s)
{
    char *p = malloc(strlen(s) + 1);
    strcpy(p, s);
    return p;
}

int fOpenPort(const char *port) { (void)port; return 1; }
void fClosePort(void) {}

void fgetvalue(int timeout, char **weight, char **stableStatus, char **tareWeight, char **zeroZone, char **tareType)
{
    double net;
    int stable, at_zero, r = reading(&net, &stable, &at_zero);
    char buf[32];
    (void)timeout;
    snprintf(buf, sizeof buf, "%.3f", r ? 0.0 : net);
    *weight = copy_str(buf);
    *stableStatus = copy_str(!r && stable ? "S" : "U");
    snprintf(buf, sizeof buf, "%.3f", tare);
    *tareWeight = copy_str(buf);
    *zeroZone = copy_str(at_zero ? "Z" : "");
    *tareType = copy_str(tare != 0 ? "T" : "");
}

void fsettare(void) { do_tare(); }
void fsetzero(void) { do_zero(); }
