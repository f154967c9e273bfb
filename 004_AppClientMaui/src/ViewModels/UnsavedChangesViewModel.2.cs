/*
 * Backs a save, discard or cancel prompt tied to one UnsavedChangesSession. Initialize copies the
 * session's texts and cancel-button flag into bindable properties. Each button command records its
 * choice on the session and then pops the overlay. OnOverlayClosing records Cancel when the
 * overlay closes without a command completing, and the _completed flag links these paths.
 */
using System.Threading.Tasks;
using App.Client.Maui.Services;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;

namespace App.Client.Maui.ViewModels
{
    /// <summary>Save / discard confirmation overlay. The chosen
    /// answer is recorded on the <see cref="UnsavedChangesSession"/>
    /// before the overlay pops, so the caller awaiting the session
    /// receives it.</summary>
    public partial class UnsavedChangesViewModel : ObservableObject,
        IOverlayClosingAware
    {
        private readonly UnsavedChangesSession _session;
        private readonly IShellOverlayService _overlay;
        /// <summary>
        /// True only while CloseAsync is completing the session and popping. It stops a second
        /// button press and keeps OnOverlayClosing from also reporting Cancel if it runs during
        /// that pop.
        /// </summary>
        private bool _completed;

        [ObservableProperty]
        private string _title = string.Empty;

        [ObservableProperty]
        private string _message = string.Empty;

        [ObservableProperty]
        private string _saveLabel = string.Empty;

        [ObservableProperty]
        private string _discardLabel = string.Empty;

        [ObservableProperty]
        private bool _showCancelButton = true;

        public UnsavedChangesViewModel(
            UnsavedChangesSession session,
            IShellOverlayService overlay)
        {
            _session = session;
            _overlay = overlay;
        }

        /// <inheritdoc />
        public void OnOverlayClosing()
        {
            // Closing the overlay any other way counts as Cancel so
            // the caller's await still receives a result.
            if (!_completed)
            {
                _session.Complete(UnsavedChangesChoice.Cancel);
            }
        }

        /// <summary>Reads the session's display fields into the
        /// overlay's bindable properties.</summary>
        public void Initialize()
        {
            // Until this runs, the texts stay empty and ShowCancelButton stays true.
            Title = _session.Title;
            Message = _session.Message;
            SaveLabel = _session.SaveLabel;
            DiscardLabel = _session.DiscardLabel;
            ShowCancelButton = _session.ShowCancelButton;
        }

        [RelayCommand]
        private Task SaveAsync() => CloseAsync(UnsavedChangesChoice.Save);

        [RelayCommand]
        private Task DiscardAsync() => CloseAsync(UnsavedChangesChoice.Discard);

        [RelayCommand]
        private Task CancelAsync() => CloseAsync(UnsavedChangesChoice.Cancel);

        private async Task CloseAsync(UnsavedChangesChoice choice)
        {
            if (_completed)
            {
                return;
            }

            _completed = true;
            try
            {
                // If PopAsync throws, the choice is already recorded on the session, and the
                // exception propagates after the flag resets.
                _session.Complete(choice);
                await _overlay.PopAsync();
            }
            finally
            {
                // Resets after the pop, whether it succeeded or not, so the flag guards only the
                // span of one close attempt.
                _completed = false;
            }
        }
    }
}
