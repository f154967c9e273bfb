using Microsoft.Maui.Storage;
using VeldaNex.Data;

namespace App.Client.Maui.Services;

/// <summary>Picks a logo image and stores a copy of it in the logos folder.</summary>
public static class LogoPicker
{
    /// <summary>The stored copy's path, named from <paramref name="baseName"/>; null when the pick is cancelled.</summary>
    public static async Task<string?> PickAndSaveAsync(string baseName)
    {
        var result = await FilePicker.Default.PickAsync(new PickOptions
        {
            PickerTitle = "Select logo image",
            FileTypes = FilePickerTypes.Images
        });
        if (result is null)
            return null;

        await using var stream = await result.OpenReadAsync();
        // The temp copy is named after the picked file and overwrites any earlier file of that
        // name.
        var temp = Path.Combine(Path.GetTempPath(), result.FileName);
        await using (var file = File.Create(temp))
            await stream.CopyToAsync(file);

        return LogoStorage.SaveCopy(temp, baseName);
    }
}
