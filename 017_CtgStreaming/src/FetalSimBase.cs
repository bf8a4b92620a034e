/*
 * Base for the native fetal simulator wrappers. It keeps a named parameter store, converts it into
 * the input structure the native code reads, and turns each poll's output into an FHR, pressure
 * and contraction phase triple. Subclasses supply only starting, polling and stopping. Parameter
 * changes reach the input only when ApplyCurrentPattern runs, which SetValue does not do itself,
 * so callers pair the two; Update does this for a whole phase.
 */
using System;

namespace CtgStreaming
{
    abstract class FetalSimBase
    {
        private event Action<string> traceHandler;
        protected FETAL_INPUT input;
        protected FETAL_OUTPUT output;
        /// <summary>
        /// Named parameters from which ApplyCurrentPattern rebuilds input. The ids match the
        /// strings used by CtgGeneration's parameter properties.
        /// </summary>
        CtgPatternItem currentPattern;

        /// <summary>
        /// Reset calls the abstract StartDll from this constructor, so the native simulator starts
        /// before any subclass constructor body runs.
        /// </summary>
        protected FetalSimBase()
        {
            currentPattern = new CtgPatternItem();
            input = new FETAL_INPUT();
            output = new FETAL_OUTPUT();
            Reset();
        }

        public abstract int StartDll();

        public abstract int PollDll();

        public abstract int StopDll();

        /// <summary>
        /// Restores the default parameters, writes them into input, then starts the native
        /// simulator through StartDll.
        /// </summary>
        public void Reset()
        {
            ResetCurrentPattern();
            ApplyCurrentPattern();
            StartDll();
        }

        public event Action<String> Trace { add { traceHandler += value; } remove { traceHandler -= value; } }

        private void DoTrace(string msg)
        {
            if(traceHandler != null)
            {
                traceHandler(msg);
            }
        }

        /// <summary>
        /// Polls once and packs the output. A NaN pressure is written back into output as -1, so
        /// the returned pressure is never NaN.
        /// </summary>
        public Tuple<double, double, CONTRACT_PHASE> Tick()
        {
            this.PollDll();
            if (Double.IsNaN(output.contractionPressure))
            {
                output.contractionPressure = -1;
            }

            return new Tuple<double, double, CONTRACT_PHASE>(output.FHR, output.contractionPressure, output.phase);
        }

        /// <summary>
        /// Resets all parameters to reasonable default.
        /// </summary>
        public void ResetCurrentPattern()
        {
            // Overwrites the sixteen ids that ApplyCurrentPattern reads, so every later GetValue
            // on them succeeds. Ids stored under other names are kept.
            currentPattern.AddValue("FhrBaseline", 140);
            currentPattern.AddValue("FhrOffset", 0);
            currentPattern.AddValue("FhrAcc", 0);
            currentPattern.AddValue("FhrLateDecel", 0);
            currentPattern.AddValue("FhrVariableDecel", 0);
            currentPattern.AddValue("FhrSynchedDecel", 0);
            currentPattern.AddValue("FhrEarlyDecel", 0);
            currentPattern.AddValue("FhrSinusoid", 0);
            
            currentPattern.AddValue("LTVGain", 1.4);
            currentPattern.AddValue("LTVFreq", 0.1);
            currentPattern.AddValue("STVGain", 1.2);

            currentPattern.AddValue("UaBaseline", 15);
            currentPattern.AddValue("UaOffset", 0);
            currentPattern.AddValue("UaDuration", 0);
            currentPattern.AddValue("UaHeight", 45);
            currentPattern.AddValue("UaInterval", 2.5);
        }

        /// <summary>
        /// Set generic value to the internal parameter structure
        /// </summary>
        /// <param name="id">A particular parameter id</param>
        /// <param name="value">The value to set, if it is a parseable double or boolean</param>
        public void SetValue(string id, string value)
        {
            // Tries an invariant-culture float first, so "2.5" stores 2.5, then a boolean, so
            // "true" stores 1. Any other text is ignored without error.
            float floatValue = 0;
            if(Single.TryParse(value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out floatValue))
            {
                currentPattern.AddValue(id, floatValue);
                return;
            }

            bool boolValue = false;
            if(Boolean.TryParse(value, out boolValue))
            {
                currentPattern.AddValue(id, boolValue ? 1 : 0);
                return;
            }
        }

