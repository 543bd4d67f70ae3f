namespace Velneto.RISr2.SpeechMagic.SMApi
{
    /// <summary>
    /// A SpeechMagic user as the speech server's API takes it; kept serialized with the RIS user
    /// (APPLICATION_USER.SM_USER_VALUES), from which the RIS server updates the speech server.
    /// </summary>
    public class SMUSERVALUES
    {
        /// <summary>Name of the user on the speech server (at most 15 characters).</summary>
        public string smusername;
        /// <summary>Password on the speech server.</summary>
        public string smuserpassword;
        /// <summary>Rights and name of the user.</summary>
        public SMUSERINFO smuserinfo;
        /// <summary>Input channels the user dictates with.</summary>
        public SMINPUTCHANNEL2[] smuserchannels;
        /// <summary>Recognition contexts of the user.</summary>
        public string[] strarContexts;
    }

    /// <summary>Name, gender and rights of a SpeechMagic user.</summary>
    public class SMUSERINFO
    {
        /// <summary>Full name (at most 255 characters).</summary>
        public string szFullName;
        /// <summary>Gender (0 unknown, 1 male, 2 female).</summary>
        public int lGender;
        /// <summary>May administer the speech server.</summary>
        public bool bAdministratorRights;
        /// <summary>May adapt the recognition.</summary>
        public bool bAdaptationRights;
        /// <summary>May adapt the recognition beyond the user's own profile.</summary>
        public bool bExtendedAdaptationRights;
        /// <summary>May use the recognition.</summary>
        public bool bRecognitionRights;
    }

    /// <summary>An input channel: device type, language, bandwidth and resolution.</summary>
    public class SMINPUTCHANNEL2
    {
        /// <summary>Input device type.</summary>
        public SMINPUTCHANNEL enInputChannelType;
        /// <summary>Name of the input device type.</summary>
        public string szInputChannelType;
        /// <summary>Language.</summary>
        public SMLANGUAGEID enLanguage;
        /// <summary>Name of the language.</summary>
        public string szLanguage;
        /// <summary>Bandwidth.</summary>
        public SMBANDWIDTH enBandWidth;
        /// <summary>Name of the bandwidth.</summary>
        public string szBandWidth;
        /// <summary>Sound resolution.</summary>
        public SMRESOLUTION enResolution;
        /// <summary>Name of the sound resolution.</summary>
        public string szResolution;
    }

    /// <summary>Bandwidth of an input channel: the API's values, then the profile's.</summary>
    public enum SMBANDWIDTH
    {
        SMBANDWIDTH_UNKNOWN,
        SMBANDWIDTH_BROADBAND,
        SMBANDWIDTH_NARROWBAND,
        SM_UNKOWN_BANDWIDTH,
        SM_NARROWBAND,
        SM_BROADBAND
    }

    /// <summary>Sound resolution of an input channel: the API's values, then the profile's.</summary>
    public enum SMRESOLUTION
    {
        SMRESOLUTION_UNKNOWN,
        SMRESOLUTION_ULAW,
        SMRESOLUTION_8BIT,
        SMRESOLUTION_16BIT,
        SM_RESOLUTION_UNDEFINED,
        SM_RESOLUTION_8K_FILES,
        SM_RESOLUTION_16K_FILES,
        SM_RESOLUTION_22K_FILES
    }

    /// <summary>Input device type of an input channel: the API's values, then the profile's.</summary>
    public enum SMINPUTCHANNEL
    {
        SMINPUT_CHANNEL_UNDEFINED,
        SMINPUT_NONE,
        SMINPUT_PUSH_TO_TALK,
        SMINPUT_PUSH_TO_TALK_NEO,
        SMINPUT_SAPI,
        SMINPUT_FREE_SPEECH,
        SMINPUT_TAPE,
        SM_DICT_OFF,
        SM_CONSUMER,
        SM_DICT_NORMAL_NUANCE,
        SM_DICT_BRIEF_NUANCE,
        SM_DICT_VERBOSE_NUANCE,
        SM_DICT_VERBOSE_MED,
        SM_DICT_NORMAL_MED
    }

    /// <summary>
    /// Language of an input channel, numbered as the speech server numbers it (the number is what
    /// a user's SpeechMagic profile keeps); then the profile's own values.
    /// </summary>
    public enum SMLANGUAGEID
    {
        SMLANGUAGE_ID_UNDEFINED = -1,
        SMLANGUAGE_ID_EN_UK = 0,
        SMLANGUAGE_ID_DE_DE = 1,
        SMLANGUAGE_ID_EVALDEMO = 2,
        SMLANGUAGE_ID_EN_US = 3,
        SMLANGUAGE_ID_FR_FR = 4,
        SMLANGUAGE_ID_NL_NL = 5,
        SMLANGUAGE_ID_SV_SE = 6,
        SMLANGUAGE_ID_JP_JP = 7,
        SMLANGUAGE_ID_ZH_CN = 8,
        SMLANGUAGE_ID_DE_AT = 9,
        SMLANGUAGE_ID_NL_BE = 10,
        SMLANGUAGE_ID_ES_ES = 11,
        SMLANGUAGE_ID_ES_MX = 12,
        SMLANGUAGE_ID_ES_SP = 13,
        SMLANGUAGE_ID_IT_IT = 14,
        SMLANGUAGE_ID_PT_PT = 15,
        SMLANGUAGE_ID_PT_BR = 16,
        SMLANGUAGE_ID_SK_SK = 17,
        SMLANGUAGE_ID_CA_ES = 18,
        SMLANGUAGE_ID_NB_NO = 19,
        SMLANGUAGE_ID_FI_FI = 20,
        SMLANGUAGE_ID_DN_DE = 21,
        SMLANGUAGE_ID_DN_AT = 22,
        SMLANGUAGE_ID_DW_DE = 23,
        SMLANGUAGE_ID_DA_DK = 24,
        SMLANGUAGE_ID_TR_TR = 25,
        SMLANGUAGE_ID_EN_AU = 26,
        SMLANGUAGE_ID_AR_SA = 27,
        SMLANGUAGE_ID_INTL = 28,
        SMLANGUAGE_ID_AF_ZA = 29,
        SMLANGUAGE_ID_IS_IS = 30,
        SMLANGUAGE_ID_CS_CZ = 31,
        SMLANGUAGE_ID_BE_BE = 32,
        SMLANGUAGE_ID_BN_IN = 33,
        SMLANGUAGE_ID_ET_ET = 34,
        SMLANGUAGE_ID_EL_GR = 35,
        SMLANGUAGE_ID_EU_ES = 36,
        SMLANGUAGE_ID_HI_IN = 37,
        SMLANGUAGE_ID_FR_BE = 38,
        SMLANGUAGE_ID_RO_RO = 39,
        SMLANGUAGE_ID_MK_MK = 40,
        SMLANGUAGE_ID_BG_BG = 41,
        SMLANGUAGE_ID_HR_HR = 42,
        SMLANGUAGE_ID_KO_KR = 43,
        SMLANGUAGE_ID_HE_IL = 44,
        SMLANGUAGE_ID_LT_LT = 45,
        SMLANGUAGE_ID_HU_HU = 46,
        SMLANGUAGE_ID_LV_LV = 47,
        SMLANGUAGE_ID_PL_PL = 48,
        SMLANGUAGE_ID_PA_IN = 49,
        SMLANGUAGE_ID_RU_RU = 50,
        SMLANGUAGE_ID_EN_GB = 51,
        SMLANGUAGE_ID_EN_ZA = 52,
        SMLANGUAGE_ID_SL_SI = 53,
        SMLANGUAGE_ID_SR_AL = 54,
        SMLANGUAGE_ID_SR_SR = 55,
        SMLANGUAGE_ID_UK_UA = 56,
        SMLANGUAGE_ID_FR_CA = 57,
        SMLANGUAGE_ID_FR_CH = 58,
        SM_LANGUAGE_OTHER = 1000,
        SM_LANGUAGE_UNDEFINED,
        SM_LANGUAGE_UK
    }
}
