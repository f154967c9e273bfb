using System.Text.Json;
using System.Text.Json.Serialization;
using Localization;
using VeldaNex.Core.Entities;

namespace VeldaNex.Data;

public static class FluidDatabaseStore
{
    private static readonly JsonSerializerOptions Options = new()
    {
        WriteIndented = true,
        PropertyNamingPolicy = JsonNamingPolicy.CamelCase,
    };

    public static string FilePath => Path.Combine(DatabasePaths.DefaultDirectory, StringTable.GetString105());

    public static List<FluidRecipe> Load()
    {
        DatabasePaths.EnsureDataDirectory();
        // A missing file is seeded with the defaults so later loads read a real file.
        if (!File.Exists(FilePath))
        {
            var defaults = FluidRecipe.DefaultRecipes();
            Save(defaults);
            return defaults;
        }

        try
        {
            var json = File.ReadAllText(FilePath);
            var recipes = JsonSerializer.Deserialize<List<FluidRecipe>>(json, Options);
            // A null or empty list counts as unusable and falls through to the defaults, same as a
            // parse failure.
            if (recipes is { Count: > 0 })
                return recipes;
        }
        catch
        {
            // Recover with defaults if the file is unreadable or corrupt.
        }

        var fallback = FluidRecipe.DefaultRecipes();
        // The bad file is overwritten with the defaults, so any unreadable content is lost.
        Save(fallback);
        return fallback;
    }

    public static void Save(IReadOnlyList<FluidRecipe> recipes)
    {
        // The list is copied first so serialisation always sees a List regardless of the caller's
        // collection type.
        var json = JsonSerializer.Serialize(recipes.ToList(), Options);
        File.WriteAllText(FilePath, json);
    }
}
