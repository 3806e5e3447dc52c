/*
 * Ties order status messages to the DPI partner, so HandleEvent updates only that partner's
 * orders.
 */
using System.Web;
using System.Xml;
using LandaLin.Core.Constants;

namespace LandaLin.Core.PartnerAckProcessing
{
    public class OrderEventDPI : OrderEventBase
    {
        public OrderEventDPI(XmlDocument eventXml, HttpApplicationState application)
            : base(eventXml, application, PartnerNames.DPI)
        {
        }
    }
}
