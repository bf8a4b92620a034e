/* Stand-in for the Windows kernel32 library loader (LoadLibrary, GetProcAddress, FreeLibrary),
   which avs2_lib's LibraryImport calls; here they load shared libraries through dlopen. */
#include <dlfcn.h>

void *LoadLibrary(const char *lib) { return dlopen(lib, RTLD_NOW); }

void *GetProcAddress(void *handle, const char *name) { return dlsym(handle, name); }

int FreeLibrary(void *handle) { return dlclose(handle) == 0; }
