/*
 * Turns a partner's order status XML into one update of the Orders table. A subclass fixes the
 * partner name, and HandleEvent reads the message fields and passes them to
 * DALOrder.UpdateOrderStatus. HandleEvent returns true when at least one row changed.
 */
using System;
using System.Globalization;
using System.Web;
using System.Xml;
using LandaLin.Core.DataAccessServices;

namespace LandaLin.Core.PartnerAckProcessing
{
    /// <summary>
    /// An order_status_message of one partner: partner_order_id, order_status and, where there are such,
    /// status_datetime, ship_method and tracking_number.
    /// </summary>
    public abstract class OrderEventBase : IOrderEvent
    {
        private readonly XmlDocument eventXml;
        private readonly string partner;

        protected OrderEventBase(XmlDocument eventXml, HttpApplicationState application, string partner)
        {
            this.eventXml = eventXml;
            this.partner = partner;
        }

        public bool HandleEvent()
        {
            string statusDateTime = GetValue("status_datetime");
            // A missing or blank status_datetime falls back to the current local time. Any other
            // value must parse under the invariant culture, or DateTime.Parse throws.
            DateTime statusTime = string.IsNullOrEmpty(statusDateTime) ? DateTime.Now : DateTime.Parse(statusDateTime, CultureInfo.InvariantCulture);

            DALOrder order = new DALOrder();
            return order.UpdateOrderStatus(partner, GetValue("partner_order_id"), GetValue("order_status"), statusTime, GetValue("ship_method"), GetValue("tracking_number")) > 0;
        }

        private string GetValue(string name)
        {
            XmlNode node = eventXml.SelectSingleNode("/order_status_message/" + name);
            // A missing element gives null, which UpdateOrderStatus binds as SQL NULL. Found text
            // is trimmed, so whitespace around values in the XML is dropped.
            return node == null ? null : node.InnerText.Trim();
        }
    }
}
