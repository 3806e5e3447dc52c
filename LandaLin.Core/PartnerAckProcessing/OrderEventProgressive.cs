/*
 * Ties order status messages to the Progressive partner, so HandleEvent updates only orders stored
 * under that name.
 */
using System.Web;
using System.Xml;
using LandaLin.Core.Constants;

namespace LandaLin.Core.PartnerAckProcessing
{
    public class OrderEventProgressive : OrderEventBase
    {
        public OrderEventProgressive(XmlDocument eventXml, HttpApplicationState application)
            : base(eventXml, application, PartnerNames.Progressive)
        {
        }
    }
}
