// Stand-in for the vendor's server (not the vendor's code): the program's HTTP API and a WITSML store, held in memory.
// Default URL http://127.0.0.1:5055/ (ApiEndpointResolver's default port); `--urls` overrides. JSON bodies use the App.Shared
// DTOs (web casing); a refusal or bad request answers ProblemDetails {status, detail}. "Bearer" = LoginResponse.AccessToken.
//
//  POST   api/licenses/activate          ActivateLicenseRequest    -> ActivateLicenseResponse   always Success=false + Message
//  POST   api/licenses/validate          ValidateLicenseRequest    -> ValidateLicenseResponse   always Valid=false, Status "invalid"
//  POST   api/licenses/deactivate        DeactivateLicenseRequest  -> 404 problem (no licence is known)
//  POST   api/trials/register            RegisterTrialRequest      -> TrialRecordDto            stored per DeviceHash; first start/expiry kept
//  POST   api/trials/heartbeat           TrialHeartbeatRequest     -> TrialRecordDto            same, updates LastSeenAtUtc
//  POST   api/auth/login                 LoginRequest              -> LoginResponse | 401/403   only accounts made by /test/accounts or a paid
//                                                                                                company payment; binds the first DeviceHash
//  POST   api/auth/accept-invite         AcceptInviteRequest       -> AcceptInviteResponse | 404 creates the workstation account
//  POST   api/subscriptions/refresh      RefreshSubscriptionRequest -> SubscriptionStatusDto    Status "active"/"expired"/"none"/"bound_elsewhere"
//  GET    api/subscriptions/company-eligibility?email=           -> CompanyLicenseEligibilityDto eligible = active company account
//  GET    api/billing/workstation-quote?seats=                   -> WorkstationQuoteDto | 400   SubscriptionPricing.BuildWorkstationQuote
//  POST   api/billing/initialize         InitializePaymentRequest  -> InitializePaymentResponse | 400  payment stored unpaid;
//                                                                     checkout URL = CheckoutRouting.BuildPublicCheckoutUrl(reference, apiOrigin)
//  POST   api/billing/complete/{reference}                       -> CompletePaymentResult       Succeeded=false until a test marks it paid
//  GET    api/billing/checkout-sessions/{reference}              -> text/html                   states amount and paid/unpaid; takes no payment
//  POST   api/sync/reports               ReportSyncPushRequest     -> ReportSyncPushResponse    Action "Delete" marks IsDeleted; older
//                                                                                                UpdatedAtUtc than the stored one is refused
//  GET    api/sync/reports?wellId=&since=                        -> ReportSyncPullResponse      since = server receive time (ISO 8601 UTC)
//  POST   api/sync/wells                 WellSyncPushRequest       -> WellSyncPushResponse      as reports
//  GET    api/sync/wells?since=                                  -> WellSyncPullResponse
//  POST   api/mobile/pair   (Bearer)     MobilePairCreateRequest   -> MobilePairCreateResponse  (App.Core.Mobile shapes) 10-min one-time token
//  GET    api/mobile/devices (Bearer)                            -> MobilePairedDevice[]
//  DELETE api/mobile/devices/{id} (Bearer)                       -> 204 | 404
//  GET    api/mobile/pair/{token}                                -> pairing (email, workstationName, wells, expiresAtUtc) | 404 (InstallUrl)
//  POST   api/mobile/pair/{token}/claim  {deviceName}            -> MobilePairedDevice | 404    the phone's side: becomes a paired device
//  POST   api/ai/enhance                 MudAiEnhanceRequest       -> MudAiEnhanceResponse      Content = LocalContent, CloudEnhanced=false
//  POST   api/ai/chat                    MudAiChatApiRequest       -> MudAiChatApiResponse      Reply = Message, CloudEnhanced=false
//  GET    api/releases/latest                                    -> GitHub-shaped release | 404 {tag_name, html_url, body, draft,
//  GET    api/releases/{tag}                                     -> same                         prerelease, assets[{name, browser_download_url,
//  GET    api/releases/{tag}/download                            -> application/zip              digest "sha256:<hex>"}]}
//  POST   witsml/store                   SOAP 1.1 WMLS_GetVersion / WMLS_GetFromStore / WMLS_AddToStore (WitsmlStore.cs)
// Test-only calls (nothing in the program makes them; mapped only with `--test-routes on`):
//  POST   test/accounts?days=            CreateSubscriberRequest   -> SubscriberRecord          account valid `days` (default 365)
//  POST   test/payments/{reference}/paid                         -> payment + invites           company: account; child: invites (tokens)
//  POST   test/releases?tag=&notes=      zip bytes                 -> GitHub-shaped release
using System.Collections.Concurrent;
using System.Security.Cryptography;
using System.Text;
using App.Shared.AI;
using App.Shared.Auth;
using App.Shared.Licensing;
using App.Shared.Subscriptions;
using App.Shared.Sync;
using App.Shared.Trials;
using Server;

