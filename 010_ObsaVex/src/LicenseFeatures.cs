/*
 * Turns four license flags into a fixed set of feature values and a single license type. Both are
 * computed once in the constructor and read through HasFeature and LicenseType.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ObsaVex
{
    internal sealed class LicenseFeatures
    {
        private FeatureEnum[] features;
        private LicenseType licenseType;
        /// <summary>
        /// Either IA flag grants the five shared features, full IA adds two more, and each of the
        /// other two flags adds one feature on its own. Example: with basicia and ctg true and the
        /// rest false, the result is six features and BasicIA. Full takes precedence over basic
        /// when both are set.
        /// </summary>
        internal LicenseFeatures(bool basicia, bool fullia, bool ctg, bool pmlinkbox)
        {
            List<FeatureEnum> list = new List<FeatureEnum>();
            if (basicia || fullia)
            {
                list.Add(FeatureEnum.ConnectToSimViewServer);
                list.Add(FeatureEnum.ConnectPatientMonitorToSession);
                list.Add(FeatureEnum.SaveDebriefFile);
                list.Add(FeatureEnum.ConnectToRemoteSessionViewer);
                list.Add(FeatureEnum.SessionViewerCanRecordVideo);
            }
            if (fullia)
            {
                list.Add(FeatureEnum.ConnectToManikin);
                list.Add(FeatureEnum.ConnectToRemoteVirtualSimulationEngine);
            }
            if (ctg)
            {
                list.Add(FeatureEnum.CTG);
            }
            if (pmlinkbox)
            {
                list.Add(FeatureEnum.PatientMonitorConnectToLinkBox);
            }
            features = list.ToArray();

            if (fullia) licenseType = LicenseType.FullIA;
            else if (basicia) licenseType = LicenseType.BasicIA;
            else licenseType = LicenseType.None;
        }

        /// <summary>
        /// Checks whether the feature is licensed or not
        /// </summary>
        /// <param name="feature">The feature to check</param>
        /// <returns>True if the feature is licensed, false otherwise</returns>
        internal bool HasFeature(FeatureEnum feature)
        {
            // Contains scans the array linearly, and the array holds at most nine entries.
            if (features == null)
            {
                return false;
            }
            return features.Contains(feature);
        }

        /// <summary>
        /// Gets the type of license
        /// </summary>
        internal LicenseType LicenseType { get { return licenseType; } }
    }
}
