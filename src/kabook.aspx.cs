/*
 * Accepts a partner acknowledgement as XML from the xmlString form field or the session, and hands
 * it to a partner-specific order event handler. The XML is logged, stripped of the exact version
 * declaration and of every _REDO substring, loaded into an XmlDocument and processed by
 * HandleEvent. Each branch sets responseXmlString, and the finally block writes it and ends the
 * response. Code 0 means success, and -1 means no data, a false result or an exception.
 */
using System;
using System.Web;
using System.Xml;
using System.Data.SqlClient;
using LandaLin.Core.Utility;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Diagnostics;
using System.Net.Mail;
using LandaLin.Core.DataAccessServices;
using LandaLin.Core.Constants;

namespace Partner
{
    public class kabook : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            string requestXmlString = Request.Form["xmlString"];
            // The session fallback applies only when the form field is null or empty.
            if (string.IsNullOrEmpty(requestXmlString))
                requestXmlString = (string)Session["xmlString"];

            string responseXmlString = String.Empty;

            try
            {
                if (String.IsNullOrEmpty(requestXmlString))
                {
                    // No data gives code -1; the finally block writes it.
                    responseXmlString = "<message_response><code>-1</code><message>No Data</message></message_response>";
                }
                else
                {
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
                        // Strips the exact <?xml version="1.0"?> text and every _REDO substring,
                        // so an element such as ORDER_REDO is handled as ORDER.
                        string ackXmlString = requestXmlString.Replace("<?xml version=\"1.0\"?>", "").Replace("_REDO", "");

                        XmlDocument xmlDoc = new XmlDocument();
                        xmlDoc.LoadXml(ackXmlString);
                        // Typed as the concrete handler class rather than IOrderEvent; only
                        // HandleEvent is called on it.
                        LandaLin.Core.PartnerAckProcessing.OrderEventKabook orderEvent = new LandaLin.Core.PartnerAckProcessing.OrderEventKabook(xmlDoc, Application);

                        int resultCode = 0;
                        // A false result yields -1 while the message text still reads Success.
                        if (!orderEvent.HandleEvent())
                            resultCode = -1;

                        responseXmlString = "<message_response><code>" + resultCode.ToString() + "</code><message>Success</message></message_response>";
                    }
                    catch (Exception ex)
                    {
                        try
                        {
                            LandaLin.Core.Logger.Logger.SystemEventLog.WriteException("Kabook EventHub", "Received an exception handling event", ex, EventLogEntryType.Error);
                        }
                        catch (Exception ex1)
                        {
                        }

                        responseXmlString = "<message_response><code>-1</code><message>Error Processing Message</message></message_response>";
                    }
                }
            }
            finally
            {
                // Reached on each path through the try; Response.End then halts further page
                // processing.
                Response.Clear();
                Response.ContentType = "text/xml";
                Response.Write(responseXmlString);
                Response.End();
            }
        }
    }
}
