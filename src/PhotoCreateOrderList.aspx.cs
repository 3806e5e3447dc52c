/*
 * Returns the pending order list as text/xml, using the string produced by
 * DALOrder.GetPhotoCreatePendingOrders as the whole response body. If that call throws, the
 * exception is logged and the body stays empty.
 */
using System;
using System.Web;
using System.Data.SqlClient;
using LandaLin.Core.Utility;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Diagnostics;
using LandaLin.Core.DataAccessServices;
using LandaLin.Core.Constants;

namespace Partner
{
    public class PhotoCreateOrderList : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            string responseXmlString = string.Empty;

            try
            {
                // The inner try handles a query failure; the outer try lets the finally block
                // write the response on every path.
                try
                {
                    DALOrder order = new DALOrder();
                    responseXmlString = order.GetPhotoCreatePendingOrders();
                }
                catch (Exception exEventHandler)
                {
                    try
                    {
                        LandaLin.Core.Logger.Logger.SystemEventLog.WriteException("PhotoCreate OrderList", "Received an exception handling event", exEventHandler, EventLogEntryType.Error);
                    }
                    catch (Exception exEventLog)
                    {
                    }
                }
            }
            finally
            {
                // Response.End stops further page processing once the body is written.
                Response.Clear();
                Response.ContentType = "text/xml";
                Response.Write(responseXmlString);
                Response.End();
            }
        }
    }
}