// Serves the program's HTTP API from in-process collections, so every account, payment, session,
// trial, sync item, pairing and release is lost when the process stops. Most handlers take the
// single lock gate around their reads and writes of these collections. Routes feed each other: a
// billing payment, once a test route marks it paid, yields a company account or workstation
// invites; accepting an invite makes a child account; a login binds the device and issues a
// one-day bearer session that the mobile routes check through Caller.
var builder = WebApplication.CreateBuilder(args);
if (string.IsNullOrEmpty(builder.Configuration["urls"]))
    builder.WebHost.UseUrls("http://127.0.0.1:5055");
var app = builder.Build();

var gate = new object();
var accounts = new Dictionary<string, (SubscriberRecord Record, string PasswordHash)>(StringComparer.OrdinalIgnoreCase);
var sessions = new Dictionary<string, (string Email, DateTime ExpiresAtUtc)>();
var trials = new Dictionary<string, TrialRecordDto>();
var payments = new Dictionary<string, Payment>(StringComparer.OrdinalIgnoreCase);
var reports = new Dictionary<Guid, (ReportSyncItem Item, DateTime ReceivedAtUtc)>();
var wells = new Dictionary<Guid, (WellSyncItem Item, DateTime ReceivedAtUtc)>();
var pairings = new Dictionary<string, Pairing>();
var devices = new List<(string Email, MobilePairedDevice Device)>();
var releases = new List<Release>();
var witsml = new WitsmlStore();

const string NoLicenceServer = "Licence keys cannot be activated or validated: this licence server issues no licences.";
static string Hash(string email, string password) =>
    Convert.ToHexString(Rfc2898DeriveBytes.Pbkdf2(password, Encoding.UTF8.GetBytes(email.ToLowerInvariant()), 10_000, HashAlgorithmName.SHA256, 32));
static string NewToken() => Convert.ToHexString(RandomNumberGenerator.GetBytes(24)).ToLowerInvariant();
static string BaseUrl(HttpRequest r) => $"{r.Scheme}://{r.Host}{r.PathBase}";
static int DaysLeft(DateTime expiresUtc) => Math.Max(0, (int)Math.Ceiling((expiresUtc - DateTime.UtcNow).TotalDays));
static IResult Problem(int status, string detail) => Results.Problem(detail: detail, statusCode: status);
static bool IsDelete(string? action) => string.Equals(action, "Delete", StringComparison.OrdinalIgnoreCase);

bool IsActiveCompany(string? email) => email is not null && accounts.TryGetValue(email.Trim(), out var a)
    && a.Record.LicenseTier == SubscriptionPricing.TierCompany && a.Record.ExpiresAtUtc > DateTime.UtcNow;
