/*
 * Each OrderEventBase subclass hands one of these strings to the base class, which matches it
 * against the Partner column, so a value must equal the stored text. DALOrder also uses
 * PhotoCreate to pick out that partner's pending orders.
 */
namespace LandaLin.Core.Constants
{
    /// <summary>
    /// The partners, as the Partner column of Orders names them.
    /// </summary>
    public static class PartnerNames
    {
        public const string ColorCentric = "ColorCentric";
        public const string Couture = "Couture";
        public const string DPI = "DPI";
        public const string ED = "ED";
        public const string Entourage = "Entourage";
        public const string Kabook = "Kabook";
        public const string MarathonPress = "MarathonPress";
        public const string PhotoCreate = "PhotoCreate";
        public const string Progressive = "Progressive";
        public const string Rastar = "Rastar";
        public const string RPI = "RPI";
        public const string WestCanadian = "WestCanadian";
        public const string WOYC = "WOYC";
        public const string ZB = "ZB";
    }
}
