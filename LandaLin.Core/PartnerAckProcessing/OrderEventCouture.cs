/*
 * Ties order status messages to the Couture partner, so HandleEvent updates only orders stored
 * under that name.
 */
using System.Web;
using System.Xml;
using LandaLin.Core.Constants;

namespace LandaLin.Core.PartnerAckProcessing
{
    public class OrderEventCouture : OrderEventBase
    {
        public OrderEventCouture(XmlDocument eventXml, HttpApplicationState application)
            : base(eventXml, application, PartnerNames.Couture)
        {
        }
    }
}
