namespace LandaLin.Core.Constants
{
    public static class OrderStatus
    {
        /// <summary>
        /// An order's status until its partner answers.
        /// </summary>
        public const string Pending = "Pending";
    }
}
