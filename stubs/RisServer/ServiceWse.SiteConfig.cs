/*
 * Registers a file whose name ends in dwc.xml as a DWC application object, creating that type
 * first and skipping names already stored.
 */
using System;
using Npgsql;

namespace Velneto.RISr2.Datastore.WebReference
{
    public partial class ServiceWse
    {
        /// <summary>
        /// Records a data window container file as an application object of type DWC, once, so that profiles can
        /// relate to it.
        /// </summary>
        private static void RegisterDataWindowContainer(NpgsqlConnection c, string name)
        {
            if (!name.EndsWith("dwc.xml", StringComparison.OrdinalIgnoreCase))
            {
                return;
            }
            ServerSchema.EnsureTables(c, new ObjectRelation());
            object type = ServerSchema.Scalar(c, "select app_object_type_key from app_object_type where upper(name) = 'DWC'");
            if (type == null)
            {
                type = ServerSchema.Scalar(c, "select nextval('app_object_type_seq')");
                ServerSchema.Execute(c, "insert into app_object_type (app_object_type_key, name) values (@p0, 'DWC')", type);
            }
            ServerSchema.Execute(c, "insert into app_object (app_object_key, app_object_type_key, name, last_updated, active) " +
                "select nextval('app_object_seq'), @p0, @p1, localtimestamp, 'Y' where not exists (select 1 from app_object where name = @p1)",
                type, name);
        }
    }
}
