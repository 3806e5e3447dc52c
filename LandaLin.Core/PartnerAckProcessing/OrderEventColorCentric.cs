/*
 * Ties order status messages to the ColorCentric partner, so HandleEvent updates only orders
 * stored under that name.
 */
using System.Web;
using System.Xml;
using LandaLin.Core.Constants;

namespace LandaLin.Core.PartnerAckProcessing
{
    public class OrderEventColorCentric : OrderEventBase
    {
        public OrderEventColorCentric(XmlDocument eventXml, HttpApplicationState application)
            : base(eventXml, application, PartnerNames.ColorCentric)
        {
        }
    }
}
