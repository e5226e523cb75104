/*
 * Maps occupations to fixed numbers, each with display text and a sort position. The display text
 * comes from System.ComponentModel's Description attribute; the sort position comes from the Order
 * attribute in DorraBex.Utilities.Attributes. There are 149 members. Their numeric values run from
 * 11 to 159 without gaps, and their Order values run from 1 to 149 in declaration order.
 */
using System.ComponentModel;
using DorraBex.Utilities.Attributes;

namespace DorraBex.DataModel.Enums
{
    /// <summary>
    /// The lowest value is 11, so default(OccupationType) is 0, which names no member.
    /// Enum.IsDefined is false for 0 and for anything outside 11 to 159, yet a cast from int still
    /// accepts such numbers and ToString returns the digits.
    /// </summary>
    public enum OccupationType
    {
        /// <summary>
        /// Every member's value is its Order plus 10: AccountantAuditor is Order 1 + 10 = 11, and
        /// Zoologist is Order 149 + 10 = 159. Inserting a member with a mid-list Order would shift
        /// every later Order by one and break this relation unless the values are renumbered too.
        /// </summary>
        [Description("Accountant/Auditor"), Order(1)]
        AccountantAuditor = 11,
        [Description("Actor"), Order(2)]
        Actor = 12,
        [Description("Actuary"), Order(3)]
        Actuary = 13,
        [Description("Administration"), Order(4)]
        Administration = 14,
        [Description("Advertising"), Order(5)]
        Advertising = 15,
        [Description("Air Traffic Controller"), Order(6)]
        AirTrafficController = 16,
        [Description("Aircrew"), Order(7)]
        Aircrew = 17,
        [Description("Airline Pilot/Co-Pilot"), Order(8)]
        AirlinePilotCoPilot = 18,
        [Description("Antique Dealer"), Order(9)]
        AntiqueDealer = 19,
        [Description("Architect"), Order(10)]
        Architect = 20,
        /// <summary>
        /// One member covers all armed forces, so the enum records no branch or rank.
        /// </summary>
        [Description("Armed Forces - All"), Order(11)]
        ArmedForcesAll = 21,
        [Description("Artist"), Order(12)]
        Artist = 22,
        [Description("Baker"), Order(13)]
        Baker = 23,
        [Description("Barrister"), Order(14)]
        Barrister = 24,
        [Description("Bartender"), Order(15)]
        Bartender = 25,
        [Description("Beautician"), Order(16)]
        Beautician = 26,
        [Description("Biologist"), Order(17)]
        Biologist = 27,
        [Description("Blacksmith"), Order(18)]
        Blacksmith = 28,
        [Description("Broker"), Order(19)]
        Broker = 29,
        [Description("Builder"), Order(20)]
        Builder = 30,
        [Description("Butcher"), Order(21)]
        Butcher = 31,
        [Description("Caretaker"), Order(22)]
        Caretaker = 32,
        [Description("Carpet Fitter"), Order(23)]
        CarpetFitter = 33,
        [Description("Cashier"), Order(24)]
        Cashier = 34,
        [Description("Catering Staff"), Order(25)]
        CateringStaff = 35,
        [Description("Chef"), Order(26)]
        Chef = 36,
        [Description("Chemist"), Order(27)]
        Chemist = 37,
        [Description("Chiropodist"), Order(28)]
        Chiropodist = 38,
        [Description("Chiropractor"), Order(29)]
        Chiropractor = 39,
        [Description("Civil Servant"), Order(30)]
        CivilServant = 40,
        [Description("Cleaner"), Order(31)]
        Cleaner = 41,
        [Description("Clergy"), Order(32)]
        Clergy = 42,
        [Description("Clerical Worker"), Order(33)]
        ClericalWorker = 43,
        [Description("Club Proprietor"), Order(34)]
        ClubProprietor = 44,
        [Description("Computer Operator"), Order(35)]
        ComputerOperator = 45,
        [Description("Dentist"), Order(36)]
        Dentist = 46,
        [Description("Designer"), Order(37)]
        Designer = 47,
        /// <summary>
        /// This description text ends with a space, so an exact string comparison against the plain
        /// word "Director" does not match it.
        /// </summary>
        [Description("Director "), Order(38)]
        Director = 48,
        [Description("Doctor / Surgeon"), Order(39)]
        DoctorSurgeon = 49,
        [Description("Draughtsperson"), Order(40)]
        Draughtsperson = 50,
        [Description("Driving Instructor"), Order(41)]
        DrivingInstructor = 51,
        /// <summary>
        /// The Order sequence follows declaration order, which is not strictly alphabetical by
        /// description: Estate Agent (42) comes before Editor (43). Sorting by Order keeps that
        /// sequence, while sorting by text would swap them.
        /// </summary>
        [Description("Estate Agent"), Order(42)]
        EstateAgent = 52,
        [Description("Editor"), Order(43)]
        Editor = 53,
        [Description("Electrician"), Order(44)]
        Electrician = 54,
        [Description("Engineer - Building"), Order(45)]
        EngineerBuilding = 55,
        [Description("Engineer - Chemical"), Order(46)]
        EngineerChemical = 56,
        [Description("Engineer - Civil"), Order(47)]
        EngineerCivil = 57,
        [Description("Engineer - Computer"), Order(48)]
        EngineerComputer = 58,
        [Description("Engineer - Electrical"), Order(49)]
        EngineerElectrical = 59,
        [Description("Engineer - Heating"), Order(50)]
        EngineerHeating = 60,
        [Description("Engineer - Industrial"), Order(51)]
        EngineerIndustrial = 61,
        [Description("Engineer - Mechanical"), Order(52)]
        EngineerMechanical = 62,
        [Description("Executive"), Order(53)]
        Executive = 63,
        [Description("Factory Worker"), Order(54)]
        FactoryWorker = 64,
        [Description("Farmer"), Order(55)]
        Farmer = 65,
        [Description("Financial Services"), Order(56)]
        FinancialServices = 66,
        /// <summary>
        /// This is another place where Order differs from alphabetical text: Financial Services
        /// (56) precedes Financial Consultant (57).
        /// </summary>
        [Description("Financial Consultant"), Order(57)]
        FinancialConsultant = 67,
        [Description("Firefighter"), Order(58)]
        Firefighter = 68,
        [Description("Fishmonger"), Order(59)]
        Fishmonger = 69,
        [Description("Florist"), Order(60)]
        Florist = 70,
        [Description("Forester"), Order(61)]
        Forester = 71,
        [Description("Funeral Director"), Order(62)]
        FuneralDirector = 72,
        [Description("Gamekeeper"), Order(63)]
        Gamekeeper = 73,
        [Description("Gardener"), Order(64)]
        Gardener = 74,
        [Description("Geologist"), Order(65)]
        Geologist = 75,
        [Description("Glazier"), Order(66)]
        Glazier = 76,
        [Description("Hairdresser"), Order(67)]
        Hairdresser = 77,
        [Description("Haulier"), Order(68)]
        Haulier = 78,
        [Description("Hospital Porter / Staff"), Order(69)]
        HospitalPorterStaff = 79,
        [Description("Hotel Owner"), Order(70)]
        HotelOwner = 80,
        /// <summary>
        /// One member covers both spouses at home, as the "Housewife / Husband" text shows.
        /// </summary>
        [Description("Housewife / Husband"), Order(71)]
        HousewifeHusband = 81,
        [Description("Interpreter"), Order(72)]
        Interpreter = 82,
        [Description("Janitor"), Order(73)]
        Janitor = 83,
        [Description("Jeweller"), Order(74)]
        Jeweller = 84,
        [Description("Joiner"), Order(75)]
        Joiner = 85,
        [Description("Journalist"), Order(76)]
        Journalist = 86,
        [Description("Judge"), Order(77)]
        Judge = 87,
        [Description("Lawyer"), Order(78)]
        Lawyer = 88,
        [Description("Lecturer"), Order(79)]
        Lecturer = 89,
        [Description("Librarian"), Order(80)]
        Librarian = 90,
        /// <summary>
        /// Librarian (80) precedes Labourer (81). The next five entries, Mechanic to Manager (82 to
        /// 86), also keep declaration order rather than alphabetical order.
        /// </summary>
        [Description("Labourer"), Order(81)]
        Labourer = 91,
        [Description("Mechanic"), Order(82)]
        Mechanic = 92,
        [Description("Maid"), Order(83)]
        Maid = 93,
        [Description("Maintenance Staff"), Order(84)]
        MaintenanceStaff = 94,
        [Description("Machine Operator"), Order(85)]
        MachineOperator = 95,
        [Description("Manager"), Order(86)]
        Manager = 96,
        /// <summary>
        /// This description begins with a space. In an ordinal sort by text, a leading space sorts
        /// before letters, so the entry would jump to the top. Sorting by Order keeps it at 87.
        /// </summary>
        [Description(" Merchant Navy"), Order(87)]
        MerchantNavy = 97,
        [Description("Midwife"), Order(88)]
        Midwife = 98,
        [Description("Miner"), Order(89)]
        Miner = 99,
        [Description("Milkman"), Order(90)]
        Milkman = 100,
        [Description("Model"), Order(91)]
        Model = 101,
        [Description("Musician"), Order(92)]
        Musician = 102,
        [Description("Newsagent"), Order(93)]
        Newsagent = 103,
        [Description("Nurse"), Order(94)]
        Nurse = 104,
        [Description("Occupational Therapist"), Order(95)]
        OccupationalTherapist = 105,
        [Description("Office Worker"), Order(96)]
        OfficeWorker = 106,
        [Description("Oilfield worker"), Order(97)]
        Oilfieldworker = 107,
        [Description("Optician"), Order(98)]
        Optician = 108,
        [Description("Optometrist"), Order(99)]
        Optometrist = 109,
        [Description("Osteopath"), Order(100)]
        Osteopath = 110,
        /// <summary>
        /// This is a catch-all for professions not listed separately.
        /// </summary>
        [Description("Other Professionals"), Order(101)]
        OtherProfessionals = 111,
        [Description("Painter / Decorator"), Order(102)]
        PainterDecorator = 112,
        [Description("Pawnbroker"), Order(103)]
        Pawnbroker = 113,
        [Description("Pharmacist"), Order(104)]
        Pharmacist = 114,
        [Description("Photographer"), Order(105)]
        Photographer = 115,
        [Description("Plasterer"), Order(106)]
        Plasterer = 116,
        /// <summary>
        /// Plasterer (106) precedes Physiotherapist (107), so Order again follows declaration
        /// rather than the alphabet.
        /// </summary>
        [Description("Physiotherapist"), Order(107)]
        Physiotherapist = 117,
        [Description("Plumber"), Order(108)]
        Plumber = 118,
        [Description("Police Officer"), Order(109)]
        PoliceOfficer = 119,
        [Description("Porter"), Order(110)]
        Porter = 120,
        [Description("Post Person"), Order(111)]
        PostPerson = 121,
        [Description("Prison Officer"), Order(112)]
        PrisonOfficer = 122,
        [Description("Producer"), Order(113)]
        Producer = 123,
        [Description("Programmer"), Order(114)]
        Programmer = 124,
        [Description("Psychiatrist"), Order(115)]
        Psychiatrist = 125,
        [Description("Publican"), Order(116)]
        Publican = 126,
        [Description("Quantity Surveyor"), Order(117)]
        QuantitySurveyor = 127,
        [Description("Radiographer"), Order(118)]
        Radiographer = 128,
        [Description("Receptionist"), Order(119)]
        Receptionist = 129,
        [Description("Reporter"), Order(120)]
        Reporter = 130,
        [Description("Restaurateur"), Order(121)]
        Restaurateur = 131,
        /// <summary>
        /// Some members are statuses rather than jobs, such as Retired here and the Student and
        /// Unemployed entries below. They take part in the same value and Order sequence.
        /// </summary>
        [Description("Retired"), Order(122)]
        Retired = 132,
        [Description("Sales Person / Representative"), Order(123)]
        SalesPersonRepresentative = 133,
        [Description("Secretary"), Order(124)]
        Secretary = 134,
        [Description("Security Guard"), Order(125)]
        SecurityGuard = 135,
        [Description("Shopkeeper"), Order(126)]
        Shopkeeper = 136,
        [Description("Social Worker"), Order(127)]
        SocialWorker = 137,
        [Description("Solicitor"), Order(128)]
        Solicitor = 138,
        [Description("Sportscoach"), Order(129)]
        Sportscoach = 139,
        [Description("Sportsperson - Prof"), Order(130)]
        SportspersonProf = 140,
        /// <summary>
        /// The text reads "Steward / ess" while the member name is Stewardess, so a lookup by name
        /// and a lookup by text need different strings.
        /// </summary>
        [Description("Steward / ess"), Order(131)]
        Stewardess = 141,
        [Description("Student"), Order(132)]
        Student = 142,
        [Description("Supervisor"), Order(133)]
        Supervisor = 143,
        [Description("Systems Analyst"), Order(134)]
        SystemsAnalyst = 144,
        /// <summary>
        /// Taxi Driver/Driver (135) precedes Tailor (136), following declaration order.
        /// </summary>
        [Description("Taxi Driver/Driver"), Order(135)]
        TaxiDriverDriver = 145,
        [Description("Tailor"), Order(136)]
        Tailor = 146,
        [Description("Teacher"), Order(137)]
        Teacher = 147,
        [Description("Technician (All)"), Order(138)]
        TechnicianAll = 148,
        [Description("Traffic Warden"), Order(139)]
        TrafficWarden = 149,
        [Description("Travel Agent"), Order(140)]
        TravelAgent = 150,
        [Description("Unskilled"), Order(141)]
        Unskilled = 151,
        /// <summary>
        /// Unemployment is split into two members, and income is the only thing that separates
        /// them: 152 is with income and 153 is without.
        /// </summary>
        [Description("Unemployed - with income"), Order(142)]
        Unemployedwithincome = 152,
        [Description("Unemployed - without income"), Order(143)]
        Unemployedwithoutincome = 153,
        [Description("Vet"), Order(144)]
        Vet = 154,
        [Description("Voluntary Work"), Order(145)]
        VoluntaryWork = 155,
        [Description("Warehouse person"), Order(146)]
        Warehouseperson = 156,
        [Description("Window Cleaner"), Order(147)]
        WindowCleaner = 157,
        [Description("Writer"), Order(148)]
        Writer = 158,
        /// <summary>
        /// Zoologist is the last member and has no trailing comma. A member appended after it needs
        /// a comma here, Order 150 and value 160 to keep the plus-10 relation.
        /// </summary>
        [Description("Zoologist"), Order(149)]
        Zoologist = 159
    }
}
