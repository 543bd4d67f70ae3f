namespace Velneto.RISr2.Datastore.WebReference
{
    /// <summary>A SpeechMagic user as the speech server keeps it.</summary>
    public class SMUSERVALUES
    {
        /// <summary>Name of the user on the speech server.</summary>
        public string smusername;
        /// <summary>Password on the speech server.</summary>
        public string smuserpassword;
        /// <summary>Rights and name of the user.</summary>
        public SMUSERINFO smuserinfo;
        /// <summary>Input channels the user dictates with.</summary>
        public SMINPUTCHANNEL2[] smuserchannels;
        /// <summary>Recognition contexts of the user.</summary>
        public string[] strarContexts;
        /// <summary>When the values last changed.</summary>
        public System.DateTime lastUpdated;
    }

    /// <summary>What the speech server offers: its users, contexts and input channels.</summary>
    public class SMSERVERVALUES
    {
        /// <summary>Names of the speech server's users.</summary>
        public string[] strarUsers;
        /// <summary>Recognition contexts installed.</summary>
        public string[] strarContexts;
        /// <summary>Input channels installed.</summary>
        public SMINPUTCHANNEL2[] smallchannels;
    }

    /// <summary>An input channel: device type, language, bandwidth and resolution.</summary>
    public class SMINPUTCHANNEL2
    {
        /// <summary>Text shown for the channel.</summary>
        public string szDescription;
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

    /// <summary>Name, gender and rights of a SpeechMagic user.</summary>
    public class SMUSERINFO
    {
        /// <summary>Full name.</summary>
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
        /// <summary>Kept by the speech server for later use.</summary>
        public int lReserved;
    }

    /// <summary>Bandwidth of an input channel.</summary>
    public enum SMBANDWIDTH
    {
        SMBANDWIDTH_UNKNOWN,
        SMBANDWIDTH_BROADBAND,
        SMBANDWIDTH_NARROWBAND,
        BROADBAND,
        NARROWBAND,
        HOTSPOTS
    }

    /// <summary>Sound resolution of an input channel.</summary>
    public enum SMRESOLUTION
    {
        SMRESOLUTION_UNKNOWN,
        SMRESOLUTION_ULAW,
        SMRESOLUTION_8BIT,
        SMRESOLUTION_16BIT,
        UNDEFINED,
        RESOLUTION_8K_FILES,
        RESOLUTION_16K_FILES,
        RESOLUTION_22K_FILES
    }

    /// <summary>Input device type of an input channel.</summary>
    public enum SMINPUTCHANNEL
    {
        SMINPUT_CHANNEL_UNDEFINED,
        SMINPUT_NONE,
        SMINPUT_PUSH_TO_TALK,
        SMINPUT_PUSH_TO_TALK_NEO,
        SMINPUT_FREE_SPEECH,
        SMINPUT_SAPI,
        SMINPUT_TAPE,
        CONSUMER,
        DICT_OFF,
        DICT_BRIEF_NUANCE,
        DICT_NORMAL_NUANCE,
        DICT_VERBOSE_NUANCE,
        DICT_NORMAL_MED,
        DICT_VERBOSE_MED
    }

    /// <summary>Language of an input channel.</summary>
    public enum SMLANGUAGEID
    {
        SMLANGUAGE_ID_UNDEFINED,
        SMLANGUAGE_ID_AF_ZA,
        SMLANGUAGE_ID_AR_SA,
        SMLANGUAGE_ID_BE_BE,
        SMLANGUAGE_ID_BG_BG,
        SMLANGUAGE_ID_BN_IN,
        SMLANGUAGE_ID_CA_ES,
        SMLANGUAGE_ID_CS_CZ,
        SMLANGUAGE_ID_DA_DK,
        SMLANGUAGE_ID_DE_AT,
        SMLANGUAGE_ID_DE_DE,
        SMLANGUAGE_ID_DN_AT,
        SMLANGUAGE_ID_DN_DE,
        SMLANGUAGE_ID_DW_DE,
        SMLANGUAGE_ID_EL_GR,
        SMLANGUAGE_ID_EN_AU,
        SMLANGUAGE_ID_EN_GB,
        SMLANGUAGE_ID_EN_UK,
        SMLANGUAGE_ID_EN_US,
        SMLANGUAGE_ID_EN_ZA,
        SMLANGUAGE_ID_ES_ES,
        SMLANGUAGE_ID_ES_MX,
        SMLANGUAGE_ID_ES_SP,
        SMLANGUAGE_ID_ET_ET,
        SMLANGUAGE_ID_EU_ES,
        SMLANGUAGE_ID_EVALDEMO,
        SMLANGUAGE_ID_FI_FI,
        SMLANGUAGE_ID_FR_BE,
        SMLANGUAGE_ID_FR_CA,
        SMLANGUAGE_ID_FR_CH,
        SMLANGUAGE_ID_FR_FR,
        SMLANGUAGE_ID_HE_IL,
        SMLANGUAGE_ID_HI_IN,
        SMLANGUAGE_ID_HR_HR,
        SMLANGUAGE_ID_HU_HU,
        SMLANGUAGE_ID_INTL,
        SMLANGUAGE_ID_IS_IS,
        SMLANGUAGE_ID_IT_IT,
        SMLANGUAGE_ID_JP_JP,
        SMLANGUAGE_ID_KO_KR,
        SMLANGUAGE_ID_LT_LT,
        SMLANGUAGE_ID_LV_LV,
        SMLANGUAGE_ID_MK_MK,
        SMLANGUAGE_ID_NB_NO,
        SMLANGUAGE_ID_NL_BE,
        SMLANGUAGE_ID_NL_NL,
        SMLANGUAGE_ID_PA_IN,
        SMLANGUAGE_ID_PL_PL,
        SMLANGUAGE_ID_PT_BR,
        SMLANGUAGE_ID_PT_PT,
        SMLANGUAGE_ID_RO_RO,
        SMLANGUAGE_ID_RU_RU,
        SMLANGUAGE_ID_SK_SK,
        SMLANGUAGE_ID_SL_SI,
        SMLANGUAGE_ID_SR_AL,
        SMLANGUAGE_ID_SR_SR,
        SMLANGUAGE_ID_SV_SE,
        SMLANGUAGE_ID_TR_TR,
        SMLANGUAGE_ID_UK_UA,
        SMLANGUAGE_ID_ZH_CN
    }
}