string? Caller(HttpRequest r)
{
    var header = r.Headers.Authorization.ToString();
    if (!header.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase)) return null;
    return sessions.TryGetValue(header[7..].Trim(), out var s) && s.ExpiresAtUtc > DateTime.UtcNow ? s.Email : null;
}
SubscriberRecord AddAccount(string email, string password, string tier, string? parent, DateTime expiresUtc)
{
    var record = new SubscriberRecord(email.Trim(), DateTime.UtcNow, expiresUtc, "active", tier,
        SubscriptionPricing.ExtractDomain(email), parent);
    accounts[record.Email] = (record, Hash(record.Email, password));
    return record;
}

// Licences: this server has none, so every call is refused.
app.MapPost("api/licenses/activate", (ActivateLicenseRequest r) =>
    new ActivateLicenseResponse(false, NoLicenceServer, null, null, r.LicenseKey, r.Email));
app.MapPost("api/licenses/validate", (ValidateLicenseRequest r) =>
    new ValidateLicenseResponse(false, NoLicenceServer, "invalid", null));
app.MapPost("api/licenses/deactivate", (DeactivateLicenseRequest r) => Problem(404, "No such licence is activated."));

// Trial registrations: one record per device; a re-registration keeps the first start and expiry.
IResult Trial(string deviceHash, string platform, string? deviceName, DateTime startedUtc, DateTime expiresUtc)
{
    if (string.IsNullOrWhiteSpace(deviceHash)) return Problem(400, "DeviceHash is required.");
    lock (gate)
    {
        var now = DateTime.UtcNow;
        var known = trials.GetValueOrDefault(deviceHash);
        var expires = known?.ExpiresAtUtc ?? expiresUtc;
        var record = new TrialRecordDto(deviceHash, platform, deviceName ?? known?.DeviceName ?? "", known?.StartedAtUtc ?? startedUtc,
            expires, now, expires > now ? "active" : "expired", null, null, null, null);
        trials[deviceHash] = record;
        return Results.Ok(record);
    }
}
app.MapPost("api/trials/register", (RegisterTrialRequest r) => Trial(r.DeviceHash, r.Platform, r.DeviceName, r.StartedAtUtc, r.ExpiresAtUtc));
app.MapPost("api/trials/heartbeat", (TrialHeartbeatRequest r) => Trial(r.DeviceHash, r.Platform, r.DeviceName, r.StartedAtUtc, r.ExpiresAtUtc));

