/*
 * Accepts a partner notification posted as a raw XML request body, translates it into an
 * order_status_message document and passes that to a partner-specific order event handler.
 * GetRPITranslatedXml maps a Notification root with status accepted or rejected to Received or
 * Voided. It maps a Shipment root to Shipped, with date, method and tracking number. Outcomes are
 * signalled by HTTP status as well as by the code: 204 for an empty body, 400 for an unknown root
 * or a false handler result, 503 for any exception, and 200 otherwise.
 */
using System;
using System.IO;
using System.Web;
using System.Text;
using System.Data;
using System.Xml;
using System.Xml.Linq;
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
    public class RpiOrderEventPage : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Only the raw body is read, with no form or session fallback; the whole body, sized
            // by Length, is decoded as UTF-8.
            Stream request = Request.InputStream;
            Byte[] buf = new Byte[request.Length];
            request.Read(buf, 0, buf.Length);
            string requestXmlString = System.Text.Encoding.UTF8.GetString(buf);

            if (String.IsNullOrEmpty(requestXmlString))
            {
                Response.Clear();
                Response.ContentType = "text/xml";
                Response.StatusCode = 204;
                Response.Write("<message_response><code>1</code><message>No Data</message></message_response>");
                return;
            }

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
                XDocument eventXmlDoc = XDocument.Parse(requestXmlString);
                XmlDocument xmlTranslateDoc = GetRPITranslatedXml(eventXmlDoc);

                int resultCode = 0;
                // A null translation has two causes. One is an unrecognized root, for which
                // GetRPITranslatedXml has already written a 400 reply. The other is a Notification
                // status other than accepted or rejected, which falls through to a code 0 Success
                // reply without calling the handler.
                if (xmlTranslateDoc != null)
                {
                    LandaLin.Core.PartnerAckProcessing.IOrderEvent orderEvent = null;
                    orderEvent = new LandaLin.Core.PartnerAckProcessing.OrderEventRPI(xmlTranslateDoc, Application);
                    if (!orderEvent.HandleEvent())
                        resultCode = 1;
                }
                else if (Response.StatusCode == 400)
                {
                    // Return without clearing, so the 400 reply written by GetRPITranslatedXml is
                    // kept.
                    return;
                }

                Response.Clear();
                Response.ContentType = "text/xml";
                if (resultCode != 0)
                    Response.StatusCode = 400;
                Response.Write("<message_response><code>" + resultCode.ToString() + "</code><message>Success</message></message_response>");
            }
            catch (Exception ex)
            {
                try
                {
                    LandaLin.Core.Logger.Logger.SystemEventLog.WriteException("RPI EventHub", "Received an exception handling event", ex, EventLogEntryType.Error);
                }
                catch (Exception ex1)
                {
                }

                // Parse errors, and missing child elements whose .Value is read on null, end here
                // with status 503.
                Response.Clear();
                Response.StatusCode = 503;
                Response.ContentType = "text/xml";
                Response.Write("<message_response><code>1</code><message>Error Processing Message</message></message_response>");
            }
        }

        /// <summary>
        /// Builds the order_status_message document the handler expects, or returns null. For an
        /// unrecognized root it also writes a 400 reply directly to Response, which Page_Load
        /// detects through StatusCode.
        /// </summary>
        private XmlDocument GetRPITranslatedXml(XDocument eventXmlDoc)
        {
            // Uses the root's own namespace, so Notification and Shipment match whether or not the
            // XML declares a default namespace.
            XNamespace ns = eventXmlDoc.Root.Name.Namespace;
            XmlDocument xmlTranslate = null;
            // XDocument.Element looks only at the document's root, so these match only when the
            // root itself is Notification or Shipment; at most one can be non-null.
            XElement eleNotification = eventXmlDoc.Element(ns + "Notification");
            XElement eleShipment = eventXmlDoc.Element(ns + "Shipment");

            if (eleNotification == null &&
                eleShipment == null)
            {
                Response.Clear();
                Response.ContentType = "text/xml";
                Response.StatusCode = 400;
                Response.Write("<message_response><code>1</code><message>Missing Notification/Shipment Element</message></message_response>");
                return xmlTranslate;
            }

            string resultXmlString = string.Empty;
            if (eleNotification != null)
            {
                XElement eleStatus = eleNotification.Element(ns + "Status");
                XElement eleOrderID = eleNotification.Element(ns + "OrderID");

                // Comparison is case-insensitive through ToLower, so Accepted and ACCEPTED both
                // map to Received. A missing Status or OrderID element throws, and Page_Load turns
                // that into a 503.
                switch (eleStatus.Value.ToLower())
                {
                    case ("accepted"):
                        // SecurityElement.Escape replaces XML special characters, so an order id
                        // A&B is embedded as A&amp;B and the string still parses.
                        resultXmlString += string.Format("<order_status_message><partner_order_id>{0}</partner_order_id><order_status>Received</order_status></order_status_message>",
                            System.Security.SecurityElement.Escape(eleOrderID.Value));
                        break;

                    case ("rejected"):
                        resultXmlString += string.Format("<order_status_message><partner_order_id>{0}</partner_order_id><order_status>Voided</order_status></order_status_message>",
                            System.Security.SecurityElement.Escape(eleOrderID.Value));
                        break;

                    default:
                        // Any other status returns null without touching Response, so Page_Load
                        // replies with code 0 and status 200.
                        return xmlTranslate;
                }
            }
            else if (eleShipment != null)
            {
                XElement eleOrderID = eleShipment.Element(ns + "OrderID");
                XElement eleShipDate = eleShipment.Element(ns + "ShipDate");
                XElement eleShipMethod = eleShipment.Element(ns + "ShipMethod");
                XElement eleTrackingNum = eleShipment.Element(ns + "TrackingNum");

                resultXmlString += string.Format("<order_status_message><partner_order_id>{0}</partner_order_id><order_status>Shipped</order_status><status_datetime>{1}</status_datetime><ship_method>{2}</ship_method><tracking_number>{3}</tracking_number></order_status_message>",
                            System.Security.SecurityElement.Escape(eleOrderID.Value),
                            System.Security.SecurityElement.Escape(eleShipDate.Value),
                            System.Security.SecurityElement.Escape(eleShipMethod.Value),
                            System.Security.SecurityElement.Escape(eleTrackingNum.Value));
            }

            if (resultXmlString != string.Empty)
            {
                xmlTranslate = new XmlDocument();
                xmlTranslate.LoadXml(resultXmlString);
            }

            return xmlTranslate;
        }
    }
}
