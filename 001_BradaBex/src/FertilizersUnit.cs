/*
 * Plain data holder pairing a crop and district with six lists of doubles, grouped in two sets by
 * name prefix.
 */
using System.Collections.Generic;

namespace BradaBex
{
    public class FertilizersUnit
    {
        public string Crop { get; set; }
        public string District { get; set; }
        /// <summary>
        /// Lists start null, and no length is enforced.
        /// </summary>
        public List<double> CB1NUrea { get; set; }
        public List<double> CB1PSSP { get; set; }
        public List<double> CB1KMOP { get; set; }
        public List<double> CB2NDAP { get; set; }
        public List<double> CB2PUrea { get; set; }
        public List<double> CB2KMOP { get; set; }
    }
}
