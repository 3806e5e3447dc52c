/*
 * Ties order status messages to the WOYC partner, so HandleEvent updates only orders stored under
 * that name.
 */
using System.Web;
using System.Xml;
using LandaLin.Core.Constants;

namespace LandaLin.Core.PartnerAckProcessing
{
    public class OrderEventWOYC : OrderEventBase
    {
        public OrderEventWOYC(XmlDocument eventXml, HttpApplicationState application)
            : base(eventXml, application, PartnerNames.WOYC)
        {
        }
    }
}
