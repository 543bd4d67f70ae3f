using System;
using System.Collections.Generic;
using System.Data;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.RuleSetEditor
{
    /// <summary>
    /// The rule set types of the RIS (RULESET_TYPE of rule sets and containers) and the repository
    /// definition the rules of each type work on.
    /// </summary>
    public static class _RuleSetMain
    {
        /// <summary>
        /// Repository definition class by rule set type.
        /// </summary>
        public static readonly Dictionary<string, Type> RuleSetRepositoryDefinitions = new Dictionary<string, Type>
        {
            { "FullDataSetContainer", typeof(FullDataSetContainer) }
        };
    }

    /// <summary>
    /// What the rules of a FullDataSetContainer rule set work on: the whole DataSet of the data
    /// window container whose trigger fired. A rule that sets AbortAction stops the action that
    /// fired the trigger.
    /// </summary>
    public interface IFullDataSetContainer
    {
        /// <summary>The container's DataSet.</summary>
        DataSet FullDataSet { get; }

        /// <summary>Whether the action that fired the trigger is to be stopped.</summary>
        bool AbortAction { get; set; }
    }

    /// <summary>
    /// The repository of a FullDataSetContainer rule set.
    /// </summary>
    public class FullDataSetContainer : IFullDataSetContainer
    {
        /// <summary>The container's DataSet.</summary>
        public DataSet FullDataSet { get; set; }

        /// <summary>Whether the action that fired the trigger is to be stopped.</summary>
        public bool AbortAction { get; set; }
    }
}
