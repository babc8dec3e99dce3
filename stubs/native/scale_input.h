/* The scale input shared by the scale stand-ins (pos_ad_dll.c, scales.c): the file named by
 * POS_SCALE_INPUT, whose first line is "<gross kg>", "<gross kg> unstable", "over" or "under";
 * read fresh on every call. No file: 0.000, stable. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

/* Scale input: returns 0 ok, -2 over, -1 under; sets *gross and *stable. */
static int scale_input(double *gross, int *stable)
{
    const char *path = getenv("POS_SCALE_INPUT");
    char line[128] = "";
    FILE *f = path && *path ? fopen(path, "r") : NULL;
    *gross = 0; *stable = 1;
    if (!f) return 0;
    if (!fgets(line, sizeof line, f)) line[0] = 0;
    fclose(f);
    if (strstr(line, "over")) return -2;
    if (strstr(line, "under")) return -1;
    *gross = atof(line);
    if (strstr(line, "unstable")) *stable = 0;
    return 0;
}
