using System.Runtime.InteropServices;

// The interface of the native fetal simulator (FetalSimDll/FetalSimPreviewDll): its phase and position
// enums and the input/output records FetalSimUpdate takes. The field order is the library's layout
// (stubs/FetalSim/fetalsim.c).
namespace CtgStreaming
{
    public enum CONTRACT_PHASE
    {
        RELAXED,
        CONTRACTING,
        CONTRACTED,
        RELAXING
    }

    public enum MOM_POSITION
    {
        SUPINE,
        LEFT_LATERAL,
        RIGHT_LATERAL,
        SITTING,
        STANDING
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct FETAL_INPUT
    {
        public int update;
        public float baseHR;
        public float fHypotension;
        public float LTVBaseGain;
        public float LTVBaseFreq;
        public float STVBaseGain;
        public float PlacentalInsuff;
        public float CordCompress;
        public float HeadCompress;
        public int fSinusoid;
        public float contractCT;
        public float contractBaseGain;
        public float contractInterval;
        public int ControlledDecels;
        public float DecelDuration;
        public float DecelHRDepth;
        public float DecelOnset;
        public float tonus;
        public float inLabor;
        public float fStimulation;
        public float BasefSPO2;
        public float dilatation;
        public MOM_POSITION MomPosition;
        public float effacement;
        public float station;
        public float pushing;
        public float MomOnO2;
        public float Amnioinfusion;
        public float InhibitRandom;
        public float UARef;
        public float Oxytocin;
        public float Terbutaline;
        public float MagnesiumSulfate;
        public float Nifedipine;
        public float OpenIV;
        public float ProlapsedCord;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct FETAL_OUTPUT
    {
        public float FHR;
        public float contractionPressure;
        public CONTRACT_PHASE phase;
    }
}
