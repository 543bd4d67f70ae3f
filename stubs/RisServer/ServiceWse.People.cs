using System;
using System.Data;

namespace Velneto.RISr2.Datastore.WebReference
{
    public partial class ServiceWse
    {
        private const int ciPersonsPerPage = 20;

        /// <summary>A person with the person's addresses.</summary>
        public PersonDetail getPersonDetails(decimal personKey)
        {
            return Call("getPersonDetails", new object[] { personKey }, c =>
            {
                PersonDetail person = new PersonDetail();
                ServerSchema.Fill(c, person.PERSON, "person_key = @p0", personKey);
                ServerSchema.Fill(c, person.ADDRESS, "person_key = @p0", personKey);
                return person;
            });
        }

        /// <summary>
        /// One page of the persons whose names match (SQL LIKE patterns, case ignored), born on the date
        /// (DateTime.MinValue: any date) and, when given, with a patient id like the one given.
        /// </summary>
        public PersonListContainer getPersonList(string lastName, string firstName, DateTime birthDate, string patientId, int page)
        {
            return Call("getPersonList", new object[] { lastName, firstName, birthDate, patientId, page }, c =>
            {
                ServerSchema.EnsureTables(c, new PersonDetail(), new PatientDetail());
                string where = " from person p left join lateral (select * from address a where a.person_key = p.person_key order by a.address_key limit 1) a on true " +
                    "where p.last_name ilike @p0 and coalesce(p.first_name, '') ilike @p1 and (@p4 or p.birth_date::date = @p2::date) " +
                    "and (@p3 = '' or exists (select 1 from patient pa where pa.person_key = p.person_key and pa.patient_id ilike @p3))";
                object[] args = { (lastName ?? string.Empty) + "%", (firstName ?? string.Empty) + "%",
                    birthDate.Date, patientId ?? string.Empty, birthDate == DateTime.MinValue };
                PersonListContainer result = new PersonListContainer { PersonList = new PersonList(), PageNum = Math.Max(page, 1), RowsPerPage = ciPersonsPerPage };
                result.TotalCount = Convert.ToInt32(ServerSchema.Scalar(c, "select count(*)" + where, args));
                ServerSchema.FillFromQuery(c, result.PersonList.Person, "select p.*, case p.gender_key when 1 then 'M' when 2 then 'F' when 3 then 'O' else 'U' end as gender_code, " +
                    "case p.gender_key when 1 then 'Male' when 2 then 'Female' when 3 then 'Other' else 'Unknown' end as gender_description, " +
                    "a.street_address, a.city, a.province, a.postal_code, a.country, a.home_phone_number, a.business_phone_number, a.mobile_phone_number, " +
                    "a.pager_number" + where + " order by p.last_name, p.first_name, p.person_key limit " + ciPersonsPerPage + " offset " +
                    (Math.Max(page, 1) - 1) * ciPersonsPerPage, args);
                return result;
            });
        }
    }
}
