/*
 * Contract for pages notified asynchronously when shown as an overlay, with optional query values.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace App.Client.Maui.Services;

public interface IOverlayContentPage
{
	Task OnOverlayShownAsync(IDictionary<string, object>? query = null);
}
