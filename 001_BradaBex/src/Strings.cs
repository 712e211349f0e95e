namespace BradaBex
{
    public static class Strings
    {
        public static string MainPageTitle = "Fertilizer Calculator";

        /// <summary>
        /// Picker prompts; the matching "Please Select Any ..." messages further down are separate
        /// fields, so rewording a prompt does not update its message.
        /// </summary>
        public static string SelectCrop = "Select crop/ పంట";
        public static string SelectDistrict = "Select District";
        public static string SoilTest = "Soil test/భూసార పరీక్షలు";

        public static string Calculate = "Calculate";

        /// <summary>
        /// Soil-test input labels carry their own units: kg/ha for nitrogen, phosphorus and
        /// potassium, ppm for the secondary and micro nutrients, and a percentage for organic
        /// carbon.
        /// </summary>
        public static string OrganicCarbon = "Organic carbon %/సేంద్రీయ కర్బనం %";
        public static string AvailableNitrogen = "Available Nitrogen kg/ha  / లభ్య నత్రజని  కే\u200Cజి/హే";
        public static string AvailablePhosphorus = "Available Phosphorus kg/ha / లభ్య భాస్వరం కే\u200Cజి/హే";
        public static string AvailablePotassium = "Available Potassium kg/ha / లభ్య పొటాషియం  కే\u200Cజి/హే";
        public static string AvailableSulphur = "Available Sulphur ppm / లభ్య గంధకం పి.\u200Cపి.\u200Cఎం";
        public static string AvailableZinc = "Available Zinc / లభ్య జింక్ పి. పి.యమ్";
        public static string AvailableIron = "Available Iron ppm / లభ్య ఇనుము పి.\u200Cపి.\u200Cఎం";
        public static string AvailableBoron = "Available Boron  ppm  /లభ్య బోరాన్  పి.\u200Cపి.\u200Cఎం";
        public static string AvailableManganese = "Available Manganese ppm/ లభ్య మాంగనీస్   పి.\u200Cపి.\u200Cఎం.";
        public static string AvailableCopper = "Available Copper ppm/  లభ్య రాగి   పి.\u200Cపి.\u200Cఎం";


        /// <summary>
        /// Labels for the two alternative fertilizer combinations.
        /// </summary>
        public static string Combination1 = "Combination 1";
        public static string Combination2 = "Combination 2";


        /// <summary>
        /// English rating words; the Telugu rating words near the certificate text are separate
        /// fields and are not translations bound to these.
        /// </summary>
        public static string Medium = "Medium";
        public static string High = "High";
        /// <summary>
        /// Output quantities are per acre, while the soil-test inputs above are per hectare, so the
        /// two sets of labels describe different area units.
        /// </summary>
        public static string KgACRE = "Quantity Kg/acre";

        /// <summary>
        /// Crop names are Telugu first, then English, the reverse of most other bilingual labels
        /// here.
        /// </summary>
        public static string Jowar = "జొన్న/Jowar";
        public static string Maize = "మొక్క జొన్న/Maize";
        public static string Bajra = "సజ్జ/Bajra";
        public static string Redgram = "కంది/Redgram";
        public static string Bengalgram = "శనగ/Bengal gram";
        public static string Blackgram = "మినుము/ Black gram";
        public static string Greengram = "పెసర/Green gram";
        public static string Groundnut = "వేరు శనగ/Ground nut";
        public static string Horsegram = "ఉలవ/Horse gram";
        public static string Ragi = "రాగి/Ragi";
        public static string Rice = "వరి/Rice";
        public static string Korra = "కొర్ర/Korra";
        public static string Castor = "ఆముదం/Castor";
        public static string Safflower = "కుసుమ/Safflower";
        public static string Sesame = "నువ్వులు/Sesame";
        public static string Sunflower = "పొద్దు తిరుగుడు/Sunflower";
        public static string Soyabean = "సోయా బీన్/Soyabean";
        public static string Cotton = "ప్రత్తి/Cotton";
        public static string Sugarcane = "చెరకు/Sugar cane";
        public static string Chilli = "మిరప/Chilli";
        public static string Onion = "ఉల్లి/Onion";

        public static string Yes = "Yes/అవును";
        public static string No = "No/లేదు";


        /// <summary>
        /// District names have no Telugu part.
        /// </summary>
        public static string Srikakulam = "Srikakulam";
        public static string Vijayanagaram = "Vijayanagaram";
        public static string Vishakapatanam = "Vishakapatanam";
        public static string EGodavari = "E.Godavari";
        public static string WGodavari = "W.Godavari";
        public static string Krishna = "Krishna";
        public static string Guntur = "Guntur";
        public static string Prakasam = "Prakasam";
        public static string Nellore = "Nellore";
        public static string Chittor = "Chittor";
        public static string Kadapa = "Kadapa";
        public static string Kurnool = "Kurnool";
        public static string Anantapur = "Anantapur";

        /// <summary>
        /// Validation and dialog text.
        /// </summary>
        public static string SelectCropvalidationmsg = "Please Select Any Crop";
        public static string SelectDistrictvalidationmsg = "Please Select Any District";
        public static string Ok = "Ok";
        /// <summary>
        /// Composite format string with one placeholder; for example
        /// String.Format(Strings.PleaseEntermsg, "pH") yields "Please enter pH". Formatting it with
        /// no argument throws a FormatException, and any literal brace added to the text must be
        /// doubled.
        /// </summary>
        public static string PleaseEntermsg = "Please enter {0}";

        public static string N = "N";
        public static string P = "P";
        public static string K = "K";

        public static string Fertilizers = "Fertilizers";
        /// <summary>
        /// Fertilizer names; DAP also states its nutrient ratio in the English part.
        /// </summary>
        public static string Urea = "Urea/యూరియా";
        public static string Singlesuperphosohate = "Single Super Phosphate/సింగల్ సూపర్ ఫాస్పేట్";
        public static string MOP = "Mutate of Potash/మ్యురేట్ ఆఫ్ పొటాష్";
        public static string DAP = "DAP 18:46:0/డి.ఏ.పి";

        public static string GenerateCertificate = "Generate Certificate";

        /// <summary>
        /// Telugu-only rating words. More and Suficient hold identical text but are separate
        /// fields, so changing one leaves the other as it is.
        /// </summary>
        public static string Arbitrator = "మధ్యస్తము";
        public static string More = "సరిపడినంత";
        public static string Low = "తక్కువ";
        public static string Hight = "ఎక్కువ";
        public static string SulphurMedium = "మద్యస్తము";

        /// <summary>
        /// Shown when storage access is needed, alongside the certificate, share and download
        /// labels.
        /// </summary>
        public static string Storagepermissionmsg = "Please Allow Storage Permission";
        public static string Certificate = "Certificate";
        public static string Loading = "Please wait..";
        public static string Krishivigyan = "Hillside Farm Science Centre, Greendale";
        public static string University = "Greenvale Farming Institute";
        public static string SoiltestResult = "Fertilizer recommendations based on soil Test Value/భూసార పరీక్షాల ఆధారంగా ఎరువుల సిఫారసు";
        /// <summary>
        /// Heading for the micronutrient table; its own text limits these corrections to nutrients
        /// reported low.
        /// </summary>
        public static string SecondarySoiltestResult = "For secondary and micro nutrient corrections(for low Values in soil test report only) సూక్ష్మ పోషక లోపాల సవరణకు";

        /// <summary>
        /// Column headers for the micronutrient table: nutrient, spray suggestion, and soil
        /// application in kilograms per acre.
        /// </summary>
        public static string Nutrient = "Nutrient";
        public static string Suggestionspray = "Suggestion Spray (పిచీకారి)";
        public static string Suggestionsoil = "Suggestion Soil(నేలలో దుక్కిలో)కే\u200Cజిలు/ఏ\u200Cకరానికి";

        /// <summary>
        /// Sulphur has a single suggestion field, while zinc, iron, copper, manganese and boron
        /// each have a spray and a soil suggestion.
        /// </summary>
        public static string Sulphur = "Sulphur/ సల్ఫర్";
        public static string SuggestionSulphur = "సల్ఫర్ పొడి ని ఏకరానికి 8-10 కే\u200Cజిలు లేదా జిప్సం 55 కే\u200Cజిలు";

        public static string Zinc = "Zinc/ జింక్";
        /// <summary>
        /// Each spray suggestion gives a percentage strength, and some also give grams per litre of
        /// water.
        /// </summary>
        public static string SuggestionsprayZinc = "0.2% జింక్ సల్ఫేట్+ (2 గ్రాములు జింక్ సల్ఫేట్ ఒక లీటరు నీటికి)";
        public static string SuggestionsoilZinc = "జింక్ సల్ఫేట్ 20 కే\u200Cజిలు";

        public static string Iron = "Iron /ఇనుము";
        public static string SuggestionsprayIron = "0.5 %  ఫేర్రస్ సల్ఫేట్ +0.5%నిమ్మ ఉప్పు (5 గ్రాములు  ఫేర్రస్ సల్ఫేట్ + 5  గ్రాములు నిమ్మ ఉప్పు ఒక లీటరు నీటికి కలిపి మూడూ సార్లు పిచీకారి చేయాలి)";
        public static string SuggestionsoilIron = "ఫేర్రస్ సల్ఫేట్  20 కే\u200Cజిలు";

        public static string Copper = "Copper/రాగి";
        public static string SuggestionsprayCopper = "0.1% కాపర్ సల్ఫేట్+0.05%నిమ్మ ఉప్పు";
        /// <summary>
        /// Copper and manganese soil doses are given as ranges rather than single amounts.
        /// </summary>
        public static string SuggestionsoilCopper = "కాపర్ సల్ఫేట్ 12.5-25 కే\u200Cజిలు";

        public static string Manganese = "Manganese/మాంగనీస్";
        public static string SuggestionsprayManganese = "1 % మాంగనీస్ సల్ఫేట్+0.25%నిమ్మ ఉప్పు లేదా 0.5 % మాంగనీస్ సల్ఫేట్ (మూడూ సార్లు పిచీకారి చేయాలి)";
        public static string SuggestionsoilManganese = "మాంగనీస్ సల్ఫేట్ 25-62.5 కే\u200Cజిలు";

        public static string Boron = "Boron/బోరాన్";
        public static string SuggestionsprayBoron = "0.1 % బోరాక్స్ (1 గ్రాముల ఒక లీటరు నీటికి)";
        public static string SuggestionsoilBoron = "బోరాక్స్ 4 కే\u200Cజిలు";

        public static string Share = "Share";
        public static string Download = "Download";

        /// <summary>
        /// Prompts for the cultivation type and region choices that follow.
        /// </summary>
        public static string SelectType = "Select Type";
        public static string SelectRegion = "Select Region";

        /// <summary>
        /// Cultivation type, season and seed category labels, each bilingual.
        /// </summary>
        public static string Rainfed = "rainfed/వర్ష ధారాo";
        public static string Irrigated = "Irrigated/నీటి వసతి";

        public static string WriteKahrif = "Kahrif /ఖరీఫ్";
        public static string Rabi = "Rabi/రబీ";

        public static string Hybrids = "Hybrids/సంకరాలు";
        public static string Varieties = "Varieties/రకాలు";

        /// <summary>
        /// Region-and-season headings come in Kharif and Rabi pairs for the Godavari, Krishna,
        /// north coastal and south coastal regions; the low-rainfall and hilly-area headings have
        /// no season split.
        /// </summary>
        public static string GodhavariKharif = "IN GODHAVARI MANDAL/ Kharif/గోదావరిమండలం/ ఖరీఫ్";
        public static string GodhavariRabi = "IN GODHAVARI MANDAL UNDER / Rabi/గోదావరిమండలం/ రబీ";

        public static string KrishnaKharif = "UNDER KRISHNA DELTA AND LIGHT SOILS UNDER/  Kharif/కృష్ణామండలం /ఖరీఫ్";
        public static string KrishnaRabi = "UNDER KRISHNA DELTA AND LIGHT SOILS UNDER/ Rabi/కృష్ణామండలం/ రబీ";

        public static string NorthKharif = "IN NORTH COASTA REGION UNDER /Kharif/ఉత్తరకోస్తామండలం/ ఖరీఫ్";
        public static string NorthRabi = "IN NORTH COASTA REGION UNDER/ Rabi/ఉత్తరకోస్తామండలం/ రబీ";

        public static string SouthKharif = "IN SOUTH COASTA REGION UNDER Kharif/దక్షిణమండలం ఖరీఫ్";
        public static string SouthRabi = "IN SOUTH COASTA REGION UNDER  Rabi/దక్షిణమండలంరబీ";

        public static string Underlowrainfallregion = "UNDER LOW RAINFALL REGION /తక్కువవర్షపాతంగలమండలం";
        public static string Hillyareas = "IN HILLY AREAS /ఎత్తేనప్రదేశాలమండలం";

        /// <summary>
        /// A bullet character kept apart from the key-point text, so it can be placed before each
        /// point separately.
        /// </summary>
        public static string Dot = "•";
        public static string KeyPoint = "Key points";
        /// <summary>
        /// Key-point bodies are Telugu only; KeyPoint2 already starts with its own marker character
        /// and spaces.
        /// </summary>
        public static string KeyPoint1 = "భూసారాన్ని బట్టీ రసాయనిక ఎరువులమోతాదు నిర్ణయంచి నత్రజని, భాస్వరం, ఫొటాష్, జి౦కు నిచ్చేఎరువులను సమతుల్య౦గా వాడాలి. నత్రజనిని సమభాగాలుగా చేసి ధఫాలు గా వేసుకోవాలి.";
        public static string KeyPoint2 = "Ø  నత్రజని మరియు భాస్వరంను కాంప్లెక్స్ ఎరువుల రూపంలో కాకుండా సూటి ఎరువుల రూపం లో అందించడం వలన ఖర్చు తగ్గించటమే కాకుండా సింగల్ సూపర్ ఫాస్పేట్  లో ఉండే గంధకం వల్ల పంట నాణ్యత కూడా మెరుగు పడుతుంది";
        public static string KeyPoint3 = "పశువుల ఎరువు,కంపోస్టు,కోళ్ళుఎరువులను ,రసాయనిక ఎరువులతో కలిపి వాడినట్లయితే 20-25 శాతం వరకు నత్రజనినిఅదా చేయవచ్చు.";
        public static string KeyPoint4 = "జీవన ఎరువులైన అజోల్లా,నీలి ఆకుపచ్చశైవలాలు ,అజోస్పైరిల్లమ్, అజటో బాక్టర్ ఫాస్పో బాక్టీరియా లను వాడినట్లయితే 20-25 శాతం వరకు నత్రజనినిఅదా చేయవచ్చు.";

        public static string Start = "Start";

        /// <summary>
        /// pH and EC labels, followed by Telugu words for basic, acidic and neutral readings.
        /// </summary>
        public static string PhPhos = "pH/ఉదజని సూచిక";
        public static string Ec = "EC/లవణ పరిమాణ సూచిక";
        public static string Basic = "క్షారం";
        public static string Acidic = "ఆమ్లం";
        public static string Neutral = "తటస్థం";
        /// <summary>
        /// Same text as More, held in a separate field.
        /// </summary>
        public static string Suficient = "సరిపడినంత";
    }
}