// Sign-in and subscriptions: accounts exist only when a test or a paid payment made them.
app.MapPost("api/auth/login", (LoginRequest r) =>
{
    lock (gate)
    {
        if (!accounts.TryGetValue(r.Email?.Trim() ?? "", out var a) || a.PasswordHash != Hash(a.Record.Email, r.Password ?? ""))
            return Problem(401, "Email or password is incorrect.");
        if (a.Record.ExpiresAtUtc <= DateTime.UtcNow) return Problem(403, "Your subscription has expired.");
        if (!string.IsNullOrWhiteSpace(r.DeviceHash))
        {
            if (a.Record.BoundDeviceHash is null)
                accounts[a.Record.Email] = a = (a.Record with { BoundDeviceHash = r.DeviceHash, BoundDeviceName = r.DeviceName }, a.PasswordHash);
            else if (a.Record.BoundDeviceHash != r.DeviceHash)
                return Problem(403, SubscriptionPricing.BoundElsewhereMessage);
        }
        var token = NewToken();
        var expires = DateTime.UtcNow.AddDays(1);
        sessions[token] = (a.Record.Email, expires);
        return Results.Ok(new LoginResponse(token, NewToken(), expires, a.Record.Email, a.Record.LicenseTier,
            a.Record.ExpiresAtUtc, DaysLeft(a.Record.ExpiresAtUtc)));
    }
});
app.MapPost("api/auth/accept-invite", (AcceptInviteRequest r) =>
{
    lock (gate)
    {
        var payment = payments.Values.FirstOrDefault(p => p.Invites.Any(i => i.Token == r.Token?.Trim()));
        var invite = payment?.Invites.First(i => i.Token == r.Token.Trim());
        if (payment is null || invite is null || invite.IsAccepted || invite.ExpiresAtUtc <= DateTime.UtcNow)
            return Problem(404, "This invitation code is not valid or has expired.");
        payment.Invites[payment.Invites.IndexOf(invite)] = invite with { IsAccepted = true };
        if (accounts.ContainsKey(invite.Email))
            return Results.Ok(new AcceptInviteResponse(invite.Email, true, "Account already exists. Sign in with your existing password."));
        AddAccount(invite.Email, r.Password, SubscriptionPricing.TierChild, invite.ParentCompanyEmail,
            DateTime.UtcNow.AddDays(SubscriptionPricing.TermDays));
        return Results.Ok(new AcceptInviteResponse(invite.Email));
    }
});
app.MapPost("api/subscriptions/refresh", (RefreshSubscriptionRequest r) =>
{
    lock (gate)
    {
        if (!accounts.TryGetValue(r.Email?.Trim() ?? "", out var a)) return new SubscriptionStatusDto(false, "none", 0);
        if (a.Record.BoundDeviceHash is not null && a.Record.BoundDeviceHash != r.DeviceHash)
            return new SubscriptionStatusDto(false, "bound_elsewhere", 0);
        var active = a.Record.ExpiresAtUtc > DateTime.UtcNow;
        return new SubscriptionStatusDto(active, active ? "active" : "expired", DaysLeft(a.Record.ExpiresAtUtc));
    }
});
app.MapGet("api/subscriptions/company-eligibility", (string email) =>
{
    lock (gate)
        return IsActiveCompany(email)
            ? new CompanyLicenseEligibilityDto(true, "Company license is active.", SubscriptionPricing.ExtractDomain(email))
            : new CompanyLicenseEligibilityDto(false, "An active company license is required before purchasing workstation licenses.",
                SubscriptionPricing.ExtractDomain(email));
});

// Billing: payments stay unpaid; only test/payments/{reference}/paid confirms one.
app.MapGet("api/billing/workstation-quote", (int seats) =>
    seats is < 1 or > SubscriptionPricing.MaxWorkstationSeatsPerOrder
        ? Problem(400, $"Seat count must be 1 to {SubscriptionPricing.MaxWorkstationSeatsPerOrder}.")
        : Results.Ok(SubscriptionPricing.BuildWorkstationQuote(seats)));
