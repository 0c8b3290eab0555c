namespace FreeLayout
{
    /// <summary>
    /// Shared constants for unit conversion, version checks and the watermark.
    /// </summary>
    public class clsConst
    {
        /// <summary>
        /// konstanty pre prevod pri kreslení na papieri - meriame v intch
        /// </summary>
        public const float mm2inch = 0.0393701F;
        /// <summary>
        /// Millimetres become points as mm * mm2inch * inch2point; 210 mm is about 8.27 in, or 595
        /// pt.
        /// </summary>
        public const float inch2point = 72;
        /// <summary>
        /// pevne nastavenie jazyka 
        /// </summary>
        public const string eptStr = "";
        //kod verzie
        public const int version = 10;
        /// <summary>
        /// k opravneniu pristupu k split.dll 
        /// </summary>
        public const byte access = 255;
        //test zapisu do suboru
        public const int zapOne = -1;
        //demo verzia
        public const string DemoTag = "DEMO";

        /// <summary>
        /// oznamovacia hlaska pre najnovsiu verziu
        /// </summary>
        public const string VersionOkPrefix = "OK - V.";
        /// <summary>
        /// Reciprocal of mm2inch, kept as decimal.
        /// </summary>
        public const decimal inch2mm = 25.4M;

        /// <summary>
        /// v nedovereni pridaj vodoznak 
        /// </summary>
        public const string WatermarkText = " DEMO VERSION of FREE LAYOUT software (www.vendor.example) ";
    }
}
