using System.Text.Json.Serialization;

namespace Serialization
{
    internal partial class EntityJsonContext : JsonSerializerContext
    {
    }
}