app.MapPost("api/billing/initialize", (InitializePaymentRequest r, HttpRequest http) =>
{
    if (string.IsNullOrWhiteSpace(r.Email)) return Problem(400, "Email is required.");
    var child = string.Equals(r.ProductType, SubscriptionPricing.TierChild, StringComparison.OrdinalIgnoreCase);
    long amount = SubscriptionPricing.CompanyLicenseKobo;
    decimal rate = 0m;
    lock (gate)
    {
        if (child)
        {
            if (!IsActiveCompany(r.ParentCompanyEmail ?? r.Email))
                return Problem(400, "An active company license is required before purchasing workstation licenses.");
            if (r.SeatCount is < 1 or > SubscriptionPricing.MaxWorkstationSeatsPerOrder)
                return Problem(400, $"Seat count must be 1 to {SubscriptionPricing.MaxWorkstationSeatsPerOrder}.");
            if ((r.InvitedEmails?.Count ?? 0) != r.SeatCount) return Problem(400, "Give one invited email per workstation seat.");
            amount = SubscriptionPricing.WorkstationOrderTotalKobo(r.SeatCount);
            rate = SubscriptionPricing.WorkstationDiscountRate(r.SeatCount);
        }
        else if (!string.IsNullOrWhiteSpace(r.TrialOfferToken))
        {
            if (!TrialOfferToken.TryValidate(r.TrialOfferToken, r.DeviceHash, DateTime.UtcNow, out _, out var error))
                return Problem(400, error ?? "invalid trial-offer token");
            amount = SubscriptionPricing.TrialOfferCompanyLicenseKobo;
            rate = SubscriptionPricing.TrialOfferDiscountRate;
        }
        var reference = "VNX-" + NewToken()[..16].ToUpperInvariant();
        payments[reference] = new Payment(reference, r with { ProductType = child ? SubscriptionPricing.TierChild : SubscriptionPricing.TierCompany },
            amount, rate);
        return Results.Ok(new InitializePaymentResponse(reference,
            CheckoutRouting.BuildPublicCheckoutUrl(reference, apiOrigin: BaseUrl(http)), amount, rate));
    }
});
app.MapPost("api/billing/complete/{reference}", (string reference) =>
{
    lock (gate)
    {
        if (!payments.TryGetValue(reference.Trim(), out var p))
            return new CompletePaymentResult(false, "not_found", "", "No payment with this reference was found.");
        var r = p.Request;
        if (!p.Paid)
            return new CompletePaymentResult(false, "pending", r.Email, "Payment has not been confirmed yet.", false, r.ProductType);
        return r.ProductType == SubscriptionPricing.TierChild
            ? new CompletePaymentResult(true, "invites_sent", r.Email, $"{p.Invites.Count} workstation invitations sent.", true,
                r.ProductType, p.Invites.Count)
            : new CompletePaymentResult(true, "active", r.Email, "Company account activated.", false, r.ProductType);
    }
});
app.MapGet("api/billing/checkout-sessions/{reference}", (string reference) =>
{
    lock (gate)
        return payments.TryGetValue(reference, out var p)
            ? Results.Content($"<html><body><h1>Checkout {p.Reference}</h1><p>{p.Request.ProductType} licence, " +
                $"{SubscriptionPricing.FormatNairaFromKobo(p.AmountKobo)}: {(p.Paid ? "paid" : "not paid")}.</p>" +
                "<p>This stand-in server takes no payments.</p></body></html>", "text/html")
            : Results.NotFound();
});

// Sync: last writer (by UpdatedAtUtc) wins; pulls return what the server received after `since`.
app.MapPost("api/sync/reports", (ReportSyncPushRequest r) =>
{
    lock (gate)
    {
        if (reports.TryGetValue(r.ReportId, out var known) && known.Item.UpdatedAtUtc > r.UpdatedAtUtc)
            return new ReportSyncPushResponse(false, $"The server holds a newer version ({known.Item.UpdatedAtUtc:O}).");
        reports[r.ReportId] = (new ReportSyncItem(r.ReportId, r.WellId, r.ReportJson, r.UpdatedAtUtc, IsDelete(r.Action)), DateTime.UtcNow);
        return new ReportSyncPushResponse(true);
    }
});
app.MapGet("api/sync/reports", (Guid? wellId, DateTime? since) =>
{
    lock (gate)
        return new ReportSyncPullResponse(reports.Values
            .Where(x => (wellId is null || x.Item.WellId == wellId) && (since is null || x.ReceivedAtUtc > since.Value.ToUniversalTime()))
            .OrderBy(x => x.ReceivedAtUtc).Select(x => x.Item).ToList());
});
app.MapPost("api/sync/wells", (WellSyncPushRequest r) =>
{
    lock (gate)
    {
        if (wells.TryGetValue(r.WellId, out var known) && known.Item.UpdatedAtUtc > r.UpdatedAtUtc)
            return new WellSyncPushResponse(false, $"The server holds a newer version ({known.Item.UpdatedAtUtc:O}).");
        wells[r.WellId] = (new WellSyncItem(r.WellId, r.WellJson, r.UpdatedAtUtc, IsDelete(r.Action)), DateTime.UtcNow);
        return new WellSyncPushResponse(true);
    }
});
app.MapGet("api/sync/wells", (DateTime? since) =>
{
    lock (gate)
        return new WellSyncPullResponse(wells.Values
            .Where(x => since is null || x.ReceivedAtUtc > since.Value.ToUniversalTime())
            .OrderBy(x => x.ReceivedAtUtc).Select(x => x.Item).ToList());
});

