/*
 * Ties order status messages to the Rastar partner, so HandleEvent updates only orders stored
 * under that name.
 */
using System.Web;
using System.Xml;
using LandaLin.Core.Constants;

namespace LandaLin.Core.PartnerAckProcessing
{
    public class OrderEventRastar : OrderEventBase
    {
        public OrderEventRastar(XmlDocument eventXml, HttpApplicationState application)
            : base(eventXml, application, PartnerNames.Rastar)
        {
        }
    }
}
