using System.Collections.Generic;
using Newtonsoft.Json;

namespace ZenbeNex
{
    /// <summary>
    /// JSON of the Model classes' public properties, by Newtonsoft.Json with its default settings.
    /// Malformed JSON throws JsonException, which the callers catch; an empty text gives null.
    /// </summary>
    class JsonHepler
    {
        public static T JsonDeserializeBySingleData<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }

        public static List<T> JsonDeserializeByListData<T>(string json)
        {
            return JsonConvert.DeserializeObject<List<T>>(json);
        }
    }
}
