/*
 * Defines a fixed list of countries and territories as an int-backed enum, where every member
 * carries two attributes: an Order number and a display Description. Each member's numeric value
 * is written out explicitly and has no link to its position, so a stored or cast integer maps to a
 * member only through the number after the equals sign. The Order numbers rise by one from 1 to
 * 249 in the same sequence as the declarations. The first five entries are the United Kingdom,
 * Guernsey, Jersey, Isle of Man and the United States, and the remaining entries follow the
 * description text. The Description text comes from System.ComponentModel.DescriptionAttribute and
 * keeps spaces, commas, brackets, hyphens and accents that the identifiers drop or cannot hold.
 */
using System.ComponentModel;
using DorraBex.Utilities.Attributes;

namespace DorraBex.DataModel.Enums
{
    /// <summary>
    /// No member has the value 0, so default(Country), such as an unset field, is 0, which matches
    /// no name: Enum.IsDefined returns false for it and ToString gives "0". Casting any int also
    /// compiles without a check, so (Country)999 simply holds 999. Enum.GetValues returns members
    /// sorted by numeric value, not by declaration or Order, so Afghanistan (4) comes first there
    /// and UnitedKingdom (826) comes much later; a list in Order sequence has to be sorted on the
    /// Order attribute.
    /// </summary>
    public enum Country
    {
        /// <summary>
        /// First by Order but not by value; Order and the numeric value are independent, so
        /// renumbering Order leaves every stored integer meaning the same member, while editing a
        /// value changes which member an existing integer maps to.
        /// </summary>
        [Order(1)]
        [Description("United Kingdom")]
        UnitedKingdom = 826,

        /// <summary>
        /// Guernsey, Jersey and IsleOfMan hold the consecutive values 831, 832 and 833 and sit next
        /// to UnitedKingdom at the top of the Order sequence rather than in alphabetical position.
        /// </summary>
        [Order(2)]
        [Description("Guernsey")]
        Guernsey = 831,

        [Order(3)]
        [Description("Jersey")]
        Jersey = 832,

        [Order(4)]
        [Description("Isle of Man")]
        IsleOfMan = 833,

        /// <summary>
        /// UnitedStates closes the leading group at Order 5; from Order 6 onward the entries follow
        /// the description text largely alphabetically, starting again at Afghanistan.
        /// </summary>
        [Order(5)]
        [Description("United States")]
        UnitedStates = 840,

        /// <summary>
        /// C# has no octal literals, so the leading zeros in 004 are ignored and the value is
        /// decimal 4, the smallest value in the enum.
        /// </summary>
        [Order(6)]
        [Description("Afghanistan")]
        Afghanistan = 004,

        /// <summary>
        /// The identifier itself contains a non-ASCII letter, so ToString returns "ÅlandIslands"
        /// and parsing by name needs that exact character; the Description gives the spaced display
        /// form.
        /// </summary>
        [Order(7)]
        [Description("Åland Islands")]
        ÅlandIslands = 248,

        [Order(8)]
        [Description("Albania")]
        Albania = 008,

        [Order(9)]
        [Description("Algeria")]
        Algeria = 012,

        [Order(10)]
        [Description("American Samoa")]
        AmericanSamoa = 016,

        [Order(11)]
        [Description("Andorra")]
        Andorra = 020,

        [Order(12)]
        [Description("Angola")]
        Angola = 024,

        [Order(13)]
        [Description("Anguilla")]
        Anguilla = 660,

        /// <summary>
        /// Read as decimal like every literal here, 010 is ten, not eight.
        /// </summary>
        [Order(14)]
        [Description("Antarctica")]
        Antarctica = 010,

        [Order(15)]
        [Description("Antigua and Barbuda")]
        AntiguaAndBarbuda = 028,

        [Order(16)]
        [Description("Argentina")]
        Argentina = 032,

        [Order(17)]
        [Description("Armenia")]
        Armenia = 051,

        [Order(18)]
        [Description("Aruba")]
        Aruba = 533,

        [Order(19)]
        [Description("Australia")]
        Australia = 036,

        [Order(20)]
        [Description("Austria")]
        Austria = 040,

        [Order(21)]
        [Description("Azerbaijan")]
        Azerbaijan = 031,

        [Order(22)]
        [Description("Bahamas")]
        Bahamas = 044,

        [Order(23)]
        [Description("Bahrain")]
        Bahrain = 048,

