/*
 * Fetches one well's fluids report from a remote WITSML store and imports it, reporting failure
 * through the returned tuple instead of throwing. Settings and well name are checked first, then
 * the query is sent over the configured connection and the returned XML goes to the importer.
 */
using VeldaNex.Core.Import;
using VeldaNex.Core.WellFiles;

namespace VeldaNex.Core.Witsml;

public static class WitsmlRemoteFetchService
{
	public static async Task<(bool Ok, VeldaNexImportResult? Result, string? Error)> FetchFluidsReportAsync(
		WitsmlServerSettings settings,
		string wellName,
		string wellboreName,
		CancellationToken cancellationToken = default)
	{
		if (!settings.IsConfigured)
			return (false, null, "WITSML server is not configured.");
		if (string.IsNullOrWhiteSpace(wellName))
			return (false, null, "Choose a well.");

		// A blank wellbore name is sent as "0".
		var wb = string.IsNullOrWhiteSpace(wellboreName) ? "0" : wellboreName.Trim();
		var query = WitsmlRemoteClient.BuildFluidsReportQuery(wellName.Trim(), wb);
		var fetch = await WitsmlRemoteClient
			.GetFromStoreAsync(settings.ToConnection(), query, cancellationToken)
			.ConfigureAwait(false);
		if (!fetch.Success || string.IsNullOrWhiteSpace(fetch.Xml))
			return (false, null, fetch.Error ?? "WITSML request failed.");

		try
		{
			// Only MudProImportException becomes an error tuple; any other exception propagates to
			// the caller.
			var result = WitsmlImportService.ImportFromXml(fetch.Xml, null);
			return (true, result, null);
		}
		catch (MudProImportException ex)
		{
			return (false, null, ex.Message);
		}
	}
}
