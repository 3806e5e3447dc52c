/*
 * Ties order status messages to the PhotoCreate partner, so HandleEvent updates only orders stored
 * under that name.
 */
using System.Web;
using System.Xml;
using LandaLin.Core.Constants;

namespace LandaLin.Core.PartnerAckProcessing
{
    public class OrderEventPhotoCreate : OrderEventBase
    {
        public OrderEventPhotoCreate(XmlDocument eventXml, HttpApplicationState application)
            : base(eventXml, application, PartnerNames.PhotoCreate)
        {
        }
    }
}
