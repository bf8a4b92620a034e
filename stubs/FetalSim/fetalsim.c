/* Stand-in for the native fetal simulator libraries FetalSimDll.dll / FetalSimPreviewDll.dll (not
 * available): a small model that computes the fetal heart rate, the uterine pressure and the contraction
 * phase from the inputs it is given, one 100 ms step per update. Built twice (one library per name), so
 * the live and the preview simulator keep their own state. */
#include <math.h>

typedef enum { RELAXED, CONTRACTING, CONTRACTED, RELAXING } CONTRACT_PHASE;

typedef struct {
    int update;
    float baseHR, fHypotension, LTVBaseGain, LTVBaseFreq, STVBaseGain;
    float PlacentalInsuff, CordCompress, HeadCompress;
    int fSinusoid;
    float contractCT, contractBaseGain, contractInterval;
    int ControlledDecels;
    float DecelDuration, DecelHRDepth, DecelOnset;
    float tonus, inLabor, fStimulation, BasefSPO2, dilatation;
    int MomPosition;
    float effacement, station, pushing, MomOnO2, Amnioinfusion, InhibitRandom, UARef;
    float Oxytocin, Terbutaline, MagnesiumSulfate, Nifedipine, OpenIV, ProlapsedCord;
} FETAL_INPUT;

typedef struct {
    float FHR;
    float contractionPressure;
    CONTRACT_PHASE phase;
} FETAL_OUTPUT;

#define STEP 0.1 /* seconds per update */
#define PI 3.14159265358979

static double t;
static unsigned int seed;
static float contractedBegin, contractedEnd;

int FetalSimInitialize(float begin, float end)
{
    t = 0;
    seed = 12345;
    contractedBegin = begin;
    contractedEnd = end;
    return 0;
}

static double noise(void)
{
    seed = seed * 1103515245u + 12345u;
    return ((seed >> 16) & 0x7fff) / 16383.5 - 1.0;
}

/* 0..1 shape of a bump over [start, start+length], 0 outside */
static double bump(double x, double start, double length)
{
    if (length <= 0 || x < start || x > start + length) return 0;
    return sin(PI * (x - start) / length);
}

int FetalSimUpdate(int execMode, FETAL_INPUT *in, FETAL_OUTPUT *out)
{
    double level = 0, x = -1;
    if (in->update) t += STEP;

    /* contractions: contractCT seconds long, one every contractInterval minutes (1440: none) */
    if (in->contractCT > 1 && in->contractInterval > 0 && in->contractInterval < 1440) {
        double period = in->contractInterval * 60.0;
        x = fmod(t, period);
        level = bump(x, 0, in->contractCT);
        if (x > in->contractCT) x = -1;
    }
    out->contractionPressure = (float)(in->tonus + (in->contractBaseGain - in->tonus) * level);
    if (in->contractCT <= 1) out->contractionPressure = in->contractBaseGain;

    if (x < 0) out->phase = RELAXED;
    else if (level >= contractedBegin) out->phase = CONTRACTED;
    else out->phase = x < in->contractCT / 2 ? CONTRACTING : RELAXING;

    /* heart rate: baseline, long- and short-term variability, sinusoid, decelerations */
    double fhr = in->baseHR
        + in->LTVBaseGain * 5 * sin(2 * PI * in->LTVBaseFreq * t)
        + in->STVBaseGain * noise();
    if (in->fSinusoid) fhr += 10 * sin(2 * PI * t / 20);
    if (x >= 0) {
        fhr -= 30 * in->HeadCompress * level;                                   /* early */
        fhr -= 40 * in->CordCompress * bump(x, in->contractCT * 0.2, in->contractCT * 0.4); /* variable */
        fhr -= 30 * in->PlacentalInsuff * bump(x, in->contractCT * 0.3, in->contractCT * 0.7); /* late */
        if (in->ControlledDecels) fhr -= in->DecelHRDepth * bump(x, in->DecelOnset, in->DecelDuration);
    }
    out->FHR = (float)fhr;
    return 0;
}

int FetalSimShutdown(void)
{
    return 0;
}
