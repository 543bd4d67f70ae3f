/*
 * Turns the REMINDER_VIEW_TYPE column of the first band into a drop-down of the
 * ReminderEnums.ReminderType values, and returns "REMINDER_VIEW" as its identifier.
 */
using Velneto.RISr2.Lib.ReminderFramework;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;
using System;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.SiteDatasets.LookupTableGridFormatting
{
    class ReminderViewLookupTableGridFormatter : BaseLookupTableGridFormatter
    {
        public override void FormatUltraGrid(UltraGrid ug)
        {
            // The list is built only when no "TypeList" exists yet, so calling this again reuses
            // it instead of adding duplicate items.
            if (!ug.DisplayLayout.Bands[0].Layout.ValueLists.Exists("TypeList"))
            {
                ValueList vlTypeList = ug.DisplayLayout.Bands[0].Layout.ValueLists.Add("TypeList");

                foreach (ReminderEnums.ReminderType value in Enum.GetValues(typeof(ReminderEnums.ReminderType)))
                {
                    // Each item's data value is the enum member itself.
                    vlTypeList.ValueListItems.Add((object)value);
                }
            }
            // Runs on every call, so the column is bound even when the list already existed.
            ug.DisplayLayout.Bands[0].Columns["REMINDER_VIEW_TYPE"].ValueList = ug.DisplayLayout.Bands[0].Layout.ValueLists["TypeList"];
        }

        public override string getFactoryIdentifier()
        {
            return "REMINDER_VIEW";
        }
    }
}