        [Order(24)]
        [Description("Bangladesh")]
        Bangladesh = 050,

        [Order(25)]
        [Description("Barbados")]
        Barbados = 052,

        [Order(26)]
        [Description("Belarus")]
        Belarus = 112,

        [Order(27)]
        [Description("Belgium")]
        Belgium = 056,

        [Order(28)]
        [Description("Belize")]
        Belize = 084,

        [Order(29)]
        [Description("Benin")]
        Benin = 204,

        [Order(30)]
        [Description("Bermuda")]
        Bermuda = 060,

        [Order(31)]
        [Description("Bhutan")]
        Bhutan = 064,

        /// <summary>
        /// Description keeps the comma and trailing "of", while the identifier joins the words with
        /// the comma and spaces removed, so member names cannot be matched to descriptions by
        /// simple string comparison.
        /// </summary>
        [Order(32)]
        [Description("Bolivia, Plurinational State of")]
        BoliviaPlurinationalStateOf = 068,

        [Order(33)]
        [Description("Bonaire, Sint Eustatius and Saba")]
        BonaireSintEustatiusAndSaba = 535,

        [Order(34)]
        [Description("Bosnia and Herzegovina")]
        BosniaAndHerzegovina = 070,

        [Order(35)]
        [Description("Botswana")]
        Botswana = 072,

        [Order(36)]
        [Description("Bouvet Island")]
        BouvetIsland = 074,

        [Order(37)]
        [Description("Brazil")]
        Brazil = 076,

        [Order(38)]
        [Description("British Indian Ocean Territory")]
        BritishIndianOceanTerritory = 086,

        [Order(39)]
        [Description("Brunei Darussalam")]
        BruneiDarussalam = 096,

        [Order(40)]
        [Description("Bulgaria")]
        Bulgaria = 100,

        [Order(41)]
        [Description("Burkina Faso")]
        BurkinaFaso = 854,

        [Order(42)]
        [Description("Burundi")]
        Burundi = 108,

        /// <summary>
        /// Cape Verde has Order 43 and Cambodia has Order 44, so sorting by Order and sorting by
        /// Description text put these two in opposite sequences.
        /// </summary>
        [Order(43)]
        [Description("Cape Verde")]
        CapeVerde = 132,

        [Order(44)]
        [Description("Cambodia")]
        Cambodia = 116,

        [Order(45)]
        [Description("Cameroon")]
        Cameroon = 120,

        [Order(46)]
        [Description("Canada")]
        Canada = 124,

        [Order(47)]
        [Description("Cayman Islands")]
        CaymanIslands = 136,

        [Order(48)]
        [Description("Central African Republic")]
        CentralAfricanRepublic = 140,

        [Order(49)]
        [Description("Chad")]
        Chad = 148,

        [Order(50)]
        [Description("Chile")]
        Chile = 152,

        [Order(51)]
        [Description("China")]
        China = 156,

        [Order(52)]
        [Description("Christmas Island")]
        ChristmasIsland = 162,

        /// <summary>
        /// The brackets in the Description are dropped from the identifier, giving
        /// CocosKeelingIslands.
        /// </summary>
        [Order(53)]
        [Description("Cocos (Keeling) Islands")]
        CocosKeelingIslands = 166,

        [Order(54)]
        [Description("Colombia")]
        Colombia = 170,

        [Order(55)]
        [Description("Comoros")]
        Comoros = 174,

        /// <summary>
        /// By Order this entry (56) comes before Congo (57), but by value it comes after, because
        /// 180 is greater than 178; the two sort orders disagree for this pair.
        /// </summary>
        [Order(56)]
        [Description("Congo, the Democratic Republic of the")]
        CongoTheDemocraticRepublicOfThe = 180,

        [Order(57)]
        [Description("Congo")]
        Congo = 178,

        [Order(58)]
        [Description("Cook Islands")]
        CookIslands = 184,

        [Order(59)]
        [Description("Costa Rica")]
        CostaRica = 188,

        /// <summary>
        /// The identifier drops the apostrophe but keeps the accented ô and the lowercase d, so it
        /// differs in case as well as punctuation from a spaced-out form of the Description.
        /// </summary>
        [Order(60)]
        [Description("Côte d'Ivoire")]
        CôtedIvoire = 384,

        [Order(61)]
        [Description("Croatia")]
        Croatia = 191,

        [Order(62)]
        [Description("Cuba")]
        Cuba = 192,

        [Order(63)]
        [Description("Curaçao")]
        Curaçao = 531,

