// Stands in for the Qualerex rules engine's rule set model: a named list of rules, each a condition on the
// rule set's repository definition and the action taken when it holds.
using System.Collections.Generic;

namespace Qualerex.RulesEngine
{
    /// <summary>
    /// A named set of rules run together.
    /// </summary>
    public class RuleSet
    {
        /// <summary>
        /// An empty rule set.
        /// </summary>
        public RuleSet()
        {
            Rules = new List<Rule>();
        }

        /// <summary>The rule set's name.</summary>
        public string Name { get; set; }

        /// <summary>The rules, in the order they run.</summary>
        public List<Rule> Rules { get; set; }
    }

    /// <summary>
    /// One rule: when the condition holds, the action runs.
    /// </summary>
    public class Rule
    {
        /// <summary>The rule's name.</summary>
        public string Name { get; set; }

        /// <summary>The condition, an expression over the repository definition's members.</summary>
        public string Condition { get; set; }

        /// <summary>The action, assignments to the repository definition's members.</summary>
        public string Action { get; set; }
    }
}
