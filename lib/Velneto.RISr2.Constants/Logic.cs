using System;
using Velneto.RISr2.SpeechMagic.SMApi;
using WebReference = Velneto.RISr2.Datastore.WebReference;

namespace Velneto.RISr2.Constants
{
    /// <summary>
    /// Translations between the speech server's values, the RIS server's copies of them and the
    /// numbers a user's SpeechMagic profile keeps.
    /// </summary>
    public static class Logic
    {
        private static readonly string[] msLanguageNames =
        {
            "English UK", "German", "Evaluation Demo", "English US", "French", "Dutch", "Swedish", "Japanese", "Chinese",
            "Austrian German", "Flemish", "Spanish Europe", "Spanish Central and North America", "Spanish South America",
            "Italian", "Portuguese", "Brazilian Portuguese", "Slovakian", "Catalan", "Norwegian (Bokmal)", "Finnish",
            "German - new orthography", "Austrian German - new orthography", "Swiss German", "Danish", "Turkish",
            "Australian English", "Arabic", "International", "Afrikaans", "Icelandic", "Czech", "Belarussian", "Bengali",
            "Estonian", "Greek", "Basque", "Hindu", "French - Belgian", "Romanian", "Macedonian", "Bulgarian", "Croatian",
            "Korean", "Hebrew", "Lithuanian", "Hungarian", "Latvian", "Polish", "Punjabi", "Russian", "British English",
            "South African English", "Slovene", "Albanian", "Serbian", "Ukrainian", "Canadian French", "Swiss French"
        };

        /// <summary>
        /// The profile's number of an input device type (-1 undefined, 0 tape or unknown).
        /// </summary>
        public static int lookupInputTypeCoords_InputChannelType_BySMApiInputChannel(SMINPUTCHANNEL inputChannel)
        {
            switch (inputChannel)
            {
                case SMINPUTCHANNEL.SMINPUT_CHANNEL_UNDEFINED:
                    return -1;
                case SMINPUTCHANNEL.SMINPUT_NONE:
                    return 1;
                case SMINPUTCHANNEL.SMINPUT_PUSH_TO_TALK:
                    return 2;
                case SMINPUTCHANNEL.SMINPUT_PUSH_TO_TALK_NEO:
                    return 3;
                case SMINPUTCHANNEL.SMINPUT_SAPI:
                    return 4;
                case SMINPUTCHANNEL.SMINPUT_FREE_SPEECH:
                    return 5;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// The name of a language as the speech server's contexts and channels show it.
        /// </summary>
        public static string lookupSMApi_LanguageDescr_BySMApiLanguageID(SMLANGUAGEID languageId)
        {
            int liIndex = (int)languageId;
            if (languageId == SMLANGUAGEID.SMLANGUAGE_ID_UNDEFINED || languageId == SMLANGUAGEID.SM_LANGUAGE_UNDEFINED)
            {
                return "Langauge Unknown";
            }
            if (languageId == SMLANGUAGEID.SM_LANGUAGE_UK)
            {
                return msLanguageNames[0];
            }
            return liIndex >= 0 && liIndex < msLanguageNames.Length ? msLanguageNames[liIndex] : "Other";
        }

        /// <summary>
        /// The speech server's language of the RIS server's copy; the evaluation demo language
        /// when the speech server has no such language.
        /// </summary>
        public static SMLANGUAGEID lookupSMApi_LanguageID_ByNonSMApiLanguageID(WebReference.SMLANGUAGEID languageId)
        {
            SMLANGUAGEID leLanguage;
            return Enum.TryParse(languageId.ToString(), out leLanguage) ? leLanguage : SMLANGUAGEID.SMLANGUAGE_ID_EVALDEMO;
        }
    }
}
