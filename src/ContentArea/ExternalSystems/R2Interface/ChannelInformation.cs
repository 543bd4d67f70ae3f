
/*
 * Holds one channel's host, port and name together with its channel, device and server keys, and
 * shows itself by name.
 */
namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.ExternalSystems.R2Interface
{
    class ChannelInformation
    {
        public string Host { get; set; }
        /// <summary>
        /// Port is kept as text, so nothing here checks that it is numeric or in range.
        /// </summary>
        public string Port { get; set; }
        public string Name { get; set; }
        public decimal ChannelKey { get; set; }
        public decimal DeviceKey { get; set; }
        public decimal ServerKey { get; set; }

        public override string ToString()
        {
            // A null Name makes this return null.
            return Name;
        }
    }
}
