/* Stands in for Windows' kernel32.dll, so that DllInvoke can load a library here: LoadLibrary
   turns '\' into '/' and calls dlopen, GetProcAddress calls dlsym, FreeLibrary calls dlclose. */
#include <dlfcn.h>
#include <stdlib.h>
#include <string.h>

void *LoadLibrary(const char *path)
{
    char *unix_path = strdup(path);
    for (char *c = unix_path; *c; c++)
        if (*c == '\\')
            *c = '/';
    void *lib = dlopen(unix_path, RTLD_NOW);
    free(unix_path);
    return lib;
}

void *GetProcAddress(void *lib, const char *name)
{
    return lib ? dlsym(lib, name) : NULL;
}

int FreeLibrary(void *lib)
{
    return lib && dlclose(lib) == 0;
}
