/*
 * Ties order status messages to the RPI partner, so HandleEvent updates only that partner's
 * orders.
 */
using System.Web;
using System.Xml;
using LandaLin.Core.Constants;

namespace LandaLin.Core.PartnerAckProcessing
{
    public class OrderEventRPI : OrderEventBase
    {
        public OrderEventRPI(XmlDocument eventXml, HttpApplicationState application)
            : base(eventXml, application, PartnerNames.RPI)
        {
        }
    }
}
