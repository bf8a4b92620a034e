/*
 * Drives a fetal simulator from scenario patterns. CtgGenerationPattern parses one pattern's XML,
 * sorts it into FHR, BV, UA or combined by the parameter ids it holds, and on each tick decides
 * whether a new phase is due, with a random length between each phase's minimum and maximum.
 * CtgGeneration holds one pattern per slot and the current simulator instance. Its Tick asks each
 * held pattern for a due phase, pushes that phase's parameters into the simulator, advances it one
 * step, smooths the output and mirrors its contraction state. Parameter properties read and write
 * the simulator's named values as strings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Zalrevel.ScenarioFileLib;

namespace CtgStreaming
{
    /// <summary>
    /// Phase sequencer for one parsed pattern, tracking the current phase index, when that phase
    /// ends, and any requested jump to another phase.
    /// </summary>
    class CtgGenerationPattern
    {
        int currentPhase = 0;
        /// <summary>
        /// -1 means not started, so the next Tick calls Init. 0 marks a pattern with a single
        /// phase, which Tick then never changes. Any other value is the timestamp at which the
        /// current phase ends.
        /// </summary>
        int expiresAt = -1;
        /// <summary>
        /// Phase index requested through Step. It is applied at the next Tick that gets past the
        /// blocking checks; -1 means none is pending.
        /// </summary>
        int overridePhase = -1;
        Random rnd = new Random();

        private CtgPatternType patt;

        /// <summary>
        /// Parses the XML, then classifies the pattern by scanning every parameter of every phase.
        /// The first recognised id sets the flag for its family. An id from a different family sets
        /// IsCombined, clears the three single flags and stops the scan. For example, a phase
        /// holding FhrBaseline then UaHeight sets IsFHR first, then IsCombined. Unrecognised ids
        /// are ignored, so a pattern with none of the listed ids leaves every flag false.
        /// Exceptions from FromXml reach the caller.
        /// </summary>
        public CtgGenerationPattern(String xml)
        {
            patt = new CtgPatternType();
            patt.FromXml(xml);

            IsCombined = false;
            IsFHR = false;
            IsBV = false;
            IsUA = false;

            foreach(CtgPhase phase in patt.PhaseCol)
            {
                foreach(CtgParam param in phase.ParamCol)
                {
                    switch(param.Id)
                    {
                        case "LTVGain":
                        case "LTVFreq":
                        case "STVGain":
                            if(IsUA || IsFHR)
                            {
                                // Combined
                                IsCombined = true;
                            }
                            else
                            {
                                // BV
                                IsBV = true;
                            }
                            break;
                        case "FhrBaseline":
                        case "FhrOffset":
                        case "FhrAcc":
                        case "FhrLateDecel":
                        case "FhrVariableDecel":
                        case "FhrSynchedDecel":
                        case "FhrEarlyDecel":
                        case "FhrSinusoid":
                            if(IsUA || IsBV)
                            {
                                // Combined
                                IsCombined = true;
                            }
                            else
                            {
                                // FHR
                                IsFHR = true;
                            }
                            break;
                        case "UaBaseline":
                        case "UaOffset":
                        case "UaDuration":
                        case "UaHeight":
                        case "UaInterval":
                            if(IsFHR || IsBV)
                            {
                                // Combined
                                IsCombined = true;
                            }
                            else
                            {
                                // UA
                                IsUA = true;
                            }
                            break;
                    }

                    // Clearing the single flags means at most one flag is ever true, which lets
                    // ParsePattern test IsCombined first and then each single family in turn.
                    if(IsCombined)
                    {
                        IsFHR = false;
                        IsBV = false;
                        IsUA = false;
                        break;
                    }
                }

                // Ends the outer loop as well, since a combined classification cannot change.
                if(IsCombined)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Restarts at phase 0 and returns it so the caller applies it at once. With more than one
        /// phase, the end time is timestamp plus 1000 times a random length between MinDuration and
        /// MaxDuration. With 30 and 60 and a draw of 500, 30*500/1000+30 = 45, so the phase ends
        /// 45000 later. A single phase gets expiresAt 0, which freezes the pattern on it. The index
        /// access assumes at least one phase.
        /// </summary>
        public CtgPhase Init(int timestamp)
        {
            currentPhase = 0;
            CtgPhase phase = patt.PhaseCol[currentPhase];

            if (patt.PhaseCol.Count > 1)
            {
                expiresAt = timestamp + 1000 * (((phase.MaxDuration - phase.MinDuration) * rnd.Next(1000) / 1000) + phase.MinDuration);
            }
            else
            {
                expiresAt = 0;
            }

            return phase;
        }

        /// <summary>
        /// Returns a phase only when one should be applied now, otherwise null. The first call
        /// starts the pattern via Init, and a single-phase pattern returns null from then on. While
        /// blockPhaseChange is set nothing moves, and a queued override keeps waiting. An override
        /// wins over expiry. Otherwise the index advances once the end time has passed, wrapping
        /// from the last phase back to 0. A fresh random duration is drawn for the chosen phase the
        /// same way Init does.
        /// </summary>
        public CtgPhase Tick(int timestamp, bool blockPhaseChange = false)
        {
            if(expiresAt == -1)
            {
                return Init(timestamp);
            }
            else if (expiresAt == 0)
            {
                return null;
            }
            if(blockPhaseChange)
            {
                // Overriding cannot be done if a briefly relaxed UA; old pattern has no UA,
                // and new one should not start emitting UA yet
                return null;
            }
            if(overridePhase != -1)
            {
                // The modulo wraps a requested index beyond the phase count; for example, 5 with 3
                // phases selects phase 2.
                currentPhase = overridePhase % patt.PhaseCol.Count;
                overridePhase = -1;
            }
            else if(expiresAt <= timestamp)
            {
                currentPhase = (currentPhase + 1) % patt.PhaseCol.Count;
            }
            else
            {
                return null;
            }

            CtgPhase phase = patt.PhaseCol[currentPhase];
            expiresAt = timestamp + 1000 * (((phase.MaxDuration - phase.MinDuration) * rnd.Next(1000) / 1000) + phase.MinDuration);
            return phase;
        }

        /// <summary>
        /// Reading gives the current phase index. Writing does not switch phases at once but queues
        /// an override for the next Tick, and writing -1 cancels a queued one.
        /// </summary>
        public int Step
        {
            get { return currentPhase; }
            set { overridePhase = value; }
        }

        public bool IsCombined { get; set; }
        public bool IsFHR { get; set; }
        public bool IsBV { get; set; }
        public bool IsUA { get; set; }
    }

    public class CtgGeneration
    {
        /// <summary>
        /// Simulator instance, replaced by the Live setter, which subscribes trace forwarding again
        /// on each new instance.
        /// </summary>
        private FetalSimBase dll;

        /// <summary>
        /// Either _Combined or some of the three single slots are set, never both, since
        /// ParsePattern clears the other side whenever it fills one.
        /// </summary>
        private CtgGenerationPattern _FHR;
        private CtgGenerationPattern _BV;
        private CtgGenerationPattern _UA;
        private CtgGenerationPattern _Combined;

        private event Action<string> traceHandler;

        /// <summary>
        /// Occurs when the underlying dll has something to log
        /// </summary>
        public event Action<string> Trace { add { traceHandler += value; } remove { traceHandler -= value; } }

        /// <summary>
        /// Handle any trace requests
        /// </summary>
        /// <param name="msg"></param>
        private void DoTrace(string msg)
        {
            if(traceHandler != null)
            {
                traceHandler(msg);
            }
        }

        // Data collection
        private Queue<Tuple<double, double>> _sampleBacklog = new Queue<Tuple<double,double>>();
        /// <summary>
        /// Running averages of FHR and UA, where 0 also means no sample yet.
        /// </summary>
        private double averageFHR = 0;
        private double averageUA = 0;
        /// <summary>
        /// Pattern XML waiting to be parsed. AddPattern drains it immediately, and every Tick
        /// drains it again at the end.
        /// </summary>
        private Queue<string> appliedPatterns = new Queue<string>();

        /// <summary>
        /// Starts with the live simulator, which the base constructor has already reset and
        /// started.
        /// </summary>
        public CtgGeneration()
        {
            dll = new FetalSimLive();
            dll.Trace += new Action<string>(dll_Trace);
        }

        void dll_Trace(string obj)
        {
            DoTrace(obj);
        }

        #region Dll Methods
        /// <summary>
        /// Swap between Live and Preview DLL instance.
        /// The two have different starting values, so check your parameters afterwards
        /// if they matter.
        /// </summary>
        public bool Live
        {
            // Switching to live stops and replaces a preview instance, and switching to preview
            // stops and replaces a live instance. Whenever the second check fails, including right
            // after a switch to live and when the requested mode is already active, the current
            // instance is reset instead, reapplying default parameters and starting it. Held
            // patterns stay in place, and the mirrored contraction phase returns to RELAXED in
            // every case.
            set
            {
                if(value && dll is FetalSimPreview)
                {
                    dll.StopDll();
                    dll = new FetalSimLive();
                    dll.Trace += new Action<string>(dll_Trace);
                }

                if(!value && dll is FetalSimLive)
                {
                    dll.StopDll();
                    dll = new FetalSimPreview();
                    dll.Trace += new Action<string>(dll_Trace);
                }
                else
                {
                    dll.Reset();
                }

                ContractionPhase = ContractionPhase.RELAXED;
            }
        }

        /// <summary>
        /// Prepare tick with community (non-transient) state
        /// </summary>
        /// <param name="timestamp"></param>
        public void PrepTick(int timestamp)
        {
            // Advances the simulator one step and discards the sample, so the averages and
            // ContractionPhase are not updated.
            dll.Tick();
        }

        /// <summary>
        /// Called regularily to emit FHR and UA
        /// </summary>
        /// <param name="timestamp">Unix timestamp in milliseconds</param>
        /// <returns>Current value for FHR and UA with a springy contraction curve</returns>
        public Tuple<double, double, CONTRACT_PHASE> Tick(int timestamp)
        {
            // Phase changes are held back while a contraction is under way and UaOffset reads
            // exactly "0", the string GetValue produces for a stored zero.
            bool blockPhaseChange = (ContractionPhase != ContractionPhase.RELAXED) && UaOffset == "0";

            CtgPhase newPhase;

            // Patterns are asked in the order combined, FHR, BV, UA. Each due phase is merged into
            // the simulator's parameters and applied, so when two phases in one tick set the same
            // id, the later one wins.
            if(_Combined != null)
            {
                newPhase = _Combined.Tick(timestamp, blockPhaseChange);
                if(newPhase != null)
                {
                    DoTrace("Combined PhaseUpdate");
                    dll.Update(newPhase);
                }
            }
            if(_FHR != null)
            {
                newPhase = _FHR.Tick(timestamp, blockPhaseChange);
                if (newPhase != null)
                {
                    DoTrace("FHR PhaseUpdate");
                    dll.Update(newPhase);
                }
            }
            if(_BV != null)
            {
                newPhase = _BV.Tick(timestamp, blockPhaseChange);
                if (newPhase != null)
                {
                    DoTrace("BV PhaseUpdate");
                    dll.Update(newPhase);
                }
            }
            if(_UA != null)
            {
                newPhase = _UA.Tick(timestamp, blockPhaseChange);
                if (newPhase != null)
                {
                    DoTrace("UA PhaseUpdate");
                    dll.Update(newPhase);
                }
            }

            // A single simulator step taken after all updates, so this sample already reflects any
            // phase applied above.
            Tuple<double, double, CONTRACT_PHASE> continuous = dll.Tick();

            FilterSamples(continuous);

            // Mirrors the simulator's state into ContractionPhase, which the next Tick reads for
            // blockPhaseChange. A value not listed here leaves it unchanged.
            switch(continuous.Item3)
            {
                case CONTRACT_PHASE.RELAXED:
                    ContractionPhase = ContractionPhase.RELAXED;
                    break;
                case CONTRACT_PHASE.CONTRACTING:
                    ContractionPhase = ContractionPhase.CONTRACTING;
                    break;
                case CONTRACT_PHASE.CONTRACTED:
                    ContractionPhase = ContractionPhase.CONTRACTED;
                    break;
                case CONTRACT_PHASE.RELAXING:
                    ContractionPhase = ContractionPhase.RELAXING;
                    break;
            }

            // Patterns parsed here take effect at the next Tick, because a new pattern's first
            // Tick runs Init and emits phase 0.
            HandleBufferedPatterns();

            return continuous;
        }

        /// <summary>
        /// The averaged value of FHR samples
        /// </summary>
        public double FHR
        {
            get
            {
                return averageFHR;
            }
        }

        /// <summary>
        /// The averaged value of UA samples
        /// </summary>
        public double UA
        {
            get
            {
                return averageUA;
            }
        }

        /// <summary>
        /// Filters the sample, calling a simulation DLL is expensive so not all of them are useful
        /// </summary>
        /// <param name="sample"></param>
        private void FilterSamples(Tuple<double, double, CONTRACT_PHASE> sample)
        {
            // Exponential moving average that gives each new sample a weight of 1/20. An FHR
            // average of 140 and a sample of 160 give (140*19+160)/20 = 141. An average of exactly
            // 0 counts as empty, so the next sample is adopted whole. UA samples are -1 when the
            // simulator's pressure was NaN, and they enter the average like any other value.
            if(sample == null)
            {
                return;
            }

            if(averageFHR == 0)
            {
                averageFHR = sample.Item1;
            }
            else
            {
                averageFHR = (averageFHR * 19 + sample.Item1) / 20.0;
            }

            if(averageUA == 0)
            {
                averageUA = sample.Item2;
            }
            else
            {
                averageUA = (averageUA * 19 + sample.Item2) / 20.0;
            }
        }

        ContractionPhase _ContractionPhase;
        /// <summary>
        /// Set only within this class: by Tick from the simulator's phase, by
        /// HandleContractionPhase, and back to RELAXED by Live and ClearPatterns.
        /// </summary>
        public ContractionPhase ContractionPhase
        {
            get
            {
                return _ContractionPhase;
            }
            private set
            {
                _ContractionPhase = value;
            }
        }

        /// <summary>
        /// Lowest normalized value seen since the contraction peaked, used by the RELAXING case.
        /// </summary>
        double bottom = 0;
        private void HandleContractionPhase()
        {
            // Classifies the averaged UA against the configured contraction shape. normalized is
            // UA above the baseline as a fraction of offset plus height: with baseline 15, offset
            // 0, height 45 and UA 30, (30-15)/45 = 0.33. A zero denominator forces the result to 0
            // after the division. Entering and leaving use different thresholds (0.05 to start
            // contracting, 0.04 to fall back), so a value hovering near one threshold does not
            // flip the state on every call.
            double UaOffsetBase = double.Parse(UaOffset);
            double UaHeightBase = double.Parse(UaHeight);
            double UaBaselineBase = double.Parse(UaBaseline);

            double normalized = (UA - UaBaselineBase) / (UaOffsetBase + UaHeightBase);
            if(UaOffsetBase + UaHeightBase == 0)
            {
                normalized = 0;
            }

            // currentUaBaseline + currentUaOffset + height
            // We have UA (value), we want to compare how arc is close between previous base and height

            switch(ContractionPhase)
            {
                case ContractionPhase.RELAXED:
                    if(normalized > 0.05)
                    {
                        ContractionPhase = ContractionPhase.CONTRACTING;
                    }
                    break;
                case ContractionPhase.CONTRACTING:
                    if(normalized > 0.85)
                    {
                        ContractionPhase = ContractionPhase.CONTRACTED;
                    }
                    else if(normalized < 0.04)
                    {
                        ContractionPhase = ContractionPhase.RELAXED;
                    }
                    break;
                // While at the peak, bottom follows the latest value so the RELAXING case starts
                // from it.
                case ContractionPhase.CONTRACTED:
                    if(normalized < 0.85)
                    {
                        ContractionPhase = ContractionPhase.RELAXING;
                    }
                    bottom = normalized;
                    break;
                // Returns to RELAXED when UA falls close to the baseline. It also returns when UA
                // rises more than 0.02 above the lowest value seen while relaxing, for example
                // bottom 0.30 and normalized 0.33.
                case ContractionPhase.RELAXING:
                    if(normalized < 0.02)
                    {
                        ContractionPhase = ContractionPhase.RELAXED;
                    }

                    if(bottom > normalized)
                    {
                        bottom = normalized;
                    }
                    else if(normalized > bottom + 0.02)
                    {
                        ContractionPhase = ContractionPhase.RELAXED;
                    }
                    break;
            }
        }
        #endregion

        /// <summary>
        /// Manually set a parameter in a CTG pattern. If any are set, no pattern will or can be pushed to the CtgGeneration class.
        /// </summary>
        /// <param name="id">Identifiying string, refer to CtgGeneration.FhrBaseline et al</param>
        /// <param name="value">The value to set to</param>
        public void SetParameter(string id, string value)
        {
            // Stores the value under id, then rebuilds the simulator input from all stored values.
            // Text that parses as neither number nor boolean is dropped, but the rebuild still
            // runs. A later pattern phase containing the same id overwrites this value.
            dll.SetValue(id, value);
            dll.ApplyCurrentPattern();
        }

        /// <summary>
        /// Clear the patterns. New values are emitted at the next Tick.
        /// </summary>
        public void ClearPatterns()
        {
            // Drops all patterns, restores default parameters, starts the simulator again, then
            // runs it 6000 steps with the outputs discarded. FHR and UA therefore keep their old
            // averages until the next Tick feeds them.
            _FHR = null;
            _BV = null;
            _UA = null;
            _Combined = null;
            ContractionPhase = ContractionPhase.RELAXED;

            dll.Reset();
            for(int i = 0; i < 6000; i++)
            {
                dll.Tick();
            }
        }

        void HandleBufferedPatterns()
        {
            while(appliedPatterns.Count > 0)
            {
                ParsePattern(appliedPatterns.Dequeue());
            }
        }

        /// <summary>
        /// Application code: send these to us
        /// </summary>
        /// <param name="newPattern"></param>
        public void AddPattern(String newPattern)
        {
            // Queues the pattern and drains the queue at once, so the pattern is in its slot when
            // this returns unless its XML fails to parse. It starts emitting at the next Tick.
            appliedPatterns.Enqueue(newPattern);
            HandleBufferedPatterns();
        }

        void ParsePattern(String newPattern)
        {
            CtgGenerationPattern pattern = null;

            // A construction failure is written to the console and the pattern is dropped, leaving
            // the current slots unchanged.
            try
            {
                pattern = new CtgGenerationPattern(newPattern);
            }
            catch(Exception)
            {
                Console.WriteLine("Failed to create CtgGenerationPattern");
                return;
            }

            // A combined pattern replaces all slots. The simulator's parameters are left as they
            // are, so values from earlier phases persist until the combined pattern's first phase
            // overwrites them.
            if(pattern.IsCombined)
            {
                _FHR = null;
                _BV = null;
                _UA = null;
                _Combined = pattern;
                return;
            }

            // A single-family pattern replaces only its own slot. If it displaces a combined
            // pattern, the stored parameters are reset to defaults so values from the combined
            // pattern do not linger. The defaults reach the simulator input at the next Update or
            // SetParameter, since ResetCurrentPattern does not apply them.
            if(pattern.IsFHR)
            {
                _FHR = pattern;
                if(_Combined != null)
                {
                    _Combined = null;
                    dll.ResetCurrentPattern();
                }
                return;
            }
            if(pattern.IsBV)
            {

                _BV = pattern;
                if(_Combined != null)
                {
                    _Combined = null;
                    dll.ResetCurrentPattern();
                }
                return;
            }
            // A pattern with no recognised ids sets no flag, skips every branch and is discarded.
            if(pattern.IsUA)
            {
                _UA = pattern;
                if(_Combined != null)
                {
                    _Combined = null;
                    dll.ResetCurrentPattern();
                }
                return;
            }
        }

        /// <summary>
        /// Combined (FHR + UA) phase index of the combined pattern. Set to move away from the first phase.
        /// </summary>
        public int CombinedStep
        {
            // Returns -1 when no combined pattern is held, and setting with none held is ignored.
            // Otherwise setting queues a phase jump for the next Tick.
            get
            {
                if(_Combined != null)
                {
                    return _Combined.Step;
                }
                return -1;
            }
            set
            {
                if(_Combined != null)
                {
                    _Combined.Step = value;
                }
            }
        }

        /// <summary>
        /// First-level phase index of FHR pattern. Set to move away from the first phase.
        /// </summary>
        public int FhrStep
        {
            // Same contract as CombinedStep, for the FHR slot.
            get
            {
                if(_FHR != null)
                {
                    return _FHR.Step;
                }
                return -1;
            }
            set
            {
                if(_FHR != null)
                {
                    _FHR.Step = value;
                }
            }
        }

        /// <summary>
        /// First-level phase index of BV pattern. Set to move away from the first phase.
        /// </summary>
        public int BvStep
        {
            // Same contract as CombinedStep, for the BV slot.
            get
            {
                if(_BV != null)
                {
                    return _BV.Step;
                }
                return -1;
            }
            set
            {
                if(_BV != null)
                {
                    _BV.Step = value;
                }
            }
        }

        /// <summary>
        /// First-level phase index of UA pattern. Set to move away from the first phase.
        /// </summary>
        public int UaStep
        {
            // Same contract as CombinedStep, for the UA slot.
            get
            {
                if(_UA != null)
                {
                    return _UA.Step;
                }
                return -1;
            }
            set
            {
                if(_UA != null)
                {
                    _UA.Step = value;
                }
            }
        }

        #region Parameters
        /// <summary>
        /// Each property reads the simulator's stored value as an invariant-culture string and
        /// writes through SetParameter, which reapplies the whole parameter set. Values stored by
        /// pattern phases show up here too, since both paths share one parameter store.
        /// </summary>
        public string FhrBaseline
        {
            get
            {
                return dll.GetValue("FhrBaseline");
            }
            set
            {
                SetParameter("FhrBaseline", value);
            }
        }
        public string FhrOffset
        {
            get
            {
                return dll.GetValue("FhrOffset");
            }
            set
            {
                SetParameter("FhrOffset", value);
            }
        }
        public string FhrAcc
        {
            get
            {
                return dll.GetValue("FhrAcc");
            }
            set
            {
                SetParameter("FhrAcc", value);
            }
        }
        public string FhrLateDecel
        {
            get
            {
                return dll.GetValue("FhrLateDecel");
            }
            set
            {
                SetParameter("FhrLateDecel", value);
            }
        }
        public string FhrVariableDecel
        {
            get
            {
                return dll.GetValue("FhrVariableDecel");
            }
            set
            {
                SetParameter("FhrVariableDecel", value);
            }
        }
        public string FhrSynchedDecel
        {
            get
            {
                return dll.GetValue("FhrSynchedDecel");
            }
            set
            {
                SetParameter("FhrSynchedDecel", value);
            }
        }
        public string FhrEarlyDecel
        {
            get
            {
                return dll.GetValue("FhrEarlyDecel");
            }
            set
            {
                SetParameter("FhrEarlyDecel", value);
            }
        }
        /// <summary>
        /// Reads back as "true" or "false". Writes accept a boolean string or a number, and any
        /// nonzero number reads back as "true".
        /// </summary>
        public string FhrSinusoid
        {
            get
            {
                return dll.GetValue("FhrSinusoid");
            }
            set
            {
                SetParameter("FhrSinusoid", value);
            }
        }
        public string LTVGain
        {
            get
            {
                return dll.GetValue("LTVGain");
            }
            set
            {
                SetParameter("LTVGain", value);
            }
        }
        public string LTVFreq
        {
            get
            {
                return dll.GetValue("LTVFreq");
            }
            set
            {
                SetParameter("LTVFreq", value);
            }
        }
        public string STVGain
        {
            get
            {
                return dll.GetValue("STVGain");
            }
            set
            {
                SetParameter("STVGain", value);
            }
        }
        public string UaBaseline
        {
            get
            {
                return dll.GetValue("UaBaseline");
            }
            set
            {
                SetParameter("UaBaseline", value);
            }
        }
        public string UaDuration
        {
            get
            {
                return dll.GetValue("UaDuration");
            }
            set
            {
                SetParameter("UaDuration", value);
            }
        }
        public string UaInterval
        {
            get
            {
                return dll.GetValue("UaInterval");
            }
            set
            {
                SetParameter("UaInterval", value);
            }
        }
        public string UaOffset
        {
            get
            {
                return dll.GetValue("UaOffset");
            }
            set
            {
                SetParameter("UaOffset", value);
            }
        }
        public string UaHeight
        {
            get
            {
                return dll.GetValue("UaHeight");
            }
            set
            {
                SetParameter("UaHeight", value);
            }
        }
        #endregion
    }
}
