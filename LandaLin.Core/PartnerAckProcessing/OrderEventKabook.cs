/*
 * Ties order status messages to the Kabook partner, so HandleEvent updates only orders stored
 * under that name.
 */
using System.Web;
using System.Xml;
using LandaLin.Core.Constants;

namespace LandaLin.Core.PartnerAckProcessing
{
    public class OrderEventKabook : OrderEventBase
    {
        public OrderEventKabook(XmlDocument eventXml, HttpApplicationState application)
            : base(eventXml, application, PartnerNames.Kabook)
        {
        }
    }
}
