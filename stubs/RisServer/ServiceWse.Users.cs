using Npgsql;
using Velneto.RISr2.r2Lib.crypto;

namespace Velneto.RISr2.Datastore.WebReference
{
    public partial class ServiceWse
    {
        /// <summary>
        /// Signs in: true when <see cref="Credentials"/> name an enabled user of APPLICATION_USER whose stored
        /// password is that of the given password.
        /// </summary>
        public bool ValidateCredentials()
        {
            if (Credentials == null)
            {
                return false;
            }
            string userId = Credentials.UserName;
            return Call("ValidateCredentials", new object[] { userId }, c =>
            {
                string stored = (string)ServerSchema.Scalar(c, "select password from application_user where userid = @p0 and enabled = 'Y'", userId);
                return stored != null && stored == PasswordGenerator.GeneratePassword(userId, Credentials.Password);
            });
        }

        /// <summary>Every user with name, birth date and state.</summary>
        public UserList getUserList()
        {
            return Call("getUserList", new object[0], c =>
            {
                UserList list = new UserList();
                ServerSchema.Fill(c, list.USERLIST, null);
                return list;
            });
        }

        /// <summary>
        /// The user of that USERID with the person; with <paramref name="withMemberships"/> also the user's
        /// groups, schedule groups and resource ids.
        /// </summary>
        public ApplicationUser getUserDetailByUserID(string userId, bool withMemberships)
        {
            return Call("getUserDetailByUserID", new object[] { userId, withMemberships }, c =>
            {
                ApplicationUser user = new ApplicationUser();
                if (withMemberships)
                {
                    ServerSchema.FillRelated(c, user.APPLICATION_USER, user.APPLICATION_USER.USERIDColumn, userId);
                    ServerSchema.Fill(c, user.RESOURCE_ID, "person_key in (select person_key from application_user where userid = @p0)", userId);
                }
                else
                {
                    ServerSchema.Fill(c, user.APPLICATION_USER, "userid = @p0", userId);
                    ServerSchema.Fill(c, user.PERSON, "person_key in (select person_key from application_user where userid = @p0)", userId);
                }
                return user;
            });
        }

        /// <summary>PERSON_KEY of the signed-in user; null when nobody is signed in.</summary>
        private decimal? CurrentPersonKey(NpgsqlConnection c)
        {
            return Credentials == null ? null
                : (decimal?)ServerSchema.Scalar(c, "select person_key from application_user where userid = @p0", Credentials.UserName);
        }
    }
}
