// Stands in for the Qualerex rules engine client's serializer: a rule set is stored as XML text.
using System.IO;
using System.Xml.Serialization;

namespace Qualerex.RulesEngine.Client
{
    /// <summary>
    /// Turns a rule set into the text it is stored as, and back.
    /// </summary>
    public class RuleSetSerializer
    {
        private static readonly XmlSerializer msSerializer = new XmlSerializer(typeof(RuleSet));

        /// <summary>The rule set as text.</summary>
        public string Serialize(RuleSet ruleSet)
        {
            using (StringWriter writer = new StringWriter())
            {
                msSerializer.Serialize(writer, ruleSet);
                return writer.ToString();
            }
        }

        /// <summary>The rule set the text holds.</summary>
        public RuleSet Deserialize(string text)
        {
            using (StringReader reader = new StringReader(text))
            {
                return (RuleSet)msSerializer.Deserialize(reader);
            }
        }
    }
}