        [Order(64)]
        [Description("Cyprus")]
        Cyprus = 196,

        [Order(65)]
        [Description("Czech Republic")]
        CzechRepublic = 203,

        [Order(66)]
        [Description("Denmark")]
        Denmark = 208,

        [Order(67)]
        [Description("Djibouti")]
        Djibouti = 262,

        [Order(68)]
        [Description("Dominica")]
        Dominica = 212,

        [Order(69)]
        [Description("Dominican Republic")]
        DominicanRepublic = 214,

        [Order(70)]
        [Description("Ecuador")]
        Ecuador = 218,

        [Order(71)]
        [Description("Egypt")]
        Egypt = 818,

        [Order(72)]
        [Description("El Salvador")]
        ElSalvador = 222,

        [Order(73)]
        [Description("Equatorial Guinea")]
        EquatorialGuinea = 226,

        [Order(74)]
        [Description("Eritrea")]
        Eritrea = 232,

        [Order(75)]
        [Description("Estonia")]
        Estonia = 233,

        [Order(76)]
        [Description("Ethiopia")]
        Ethiopia = 231,

        [Order(77)]
        [Description("Falkland Islands")]
        FalklandIslands = 238,

        [Order(78)]
        [Description("Faroe Islands")]
        FaroeIslands = 234,

        [Order(79)]
        [Description("Fiji")]
        Fiji = 242,

        [Order(80)]
        [Description("Finland")]
        Finland = 246,

        [Order(81)]
        [Description("France")]
        France = 250,

        [Order(82)]
        [Description("French Guiana")]
        FrenchGuiana = 254,

        [Order(83)]
        [Description("French Polynesia")]
        FrenchPolynesia = 258,

        [Order(84)]
        [Description("French Southern Territories")]
        FrenchSouthernTerritories = 260,

        [Order(85)]
        [Description("Gabon")]
        Gabon = 266,

        [Order(86)]
        [Description("Gambia")]
        Gambia = 270,

        [Order(87)]
        [Description("Georgia")]
        Georgia = 268,

        [Order(88)]
        [Description("Germany")]
        Germany = 276,

        [Order(89)]
        [Description("Ghana")]
        Ghana = 288,

        [Order(90)]
        [Description("Gibraltar")]
        Gibraltar = 292,

        [Order(91)]
        [Description("Greece")]
        Greece = 300,

        [Order(92)]
        [Description("Greenland")]
        Greenland = 304,

        [Order(93)]
        [Description("Grenada")]
        Grenada = 308,

        [Order(94)]
        [Description("Guadeloupe")]
        Guadeloupe = 312,

        [Order(95)]
        [Description("Guam")]
        Guam = 316,

        [Order(96)]
        [Description("Guatemala")]
        Guatemala = 320,

        [Order(97)]
        [Description("Guinea")]
        Guinea = 324,

        [Order(98)]
        [Description("Guinea-Bissau")]
        GuineaBissau = 624,

        [Order(99)]
        [Description("Guyana")]
        Guyana = 328,

        [Order(100)]
        [Description("Haiti")]
        Haiti = 332,

        [Order(101)]
        [Description("Heard Island and McDonald Islands")]
        HeardIslandAndMcDonaldIslands = 334,

        [Order(102)]
        [Description("Holy See (Vatican City State)")]
        HolySeeVaticanCityState = 336,

        [Order(103)]
        [Description("Honduras")]
        Honduras = 340,

        [Order(104)]
        [Description("Hong Kong")]
        HongKong = 344,

        [Order(105)]
        [Description("Hungary")]
        Hungary = 348,

        [Order(106)]
        [Description("Iceland")]
        Iceland = 352,

        [Order(107)]
        [Description("India")]
        India = 356,

        [Order(108)]
        [Description("Indonesia")]
        Indonesia = 360,

        [Order(109)]
        [Description("Iran, Islamic Republic of")]
        IranIslamicRepublicOf = 364,

        [Order(110)]
        [Description("Iraq")]
        Iraq = 368,

        [Order(111)]
        [Description("Ireland")]
        Ireland = 372,

        [Order(112)]
        [Description("Israel")]
        Israel = 376,

        [Order(113)]
        [Description("Italy")]
        Italy = 380,

        [Order(114)]
        [Description("Jamaica")]
        Jamaica = 388,

        [Order(115)]
        [Description("Japan")]
        Japan = 392,

