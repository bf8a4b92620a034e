/*
 * Binds FetalSimBase to the native FetalSimDll library. It starts, polls and shuts the library
 * down through three cdecl exports that share the base class's input and output structures.
 */
using System;
using System.Runtime.InteropServices;

namespace CtgStreaming
{
    class FetalSimLive : FetalSimBase
    {
        [DllImport("FetalSimDll.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int FetalSimInitialize(Single contractedBegin, Single contractedEnd);

        [DllImport("FetalSimDll.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int FetalSimUpdate(int execMode, [In, Out] ref FETAL_INPUT init, [In, Out] ref FETAL_OUTPUT output);

        [DllImport("FetalSimDll.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int FetalSimShutdown();

        public override int StartDll()
        {
            return FetalSimInitialize(0.85f, 0.85f);
        }

        public override int PollDll()
        {
            int execMode = 18; // MODE_RUN

            // The update flag is set before each call, and both structures are passed by reference
            // so the native side reads input and fills output in place. If the call turns
            // ControlledDecels from 1 to 0, it is restored to 1, so decels stay on until
            // ApplyCurrentPattern changes them.
            input.update = 1;
            int controlledDecels = input.ControlledDecels;
            int rv = FetalSimUpdate(execMode, ref input, ref output);
            int newDecels = input.ControlledDecels;

            if (controlledDecels == 1 && newDecels == 0)
            {
                input.ControlledDecels = 1;
            }
            return rv;
        }

        public override int StopDll()
        {
            return FetalSimShutdown();
        }
    }
}
