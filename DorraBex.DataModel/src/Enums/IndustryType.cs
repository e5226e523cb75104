/*
 * Lists industry sectors, each with a display label through Description and a place through Order.
 * Every member's number is its Order plus 16: Order runs 1 to 57 and numbers run 17 to 73 with no
 * gaps. A new sector taking Order 58 and number 74 keeps both runs continuous. Members are
 * declared in Order sequence, not label spelling: Aerospace comes before Advertising.
 */
using System.ComponentModel;
using DorraBex.Utilities.Attributes;

namespace DorraBex.DataModel.Enums
{
    /// <summary>
    /// Numbers start at 17, so 0 to 16 match no member and a default value names no sector.
    /// </summary>
    public enum IndustryType
    {
        [Order(1), Description("Aerospace, defence & security")]
        AerospaceDefenceSecurity = 17,
        [Order(2), Description("Advertising")]
        Advertising = 18,
        [Order(3), Description("Agriculture & Agribusiness")]
        AgricultureAgribusiness = 19,
        [Order(4), Description("Air transportation")]
        AirTransportation = 20,
        [Order(5), Description("Asset management")]
        AssetManagement = 21,
        [Order(6), Description("Automotive")]
        Automotive = 22,
        [Order(7), Description("Banking & capital markets")]
        BankingCapitalMarkets = 23,
        [Order(8), Description("Beauty & Cosmetics")]
        BeautyCosmetics = 24,
        [Order(9), Description("Biotechnology")]
        Biotechnology = 25,
        [Order(10), Description("Business services")]
        BusinessServices = 26,
        [Order(11), Description("Capital projects & infrastructure")]
        CapitalProjectsInfrastructure = 27,
        [Order(12), Description("Charities")]
        Charities = 28,
        [Order(13), Description("Chemicals")]
        Chemicals = 29,
        [Order(14), Description("Communications")]
        Communications = 30,
        [Order(15), Description("Construction")]
        Construction = 31,
        [Order(16), Description("Consulting")]
        Consulting = 32,
        [Order(17), Description("Consumer Products")]
        ConsumerProducts = 33,
        [Order(18), Description("Education")]
        Education = 34,
        [Order(19), Description("Electronics")]
        Electronics = 35,
        [Order(20), Description("Employment")]
        Employment = 36,
        [Order(21), Description("Energy")]
        Energy = 37,
        [Order(22), Description("Engineering")]
        Engineering = 38,
        /// <summary>
        /// Entertainment &amp; media (39) and Media &amp; Broadcasting (51) both mention media but
        /// are distinct values.
        /// </summary>
        [Order(23), Description("Entertainment & media")]
        EntertainmentMedia = 39,
        [Order(24), Description("Fashion")]
        Fashion = 40,
        [Order(25), Description("Financial services")]
        FinancialServices = 41,
        [Order(26), Description("Food & Beverage")]
        FoodBeverage = 42,
        [Order(27), Description("Forest, paper & packaging")]
        ForestPaperPackaging = 43,
        /// <summary>
        /// Government &amp; public sector (44) and Public Administration (61) are distinct values.
        /// </summary>
        [Order(28), Description("Government & public sector")]
        GovernmentPublicSector = 44,
        [Order(29), Description("Healthcare")]
        Healthcare = 45,
        [Order(30), Description("Hospitality & leisure")]
        HospitalityLeisure = 46,
        /// <summary>
        /// Information (47) and Information Technology (48) are separate members. Picking one never
        /// implies the other.
        /// </summary>
        [Order(31), Description("Information")]
        Information = 47,
        [Order(32), Description("Information Technology")]
        InformationTechnology = 48,
        [Order(33), Description("Insurance")]
        Insurance = 49,
        [Order(34), Description("Legal Services")]
        LegalServices = 50,
        /// <summary>
        /// Media &amp; Broadcasting has Order 35, before Manufacturing at 36, so Order does not
        /// follow label spelling here.
        /// </summary>
        [Order(35), Description("Media & Broadcasting")]
        MediaBroadcasting = 51,
        [Order(36), Description("Manufacturing")]
        Manufacturing = 52,
        [Order(37), Description("Medical Devices & Supplies")]
        MedicalDevicesSupplies = 53,
        [Order(38), Description("Metals")]
        Metals = 54,
        [Order(39), Description("Music")]
        Music = 55,
        [Order(40), Description("Mining")]
        Mining = 56,
        [Order(41), Description("Oil & gas")]
        OilGas = 57,
        [Order(42), Description("Pharmaceuticals & life sciences")]
        PharmaceuticalsLifeSciences = 58,
        /// <summary>
        /// Power &amp; utilities (59) and Utilities (71) are different values with overlapping
        /// labels.
        /// </summary>
        [Order(43), Description("Power & utilities")]
        PowerUtilities = 59,
        [Order(44), Description("Private equity")]
        PrivateEquity = 60,
        [Order(45), Description("Public Administration")]
        PublicAdministration = 61,
        [Order(46), Description("Public Relations")]
        PublicRelations = 62,
        [Order(47), Description("Publishing")]
        Publishing = 63,
        [Order(48), Description("Real estate")]
        RealEstate = 64,
        /// <summary>
        /// Retail &amp; consumer (65) is separate from Consumer Products (33).
        /// </summary>
        [Order(49), Description("Retail & consumer")]
        RetailConsumer = 65,
        [Order(50), Description("Sports")]
        Sports = 66,
        /// <summary>
        /// Technology (67) is separate from Information Technology (48) and Electronics (35).
        /// </summary>
        [Order(51), Description("Technology")]
        Technology = 67,
        [Order(52), Description("Telecommunications")]
        Telecommunications = 68,
        [Order(53), Description("Transport & logistics")]
        TransportLogistics = 69,
        /// <summary>
        /// Tourism (Order 54) follows Transport &amp; logistics (53), again out of spelling order.
        /// </summary>
        [Order(54), Description("Tourism")]
        Tourism = 70,
        [Order(55), Description("Utilities")]
        Utilities = 71,
        [Order(56), Description("Video Games")]
        VideoGames = 72,
        /// <summary>
        /// WebServices holds both the highest Order, 57, and the highest number, 73.
        /// </summary>
        [Order(57), Description("Web Services")]
        WebServices = 73,
    }
}
