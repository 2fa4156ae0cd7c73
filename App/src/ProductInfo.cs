using System;

namespace App
{
    /// <summary>
    /// The product's online activation: the activation chain logs under this type, and its states
    /// share an IActivationContext.
    /// </summary>
    public sealed class ProductInfo
    {
        /// <summary>
        /// Limits, counters, received licence data and session of one activation run.
        /// </summary>
        public interface IActivationContext
        {
            bool CountdownActive { get; }
            int TrialLimit { get; }
            int RetryCount { get; set; }
            int RetryLimit { get; }
            int PollLimit { get; }
            double TimeoutValue { get; }
            double IntervalValue { get; }
            string LicenceKey { get; set; }
            double Signature { get; set; }
            int Serial { get; set; }
            bool IsActivated { set; }
            bool IsTrial { set; }
            DateTime Expiry { set; }
            IHost Host { get; }
            IConnection Connection { get; }
            void Activate();
            void ResetSession();
            bool HasRequest();
            void BeginRequest();
            void Save();
        }

        public interface IHost
        {
            bool Verify();
        }

        /// <summary>
        /// The link to the licence server.
        /// </summary>
        public interface IConnection
        {
            IChannel Channel { get; }
            IRegistration Registration { get; }
            FeatureSet Features { set; }
            bool Confirm();
        }

        public interface IChannel
        {
            bool Completed { get; }
            DateTime Expiry { get; }
            bool Connect();
            void Poll();
        }

        public interface IRegistration
        {
            Label2 Timeout { set; }
            Label2 Interval { set; }
            string Key { get; }
            double Signature { get; }
            int Serial { get; }
            string Owner { get; }
            bool SendRequest();
            bool Receive();
        }
    }
}
