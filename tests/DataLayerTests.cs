/*
 * Runs the data store against a live server, covering three areas: typed lookup data sets that
 * round-trip their keys and values, configuration files that keep numbered versions and per-user
 * locks, and sign-in. Every test works through the single instance from RISDataStore.getInstance.
 * Changing Credentials through Store therefore changes the user for every reference a test already
 * holds. Tests that sign in reset to no credentials in a finally block, so later tests start
 * without a user. Each name carries a fresh Guid part so rows and files from earlier runs don't
 * collide.
 */
using System;
using System.Linq;
using System.Net;
using Velneto.RISr2.Datastore;
using Velneto.RISr2.Datastore.WebReference;
using Xunit;

namespace Velneto.RISr2.DataWindow.FormDesigner.Tests
{
    /// <summary>
    /// xUnit never runs classes in the same collection in parallel, which matters because they all
    /// switch the credentials of the one shared store.
    /// </summary>
    [Collection("RIS server")]
    public class DataLayerTests
    {
        /// <summary>
        /// A null user sets Credentials to null and ignores the password. The returned store is the
        /// shared instance, so a test may call Store only for this side effect.
        /// </summary>
        private static RISDataStore Store(string user, string password)
        {
            RISDataStore store = RISDataStore.getInstance();
            store.Credentials = user == null ? null : new NetworkCredential(user, password);
            return store;
        }

        [Fact]
        public void TypedDataSetRoundTripGetsKeysAndValuesFromTheServer()
        {
            RISDataStore store = Store(null, null);
            // A "N" formatted Guid is 32 hex digits with no hyphens, so the name is "T" plus its
            // first 8 digits, nine characters in all.
            string name = "T" + Guid.NewGuid().ToString("N").Substring(0, 8);

            Status status = new Status();
            Status.STATUSRow row = status.STATUS.NewSTATUSRow();
            row.NAME = name;
            row.DESCRIPTION = "first";
            row.TYPE = "SPS";
            status.STATUS.AddSTATUSRow(row);
            // An added row holds a negative key until it is saved. The next assertion expects
            // updateLookupTable to write the server's key back into this same row object.
            Assert.True(row.STATUS_KEY < 0);
            store.updateLookupTable(status);
            decimal key = row.STATUS_KEY;
            Assert.True(key >= 1000);

            // The row is edited after its first save, and the reload below finds it under the same
            // key. So the second update must change the server row in place rather than add one.
            row.DESCRIPTION = "second";
            store.updateLookupTable(status);
            Status reloaded = new Status();
            store.loadLookupTable(reloaded);
            Assert.Equal("second", reloaded.STATUS.FindBySTATUS_KEY(key).DESCRIPTION);
            // The reloaded table must also hold the SCHEDULED row of type ORDER, so
            // loadLookupTable returns the whole table and not only the rows this test wrote.
            Assert.Contains(reloaded.STATUS.Rows.Cast<Status.STATUSRow>(), r => r.NAME == "SCHEDULED" && r.TYPE == "ORDER");

            status.STATUS.FindBySTATUS_KEY(key).Delete();
            store.updateLookupTable(status);
            // Lookup by table name returns the data set untyped, hence the cast back to Status.
            reloaded = (Status)store.getLookupTable("Status");
            Assert.Null(reloaded.STATUS.FindBySTATUS_KEY(key));

            UserGroup groups = new UserGroup();
            UserGroup.USER_GROUPRow group = groups.USER_GROUP.NewUSER_GROUPRow();
            group.NAME = name;
            groups.USER_GROUP.AddUSER_GROUPRow(group);
            UserGroup.USER_X_USER_GROUPRow member = groups.USER_X_USER_GROUP.NewUSER_X_USER_GROUPRow();
            member.USER_GROUP_KEY = group.USER_GROUP_KEY;
            member.PERSON_KEY = 2;
            groups.USER_X_USER_GROUP.AddUSER_X_USER_GROUPRow(member);
            store.updateLookupTable(groups);
            Assert.True(group.USER_GROUP_KEY >= 1000);
            Assert.Equal(group.USER_GROUP_KEY, member.USER_GROUP_KEY);

            UserGroup fromServer = new UserGroup();
            // This overload loads only the USER_GROUP rows whose USER_GROUP_KEY column equals the
            // given key. The asserts expect exactly that group plus its membership row in the
            // child table.
            store.getLookupTable(fromServer, fromServer.USER_GROUP, fromServer.USER_GROUP.Columns["USER_GROUP_KEY"], group.USER_GROUP_KEY);
            Assert.Equal(1, fromServer.USER_GROUP.Count);
            Assert.Equal(name, fromServer.USER_GROUP[0].NAME);
            Assert.Equal(2m, fromServer.USER_X_USER_GROUP[0].PERSON_KEY);
            // The child row is deleted before its parent, and one update then removes both from
            // the server.
            member.Delete();
            group.Delete();
            store.updateLookupTable(groups);
        }

