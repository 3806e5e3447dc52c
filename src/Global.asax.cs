using System;
using System.Web;
using System.Configuration;
using LandaLin.Core.Utility;

namespace Partner
{
    /// <summary>
    /// Application-level events for the partner endpoints.
    /// </summary>
    public class Global : System.Web.HttpApplication
    {
        void Application_Start(object sender, EventArgs e)
        {
            // Code that runs on application startup
        }

        /// <summary>
        /// Accepts a server certificate only when validation reported no policy errors. This is the
        /// same rule as the inline callbacks set by the pages.
        /// </summary>
        private bool IsValidCert(object sender, System.Security.Cryptography.X509Certificates.X509Certificate certificate, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors sslPolicyErrors)
        {
            return sslPolicyErrors == System.Net.Security.SslPolicyErrors.None;
        }

        void Application_End(object sender, EventArgs e)
        {
            //  Code that runs on application shutdown

        }

        void Application_Error(object sender, EventArgs e)
        {
            // Code that runs when an unhandled error occurs

        }

        /// <summary>
        /// Runs for each new session. The process-wide certificate callback is reassigned every
        /// time. The Initialized check means the load happens only while it has not yet been done.
        /// </summary>
        void Session_Start(object sender, EventArgs e)
        {
            // Code that runs when a new session is started

            System.Net.ServicePointManager.ServerCertificateValidationCallback = new System.Net.Security.RemoteCertificateValidationCallback((certSender, certificate, chain, sslPolicyErrors) => sslPolicyErrors == System.Net.Security.SslPolicyErrors.None);

            // Update Pilot.Values if needed.
            if (!Pilot.Initialized)
                Pilot.Initialize(ConfigurationManager.AppSettings["pilotFilePath"], "", false);
        }

        void Session_End(object sender, EventArgs e) 
        {
            // Code that runs when a session ends. 
            // Note: The Session_End event is raised only when the sessionstate mode
            // is set to InProc in the Web.config file. If session mode is set to StateServer 
            // or SQLServer, the event is not raised.

        }
    }
}
