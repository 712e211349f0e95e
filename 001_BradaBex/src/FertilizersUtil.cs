/*
 * Declares enums naming four fertilizer types and three levels.
 */
using Newtonsoft.Json;

namespace BradaBex
{
    public enum FertilizersType { Urea, SSP, MOP, DAP }

    public enum FertilizersLevel { Low, Medium, More }
}