        [Fact]
        public void ConfigurationFilesKeepVersionsAndRefuseALockHeldByAnotherUser()
        {
            string name = "DataWindow.Test" + Guid.NewGuid().ToString("N") + ".xml";
            RISDataStore store = Store("admin", "admin");
            try
            {
                // Two saves under one name are expected to become versions 1 and 2, with their
                // change comments kept in the history.
                store.updateConfigurationFile(name, true, new byte[] { 1, 2, 3, 4, 5 }, "DATAWINDOW", "first");
                store.updateConfigurationFile(name, true, new byte[] { 6, 7, 8, 9, 10 }, "DATAWINDOW", "second");
                Assert.Equal(2m, store.getConfigurationFileMaxVersion(name));
                Assert.Equal(new byte[] { 1, 2, 3, 4, 5 }, store.getConfigurationFile(name, 1));
                // Version -1 asks for the newest content, while a name the server lacks gives an
                // empty array rather than null or an exception.
                Assert.Equal(new byte[] { 6, 7, 8, 9, 10 }, store.getConfigurationFile(name, -1));
                Assert.Empty(store.getConfigurationFile(name + ".missing", -1));
                Assert.Equal(new[] { "first", "second" },
                    store.getConfigurationFileHistory(name).CONFIGURATION_FILE.Rows.Cast<ConfigurationFileList.CONFIGURATION_FILERow>().OrderBy(r => r.VERSION).Select(r => r["CHANGE_COMMENT"]));
                // The listing must hold this file exactly once, showing its latest version.
                ConfigurationFileList.CONFIGURATION_FILERow file = store.getConfigurationFileList(1).CONFIGURATION_FILE.Rows
                    .Cast<ConfigurationFileList.CONFIGURATION_FILERow>().Single(r => r.NAME == name);
                Assert.Equal(2m, file.VERSION);

                // The return value is ignored because switching credentials on the singleton also
                // changes the user behind store, so this lock is taken as viewer.
                Store("viewer", "viewer");
                Assert.True(store.lockConfigurationFile(name));
                Store("admin", "admin");
                // While viewer holds the lock, admin can neither lock nor save; the save throws
                // InvalidOperationException.
                Assert.False(store.lockConfigurationFile(name));
                Assert.Throws<InvalidOperationException>(() => store.updateConfigurationFile(name, true, new byte[] { 0 }, "DATAWINDOW"));
                // The lock is released as viewer, its holder, before admin takes it again to
                // delete.
                Store("viewer", "viewer").unlockConfigurationFile(name);
                Store("admin", "admin");
                Assert.True(store.lockConfigurationFile(name));
                store.deleteConfigurationFile(file.CONFIGURATION_FILE_KEY);
                // After the file is deleted by key, its name has no versions left, so the maximum
                // reads 0.
                Assert.Equal(0m, store.getConfigurationFileMaxVersion(name));
            }
            finally
            {
                // Clears the credentials so later tests in the collection don't run as admin or
                // viewer.
                Store(null, null);
            }
        }

        [Fact]
        public void SignInAcceptsTheSeededUsersAndRefusesAWrongPassword()
        {
            try
            {
                Assert.True(Store("admin", "admin").ValidateCredentials());
                // After validation the singleton reports the signed-in user name.
                Assert.Equal("admin", RISDataStore.getInstance().UserName);
                Assert.True(Store("viewer", "viewer").ValidateCredentials());
                // A wrong password and an unknown user both give false rather than an exception.
                Assert.False(Store("admin", "wrong").ValidateCredentials());
                Assert.False(Store("nobody", "admin").ValidateCredentials());
            }
            finally
            {
                Store(null, null);
            }
        }
    }
}
