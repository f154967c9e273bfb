/*
 * Lists the states a license can be in: active, revoked, expired or suspended.
 */
namespace App.Core.Licensing;

public enum LicenseStatus
{
    Active,
    Revoked,
    Expired,
    Suspended
}
