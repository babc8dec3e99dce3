/* Stand-in for the three kernel32.dll functions AbcpNative uses: LoadLibrary, GetProcAddress,
 * FreeLibrary, on dlopen/dlsym/dlclose (built as libkernel32.so).
 *
 * Windows paths are mapped so the C# stays as written:
 *   - a leading "C:" or "c:" is replaced by $POS_DRIVE_C when that is set
 *     (unset: "C:/opt/..." stays a path relative to the current folder);
 *   - backslashes become slashes;
 *   - in the named folder, tried in order: name, name.so, libname.so, then the same with a
 *     trailing ".dll" dropped; a bare name (no slash) is looked for that way beside this
 *     library first, then by the system loader.
 *
 * Environment:
 *   POS_DRIVE_C  folder standing in for drive C:
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

#define MAXP 4096

/* dir is "" or ends in '/'; tries name, name.so, libname.so, then the same without ".dll" */
static void *open_variants(const char *dir, const char *name)
{
    char base[MAXP], buf[MAXP];
    const char *forms[] = { "%s%s", "%s%s.so", "%slib%s.so" };
    size_t n = strlen(name);
    void *h;
    snprintf(base, sizeof base, "%s", name);
    if (n > 4 && strcasecmp(name + n - 4, ".dll") == 0) base[n - 4] = 0;
    for (int i = 0; i < 6; i++) {
        snprintf(buf, sizeof buf, forms[i % 3], dir, i < 3 ? name : base);
        if (access(buf, F_OK) == 0 && (h = dlopen(buf, RTLD_NOW | RTLD_GLOBAL))) return h;
    }
    return NULL;
}

void *LoadLibrary(const char *name)
{
    char path[MAXP], beside[MAXP];
    const char *drive = getenv("POS_DRIVE_C");
    const char *slash;
    Dl_info self;
    void *h;
    if (!name || !*name) return NULL;
    if ((name[0] == 'C' || name[0] == 'c') && name[1] == ':' && drive && *drive)
        snprintf(path, sizeof path, "%s%s", drive, name + 2);
    else
        snprintf(path, sizeof path, "%s", name);
    for (char *c = path; *c; c++) if (*c == '\\') *c = '/';

    slash = strrchr(path, '/');
    if (slash) {
        char dir[MAXP];
        snprintf(dir, sizeof dir, "%.*s", (int)(slash + 1 - path), path);
        return open_variants(dir, slash + 1);
    }
    if (dladdr((void *)LoadLibrary, &self) && self.dli_fname && (slash = strrchr(self.dli_fname, '/'))) {
        snprintf(beside, sizeof beside, "%.*s", (int)(slash + 1 - self.dli_fname), self.dli_fname);
        if ((h = open_variants(beside, path))) return h;
    }
    return dlopen(path, RTLD_NOW | RTLD_GLOBAL);
}

void *GetProcAddress(void *h, const char *name)
{
    return h && name ? dlsym(h, name) : NULL;
}

int FreeLibrary(void *h)
{
    return h && dlclose(h) == 0;
}
