/*
 * Fetches page one of a named site worklist with an empty filter and returns only its Worklist
 * DataSet.
 */
using System;
using System.Data;
using System.Web.Services;
using System.EnterpriseServices;

using r2Data = Velneto.RISr2.Datastore;
using r2WR = Velneto.RISr2.Datastore.WebReference;
using r2Utilities = Velneto.RIS.r2.Utilities;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.WebServiceTests
{
    public static class GetWorklistHelper
    {
        public static DataSet getWorklist(r2Data.RISDataStore ws, string Name)
        {
            string pageNum = "1";
            r2WR.WorklistContainer criteria = new r2WR.WorklistContainer();
            criteria.Filter = new r2WR.WorklistFilter();
            
            // The page string "1" becomes decimal 1; the last argument is PageNum of a freshly
            // built container, left as constructed.
            r2WR.WorklistContainer dsc = ws.getSiteWorklist(Name, Convert.ToDecimal(pageNum), criteria.Filter, criteria.PageNum);
            return dsc.Worklist;
        }
    }
}
