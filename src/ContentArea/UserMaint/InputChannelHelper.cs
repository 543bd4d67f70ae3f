/*
 * Converts SpeechMagic input-channel descriptions from three sources into one neutral
 * InputTypeCoordinates form of small integers plus a language name. The three sources are a stored
 * user-preference profile row, the SMApi SMINPUTCHANNEL2 and the web-reference SMINPUTCHANNEL2.
 * Each factory method returns null for a null input; otherwise it fills all four fields and logs
 * each source value beside its converted value. Read-only properties turn the integers back into
 * SMApi enums, so a channel read from any source can be compared with Equals and handed to SMApi.
 * InputChannelHelper separately formats either SMINPUTCHANNEL2 type as a display string.
 */
using System;
using Velneto.RISr2.Lib;
using Velneto.RISr2.SpeechMagic.SMApi;        // CommunicationData.
using System.Xml.Serialization;
using Velneto.RISr2.Constants;
using Velneto.RISr2.Logging;
using WebReference = Velneto.RISr2.Datastore.WebReference;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.UserMaint
{
    /// <summary>
    /// This is an adapter around both SMAPI and non SMAPI.SMINPUTCHANNEL2 
    /// because it's indexing scheme is consistent, unlike the non-SMAPI peer.
    /// </summary>
    public class InputChannelHelper
    {
        /// <summary>
        /// Returns a string rep of aChannel suitable for writing into the SM Profile at the swivel-chair
        /// Workstation.
        /// </summary>
        public static string ToString(SMINPUTCHANNEL2 aChannel)
        {
            // Joins the channel type text and the language text with " - ", so type "A" and
            // language "B" give "A - B"; the web-reference overload below builds the same string.
            return aChannel.szInputChannelType + " - " + aChannel.szLanguage;
        }

        /// <summary>
        /// Returns a string rep of aChannel suitable for writing into the SM Profile at the swivel-chair
        /// Workstation.
        /// </summary>
        public static string ToString(WebReference.SMINPUTCHANNEL2 aChannel)
        {
            return aChannel.szInputChannelType + " - " + aChannel.szLanguage;
        }
    }

    /// <summary>
    /// Holds the coordinates of an input channel.
    /// It provides conversion and comparison between the SpeechMagic SMINPUTCHANNEL2 struct and itself.
    /// </summary>
    public class InputTypeCoordinates
    {
        /// <summary>
        /// Coordinate code where 0 is narrowband, 1 is broadband and -1 is unknown, as
        /// SMApiBandwidth reads it back.
        /// </summary>
        public int Bandwidth;
        /// <summary>
        /// 0, 1 and 2 stand for 8K, 16K and 22K files, and -1 for undefined, as SMApiResolution
        /// reads it.
        /// </summary>
        public int Resolution;
        /// <summary>
        /// Integer channel code that SMApiChannel reads; codes 0 to 6 map to SMApi channels.
        /// </summary>
        public int InputType;
        /// <summary>
        /// Holds the language description text from Logic, not an id; SMApiLanguage maps it back by
        /// string match.
        /// </summary>
        public string Language;    

        //The InputChannel that SM can give us is based on enums. For the sake of MUCH easier mapping and calculations
        //we will spare ourselves from all enum operations here.
        //The object instances of this class will hold our System des representive of the SMprofile values
        //of Bandwidth, Resolution, InputType. Language will be stored as a name

        public static InputTypeCoordinates getInputTypeCoordinatesFromSMProfileRow(UserPreferencesDS.SMProfileRow aSmProfile)
        {
            // Stays null when no row is passed, so callers must check the result.
            InputTypeCoordinates inputCoords=null;
            if (aSmProfile != null)
            {
                inputCoords = new InputTypeCoordinates();
                // The profile stores bandwidth one higher than the coordinate. A stored 2 becomes
                // 1, which SMApiBandwidth reads as SM_BROADBAND, and a stored 0 becomes -1
                // (unknown).
                inputCoords.Bandwidth = Convert.ToInt32(aSmProfile.InputChannelBandWidth) - 1;
                Logger.Log(123484, "old Bandwidth value is " + aSmProfile.InputChannelBandWidth.ToString() +
                                   " new Bandwidth value is " + inputCoords.Bandwidth.ToString());

                // Same shift by one: a stored 1 becomes 0, which is read back as 8K files.
                inputCoords.Resolution = Convert.ToInt32(aSmProfile.InputChannelResolution) - 1;
                Logger.Log(123484, "old Resolution value is " + aSmProfile.InputChannelResolution.ToString() +
                                   " new Resolution value is " + inputCoords.Resolution.ToString());

                // Channel type is copied without a shift, so the profile must already hold the
                // coordinate code.
                inputCoords.InputType = aSmProfile.InputChannelType;
                Logger.Log(123484, "old InputType value is " + aSmProfile.InputChannelType.ToString() +
                                   " new InputType value is " + inputCoords.InputType.ToString());

                // The stored integer is cast to SMLANGUAGEID and turned into its description, so
                // Language holds text rather than the id.
                inputCoords.Language = Logic.lookupSMApi_LanguageDescr_BySMApiLanguageID(
                                                               (SMLANGUAGEID)aSmProfile.Language);
                Logger.Log(123484, "old Language value is " + aSmProfile.Language.ToString() +
                                   " new Language value is " + inputCoords.Language.ToString());
            }
            return inputCoords;
        }

        public static InputTypeCoordinates getInputTypeCoordinatesFromSMApiInputChannel(SMINPUTCHANNEL2 aSMApiInputChannel)
        {
            InputTypeCoordinates inputCoords = null;
            if (aSMApiInputChannel != null)
            {
                inputCoords = new InputTypeCoordinates();
                // Takes the enum's underlying number with no shift, unlike the profile path, so
                // the coordinate equals the SMApi enum's integer value.
                inputCoords.Bandwidth = Convert.ToInt32(aSMApiInputChannel.enBandWidth);
                Logger.Log(123483, "old Bandwidth value is " + aSMApiInputChannel.enBandWidth.ToString() +
                                   " new Bandwidth value is " + inputCoords.Bandwidth.ToString());

                inputCoords.Resolution = Convert.ToInt32(aSMApiInputChannel.enResolution);
                Logger.Log(123483, "old Resolution value is " + aSMApiInputChannel.enResolution.ToString() +
                                   " new Resolution value is " + inputCoords.Resolution.ToString());

                // Channel type goes through Logic's lookup rather than using the raw enum value.
                inputCoords.InputType = Logic.lookupInputTypeCoords_InputChannelType_BySMApiInputChannel(aSMApiInputChannel.enInputChannelType);
                Logger.Log(123483, "old InputType value is " + aSMApiInputChannel.enInputChannelType.ToString() +
                                   " new InputType value is " + inputCoords.InputType.ToString());

                inputCoords.Language = Logic.lookupSMApi_LanguageDescr_BySMApiLanguageID(aSMApiInputChannel.enLanguage);
                Logger.Log(123483, "old Language value is " + aSMApiInputChannel.enLanguage.ToString() +
                                   " new Language value is " + inputCoords.Language.ToString());
            }
            return inputCoords;
        }

        public static InputTypeCoordinates getInputTypeCoordinatesFromNonSMApiInputChannel(WebReference.SMINPUTCHANNEL2 aNonSMApiInputChannel)
        {
            InputTypeCoordinates inputCoords = null;
            if (aNonSMApiInputChannel != null)
            {
                inputCoords = new InputTypeCoordinates();
                // Web-reference enums are mapped by name through the switches below, not by their
                // numeric values.
                inputCoords.Bandwidth = getBandwidthByNonSMApiBandwidth(aNonSMApiInputChannel.enBandWidth);
                Logger.Log(123482, "old Bandwidth value is " + aNonSMApiInputChannel.enBandWidth.ToString() +
                                   " new Bandwidth value is " + inputCoords.Bandwidth.ToString());

                inputCoords.Resolution = getResolutionByNonSMApiResolution(aNonSMApiInputChannel.enResolution);
                Logger.Log(123482, "old Resolution value is " + aNonSMApiInputChannel.enResolution.ToString() +
                                   " new Resolution value is " + inputCoords.Resolution.ToString());

                inputCoords.InputType = getInputChannelTypeByNonSMApiInputChannel(aNonSMApiInputChannel.enInputChannelType);
                Logger.Log(123482, "old InputType value is " + aNonSMApiInputChannel.enInputChannelType.ToString() +
                                   " new InputType value is " + inputCoords.InputType.ToString());

                // Two-step lookup: the web-reference language id is first translated to the SMApi
                // id and then to its description, so all three factories store the same kind of
                // text.
                inputCoords.Language = Logic.lookupSMApi_LanguageDescr_BySMApiLanguageID(
                                       Logic.lookupSMApi_LanguageID_ByNonSMApiLanguageID(aNonSMApiInputChannel.enLanguage));
                Logger.Log(123482, "old Language value is " + aNonSMApiInputChannel.enLanguage.ToString() +
                                   " new Language value is " + inputCoords.Language.ToString());

            }
            return inputCoords;
        }

        private static int getBandwidthByNonSMApiBandwidth(WebReference.SMBANDWIDTH aBandwidth)
        {
            // HOTSPOTS and any unlisted value both give -1, which SMApiBandwidth reads back as
            // unknown.
            switch (aBandwidth)
            {
                case WebReference.SMBANDWIDTH.HOTSPOTS:
                    return -1;
                case WebReference.SMBANDWIDTH.NARROWBAND:
                    return 0;
                case WebReference.SMBANDWIDTH.BROADBAND:
                    return 1;
                default: return -1;
            }
        }

        private static int getResolutionByNonSMApiResolution(WebReference.SMRESOLUTION aResolution)
        {
            // UNDEFINED and unlisted values give -1; the three file resolutions give 0 to 2,
            // matching the cases in SMApiResolution.
            switch (aResolution)
            {
                case WebReference.SMRESOLUTION.UNDEFINED:
                    return -1;
                case WebReference.SMRESOLUTION.RESOLUTION_8K_FILES:
                    return 0;
                case WebReference.SMRESOLUTION.RESOLUTION_16K_FILES:
                    return 1;
                case WebReference.SMRESOLUTION.RESOLUTION_22K_FILES:
                    return 2;
                default:
                    return -1;
            }
        }

        public static int getInputChannelTypeByNonSMApiInputChannel(WebReference.SMINPUTCHANNEL aInputChannel)
        {
            // Named channels give codes -1 to 5, and any unlisted value gives 99.
            switch (aInputChannel)
            {
                case WebReference.SMINPUTCHANNEL.CONSUMER:
                    return -1;
                case WebReference.SMINPUTCHANNEL.DICT_BRIEF_NUANCE:
                    return 1;
                case WebReference.SMINPUTCHANNEL.DICT_NORMAL_MED:
                    return 3;
                case WebReference.SMINPUTCHANNEL.DICT_NORMAL_NUANCE:
                    return 2;
                case WebReference.SMINPUTCHANNEL.DICT_OFF:
                    return 0;
                case WebReference.SMINPUTCHANNEL.DICT_VERBOSE_MED:
                    return 5;
                case WebReference.SMINPUTCHANNEL.DICT_VERBOSE_NUANCE:
                    return 4;
                default: return 99;
            }
        }

        public override bool Equals(object obj)
        {
            // Compares only bandwidth, resolution and input type, so two instances that differ
            // only in Language count as equal; obj is cast directly to InputTypeCoordinates.
            if ((this.Bandwidth == ((InputTypeCoordinates)obj).Bandwidth) &&
                (this.Resolution == ((InputTypeCoordinates)obj).Resolution) &&
                (this.InputType == ((InputTypeCoordinates)obj).InputType)
               )
                return true;
            else
                return false;
        }

        public override int GetHashCode()
        {
            // Uses the same three fields as Equals, so equal instances hash alike. For example,
            // bandwidth 1, resolution 2 and input type 3 give 100 + 20 + 3 = 123.
            return this.Bandwidth * 100 + this.Resolution * 10 + this.InputType;
        }

        /// <summary>
        /// Gets the Bandwith as a SMApi compatible enum
        /// </summary>
        public SMBANDWIDTH SMApiBandwidth
        {
            get
            {
                // Reverses the profile shift and getBandwidthByNonSMApiBandwidth; any value other
                // than 0 or 1 reads as unknown.
                switch (this.Bandwidth)
                {
                    case -1: return SMBANDWIDTH.SM_UNKOWN_BANDWIDTH;
                    case 0: return SMBANDWIDTH.SM_NARROWBAND;
                    case 1: return SMBANDWIDTH.SM_BROADBAND;
                    default: return SMBANDWIDTH.SM_UNKOWN_BANDWIDTH;
                }
            }
        }

        /// <summary>
        /// Gets the Resolution as a SMApi compatible enum
        /// </summary>
        public SMRESOLUTION SMApiResolution
        {
            get
            {
                // Any value outside 0 to 2 reads as undefined.
                switch (this.Resolution)
                {
                    case -1: return SMRESOLUTION.SM_RESOLUTION_UNDEFINED;
                    case 0: return SMRESOLUTION.SM_RESOLUTION_8K_FILES;
                    case 1: return SMRESOLUTION.SM_RESOLUTION_16K_FILES;
                    case 2: return SMRESOLUTION.SM_RESOLUTION_22K_FILES;
                    default: return SMRESOLUTION.SM_RESOLUTION_UNDEFINED;
                }
            }
        }

        /// <summary>
        /// Gets the Language as a SMApi compatible enum
        /// </summary>
        public SMLANGUAGEID SMApiLanguage
        {
            get
            {
                // A null name, as on a newly constructed instance, reads as undefined.
                if (this.Language == null)
                    return SMLANGUAGEID.SM_LANGUAGE_UNDEFINED;
                // Only these two exact description strings are recognised, with case-sensitive
                // matching; every other non-null name reads as SM_LANGUAGE_OTHER.
                switch (Language)
                {
                    case "Langauge Unknown": return SMLANGUAGEID.SM_LANGUAGE_UNDEFINED;
                    case "English UK": return SMLANGUAGEID.SM_LANGUAGE_UK;
                }
                return SMLANGUAGEID.SM_LANGUAGE_OTHER;
            }
        }

        /// <summary>
        /// Gets the InputTypeCoordinates vals as a SMApi compatible enum
        /// </summary>
        public SMINPUTCHANNEL SMApiChannel
        {
            get
            {
                // Codes 0 to 6 each map to one SMApi channel; anything else, including -1 and 99
                // from getInputChannelTypeByNonSMApiInputChannel, reads as SM_CONSUMER.
                switch (this.InputType)
                {
                    case 0: return SMINPUTCHANNEL.SM_DICT_OFF;
                    case 1: return SMINPUTCHANNEL.SM_CONSUMER;
                    case 2: return SMINPUTCHANNEL.SM_DICT_NORMAL_NUANCE;
                    case 3: return SMINPUTCHANNEL.SM_DICT_BRIEF_NUANCE;
                    case 4: return SMINPUTCHANNEL.SM_DICT_VERBOSE_NUANCE;
                    case 5: return SMINPUTCHANNEL.SM_DICT_VERBOSE_MED;
                    case 6: return SMINPUTCHANNEL.SM_DICT_NORMAL_MED;
                    default: return SMINPUTCHANNEL.SM_CONSUMER;
                }
            }
        }
    }
}
