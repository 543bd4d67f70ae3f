// Stands in for the RIS application server behind the web-service proxy ServiceWse: the server's work
// is done in process against PostgreSQL (setting RisServerConnection).
using System;
using System.ComponentModel;
using System.Configuration;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using Npgsql;

namespace Velneto.RISr2.Datastore.WebReference
{
    /// <summary>
    /// The RIS application server as the studio sees it. Every call runs against the RIS database and
    /// raises <see cref="BeforeWSCall"/> and <see cref="AfterWSCall"/> around it.
    /// </summary>
    public partial class ServiceWse
    {
        private const string csDefaultConnection = "Host=localhost;Port=5432;Database=ris;Username=ris;Password=ris";

        private static readonly object msInitLock = new object();
        private static bool msInitialized;
        private static volatile bool msConnectionDown;

        /// <summary>Signature of the hooks raised around each server call.</summary>
        public delegate void WSCall(string name, object[] args);

        /// <summary>Raised before each server call with its name and arguments.</summary>
        public static event WSCall BeforeWSCall;

        /// <summary>Raised after each server call, whether it succeeded or not.</summary>
        public static event WSCall AfterWSCall;

        /// <summary>Address of the server (setting RisServerUrl).</summary>
        public string Url { get; set; }

        /// <summary>The signed-in user's credentials; null while nobody is signed in.</summary>
        public NetworkCredential Credentials { get; set; }

        /// <summary>Creates the proxy for the server named by the setting RisServerUrl.</summary>
        public ServiceWse()
        {
            Url = ConfigurationManager.AppSettings["RisServerUrl"] ?? "http://localhost/RIS/ServiceWse.asmx";
        }

        /// <summary>True when the last call could not reach the server.</summary>
        public static bool IsWSConnectionDown()
        {
            return msConnectionDown;
        }

        /// <summary>Tells the user that the server cannot be reached; true when they choose to retry.</summary>
        public static bool WSIsDownPrompt_IsRetry()
        {
            return MessageBox.Show("The RIS server cannot be reached. Retry?", "Vue RIS", MessageBoxButtons.RetryCancel,
                MessageBoxIcon.Warning) == DialogResult.Retry;
        }

        /// <summary>
        /// Sends text to a host and port over TCP and returns the reply read until the other side closes;
        /// null when nothing answers there.
        /// </summary>
        public string sendMessage(string host, int port, string text)
        {
            try
            {
                using (TcpClient client = new TcpClient())
                {
                    client.SendTimeout = client.ReceiveTimeout = 10000;
                    client.Connect(host, port);
                    NetworkStream stream = client.GetStream();
                    byte[] data = Encoding.UTF8.GetBytes(text);
                    stream.Write(data, 0, data.Length);
                    client.Client.Shutdown(SocketShutdown.Send);
                    using (StreamReader reader = new StreamReader(stream, Encoding.UTF8))
                    {
                        return reader.ReadToEnd();
                    }
                }
            }
            catch (SocketException)
            {
                return null;
            }
            catch (IOException)
            {
                return null;
            }
        }

        /// <summary>Runs one server call on its own connection, raising the call hooks around it.</summary>
        internal T Call<T>(string name, object[] args, Func<NpgsqlConnection, T> work)
        {
            BeforeWSCall?.Invoke(name, args);
            try
            {
                NpgsqlConnection connection;
                try
                {
                    connection = Open();
                    msConnectionDown = false;
                }
                catch (Exception ex) when ((ex is NpgsqlException && !(ex is PostgresException)) || ex is SocketException || ex is TimeoutException)
                {
                    msConnectionDown = true;
                    throw new WebException("The RIS server cannot be reached: " + ex.Message, ex);
                }
                using (connection)
                {
                    return work(connection);
                }
            }
            finally
            {
                AfterWSCall?.Invoke(name, args);
            }
        }

        /// <summary>Runs one server call that returns nothing.</summary>
        internal void Call(string name, object[] args, Action<NpgsqlConnection> work)
        {
            Call<object>(name, args, c => { work(c); return null; });
        }

        /// <summary>
        /// Runs a call on a worker thread and reports its result through <paramref name="completed"/> on
        /// the caller's synchronization context, as the proxy's asynchronous calls do.
        /// </summary>
        internal static void CallAsync<TArgs>(Func<object> work, Func<object, Exception, object, TArgs> makeArgs,
            Action<TArgs> completed, object userState)
        {
            AsyncOperation operation = AsyncOperationManager.CreateOperation(userState);
            System.Threading.ThreadPool.QueueUserWorkItem(delegate
            {
                object result = null;
                Exception error = null;
                try
                {
                    result = work();
                }
                catch (Exception ex)
                {
                    error = ex;
                }
                operation.PostOperationCompleted(delegate { completed?.Invoke(makeArgs(result, error, userState)); }, null);
            });
        }

        private static NpgsqlConnection Open()
        {
            string connectionString = ConfigurationManager.AppSettings["RisServerConnection"] ?? csDefaultConnection;
            NpgsqlConnection connection = new NpgsqlConnection(connectionString);
            connection.Open();
            lock (msInitLock)
            {
                if (!msInitialized)
                {
                    try
                    {
                        ServerSchema.Initialize(connection);
                    }
                    catch
                    {
                        connection.Dispose();
                        throw;
                    }
                    msInitialized = true;
                }
            }
            return connection;
        }
    }
}
