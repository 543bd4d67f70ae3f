using System;
using System.Linq;
using System.Windows.Forms;
using Qualerex.RulesEngine;
using Qualerex.RulesEngine.Client;
using Velneto.RISr2.Datastore;
using Velneto.RISr2.Datastore.WebReference;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.RuleSetEditor
{
    /// <summary>
    /// Opens rule sets in the Qualerex rule set editor and stores them in RULESET_DATA.
    /// </summary>
    public static class RuleSetEditorHelper
    {
        /// <summary>
        /// Opens the rule set of that name, or a new empty one of the type, in the editor over the
        /// repository definition; when the editor closes with OK the rule set is saved as
        /// RULESET_TEXT.
        /// </summary>
        public static void OpenOrCreateRuleSet(string ruleSetName, string ruleSetType, Type repositoryDefinition, RuleSetSerializer serializer)
        {
            RuleSetEventContainers dsRuleSets = new RuleSetEventContainers();
            RISDataStore.getInstance().loadLookupTable(dsRuleSets);
            RuleSetEventContainers.RULESET_DATARow row = dsRuleSets.RULESET_DATA.Cast<RuleSetEventContainers.RULESET_DATARow>()
                .FirstOrDefault(r => !r.IsRULESET_NAMENull() && r.RULESET_NAME == ruleSetName);

            RuleSet ruleSet = row == null || row.IsRULESET_TEXTNull() || row.RULESET_TEXT.Length == 0
                ? new RuleSet() : serializer.Deserialize(row.RULESET_TEXT);
            ruleSet.Name = ruleSetName;
            using (RuleSetEditorForm editor = new RuleSetEditorForm(ruleSet, repositoryDefinition))
            {
                if (editor.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
            }

            if (row == null)
            {
                row = dsRuleSets.RULESET_DATA.NewRULESET_DATARow();
                row.RULESET_NAME = ruleSetName;
                row.RULESET_TYPE = ruleSetType;
                row.SYSTEM = "N";
                row.ACTIVE = "Y";
                dsRuleSets.RULESET_DATA.AddRULESET_DATARow(row);
            }
            row.RULESET_TEXT = serializer.Serialize(ruleSet);
            row.LAST_UPDATED = DateTime.Now;
            RISDataStore.getInstance().updateLookupTable(dsRuleSets);
        }
    }
}
