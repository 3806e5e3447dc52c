/*
 * Ties order status messages to the Entourage partner, so HandleEvent updates only orders stored
 * under that name.
 */
using System.Web;
using System.Xml;
using LandaLin.Core.Constants;

namespace LandaLin.Core.PartnerAckProcessing
{
    public class OrderEventEntourage : OrderEventBase
    {
        public OrderEventEntourage(XmlDocument eventXml, HttpApplicationState application)
            : base(eventXml, application, PartnerNames.Entourage)
        {
        }
    }
}
