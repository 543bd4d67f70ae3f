using System;
using System.Text;
using Velneto.RISr2.Datastore;
using Velneto.RISr2.Datastore.WebReference;

namespace Velneto.RISr2.r2Common.Utils
{
    /// <summary>
    /// The signed-in user, filled by the login.
    /// </summary>
    public class UserContext
    {
        private static readonly UserContext msInstance = new UserContext();

        private UserContext()
        {
        }

        /// <summary>
        /// The context of this program.
        /// </summary>
        public static UserContext getInstance()
        {
            return msInstance;
        }

        /// <summary>The USERID of the signed-in user.</summary>
        public string userID { get; private set; }

        /// <summary>The PERSON_KEY of the signed-in user.</summary>
        public decimal userPersonKey { get; private set; }

        /// <summary>The signed-in user's first and last name.</summary>
        public string FullName { get; private set; }

        /// <summary>The signed-in user's record, person and group memberships.</summary>
        public ApplicationUser userDetail { get; private set; }

        /// <summary>
        /// The folder name of the DataWindow files of the server signed in to: host, port (when
        /// not the default) and path of the server address, e.g. "localhost_RIS".
        /// </summary>
        public static string GetWSPathStringForDWFiles()
        {
            Uri address = new Uri(RISDataStore.getInstance().Url);
            string path = address.AbsolutePath;
            int file = path.LastIndexOf('/');
            string text = address.Host + (address.IsDefaultPort ? string.Empty : "_" + address.Port) + (file > 0 ? path.Substring(0, file) : string.Empty);
            StringBuilder name = new StringBuilder();
            foreach (char c in text)
            {
                name.Append(char.IsLetterOrDigit(c) || c == '.' || c == '-' ? c : '_');
            }
            return name.ToString();
        }

        /// <summary>
        /// Makes the user of the record the signed-in user.
        /// </summary>
        internal void SignIn(ApplicationUser detail)
        {
            ApplicationUser.APPLICATION_USERRow user = detail.APPLICATION_USER[0];
            userDetail = detail;
            userID = user.USERID;
            userPersonKey = user.PERSON_KEY;
            ApplicationUser.PERSONRow person = detail.PERSON.FindByPERSON_KEY(user.PERSON_KEY);
            FullName = person == null ? user.USERID : ((person.IsFIRST_NAMENull() ? string.Empty : person.FIRST_NAME) + " " + (person.IsLAST_NAMENull() ? string.Empty : person.LAST_NAME)).Trim();
        }
    }
}