        [Order(116)]
        [Description("Jordan")]
        Jordan = 400,

        [Order(117)]
        [Description("Kazakhstan")]
        Kazakhstan = 398,

        [Order(118)]
        [Description("Kenya")]
        Kenya = 404,

        [Order(119)]
        [Description("Kiribati")]
        Kiribati = 296,

        /// <summary>
        /// The apostrophe in "People's" is removed in the identifier, which reads Peoples; the same
        /// applies to LaoPeoplesDemocraticRepublic below.
        /// </summary>
        [Order(120)]
        [Description("Korea, Democratic People's Republic of")]
        KoreaDemocraticPeoplesRepublicOf = 408,

        [Order(121)]
        [Description("Korea, Republic of")]
        KoreaRepublicOf = 410,

        [Order(122)]
        [Description("Kuwait")]
        Kuwait = 414,

        [Order(123)]
        [Description("Kyrgyzstan")]
        Kyrgyzstan = 417,

        [Order(124)]
        [Description("Lao People's Democratic Republic")]
        LaoPeoplesDemocraticRepublic = 418,

        [Order(125)]
        [Description("Latvia")]
        Latvia = 428,

        [Order(126)]
        [Description("Lebanon")]
        Lebanon = 422,

        [Order(127)]
        [Description("Lesotho")]
        Lesotho = 426,

        [Order(128)]
        [Description("Liberia")]
        Liberia = 430,

        [Order(129)]
        [Description("Libya")]
        Libya = 434,

        [Order(130)]
        [Description("Liechtenstein")]
        Liechtenstein = 438,

        [Order(131)]
        [Description("Lithuania")]
        Lithuania = 440,

        [Order(132)]
        [Description("Luxembourg")]
        Luxembourg = 442,

        [Order(133)]
        [Description("Macao")]
        Macao = 446,

        [Order(134)]
        [Description("Macedonia, the former Yugoslav Republic of")]
        MacedoniaTheFormerYugoslavRepublicOf = 807,

        [Order(135)]
        [Description("Madagascar")]
        Madagascar = 450,

        [Order(136)]
        [Description("Malawi")]
        Malawi = 454,

        [Order(137)]
        [Description("Malaysia")]
        Malaysia = 458,

        [Order(138)]
        [Description("Maldives")]
        Maldives = 462,

        [Order(139)]
        [Description("Mali")]
        Mali = 466,

        [Order(140)]
        [Description("Malta")]
        Malta = 470,

        [Order(141)]
        [Description("Marshall Islands")]
        MarshallIslands = 584,

        [Order(142)]
        [Description("Martinique")]
        Martinique = 474,

        [Order(143)]
        [Description("Mauritania")]
        Mauritania = 478,

        [Order(144)]
        [Description("Mauritius")]
        Mauritius = 480,

        /// <summary>
        /// Mayotte's value 175 places it next to Comoros (174) in value order, far from its Order
        /// position of 145 among entries in the 470 to 490 range.
        /// </summary>
        [Order(145)]
        [Description("Mayotte")]
        Mayotte = 175,

        [Order(146)]
        [Description("Mexico")]
        Mexico = 484,

        [Order(147)]
        [Description("Micronesia, Federated States of")]
        MicronesiaFederatedStatesOf = 583,

        [Order(148)]
        [Description("Moldova, Republic of")]
        MoldovaRepublicOf = 498,

        [Order(149)]
        [Description("Monaco")]
        Monaco = 492,

        [Order(150)]
        [Description("Mongolia")]
        Mongolia = 496,

        [Order(151)]
        [Description("Montenegro")]
        Montenegro = 499,

        [Order(152)]
        [Description("Montserrat")]
        Montserrat = 500,

        [Order(153)]
        [Description("Morocco")]
        Morocco = 504,

        [Order(154)]
        [Description("Mozambique")]
        Mozambique = 508,

        [Order(155)]
        [Description("Myanmar")]
        Myanmar = 104,

        [Order(156)]
        [Description("Namibia")]
        Namibia = 516,

        [Order(157)]
        [Description("Nauru")]
        Nauru = 520,

        [Order(158)]
        [Description("Nepal")]
        Nepal = 524,

        [Order(159)]
        [Description("Netherlands")]
        Netherlands = 528,

        [Order(160)]
        [Description("New Caledonia")]
        NewCaledonia = 540,

        [Order(161)]
        [Description("New Zealand")]
        NewZealand = 554,