        /// <summary>
        /// Get generic parameter
        /// </summary>
        /// <param name="id">The id as listed in Ctg.CoordinatorPatternParamIdEnum</param>
        /// <returns></returns>
        public String GetValue(string id)
        {
            // An unknown id throws from CtgPatternItem.GetValue.
            if(id == "FhrSinusoid")
            {
                // Special case: reported as a boolean
                return currentPattern.GetValue(id) != 0 ? "true" : "false";
            }
            return "" + currentPattern.GetValue(id).ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Update (preserve, and change any)
        /// </summary>
        /// <param name="phase"></param>
        public void Update(Zalrevel.ScenarioFileLib.CtgPhase phase)
        {
            // Each phase parameter overwrites its stored value, while parameters absent from the
            // phase keep theirs. The result is applied once at the end.
            foreach(Zalrevel.ScenarioFileLib.CtgParam param in phase.ParamCol)
            {
                this.SetValue(param.Id, param.PrimitiveValue);
            }

            this.ApplyCurrentPattern();
        }

        /// <summary>
        /// Immediately apply the pattern, as if it were a reset
        /// </summary>
        public void ApplyCurrentPattern()
        {
            // Rebuilds every input field on each call. The heart rate base is baseline plus
            // offset, which is 140 with the defaults.
            this.input.baseHR = currentPattern.GetValue("FhrBaseline") + currentPattern.GetValue("FhrOffset");
            this.input.fHypotension = currentPattern.GetValue("FhrAcc");

            this.input.LTVBaseGain = currentPattern.GetValue("LTVGain");
            this.input.LTVBaseFreq = currentPattern.GetValue("LTVFreq");
            this.input.STVBaseGain = currentPattern.GetValue("STVGain");

            float lateDecel = currentPattern.GetValue("FhrLateDecel");
            // A positive late-decel value x becomes 0.5 + 0.5x, so 0.2 gives 0.6 and 1 gives 1.
            // Zero and negative values pass through unchanged.
            if(lateDecel > 0)
            {
                lateDecel = 0.5f + lateDecel * 0.5f;
            }
            this.input.PlacentalInsuff = lateDecel;
            this.input.CordCompress = currentPattern.GetValue("FhrVariableDecel");
            this.input.HeadCompress = currentPattern.GetValue("FhrEarlyDecel");

            this.input.fSinusoid = (int)currentPattern.GetValue("FhrSinusoid");

            this.input.contractCT = currentPattern.GetValue("UaDuration");
            // A duration of 0 is treated as 1. A duration of 1 selects the branch that leaves
            // UaHeight out of the gain and uses a fixed interval of 1440. Any other duration adds
            // UaHeight and divides UaInterval by 60, so the default 2.5 becomes about 0.042.
            if(input.contractCT == 0)
            {
                input.contractCT = 1;
            }
            if(input.contractCT == 1)
            {
                // Base =  UaBaseline + UaOffset
                this.input.contractBaseGain = currentPattern.GetValue("UaBaseline") + currentPattern.GetValue("UaOffset");
                this.input.contractInterval = 1440;
            }
            else
            {
                // Base = UaHeight + UaBaseline + UaOffset
                this.input.contractBaseGain = currentPattern.GetValue("UaHeight") + currentPattern.GetValue("UaBaseline") + currentPattern.GetValue("UaOffset");
                this.input.contractInterval = currentPattern.GetValue("UaInterval") / 60;
            }

            float decels = currentPattern.GetValue("FhrSynchedDecel");
            // Any nonzero synched-decel value turns controlled decels on. Duration and onset scale
            // with contractCT, and depth is 60 times the value: 0.5 with contractCT 1 gives depth
            // 30, duration 0.8 and onset 0.1.
            if(decels != 0)
            {
                this.input.ControlledDecels = 1;
                this.input.DecelDuration = 0.8f * input.contractCT;
                this.input.DecelHRDepth = decels * 60;
                this.input.DecelOnset = 0.1f * input.contractCT;
            }
            else
            {
                this.input.ControlledDecels = 0;
            }
            this.input.tonus = currentPattern.GetValue("UaBaseline") + currentPattern.GetValue("UaOffset"); 

            // The remaining inputs are fixed on every apply, so any change made to them elsewhere
            // is overwritten here.
            this.input.inLabor = 1;
            this.input.fStimulation = 0;
            this.input.BasefSPO2 = 0;
            this.input.dilatation = 6.5f;
            this.input.MomPosition = MOM_POSITION.SUPINE;
            this.input.effacement = 0;
            this.input.station = 0;
            this.input.pushing = 0;
            this.input.MomOnO2 = 0;
            this.input.Amnioinfusion = 0;
            this.input.InhibitRandom = 1;
            this.input.UARef = 0;
            this.input.Oxytocin = 0;
            this.input.Terbutaline = 0;
            this.input.MagnesiumSulfate = 0;
            this.input.Nifedipine = 0;
            this.input.OpenIV = 0;
            this.input.ProlapsedCord = 0;
        }
    }
}
