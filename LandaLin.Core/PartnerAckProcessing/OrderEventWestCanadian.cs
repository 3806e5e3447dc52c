/*
 * Ties order status messages to the WestCanadian partner, so HandleEvent updates only orders
 * stored under that name.
 */
using System.Web;
using System.Xml;
using LandaLin.Core.Constants;

namespace LandaLin.Core.PartnerAckProcessing
{
    public class OrderEventWestCanadian : OrderEventBase
    {
        public OrderEventWestCanadian(XmlDocument eventXml, HttpApplicationState application)
            : base(eventXml, application, PartnerNames.WestCanadian)
        {
        }
    }
}
