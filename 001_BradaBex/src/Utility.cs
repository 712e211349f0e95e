/*
 * Builds the option lists for crop, district, irrigation type, season, region and cotton type from
 * Strings values; formats numbers; turns soil test readings into level labels; and finds a
 * fertilizer row in an embedded JSON table. Each list method makes a new list on every call, and
 * if an exception occurs it passes it to LogException and returns whatever was added so far. The
 * level methods stand alone: each compares one double against fixed bounds and returns a Strings
 * label, or an empty string for NaN. SoilTestResult parses the table on every call, then matches
 * the crop and, for some crops, also the District text, returning an empty FertilizersUnit when
 * nothing matches.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using static BradaBex.Extensions;

namespace BradaBex
{
    /// <summary>
    /// Stateless static helpers with no shared fields, so any method can be called in any order.
    /// </summary>
    public static class Utility
    {
		/// <summary>
		/// Returns 21 crop labels in a fixed order. A label chosen here can only find a row in
		/// SoilTestResult if its Strings value equals a Crop text in that table exactly.
		/// </summary>
		public static List<string> SelectCropList()
		{
			List<string> list = new List<string>();
			// If reading a Strings value throws, the caller gets a shorter list holding the
			// entries added before it, never null.
			try
			{
				list.Add(Strings.Jowar);
				list.Add(Strings.Maize);
				list.Add(Strings.Bajra);
				list.Add(Strings.Redgram);
				list.Add(Strings.Bengalgram);
				list.Add(Strings.Blackgram);
				list.Add(Strings.Greengram);
				list.Add(Strings.Groundnut);
				list.Add(Strings.Horsegram);
				list.Add(Strings.Ragi);
				list.Add(Strings.Rice);
				list.Add(Strings.Korra);
				list.Add(Strings.Castor);
				list.Add(Strings.Safflower);
				list.Add(Strings.Sunflower);
				list.Add(Strings.Sesame);
				list.Add(Strings.Soyabean);
				list.Add(Strings.Cotton);
				list.Add(Strings.Sugarcane);
				list.Add(Strings.Chilli);
				list.Add(Strings.Onion);
			}
			catch (Exception ex)
			{
				ex.LogException();
			}
			return list;
		}
		/// <summary>
		/// Returns 13 district labels. When the crop is sugarcane, SoilTestResult compares the
		/// District argument to the table's District text, such as "E.Godavari", so a label is only
		/// useful there if its value equals that text.
		/// </summary>
		public static List<string> SelectDistrictList()
		{
			List<string> list = new List<string>();
			try
			{
				list.Add(Strings.Srikakulam);
				list.Add(Strings.Vijayanagaram);
				list.Add(Strings.Vishakapatanam);
				list.Add(Strings.EGodavari);
				list.Add(Strings.WGodavari);
				list.Add(Strings.Krishna);
				list.Add(Strings.Guntur);
				list.Add(Strings.Prakasam);
				list.Add(Strings.Nellore);
				list.Add(Strings.Chittor);
				list.Add(Strings.Kadapa);
				list.Add(Strings.Kurnool);
				list.Add(Strings.Anantapur);
			}
			catch (Exception ex)
			{
				ex.LogException();
			}
			return list;
		}

		/// <summary>
		/// Two irrigation options. The table's Jowar, Bajra, Sunflower and Ground nut rows use
		/// District texts of this kind, so one of these values is the District argument for those
		/// crops.
		/// </summary>
		public static List<string> SelectType()
		{
			List<string> list = new List<string>();
			try
			{
				list.Add(Strings.Rainfed);
				list.Add(Strings.Irrigated);
			}
			catch (Exception ex)
			{
				ex.LogException();
			}
			return list;
		}

		/// <summary>
		/// Two season options. The table's two Maize rows differ only by a District text of this
		/// kind.
		/// </summary>
		public static List<string> SelectMaize()
		{
			List<string> list = new List<string>();
			try
			{
				list.Add(Strings.WriteKahrif);
				list.Add(Strings.Rabi);
			}
			catch (Exception ex)
			{
				ex.LogException();
			}
			return list;
		}

		/// <summary>
		/// Ten region options, matching the count of Rice rows in the table, where each Rice row is
		/// told apart by its District text.
		/// </summary>
		public static List<string> SelectRegion()
		{
			List<string> list = new List<string>();
			try
			{
				list.Add(Strings.GodhavariKharif);
				list.Add(Strings.GodhavariRabi);
				list.Add(Strings.KrishnaKharif);
				list.Add(Strings.KrishnaRabi);
				list.Add(Strings.NorthKharif);
				list.Add(Strings.NorthRabi);
				list.Add(Strings.SouthKharif);
				list.Add(Strings.SouthRabi);
				list.Add(Strings.Underlowrainfallregion);
				list.Add(Strings.Hillyareas);
			}
			catch (Exception ex)
			{
				ex.LogException();
			}
			return list;
		}

		/// <summary>
		/// Two cotton options. The table's two Cotton rows differ by District text, so the chosen
		/// value picks between them.
		/// </summary>
		public static List<string> SelectCottonType()
		{
			List<string> list = new List<string>();
			try
			{
				list.Add(Strings.Hybrids);
				list.Add(Strings.Varieties);
			}
			catch (Exception ex)
			{
				ex.LogException();
			}
			return list;
		}

        /// <summary>
        /// The "0.####" format keeps up to four decimals and drops trailing zeros, so 12.34567
        /// gives "12.3457" and 5.0 gives "5". The output uses the current culture's decimal
        /// separator.
        /// </summary>
        public static string TwodecimalFormat(double value)
        {
            return value.ToString("0.####");
        }

        /// <summary>
        /// One optional decimal: 7.26 gives "7.3" and 7.0 gives "7". The output uses the current
        /// culture's decimal separator.
        /// </summary>
        public static string SingledecimalFormat(double value)
        {
            return value.ToString("0.#");
        }

        public static string PhLevel(double value)
        {
			try
			{
                // Readings up to and including 6.9 are acidic, readings above 6.9 and below 7.5 are
                // neutral, and 7.5 or more is basic. NaN fails every comparison and yields an empty
                // string.
                if (value <= 6.9)
                {
                    return Strings.Acidic;
                }
                else if (value > 6.9 && value < 7.5)
                {
                    // For example, 7.0 is above 6.9 and below 7.5, so it lands here.
                    return Strings.Neutral;
                }
                else if (value >= 7.5)
                {
                    return Strings.Basic;
                }
                else return string.Empty;
			}
			catch (Exception)
			{
				return string.Empty;
			}
        }

        public static string EcLevel(double value)
        {
			try
			{
                // Up to and including 0.5 is low, above 0.5 and below 1 is the middle label, and 1
                // or more is high. The value 0.5 itself is low here, while OrganicLevel puts 0.5
                // in its middle band. NaN fails every test and yields an empty string.
                if (value <= 0.5)
                {
                    return Strings.Low;
                }
                else if (value > 0.5 && value < 1)
                {
                    // For example, 0.75 is above 0.5 and below 1, so it gets the middle label.
                    return Strings.Arbitrator;
                }
                else if (value >= 1)
                {
                    return Strings.Hight;
                }
                else return string.Empty;
			}
			catch (Exception)
			{
				return string.Empty;
			}
        }

        public static string OrganicLevel(double value)
        {
			try
			{
                // Below 0.5 is low, 0.5 up to but not including 0.75 is the middle band, and 0.75
                // or more is high. For example, 0.6 gets the middle label and 0.75 gets the high
                // label. NaN gets an empty string.
                if (value < 0.5)
                {
                    return Strings.Low;
                }
                else if (value >= 0.5 && value < 0.75)
                {
                    return Strings.Arbitrator;
                }
                else if (value >= 0.75)
                {
                    return Strings.Hight;
                }
                else return string.Empty;
			}
			catch (Exception)
			{
				return string.Empty;
			}
        }

        public static string ManganeseLevel(double value)
        {
			try
			{
                // Values below 2 are low and 2 or more is sufficient.
                if (value < 2)
                {
                    return Strings.Low;
                }
                else if (value >= 2)
                {
                    // This upper band returns Strings.More, as do the zinc, iron and boron checks.
                    return Strings.More;
                }
                else return string.Empty;
			}
			catch (Exception)
			{
				return string.Empty;
			}
        }
        public static string CoppeerLevel(double value)
        {
			try
			{
                // Values below 0.2 are low and 0.2 or more is sufficient.
                if (value < 0.2)
                {
                    return Strings.Low;
                }
                else if (value >= 0.2)
                {
                    // Unlike the manganese, zinc, iron and boron checks, which return
                    // Strings.More, this upper band returns Strings.Suficient.
                    return Strings.Suficient;
                }
                else return string.Empty;
			}
			catch (Exception)
			{
				return string.Empty;
			}
        }
        public static string ZincLevel(double value)
        {
			try
			{
                // Values below 0.6 are low and 0.6 or more is sufficient.
                if (value < 0.6)
                {
                    // For example, 0.59 is below 0.6, so it is low, while 0.6 itself is
                    // sufficient.
                    return Strings.Low;
                }
                else if (value >= 0.6)
                {
                    return Strings.More;
                }
                else return string.Empty;
			}
			catch (Exception)
			{
				return string.Empty;
			}
        }
        public static string IronLevel(double value)
        {
			try
			{
                // Values below 5 are low and 5 or more is sufficient.
                if (value < 5)
                {
                    // For example, 4.9 is low and 5 exactly falls in the upper band.
                    return Strings.Low;
                }
                else if (value >= 5)
                {
                    return Strings.More;
                }
                else return string.Empty;
			}
			catch (Exception)
			{
				return string.Empty;
			}
        }
        public static string BoronLevel(double value)
        {
			try
			{
				// Values below 0.5 are low and 0.5 or more is sufficient.
				if (value < 0.5)
				{
					// For example, 0.49 is low and 0.5 exactly falls in the upper band.
					return Strings.Low;
				}
				else if (value >= 0.5)
				{
					return Strings.More;
				}
				else return string.Empty;
			}
			catch (Exception)
			{
				return string.Empty;
			}
        }
        public static string NitrogenLevel(double value)
        {
			try
			{
                // Bands: below 280 is low, 280 up to but not including 560 is the middle band, and
                // 560 or more is high. For example, 300 gets the middle label, and 560 gets the
                // high label. NaN fails every test and yields an empty string.
                if (value < 280)
                {
                    return Strings.Low;
                }
                else if (value >= 280 && value < 560)
                {
                    return Strings.Arbitrator;
                }
                else if (value >= 560)
                {
                    return Strings.Hight;
                }
                else return string.Empty;
			}
			catch (Exception)
			{
				return string.Empty;
			}
        }
        public static string PhosphorusLevel(double value)
        {
			try
			{
                // Bands: below 10 is low, 10 up to but not including 25 is the middle band, and 25
                // or more is high. For example, 10 gets the middle label and 24.9 still does. NaN
                // yields an empty string.
                if (value < 10)
                {
                    return Strings.Low;
                }
                else if (value >= 10 && value < 25)
                {
                    return Strings.Arbitrator;
                }
                else if (value >= 25)
                {
                    return Strings.Hight;
                }
                else return string.Empty;
			}
			catch (Exception)
			{
				return string.Empty;
			}
        }
        public static string PotassiumLevel(double value)
        {
			try
			{
                // Bands: below 120 is low, 120 up to but not including 280 is the middle band, and
                // 280 or more is high. For example, 119.9 is low and 280 is high. NaN yields an
                // empty string.
                if (value < 120)
                {
                    return Strings.Low;
                }
                else if (value >= 120 && value < 280)
                {
                    return Strings.Arbitrator;
                }
                else if (value >= 280)
                {
                    return Strings.Hight;
                }
                else return string.Empty;
			}
			catch (Exception)
			{
				return string.Empty;
			}
		}
		public static string SulphurLevel(double value)
		{
			try
			{
                // Bands: below 10 is low, 10 up to but not including 15 is the middle band, and 15
                // or more is high. For example, 12 gets the middle label. NaN yields an empty
                // string.
                if (value < 10)
                {
                    return Strings.Low;
                }
                else if (value >= 10 && value < 15)
                {
                    // This middle band returns Strings.SulphurMedium, not the Strings.Arbitrator
                    // label that the nitrogen, phosphorus and potassium checks use.
                    return Strings.SulphurMedium;
                }
                else if (value >= 15)
                {
                    return Strings.Hight;
                }
                else return string.Empty;
			}
			catch (Exception)
			{
				return string.Empty;
			}
		}
		/// <summary>
		/// Returns the first table row whose Crop equals CropValue. For eight crops, the row's
		/// District must also equal the District argument. Otherwise it returns a new, unfilled
		/// FertilizersUnit.
		/// </summary>
		public static FertilizersUnit SoilTestResult(string CropValue, string District)
        {
            // This default instance is returned when no row matches or when an exception is
            // caught, so callers get an empty object instead of null.
            FertilizersUnit data = new FertilizersUnit();
            try 
			{
                // Each object holds Crop and District texts plus six three-number arrays,
                // deserialized by key name into FertilizersUnit. Crops matched by name alone have
                // an empty District. The others carry a district, irrigation type, season, region
                // or cotton type, and these texts must match the District argument character for
                // character.
                var cropRecomendedResult = @"[{
 ""Crop"" : ""కుసుమ/Safflower"",
 ""District"" : """",
 ""CB1NUrea""  : [43.4,34.72,26.04],
 ""CB1PSSP""  : [78.125,62.5,46.875],
 ""CB1KMOP""  : [0,0,0],
 ""CB2NDAP""  : [27.2,21.7,16.3],
 ""CB2PUrea""  : [32.8,26.2,19.7],
 ""CB2KMOP""  : [0,0,0]
},
{
 ""Crop"" : ""ఆముదం/Castor"",
 ""District"" : """",
 ""CB1NUrea""  : [97.65,78.12,58.59],
 ""CB1PSSP""  : [156.25,125,93.75],
 ""CB1KMOP""  : [24.9,19.92,14.94],
 ""CB2NDAP""  : [54.3,43.5,32.6],
 ""CB2PUrea""  : [76.4,61.1,45.9],
 ""CB2KMOP""  : [24.9,19.9,14.9]
},
{
 ""Crop"" : ""చెరకు/Sugar cane"",
 ""District"" : ""Srikakulam"",
 ""CB1NUrea""  : [122.0625,97.65,73.2375],
 ""CB1PSSP""  : [312.5,250,187.5],
 ""CB1KMOP""  : [99.6,79.68,59.76],
 ""CB2NDAP""  : [108.7,87.0,65.2],
 ""CB2PUrea""  : [79.6,63.7,47.8],
 ""CB2KMOP""  : [99.6,79.7,59.8]
},
{
 ""Crop"" : ""చెరకు/Sugar cane"",
 ""District"" : ""Vijayanagaram"",
 ""CB1NUrea""  : [122.0625,97.65,73.2375],
 ""CB1PSSP""  : [312.5,250,187.5],
 ""CB1KMOP""  : [99.6,79.68,59.76],
 ""CB2NDAP""  : [108.7,87.0,65.2],
 ""CB2PUrea""  : [79.6,63.7,47.8],
 ""CB2KMOP""  : [99.6,79.7,59.8]
},
{
 ""Crop"" : ""చెరకు/Sugar cane"",
 ""District"" : ""Vishakapatanam"",
 ""CB1NUrea""  : [122.0625,97.65,73.2375],
 ""CB1PSSP""  : [312.5,250,187.5],
 ""CB1KMOP""  : [99.6,79.68,59.76],
 ""CB2NDAP""  : [108.7,87.0,65.2],
 ""CB2PUrea""  : [79.6,63.7,47.8],
 ""CB2KMOP""  : [99.6,79.7,59.8]
},
{
 ""Crop"" : ""చెరకు/Sugar cane"",
 ""District"" : ""E.Godavari"",
 ""CB1NUrea""  : [181.7375,145.39,109.0425],
 ""CB1PSSP""  : [312.5,250,187.5],
 ""CB1KMOP""  : [99.6,79.68,59.76],
 ""CB2NDAP""  : [108.6956522,86.95652174,65.2173913],
 ""CB2PUrea""  : [139.2809783,111.4247826,83.56858696],
 ""CB2KMOP""  : [99.6,79.68,59.76]
},
{
 ""Crop"" : ""చెరకు/Sugar cane"",
 ""District"" : ""W.Godavari"",
 ""CB1NUrea""  : [181.7375,145.39,109.0425],
 ""CB1PSSP""  : [312.5,250,187.5],
 ""CB1KMOP""  : [99.6,79.68,59.76],
 ""CB2NDAP""  : [108.7,87.0,65.2],
 ""CB2PUrea""  : [139.3,111.4,83.6],
 ""CB2KMOP""  : [99.6,79.7,59.8]
},
{
 ""Crop"" : ""చెరకు/Sugar cane"",
 ""District"" : ""Krishna"",
 ""CB1NUrea""  : [181.7375,145.39,109.0425],
 ""CB1PSSP""  : [312.5,250,187.5],
 ""CB1KMOP""  : [99.6,79.68,59.76],
 ""CB2NDAP""  : [108.7,87.0,65.2],
 ""CB2PUrea""  : [139.3,111.4,83.6],
 ""CB2KMOP""  : [99.6,79.7,59.8]
},
{
 ""Crop"" : ""చెరకు/Sugar cane"",
 ""District"" : ""Guntur"",
 ""CB1NUrea""  : [181.7375,145.39,109.0425],
 ""CB1PSSP""  : [312.5,250,187.5],
 ""CB1KMOP""  : [99.6,79.68,59.76],
 ""CB2NDAP""  : [108.7,87.0,65.2],
 ""CB2PUrea""  : [139.3,111.4,83.6],
 ""CB2KMOP""  : [99.6,79.7,59.8]
},
{
 ""Crop"" : ""చెరకు/Sugar cane"",
 ""District"" : ""Prakasam"",
 ""CB1NUrea""  : [244.125,195.3,146.475],
 ""CB1PSSP""  : [312.5,250,187.5],
 ""CB1KMOP""  : [99.6,79.68,59.76],
 ""CB2NDAP""  : [108.7,87.0,65.2],
 ""CB2PUrea""  : [201.7,161.3,121.0],
 ""CB2KMOP""  : [99.6,79.7,59.8]
},
{
 ""Crop"" : ""చెరకు/Sugar cane"",
 ""District"" : ""Nellore"",
 ""CB1NUrea""  : [244.125,195.3,146.475],
 ""CB1PSSP""  : [312.5,250,187.5],
 ""CB1KMOP""  : [99.6,79.68,59.76],
 ""CB2NDAP""  : [108.7,87.0,65.2],
 ""CB2PUrea""  : [201.7,161.3,121.0],
 ""CB2KMOP""  : [99.6,79.7,59.8]
},
{
 ""Crop"" : ""చెరకు/Sugar cane"",
 ""District"" : ""Kurnool"",
 ""CB1NUrea""  : [244.125,195.3,146.475],
 ""CB1PSSP""  : [312.5,250,187.5],
 ""CB1KMOP""  : [99.6,79.68,59.76],
 ""CB2NDAP""  : [108.7,87.0,65.2],
 ""CB2PUrea""  : [201.7,161.3,121.0],
 ""CB2KMOP""  : [99.6,79.7,59.8]
},
{
 ""Crop"" : ""చెరకు/Sugar cane"",
 ""District"" : ""Kadapa"",
 ""CB1NUrea""  : [244.125,195.3,146.475],
 ""CB1PSSP""  : [312.5,250,187.5],
 ""CB1KMOP""  : [99.6,79.68,59.76],
 ""CB2NDAP""  : [108.7,87.0,65.2],
 ""CB2PUrea""  : [201.7,161.3,121.0],
 ""CB2KMOP""  : [99.6,79.7,59.8]
},
{
 ""Crop"" : ""చెరకు/Sugar cane"",
 ""District"" : ""Chittor"",
 ""CB1NUrea""  : [244.125,195.3,146.475],
 ""CB1PSSP""  : [312.5,250,187.5],
 ""CB1KMOP""  : [99.6,79.68,59.76],
 ""CB2NDAP""  : [108.7,87.0,65.2],
 ""CB2PUrea""  : [201.7,161.3,121.0],
 ""CB2KMOP""  : [99.6,79.7,59.8]
},
{
 ""Crop"" : ""చెరకు/Sugar cane"",
 ""District"" : ""Anantapur"",
 ""CB1NUrea""  : [244.125,195.3,146.475],
 ""CB1PSSP""  : [312.5,250,187.5],
 ""CB1KMOP""  : [99.6,79.68,59.76],
 ""CB2NDAP""  : [108.7,87.0,65.2],
 ""CB2PUrea""  : [201.7,161.3,121.0],
 ""CB2KMOP""  : [99.6,79.7,59.8]
},
{
 ""Crop"" : ""కంది/Redgram"",
 ""District"" : """",
 ""CB1NUrea""  : [21.7,17.36,13.02],
 ""CB1PSSP""  : [156.25,125,93.75],
 ""CB1KMOP""  : [0,0,0],
 ""CB2NDAP""  : [54.3,43.5,32.6],
 ""CB2PUrea""  : [0.5,0.4,0.3],
 ""CB2KMOP""  : [0,0,0]
},
{
 ""Crop"" : ""మినుము/ Black gram"",
 ""District"" : """",
 ""CB1NUrea""  : [21.7,17.36,13.02],
 ""CB1PSSP""  : [156.25,125,93.75],
 ""CB1KMOP""  : [0,0,0],
 ""CB2NDAP""  : [54.3,43.5,32.6],
 ""CB2PUrea""  : [0.5,0.4,0.3],
 ""CB2KMOP""  : [0,0,0]
},
{
 ""Crop"" : ""శనగ/Bengal gram"",
 ""District"" : """",
 ""CB1NUrea""  : [21.7,17.36,13.02],
 ""CB1PSSP""  : [156.25,125,93.75],
 ""CB1KMOP""  : [0,0,0],
 ""CB2NDAP""  : [54.3,43.5,32.6],
 ""CB2PUrea""  : [0.5,0.4,0.3],
 ""CB2KMOP""  : [0,0,0]
},
{
 ""Crop"" : ""పెసర/Green gram"",
 ""District"" : """",
 ""CB1NUrea""  : [21.7,17.36,13.02],
 ""CB1PSSP""  : [156.25,125,93.75],
 ""CB1KMOP""  : [0,0,0],
 ""CB2NDAP""  : [54.3,43.5,32.6],
 ""CB2PUrea""  : [0.5,0.4,0.3],
 ""CB2KMOP""  : [0,0,0]
},
{
 ""Crop"" : ""నువ్వులు/Sesame"",
 ""District"" : """",
 ""CB1NUrea""  : [43.4,34.72,26.04],
 ""CB1PSSP""  : [62.5,50,37.5],
 ""CB1KMOP""  : [16.6,13.28,9.96],
 ""CB2NDAP""  : [21.7,17.4,13.0],
 ""CB2PUrea""  : [34.9,27.9,20.9],
 ""CB2KMOP""  : [16.6,13.3,10.0]
},
{
 ""Crop"" : ""సోయా బీన్/Soyabean"",
 ""District"" : """",
 ""CB1NUrea""  : [32.55,26.04,19.53],
 ""CB1PSSP""  : [187.5,150,112.5],
 ""CB1KMOP""  : [33.2,26.56,19.92],
 ""CB2NDAP""  : [65.2,52.2,39.1],
 ""CB2PUrea""  : [7.1,5.7,4.2],
 ""CB2KMOP""  : [33.2,26.6,19.9]
},
{
 ""Crop"" : ""వేరు శనగ/Ground nut"",
 ""District"" : ""rainfed/వర్ష ధారాo"",
 ""CB1NUrea""  : [21.7,17.36,13.02],
 ""CB1PSSP""  : [125,100,75],
 ""CB1KMOP""  : [41.5,33.2,24.9],
 ""CB2NDAP""  : [43.5,34.8,26.1],
 ""CB2PUrea""  : [4.7,3.8,2.8],
 ""CB2KMOP""  : [41.5,33.2,24.9]
},
{
 ""Crop"" : ""పొద్దు తిరుగుడు/Sunflower"",
 ""District"" : ""rainfed/వర్ష ధారాo"",
 ""CB1NUrea""  : [65.1,52.08,39.06],
 ""CB1PSSP""  : [187.5,150,112.5],
 ""CB1KMOP""  : [24.9,19.92,14.94],
 ""CB2NDAP""  : [65.2,52.2,39.1],
 ""CB2PUrea""  : [39.6,31.7,23.8],
 ""CB2KMOP""  : [24.9,19.9,14.9]
},
{
 ""Crop"" : ""ప్రత్తి/Cotton"",
 ""District"" : ""Hybrids/సంకరాలు"",
 ""CB1NUrea""  : [130.2,104.16,78.12],
 ""CB1PSSP""  : [187.5,150,112.5],
 ""CB1KMOP""  : [49.8,39.84,29.88],
 ""CB2NDAP""  : [65.2,52.2,39.1],
 ""CB2PUrea""  : [104.7,83.8,62.8],
 ""CB2KMOP""  : [49.8,39.8,29.9]
},
{
 ""Crop"" : ""జొన్న/Jowar"",
 ""District"" : ""rainfed/వర్ష ధారాo"",
 ""CB1NUrea""  : [65.1,52.08,39.06],
 ""CB1PSSP""  : [125,100,75],
 ""CB1KMOP""  : [24.9,19.92,14.94],
 ""CB2NDAP""  : [43.5,34.8,26.1],
 ""CB2PUrea""  : [48.1,38.5,28.9],
 ""CB2KMOP""  : [24.9,19.9,14.9]
},
{
 ""Crop"" : ""సజ్జ/Bajra"",
 ""District"" : ""Irrigated/నీటి వసతి"",
 ""CB1NUrea""  : [86.8,69.44,52.08],
 ""CB1PSSP""  : [125,100,75],
 ""CB1KMOP""  : [24.9,19.92,14.94],
 ""CB2NDAP""  : [43.5,34.8,26.1],
 ""CB2PUrea""  : [69.8,55.9,41.9],
 ""CB2KMOP""  : [24.9,19.9,14.9]
},
{
 ""Crop"" : ""రాగి/Ragi"",
 ""District"" : """",
 ""CB1NUrea""  : [65.1,52.08,39.06],
 ""CB1PSSP""  : [93.75,75,56.25],
 ""CB1KMOP""  : [16.6,13.28,9.96],
 ""CB2NDAP""  : [32.6,26.1,19.6],
 ""CB2PUrea""  : [52.4,41.9,31.4],
 ""CB2KMOP""  : [16.6,13.3,10.0]
},
{
 ""Crop"" : ""కొర్ర/Korra"",
 ""District"" : """",
 ""CB1NUrea""  : [43.4,34.72,26.04],
 ""CB1PSSP""  : [62.5,50,37.5],
 ""CB1KMOP""  : [0,0,0],
 ""CB2NDAP""  : [21.7,17.4,13.0],
 ""CB2PUrea""  : [34.9,27.9,20.9],
 ""CB2KMOP""  : [0.0,0.0,0.0]
},
{
 ""Crop"" : ""ఉలవ/Horse gram"",
 ""District"" : """",
 ""CB1NUrea""  : [10.85,8.68,6.51],
 ""CB1PSSP""  : [78.125,62.5,46.875],
 ""CB1KMOP""  : [16.6,13.28,9.96],
 ""CB2NDAP""  : [27.2,21.7,16.3],
 ""CB2PUrea""  : [0.2,0.2,0.1],
 ""CB2KMOP""  : [16.6,13.3,10.0]
},
{
 ""Crop"" : ""మొక్క జొన్న/Maize"",
 ""District"" : ""Kahrif /ఖరీఫ్"",
 ""CB1NUrea""  : [217,173.6,130.2],
 ""CB1PSSP""  : [187.5,150,112.5],
 ""CB1KMOP""  : [41.5,33.2,24.9],
 ""CB2NDAP""  : [65.2,52.2,39.1],
 ""CB2PUrea""  : [191.5,153.2,114.9],
 ""CB2KMOP""  : [41.5,33.2,24.9]
},
{
 ""Crop"" : ""మొక్క జొన్న/Maize"",
 ""District"" : ""Rabi/రబీ"",
 ""CB1NUrea""  : [260.4,208.32,156.24],
 ""CB1PSSP""  : [250,200,150],
 ""CB1KMOP""  : [66.4,53.12,39.84],
 ""CB2NDAP""  : [87.0,69.6,52.2],
 ""CB2PUrea""  : [226.4,181.1,135.9],
 ""CB2KMOP""  : [66.4,53.1,39.8]
},
{
 ""Crop"" : ""సజ్జ/Bajra"",
 ""District"" : ""rainfed/వర్ష ధారాo"",
 ""CB1NUrea""  : [65.1,52.08,39.06],
 ""CB1PSSP""  : [93.75,75,56.25],
 ""CB1KMOP""  : [16.6,13.28,9.96],
 ""CB2NDAP""  : [32.6,26.1,19.6],
 ""CB2PUrea""  : [52.4,41.9,31.4],
 ""CB2KMOP""  : [16.6,13.3,10.0]
},
{
 ""Crop"" : ""జొన్న/Jowar"",
 ""District"" : ""Irrigated/నీటి వసతి"",
 ""CB1NUrea""  : [86.8,69.44,52.08],
 ""CB1PSSP""  : [187.5,150,112.5],
 ""CB1KMOP""  : [33.2,26.56,19.92],
 ""CB2NDAP""  : [65.2,52.2,39.1],
 ""CB2PUrea""  : [61.3,49.1,36.8],
 ""CB2KMOP""  : [33.2,26.6,19.9]
},
{
 ""Crop"" : ""పొద్దు తిరుగుడు/Sunflower"",
 ""District"" : ""Irrigated/నీటి వసతి"",
 ""CB1NUrea""  : [81.375,65.1,48.825],
 ""CB1PSSP""  : [281.25,225,168.75],
 ""CB1KMOP""  : [24.9,19.92,14.94],
 ""CB2NDAP""  : [97.8,78.3,58.7],
 ""CB2PUrea""  : [43.2,34.5,25.9],
 ""CB2KMOP""  : [24.9,19.9,14.9]
},
{
 ""Crop"" : ""వేరు శనగ/Ground nut"",
 ""District"" : ""Irrigated/నీటి వసతి"",
 ""CB1NUrea""  : [32.55,26.04,19.53],
 ""CB1PSSP""  : [125,100,75],
 ""CB1KMOP""  : [41.5,33.2,24.9],
 ""CB2NDAP""  : [43.5,34.8,26.1],
 ""CB2PUrea""  : [15.6,12.5,9.3],
 ""CB2KMOP""  : [41.5,33.2,24.9]
},
{
 ""Crop"" : ""వరి/Rice"",
 ""District"" : ""IN GODHAVARI MANDAL/ Kharif/గోదావరిమండలం/ ఖరీఫ్"",
 ""CB1NUrea""  : [97.65,78.12,58.59],
 ""CB1PSSP""  : [187.5,150,112.5],
 ""CB1KMOP""  : [49.8,39.84,29.88],
 ""CB2NDAP""  : [65.2,52.2,39.1],
 ""CB2PUrea""  : [72.2,57.7,43.3],
 ""CB2KMOP""  : [49.8,39.8,29.9]
},
{
 ""Crop"" : ""వరి/Rice"",
 ""District"" : ""IN GODHAVARI MANDAL UNDER / Rabi/గోదావరిమండలం/ రబీ"",
 ""CB1NUrea""  : [195.3,156.24,117.18],
 ""CB1PSSP""  : [281.25,225,168.75],
 ""CB1KMOP""  : [49.8,39.84,29.88],
 ""CB2NDAP""  : [97.8,78.3,58.7],
 ""CB2PUrea""  : [157.1,125.7,94.3],
 ""CB2KMOP""  : [49.8,39.8,29.9]
},
{
 ""Crop"" : ""వరి/Rice"",
 ""District"" : ""UNDER KRISHNA DELTA AND LIGHT SOILS UNDER/  Kharif/కృష్ణామండలం /ఖరీఫ్"",
 ""CB1NUrea""  : [86.8,69.44,52.08],
 ""CB1PSSP""  : [187.5,150,112.5],
 ""CB1KMOP""  : [33.2,26.56,19.92],
 ""CB2NDAP""  : [65.2,52.2,39.1],
 ""CB2PUrea""  : [61.3,49.1,36.8],
 ""CB2KMOP""  : [33.2,26.6,19.9]
},
{
 ""Crop"" : ""వరి/Rice"",
 ""District"" : ""UNDER KRISHNA DELTA AND LIGHT SOILS UNDER/ Rabi/కృష్ణామండలం/ రబీ"",
 ""CB1NUrea""  : [195.3,156.24,117.18],
 ""CB1PSSP""  : [281.25,225,168.75],
 ""CB1KMOP""  : [49.8,39.84,29.88],
 ""CB2NDAP""  : [97.8,78.3,58.7],
 ""CB2PUrea""  : [157.1,125.7,94.3],
 ""CB2KMOP""  : [49.8,39.8,29.9]
},
{
 ""Crop"" : ""వరి/Rice"",
 ""District"" : ""IN NORTH COASTA REGION UNDER /Kharif/ఉత్తరకోస్తామండలం/ ఖరీఫ్"",
 ""CB1NUrea""  : [86.8,69.44,52.08],
 ""CB1PSSP""  : [187.5,150,112.5],
 ""CB1KMOP""  : [33.2,26.56,19.92],
 ""CB2NDAP""  : [65.2,52.2,39.1],
 ""CB2PUrea""  : [61.3,49.1,36.8],
 ""CB2KMOP""  : [33.2,26.6,19.9]
},
{
 ""Crop"" : ""వరి/Rice"",
 ""District"" : ""IN NORTH COASTA REGION UNDER/ Rabi/ఉత్తరకోస్తామండలం/ రబీ"",
 ""CB1NUrea""  : [130.2,104.16,78.12],
 ""CB1PSSP""  : [187.5,150,112.5],
 ""CB1KMOP""  : [41.5,33.2,24.9],
 ""CB2NDAP""  : [65.2,52.2,39.1],
 ""CB2PUrea""  : [104.7,83.8,62.8],
 ""CB2KMOP""  : [41.5,33.2,24.9]
},
{
 ""Crop"" : ""వరి/Rice"",
 ""District"" : ""IN SOUTH COASTA REGION UNDER Kharif/దక్షిణమండలం ఖరీఫ్"",
 ""CB1NUrea""  : [86.8,69.44,52.08],
 ""CB1PSSP""  : [187.5,150,112.5],
 ""CB1KMOP""  : [33.2,26.56,19.92],
 ""CB2NDAP""  : [65.2,52.2,39.1],
 ""CB2PUrea""  : [61.3,49.1,36.8],
 ""CB2KMOP""  : [33.2,26.6,19.9]
},
{
 ""Crop"" : ""వరి/Rice"",
 ""District"" : ""IN SOUTH COASTA REGION UNDER  Rabi/దక్షిణమండలంరబీ"",
 ""CB1NUrea""  : [130.2,104.16,78.12],
 ""CB1PSSP""  : [187.5,150,112.5],
 ""CB1KMOP""  : [33.2,26.56,19.92],
 ""CB2NDAP""  : [65.2,52.2,39.1],
 ""CB2PUrea""  : [104.7,83.8,62.8],
 ""CB2KMOP""  : [33.2,26.6,19.9]
},
{
 ""Crop"" : ""వరి/Rice"",
 ""District"" : ""UNDER LOW RAINFALL REGION /తక్కువవర్షపాతంగలమండలం"",
 ""CB1NUrea""  : [260.4,208.32,156.24],
 ""CB1PSSP""  : [250,200,150],
 ""CB1KMOP""  : [66.4,53.12,39.84],
 ""CB2NDAP""  : [87.0,69.6,52.2],
 ""CB2PUrea""  : [226.4,181.1,135.9],
 ""CB2KMOP""  : [66.4,53.1,39.8]
},
{
 ""Crop"" : ""వరి/Rice"",
 ""District"" : ""IN HILLY AREAS /ఎత్తేనప్రదేశాలమండలం"",
 ""CB1NUrea""  : [86.8,69.44,52.08],
 ""CB1PSSP""  : [187.5,150,112.5],
 ""CB1KMOP""  : [41.5,33.2,24.9],
 ""CB2NDAP""  : [65.2,52.2,39.1],
 ""CB2PUrea""  : [61.3,49.1,36.8],
 ""CB2KMOP""  : [41.5,33.2,24.9]
},
{
 ""Crop"" : ""ప్రత్తి/Cotton"",
 ""District"" : ""Varieties/రకాలు"",
 ""CB1NUrea""  : [97.65,78.12,58.59],
 ""CB1PSSP""  : [140.625,112.5,84.375],
 ""CB1KMOP""  : [37.35,29.88,22.41],
 ""CB2NDAP""  : [48.9,39.1,29.3],
 ""CB2PUrea""  : [78.5,62.8,47.1],
 ""CB2KMOP""  : [37.4,29.9,22.4]
},
{
 ""Crop"" : ""మిరప/Chilli"",
 ""District"" : """",
 ""CB1NUrea""  : [325.5,260.4,195.3],
 ""CB1PSSP""  : [187.5,150,112.5],
 ""CB1KMOP""  : [99.6,79.68,59.76],
 ""CB2NDAP""  : [65.2,52.2,39.1],
 ""CB2PUrea""  : [300.0,240.0,180.0],
 ""CB2KMOP""  : [99.6,79.7,59.8]
},
{
 ""Crop"" : ""ఉల్లి/Onion"",
 ""District"" : """",
 ""CB1NUrea""  : [162.75,130.2,97.65],
 ""CB1PSSP""  : [187.5,150,112.5],
 ""CB1KMOP""  : [49.8,39.84,29.88],
 ""CB2NDAP""  : [65.2,52.2,39.1],
 ""CB2PUrea""  : [137.3,109.8,82.4],
 ""CB2KMOP""  : [49.8,39.8,29.9]
}]";
                // The whole table is parsed again on each call, and the result is not cached. A
                // parse failure is caught below and leaves the default result.
                var objlist = JsonConvert.DeserializeObject<List<FertilizersUnit>>(cropRecomendedResult);
                // Rows are scanned in table order and the first full match returns at once. Sugar
                // cane appears in 13 rows and Rice in 10, so for those crops the District check
                // picks the row.
                for (int i = 0; i < objlist.Count; i++)
                {
                    // string.Equals here is an ordinal, case-sensitive comparison, so CropValue
                    // must carry the exact Crop text. A null CropValue never matches and ends with
                    // the default result. A row with a null Crop throws, and that exception is
                    // caught below.
                    if (objlist[i].Crop.Equals(CropValue))
                    {
                        // Whether a crop needs the District check depends on CropValue equaling
                        // one of these eight Strings values. Any other crop, for example Castor,
                        // returns its first Crop match whatever District is passed.
                        if(CropValue.Equals(Strings.Sugarcane) ||CropValue.Equals(Strings.Groundnut) ||CropValue.Equals(Strings.Bajra) ||CropValue.Equals(Strings.Sunflower) ||CropValue.Equals(Strings.Jowar) ||CropValue.Equals(Strings.Maize) ||CropValue.Equals(Strings.Cotton) ||CropValue.Equals(Strings.Rice))
						{
                            // Same exact comparison for District. A null District argument matches
                            // nothing, and a row with a null District throws, which is caught
                            // below. For example, Maize with the Rabi row's District text skips
                            // the Kharif row and returns the second Maize row.
                            if(objlist[i].District.Equals(District))
                            {
                                data = objlist[i];
                                return data;
                            }
                        }
                        else
						{
                            data = objlist[i];
                            return data;
						}
                    }
                }
            }
			catch (Exception ex)
			{
				// Any exception is logged and the method falls through to return the default
				// instance.
				ex.LogException();
			}
            // Reached when the scan finds no match or after a caught exception, and gives back the
            // unfilled FertilizersUnit.
            return data;
        }
		
	}
}
