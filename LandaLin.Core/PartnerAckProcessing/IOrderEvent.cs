namespace LandaLin.Core.PartnerAckProcessing
{
    public interface IOrderEvent
    {
        /// <summary>
        /// Applies the partner's order status message; false when the partner has no such order.
        /// </summary>
        bool HandleEvent();
    }
}
