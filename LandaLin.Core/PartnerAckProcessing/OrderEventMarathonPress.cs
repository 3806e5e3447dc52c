/*
 * Ties order status messages to the MarathonPress partner, so HandleEvent updates only orders
 * stored under that name.
 */
using System.Web;
using System.Xml;
using LandaLin.Core.Constants;

namespace LandaLin.Core.PartnerAckProcessing
{
    public class OrderEventMarathonPress : OrderEventBase
    {
        public OrderEventMarathonPress(XmlDocument eventXml, HttpApplicationState application)
            : base(eventXml, application, PartnerNames.MarathonPress)
        {
        }
    }
}
