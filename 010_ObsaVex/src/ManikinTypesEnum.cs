namespace ObsaVex
{
    public enum LicenseType
    {
        None = 0,
        BasicIA = 1,
        FullIA = 2
    };

    public enum SimPadManikinType
    {
        ALS_SIM = 0x01, //1
        MCK_BASIC = 0x02, //2
        SOUNDS_TRAINER = 0x03, //3
        MCK_ADULT_MALE = 0x04, //4
        MCK_ADULT_FEMALE = 0x05, //5
        MCK_CHILD = 0x06, //6
        BP_TRAINER = 0x07, //7
        MCK_INFANT = 0x08, //8
        ECG_TRAINER = 0x09, //9
        //dummy values to compensate for MY adult manikin being wrongly defined =10
        //dummy values to compensate for MY child manikin being wrongly defined =11
        //dummy values to compensate for MY basic manikin being wrongly defined =12
        //dummy values to compensate for MY ALS manikin being wrongly defined =13
        //dummy values to compensate for MY advanced manikin being wrongly defined =14
        //dummy values to compensate for MY paed arrest being wrongly defined =15
        //dummy values to compensate for MY neo baby being wrongly defined =16
        //dummy values to compensate for MY BP arm being wrongly defined =17
        //dummy values to compensate for MY sounds trainer being wrongly defined =18
        //dummy values to compensate for MY geaa dummy being wrongly defined =19


        RA_SIM = 0x14, //20
        SIM_JUNIOR = 0x15, //21
        SIM_MOM = 0x16, //22
        ADV_SKILLTRAINER = 0x17, //23
        SIM_NEW_B = 0x1E, //30
        SIM_NEW_B_ADV = 0x1F, //31
        SIMMAN_ALS = 0x20, //32

        NOT_DEFINED = 0xFF //255
    };
}
