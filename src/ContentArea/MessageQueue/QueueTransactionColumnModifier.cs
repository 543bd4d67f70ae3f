/*
 * Supplies the menu text and click handler for a current page and a history page, plus the name
 * returned by getAuthItemName.
 */
using System;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.MessageQueue
{
    interface QueueTransactionColumnModifier
    {
        string getCurrentPageMenuItemText();
        string getHistoryPageMenuItemText();
        EventHandler getCurrentPageClickEventHandler();
        EventHandler getHistoryPageClickEventHandler();
        string getAuthItemName();
    }
}
