/*
 * Keeps a short rolling history of level values for each named channel and turns its average into
 * a logarithmic meter reading. Producers call AddValue. A Windows Forms timer feeds a zero into
 * every channel every 20 ms, so readings fall back when input stops. GetVolume averages the
 * history, and all three lock the dictionary.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using Microsoft.DirectX.DirectSound;
using System.Threading;
using System.Collections;
using Haack.Threading;

namespace VoiceConf
{
    public class VolumeMeter
    {
        Dictionary<string, Queue<float>> meterCollection;

        System.Windows.Forms.Timer zeroTimer;

        public VolumeMeter()
        {
            meterCollection = new Dictionary<string, Queue<float>>();
            zeroTimer = new System.Windows.Forms.Timer();
            zeroTimer.Tick += new EventHandler(zeroTimer_Tick);
            zeroTimer.Interval = 20;
            zeroTimer.Start();
        }

        /// <summary>
        /// Every key already exists, so AddValue only enqueues into existing queues and never adds
        /// to the dictionary during this enumeration.
        /// </summary>
        void zeroTimer_Tick(object sender, EventArgs e)
        {
            using (TimedLock l = TimedLock.Lock(meterCollection))
            {
                foreach (KeyValuePair<string, Queue<float>> pair in meterCollection)
                {
                    AddValue(pair.Key, 0);
                }
            }

        }

        /****** Util Functions *****/
        public void AddValue(string channel, float value)
        {
            Queue<float> qu;
            using (TimedLock l = TimedLock.Lock(meterCollection))
            {
                if (!meterCollection.ContainsKey(channel))
                {
                    // we have to create this channel
                    qu = new Queue<float>(50);
                    meterCollection.Add(channel, qu);
                }
                else
                {
                    qu = meterCollection[channel];
                }
                // Values are capped at 32767, and once the count reaches 50 the oldest is dropped,
                // so a queue holds at most 49 values and is never empty.
                qu.Enqueue(value < 32767f ? value : 32767f);
                if (qu.Count >= 50)
                    qu.Dequeue();
            }
        }



        public float GetVolume(string channel)
        {
            Queue<float> qu;
            double average = 0;
            using (TimedLock l = TimedLock.Lock(meterCollection))
            {
                if (!meterCollection.ContainsKey(channel))
                {
                    return 0;
                }
                qu = meterCollection[channel];
                foreach (object obj in qu)
                {
                    float val = (float)obj;
                    average += val;
                }
                average /= qu.Count;

            }
            // we have 16 bit audio. so we calculate
            // logarithmic amplification
            const float log_factor = 3.0F;

            // Example: an average of 1000 gives log10 of 3, which divided by 3 and scaled gives
            // 100. An average of 10 gives about 33, averages up to 1 give 0, and the 32767 cap
            // gives about 150.
            return (average > 1) ?
                (float)(Math.Log10(average) / log_factor) * 100 : 0;
        }

    }
}
