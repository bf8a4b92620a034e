/* Stand-in for the Windows kernel32 library: the loader (LoadLibrary, GetProcAddress, FreeLibrary),
   which avs2_lib's LibraryImport calls, loads shared libraries through dlopen; the performance
   counter that TelviFen's transfer test reads is the monotonic clock in nanoseconds. */
#include <dlfcn.h>
#include <time.h>

void *LoadLibrary(const char *lib) { return dlopen(lib, RTLD_NOW); }

void *GetProcAddress(void *handle, const char *name) { return dlsym(handle, name); }

int FreeLibrary(void *handle) { return dlclose(handle) == 0; }

void QueryPerformanceCounter(long long *ticks)
{
    struct timespec now;
    clock_gettime(CLOCK_MONOTONIC, &now);
    *ticks = now.tv_sec * 1000000000LL + now.tv_nsec;
}

void QueryPerformanceFrequency(long long *frequency) { *frequency = 1000000000LL; }