// Mobile pairing: the signed-in account creates a one-time token; the phone claims it and becomes a paired device.
app.MapPost("api/mobile/pair", (MobilePairCreateRequest r, HttpRequest http) =>
{
    lock (gate)
    {
        if (Caller(http) is not { } email) return Results.Unauthorized();
        var pairing = new Pairing(NewToken(), email, r.WorkstationName, r.Wells ?? [], DateTime.UtcNow.AddMinutes(10));
        pairings[pairing.Token] = pairing;
        return Results.Ok(new MobilePairCreateResponse(pairing.Token, $"{BaseUrl(http)}/api/mobile/pair/{pairing.Token}",
            pairing.ExpiresAtUtc, email, pairing.Wells.Count));
    }
});
app.MapGet("api/mobile/devices", (HttpRequest http) =>
{
    lock (gate)
        return Caller(http) is { } email
            ? Results.Ok(devices.Where(d => d.Email == email).Select(d => d.Device).ToList())
            : Results.Unauthorized();
});
app.MapDelete("api/mobile/devices/{id}", (string id, HttpRequest http) =>
{
    lock (gate)
    {
        if (Caller(http) is not { } email) return Results.Unauthorized();
        return devices.RemoveAll(d => d.Email == email && d.Device.DeviceId == id) > 0 ? Results.NoContent() : Results.NotFound();
    }
});
app.MapGet("api/mobile/pair/{token}", (string token) =>
{
    lock (gate)
        return pairings.TryGetValue(token, out var p) && p.ExpiresAtUtc > DateTime.UtcNow ? Results.Ok(p) : Results.NotFound();
});
app.MapPost("api/mobile/pair/{token}/claim", (string token, MobileClaimRequest r) =>
{
    lock (gate)
    {
        if (!pairings.Remove(token, out var p) || p.ExpiresAtUtc <= DateTime.UtcNow) return Results.NotFound();
        var device = new MobilePairedDevice(Guid.NewGuid().ToString("N"), r.DeviceName, DateTime.UtcNow);
        devices.Add((p.Email, device));
        return Results.Ok(device);
    }
});

// Cloud AI: no model here, so the content comes back as given and not enhanced.
app.MapPost("api/ai/enhance", (MudAiEnhanceRequest r) => new MudAiEnhanceResponse(r.LocalContent, false));
app.MapPost("api/ai/chat", (MudAiChatApiRequest r) => new MudAiChatApiResponse(r.Message, false));

// Releases: published by a test; the body is shaped like GitHub's release JSON.
object ReleaseJson(Release r, HttpRequest http) => new
{
    tag_name = r.Tag, html_url = $"{BaseUrl(http)}/api/releases/{Uri.EscapeDataString(r.Tag)}", body = r.Notes,
    draft = false, prerelease = false, published_at = r.PublishedAtUtc,
    assets = new[] { new { name = $"VeldaNex-{r.Tag}.zip", size = r.Zip.Length,
        browser_download_url = $"{BaseUrl(http)}/api/releases/{Uri.EscapeDataString(r.Tag)}/download", digest = "sha256:" + r.Sha256 } },
};
app.MapGet("api/releases/latest", (HttpRequest http) =>
{
    lock (gate) return releases.Count == 0 ? Results.NotFound() : Results.Ok(ReleaseJson(releases[^1], http));
});
app.MapGet("api/releases/{tag}", (string tag, HttpRequest http) =>
{
    lock (gate) return releases.FindLast(x => x.Tag == tag) is { } r ? Results.Ok(ReleaseJson(r, http)) : Results.NotFound();
});
app.MapGet("api/releases/{tag}/download", (string tag) =>
{
    lock (gate) return releases.FindLast(x => x.Tag == tag) is { } r
        ? Results.File(r.Zip, "application/zip", $"VeldaNex-{r.Tag}.zip") : Results.NotFound();
});

