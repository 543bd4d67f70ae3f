/*
 * Holds one static, process-wide list of date criteria, seeded with two defaults the first time
 * any public method runs. Every method calls Init first, so the defaults always sit ahead of
 * anything added through Register. Lookups and listing read from that same shared list.
 */
namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.EventRegenerator
{
    public class DateCriterionFactory
    {
        private static System.Collections.Generic.List<Datastore.WebReference.DateCriterion> mDateCriteria = new System.Collections.Generic.List<Datastore.WebReference.DateCriterion>();
        /// <summary>
        /// Cleared before the defaults are added, so later calls to Init skip the seeding.
        /// </summary>
        private static bool mBlnFirst = true;
        public static void Init()
        {
            if (mBlnFirst)
            {
                //register all the default criteria
                mBlnFirst = false;
                var task = new Velneto.RISr2.Datastore.WebReference.DateCriterion();
                task.DisplayName = "PPS Start DateTime";
                task.TableName = "PPS";
                task.FieldName = "START_DATETIME";
                task.ConnectorFieldName = "PPS_KEY";

                // Unlike the first default, this one sets no table or connector field.
                var patientEvent = new Velneto.RISr2.Datastore.WebReference.DateCriterion();
                patientEvent.DisplayName = "Scheduled Date";
                patientEvent.FieldName = "SCHEDULED_DATE";
                patientEvent.DateManipulation = "Trunc({0})";

                mDateCriteria.Add(task);
                mDateCriteria.Add(patientEvent);
            }
        }

        public static void Register(Datastore.WebReference.DateCriterion dateCriterion)
        {
            Init();
            // No duplicate check, so the same criterion or display name can be added more than
            // once.
            mDateCriteria.Add(dateCriterion);
        }

        public static Datastore.WebReference.DateCriterion GetValidator(string displayName)
        {
            Init();
            // Linear scan where the first match wins. A registered criterion that reuses a
            // default's display name is never returned. Returns null when no name matches.
            foreach (Datastore.WebReference.DateCriterion dateCriterion in mDateCriteria)
            {
                if (dateCriterion.DisplayName == displayName)
                {
                    return dateCriterion;
                }
            }
            return null;
        }

        public static Datastore.WebReference.DateCriterion[] GetAllDateCriteria()
        {
            Init();
            // Copying into a new array means callers can't add to or remove from the shared list.
            Datastore.WebReference.DateCriterion[] retValue = new Velneto.RISr2.Datastore.WebReference.DateCriterion[mDateCriteria.Count];

            mDateCriteria.CopyTo(retValue);
            return retValue;
        }
    }
}
