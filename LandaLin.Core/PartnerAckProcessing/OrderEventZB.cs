/*
 * Ties order status messages to the ZB partner, so HandleEvent updates only that partner's orders.
 */
using System.Web;
using System.Xml;
using LandaLin.Core.Constants;

namespace LandaLin.Core.PartnerAckProcessing
{
    public class OrderEventZB : OrderEventBase
    {
        public OrderEventZB(XmlDocument eventXml, HttpApplicationState application)
            : base(eventXml, application, PartnerNames.ZB)
        {
        }
    }
}
