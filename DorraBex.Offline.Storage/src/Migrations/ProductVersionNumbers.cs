namespace DorraBex.Offline.Storage.Migrations
{
    /// <summary>
    /// This class is used for data migrations and should contain the latest product version in which any data migration occurred
    /// </summary>
    public class ProductVersionNumbers
    {
        /// <summary>
        /// Sorts after every listed version, so a migration tagged with this value is treated as
        /// newer than any real product version.
        /// </summary>
        public const string All = "999.999.999.999";

        /// <summary>
        /// Each constant names a product version in which a data migration took place; add a new
        /// one only when a migration is introduced.
        /// </summary>
        public const string v8_2_2_0 = "8.2.2.0";
        public const string v8_4_1_0 = "8.4.1.0";
        public const string v8_5_0_0 = "8.5.0.0";
        public const string v8_5_10_0 = "8.5.10.0";
        public const string v8_6_0_0 = "8.6.0.0";
        public const string v8_6_5_0 = "8.6.5.0";
        public const string v8_7_0_0 = "8.7.0.0";
        public const string v8_8_0_0 = "8.8.0.0";
        public const string v8_9_0_0 = "8.9.0.0";
        public const string v8_10_0_0 = "8.10.0.0";
        public const string v8_11_0_0 = "8.11.0.0";
        public const string v8_12_0_0 = "8.12.0.0";
        public const string v8_16_0_0 = "8.16.0.0";
    }
}
