// Stand-in for the maker's EldaTec_MiniJSON: JSON text through EvroLio's FCJson.
using EvroLio.Utils;

namespace EldaTec_MiniJSON
{
    public static class Json
    {
        public static string Serialize(object obj)
        {
            return FCJson.jsonEncode(obj);
        }
    }
}
