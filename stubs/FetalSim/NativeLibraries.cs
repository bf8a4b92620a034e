// Stand-in for the native FetalSim libraries: the managed project only carries the native build (fetalsim.c).
namespace FetalSim { static class NativeLibraries { } }