        [Order(162)]
        [Description("Nicaragua")]
        Nicaragua = 558,

        [Order(163)]
        [Description("Niger")]
        Niger = 562,

        [Order(164)]
        [Description("Nigeria")]
        Nigeria = 566,

        [Order(165)]
        [Description("Niue")]
        Niue = 570,

        [Order(166)]
        [Description("Norfolk Island")]
        NorfolkIsland = 574,

        [Order(167)]
        [Description("Northern Mariana Islands")]
        NorthernMarianaIslands = 580,

        [Order(168)]
        [Description("Norway")]
        Norway = 578,

        [Order(169)]
        [Description("Oman")]
        Oman = 512,

        [Order(170)]
        [Description("Pakistan")]
        Pakistan = 586,

        [Order(171)]
        [Description("Palau")]
        Palau = 585,

        [Order(172)]
        [Description("Palestine, State of")]
        PalestineStateOf = 275,

        [Order(173)]
        [Description("Panama")]
        Panama = 591,

        [Order(174)]
        [Description("Papua New Guinea")]
        PapuaNewGuinea = 598,

        [Order(175)]
        [Description("Paraguay")]
        Paraguay = 600,

        [Order(176)]
        [Description("Peru")]
        Peru = 604,

        [Order(177)]
        [Description("Philippines")]
        Philippines = 608,

        [Order(178)]
        [Description("Pitcairn")]
        Pitcairn = 612,

        [Order(179)]
        [Description("Poland")]
        Poland = 616,

        [Order(180)]
        [Description("Portugal")]
        Portugal = 620,

        [Order(181)]
        [Description("Puerto Rico")]
        PuertoRico = 630,

        [Order(182)]
        [Description("Qatar")]
        Qatar = 634,

        /// <summary>
        /// Another non-ASCII identifier: the é must match exactly when parsing "Réunion" by name,
        /// as with SaintBarthélemy below.
        /// </summary>
        [Order(183)]
        [Description("Réunion")]
        Réunion = 638,

        [Order(184)]
        [Description("Romania")]
        Romania = 642,

        [Order(185)]
        [Description("Russian Federation")]
        RussianFederation = 643,

        [Order(186)]
        [Description("Rwanda")]
        Rwanda = 646,

        [Order(187)]
        [Description("Saint Barthélemy")]
        SaintBarthélemy = 652,

        [Order(188)]
        [Description("Saint Helena, Ascension and Tristan da Cunha")]
        SaintHelenaAscensionAndTristanDaCunha = 654,

        [Order(189)]
        [Description("Saint Kitts and Nevis")]
        SaintKittsAndNevis = 659,

        [Order(190)]
        [Description("Saint Lucia")]
        SaintLucia = 662,

        [Order(191)]
        [Description("Saint Martin (French part)")]
        SaintMartinFrenchPart = 663,

        [Order(192)]
        [Description("Saint Pierre and Miquelon")]
        SaintPierreAndMiquelon = 666,

        [Order(193)]
        [Description("Saint Vincent and the Grenadines")]
        SaintVincentAndTheGrenadines = 670,

        [Order(194)]
        [Description("Samoa")]
        Samoa = 882,

        [Order(195)]
        [Description("San Marino")]
        SanMarino = 674,

        [Order(196)]
        [Description("Sao Tome and Principe")]
        SaoTomeAndPrincipe = 678,

        [Order(197)]
        [Description("Saudi Arabia")]
        SaudiArabia = 682,

        [Order(198)]
        [Description("Senegal")]
        Senegal = 686,

        [Order(199)]
        [Description("Serbia")]
        Serbia = 688,

        [Order(200)]
        [Description("Seychelles")]
        Seychelles = 690,

        [Order(201)]
        [Description("Sierra Leone")]
        SierraLeone = 694,

        [Order(202)]
        [Description("Singapore")]
        Singapore = 702,

        [Order(203)]
        [Description("Sint Maarten (Dutch part)")]
        SintMaartenDutchPart = 534,

        [Order(204)]
        [Description("Slovakia")]
        Slovakia = 703,

        [Order(205)]
        [Description("Slovenia")]
        Slovenia = 705,

        /// <summary>
        /// 090 is decimal 90; the leading zero has no effect.
        /// </summary>
        [Order(206)]
        [Description("Solomon Islands")]
        SolomonIslands = 090,

        [Order(207)]
        [Description("Somalia")]
        Somalia = 706,

