namespace ObsaVex
{
    /*It is possible to check for these features using the FeatureLicensing class: isFeatureEnabled and isFeatureFFDisabled
     * Example:
     * ----------------------------------------------------------
     * if ((FeatureLicensing.isFeatureEnabled(FeatureEnum.SaveDebriefFile)) || (!FeatureLicensing.isFeatureFFDisabled(FeatureEnum.SaveDebriefFile)))
     * {
     *   ...feature dependent logic...
     * }
     * ----------------------------------------------------------
    */

    public enum FeatureEnum {
        ConnectToManikin,
        ConnectToRemoteVirtualSimulationEngine,
        ConnectToRemoteSessionViewer,
        ConnectToSimViewServer,
        ConnectPatientMonitorToSession,
        SaveDebriefFile,
        SessionViewerCanRecordVideo,
        CTG,
        PatientMonitorConnectToLinkBox,
        };
}
