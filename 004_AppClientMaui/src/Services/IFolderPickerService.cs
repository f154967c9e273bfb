/*
 * Contract for picking a folder asynchronously; the task produces a string.
 */
using System.Threading.Tasks;

namespace App.Client.Maui.Services
{
    public interface IFolderPickerService
    {
        Task<string> PickFolderAsync();
    }
}
