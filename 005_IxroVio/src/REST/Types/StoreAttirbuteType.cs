/*
 * Fixed, non-consecutive integer codes for store attribute kinds; each member keeps its explicit
 * value.
 */
namespace IxroVio.REST.Types
{
    using System;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;

    internal enum StoreAttirbuteType : Int32
    {
        Text = 1,
        Boolean = 2,
        Textarea = 9,
        FeatureMulti = 16,
        FeatureSingle = 17
    }
}
