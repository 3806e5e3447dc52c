/*
 * Ties order status messages to the ED partner, so HandleEvent updates only that partner's orders.
 */
using System.Web;
using System.Xml;
using LandaLin.Core.Constants;

namespace LandaLin.Core.PartnerAckProcessing
{
    public class OrderEventED : OrderEventBase
    {
        public OrderEventED(XmlDocument eventXml, HttpApplicationState application)
            : base(eventXml, application, PartnerNames.ED)
        {
        }
    }
}
