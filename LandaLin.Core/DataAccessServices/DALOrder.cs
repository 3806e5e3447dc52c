/*
 * Reads and writes rows of the Orders table through Database, which opens a new connection for
 * each call. Status updates come from OrderEventBase and are keyed on partner and partner order
 * id. The PhotoCreate query returns that partner's pending orders as an XML string.
 */
using System;
using System.Data.Common;
using System.Xml.Linq;
using LandaLin.Core.Constants;

namespace LandaLin.Core.DataAccessServices
{
    public class DALOrder
    {
        /// <summary>
        /// Sets the status of the partner's order; a ship method or tracking number left null keeps the one the order has.
        /// Returns the number of orders updated.
        /// </summary>
        public int UpdateOrderStatus(string partner, string partnerOrderId, string orderStatus, DateTime statusDateTime, string shipMethod, string trackingNumber)
        {
            // Values bind in order as @p0 to @p5. A null ship method or tracking number binds as
            // SQL NULL, so COALESCE keeps the stored value. A null partner order id matches no
            // row, because = NULL is never true, and 0 is returned.
            return Database.ExecuteNonQuery(
                "UPDATE Orders SET OrderStatus = @p2, StatusDateTime = @p3, ShipMethod = COALESCE(@p4, ShipMethod), TrackingNumber = COALESCE(@p5, TrackingNumber) WHERE Partner = @p0 AND PartnerOrderId = @p1",
                partner, partnerOrderId, orderStatus, statusDateTime, shipMethod, trackingNumber);
        }

        public string GetPhotoCreatePendingOrders()
        {
            XElement orders = new XElement("orders");
            using (DbConnection connection = Database.OpenConnection())
            using (DbCommand command = Database.CreateCommand(connection,
                "SELECT PartnerOrderId FROM Orders WHERE Partner = @p0 AND OrderStatus = @p1 ORDER BY OrderId",
                PartnerNames.PhotoCreate, OrderStatus.Pending))
            using (DbDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                    orders.Add(new XElement("order", new XElement("partner_order_id", reader.GetString(0))));
            }
            // DisableFormatting keeps the result on one line with no indentation, as in
            // <orders><order><partner_order_id>A</partner_order_id></order></orders>. With no
            // pending orders the result is <orders />.
            return orders.ToString(SaveOptions.DisableFormatting);
        }
    }
}
