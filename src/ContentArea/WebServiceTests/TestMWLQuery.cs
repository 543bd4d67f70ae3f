/*
 * Queries the modality worklist with one fixed scheduled-date window, built once in Initialize and
 * sent unchanged each time Run executes.
 */
using System;
using System.Web.Services;
using System.EnterpriseServices;

using r2Data = Velneto.RISr2.Datastore;
using r2WR = Velneto.RISr2.Datastore.WebReference;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.WebServiceTests
{
    /// <summary> Test the Web Method getModalityWorklist(). </summary>
    public class TestMWLQuery : BaseWebMethodTest
    {
        /// <summary> Initialize the WorklistCriteria container. </summary>
        protected override void Initialize()
        {
            base.Initialize();

            // A single CRITERIA row sets the begin and end of the scheduled range, one day apart;
            // no other column of the row is set.
            criteria = new r2WR.WorklistCriteria();
            r2WR.WorklistCriteria.CRITERIARow criteriaRow = criteria.CRITERIA.NewCRITERIARow();
            criteriaRow.SCHEDULED_DATETIME_BEGIN_RANGE = new System.DateTime(2009, 1, 23);
            criteriaRow.SCHEDULED_DATETIME_END_RANGE = new System.DateTime(2009, 1, 24);
            criteria.CRITERIA.AddCRITERIARow(criteriaRow);
        }

        /// <summary> Run the Web Method. </summary>
        protected override void Run(object stateInfo)
        {
            StartTest();
            // getModalityWorklist is reached through the ServiceWse type, so mWS must be that type
            // at run time or the cast throws InvalidCastException.
            mResult = ((Velneto.RISr2.Datastore.WebReference.ServiceWse)mWS).getModalityWorklist(criteria);
            EndTest();
        }

        /// <summary> Worklist Criteria container. </summary>
        r2WR.WorklistCriteria criteria=null;

    }
}