        [Order(208)]
        [Description("South Africa")]
        SouthAfrica = 710,

        [Order(209)]
        [Description("South Georgia and the South Sandwich Islands")]
        SouthGeorgiaAndTheSouthSandwichIslands = 239,

        [Order(210)]
        [Description("South Sudan")]
        SouthSudan = 728,

        [Order(211)]
        [Description("Spain")]
        Spain = 724,

        [Order(212)]
        [Description("Sri Lanka")]
        SriLanka = 144,

        [Order(213)]
        [Description("Sudan")]
        Sudan = 729,

        [Order(214)]
        [Description("Suriname")]
        Suriname = 740,

        [Order(215)]
        [Description("Svalbard and Jan Mayen")]
        SvalbardAndJanMayen = 744,

        [Order(216)]
        [Description("Swaziland")]
        Swaziland = 748,

        [Order(217)]
        [Description("Sweden")]
        Sweden = 752,

        [Order(218)]
        [Description("Switzerland")]
        Switzerland = 756,

        [Order(219)]
        [Description("Syrian Arab Republic")]
        SyrianArabRepublic = 760,

        [Order(220)]
        [Description("Taiwan, Province of China")]
        TaiwanProvinceOfChina = 158,

        [Order(221)]
        [Description("Tajikistan")]
        Tajikistan = 762,

        [Order(222)]
        [Description("Tanzania, United Republic of")]
        TanzaniaUnitedRepublicOf = 834,

        [Order(223)]
        [Description("Thailand")]
        Thailand = 764,

        [Order(224)]
        [Description("Timor-Leste")]
        TimorLeste = 626,

        [Order(225)]
        [Description("Togo")]
        Togo = 768,

        [Order(226)]
        [Description("Tokelau")]
        Tokelau = 772,

        [Order(227)]
        [Description("Tonga")]
        Tonga = 776,

        [Order(228)]
        [Description("Trinidad and Tobago")]
        TrinidadAndTobago = 780,

        [Order(229)]
        [Description("Tunisia")]
        Tunisia = 788,

        [Order(230)]
        [Description("Turkey")]
        Turkey = 792,

        [Order(231)]
        [Description("Turkmenistan")]
        Turkmenistan = 795,

        [Order(232)]
        [Description("Turks and Caicos Islands")]
        TurksAndCaicosIslands = 796,

        [Order(233)]
        [Description("Tuvalu")]
        Tuvalu = 798,

        [Order(234)]
        [Description("Uganda")]
        Uganda = 800,

        [Order(235)]
        [Description("Ukraine")]
        Ukraine = 804,

        [Order(236)]
        [Description("United Arab Emirates")]
        UnitedArabEmirates = 784,

        [Order(237)]
        [Description("United States Minor Outlying Islands")]
        UnitedStatesMinorOutlyingIslands = 581,

        [Order(238)]
        [Description("Uruguay")]
        Uruguay = 858,

        [Order(239)]
        [Description("Uzbekistan")]
        Uzbekistan = 860,

        [Order(240)]
        [Description("Vanuatu")]
        Vanuatu = 548,

        [Order(241)]
        [Description("Venezuela, Bolivarian Republic of")]
        VenezuelaBolivarianRepublicOf = 862,

        [Order(242)]
        [Description("Viet Nam")]
        VietNam = 704,

        /// <summary>
        /// 092 is decimal 92, so this member sorts near the start by value although its Order is
        /// 243.
        /// </summary>
        [Order(243)]
        [Description("Virgin Islands, British")]
        VirginIslandsBritish = 092,

        /// <summary>
        /// The periods in "U.S." are dropped, giving the identifier suffix US.
        /// </summary>
        [Order(244)]
        [Description("Virgin Islands, U.S.")]
        VirginIslandsUS = 850,

        [Order(245)]
        [Description("Wallis and Futuna")]
        WallisAndFutuna = 876,

        [Order(246)]
        [Description("Western Sahara")]
        WesternSahara = 732,

        [Order(247)]
        [Description("Yemen")]
        Yemen = 887,

        [Order(248)]
        [Description("Zambia")]
        Zambia = 894,

        /// <summary>
        /// The final member has Order 249 and no trailing comma. A new member added after it needs
        /// a comma here, the next Order number and a value not already used. C# allows two names to
        /// share one value, but then ToString on that value returns only one of the names.
        /// </summary>
        [Order(249)]
        [Description("Zimbabwe")]
        Zimbabwe = 716
    }
}
