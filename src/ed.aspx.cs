/*
 * Takes a partner order event as XML from the xmlString form field or, if that is empty, from the
 * session, and has a partner-specific handler process it. The string is logged to the system event
 * log, loaded into an XmlDocument and passed to HandleEvent. The message_response reply has code 0
 * on success and code 1 for missing data, a false handler result or an exception.
 */
using System;
using System.Web;
using System.Xml;
using System.Diagnostics;
using System.Data.SqlClient;
using LandaLin.Core.Utility;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Net.Mail;
using LandaLin.Core.DataAccessServices;
using LandaLin.Core.Constants;

namespace Partner
{
    public class EdOrderEventPage : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            string requestXmlString = Request.Form["xmlString"];
            if (requestXmlString == null || requestXmlString == String.Empty)
                requestXmlString = (string)Session["xmlString"];

            // With both sources empty, the reply is code 1 and nothing is logged or parsed.
            if (String.IsNullOrEmpty(requestXmlString))
            {
                Response.Clear();
                Response.ContentType = "text/xml";
                Response.Write("<message_response><code>1</code><message>No Data</message></message_response>");
                return;
            }

            // Event log errors are ignored so the event is still handled.
            try
            {
                string eventLogMessage = string.Format("An incoming event has arrived:\r\n\r\n{0}", requestXmlString);
                LandaLin.Core.Logger.Logger.SystemEventLog.WriteMessage("Vellevan Server, Version 0.1.0", eventLogMessage, System.Diagnostics.EventLogEntryType.Information);
            }
            catch (Exception ex)
            {
            }

            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(requestXmlString);
                LandaLin.Core.PartnerAckProcessing.IOrderEvent orderEvent = null;
                orderEvent = new LandaLin.Core.PartnerAckProcessing.OrderEventED(xmlDoc, Application);

                int resultCode = 0;
                // Code 1 here means the handler returned false; the message still says Success.
                if (!orderEvent.HandleEvent())
                    resultCode = 1;

                Response.Clear();
                Response.ContentType = "text/xml";
                Response.Write("<message_response><code>" + resultCode.ToString() + "</code><message>Success</message></message_response>");
            }
            catch (Exception ex)
            {
                // A failure while logging the exception does not stop the error reply below.
                try
                {
                    LandaLin.Core.Logger.Logger.SystemEventLog.WriteException("ED EventHub", "Received an exception handling event", ex, EventLogEntryType.Error);
                }
                catch (Exception ex1)
                {
                }

                Response.Clear();
                Response.ContentType = "text/xml";
                Response.Write("<message_response><code>1</code><message>Error Processing Message</message></message_response>");
            }
        }
    }
}