// WITSML store (SOAP).
app.MapPost("witsml/store", async (HttpRequest http) =>
{
    var (status, xml) = witsml.Handle(await new StreamReader(http.Body).ReadToEndAsync());
    return Results.Text(xml, "text/xml; charset=utf-8", Encoding.UTF8, status);
});

// Test-only calls, mapped only when the server is started with `--test-routes on` (the tests do).
if (app.Configuration["test-routes"] == "on")
{
    app.MapPost("test/accounts", (CreateSubscriberRequest r, int? days) =>
    {
        if (string.IsNullOrWhiteSpace(r.Email) || string.IsNullOrEmpty(r.Password)) return Problem(400, "Email and Password are required.");
        lock (gate)
            return Results.Ok(AddAccount(r.Email, r.Password, r.LicenseTier ?? SubscriptionPricing.TierCompany, r.ParentCompanyEmail,
                DateTime.UtcNow.AddDays(days ?? SubscriptionPricing.TermDays)));
    });
    app.MapPost("test/payments/{reference}/paid", (string reference) =>
    {
        lock (gate)
        {
            if (!payments.TryGetValue(reference, out var p)) return Results.NotFound();
            var r = p.Request;
            if (!p.Paid && r.ProductType == SubscriptionPricing.TierChild)
                foreach (var email in r.InvitedEmails ?? [])
                    p.Invites.Add(new WorkstationInviteRecord(email.Trim(), NewToken()[..12], r.ParentCompanyEmail ?? r.Email, p.Reference,
                        DateTime.UtcNow, DateTime.UtcNow.AddDays(14), false));
            else if (!p.Paid)
            {
                var start = accounts.TryGetValue(r.Email.Trim(), out var a) && a.Record.ExpiresAtUtc > DateTime.UtcNow ? a.Record.ExpiresAtUtc : DateTime.UtcNow;
                AddAccount(r.Email, r.CompanyPassword ?? "", SubscriptionPricing.TierCompany, null, start.AddDays(SubscriptionPricing.TermDays));
            }
            p.Paid = true;
            return Results.Ok(new { p.Reference, p.Paid, r.Email, r.ProductType, p.AmountKobo, p.Invites });
        }
    });
    app.MapPost("test/releases", async (string tag, string? notes, HttpRequest http) =>
    {
        using var buffer = new MemoryStream();
        await http.Body.CopyToAsync(buffer);
        if (buffer.Length == 0) return Problem(400, "The request body must be the release zip.");
        var release = new Release(tag, notes ?? "", buffer.ToArray(), Convert.ToHexString(SHA256.HashData(buffer.ToArray())).ToLowerInvariant(),
            DateTime.UtcNow);
        lock (gate) releases.Add(release);
        return Results.Ok(ReleaseJson(release, http));
    });
}

app.Run();

namespace Server
{
    sealed class Payment(string reference, InitializePaymentRequest request, long amountKobo, decimal discountRate)
    {
        public string Reference { get; } = reference;
        public InitializePaymentRequest Request { get; } = request;
        public long AmountKobo { get; } = amountKobo;
        public decimal DiscountRate { get; } = discountRate;
        public bool Paid { get; set; }
        public List<WorkstationInviteRecord> Invites { get; } = [];
    }

    sealed record Pairing(string Token, string Email, string WorkstationName, IReadOnlyList<MobilePairWell> Wells, DateTime ExpiresAtUtc);
    sealed record Release(string Tag, string Notes, byte[] Zip, string Sha256, DateTime PublishedAtUtc);

    // Wire shapes of App.Core.Mobile (this server does not reference App.Core).
    sealed record MobilePairWell(string Id, string Name);
    sealed record MobilePairCreateRequest(IReadOnlyList<MobilePairWell> Wells, string WorkstationName);
    sealed record MobilePairCreateResponse(string PairToken, string InstallUrl, DateTime ExpiresAtUtc, string Email, int WellCount);
    sealed record MobilePairedDevice(string DeviceId, string DeviceName, DateTime? PairedAtUtc);
    sealed record MobileClaimRequest(string DeviceName);
}
