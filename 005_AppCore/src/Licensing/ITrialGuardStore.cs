/*
 * Reads and writes the trial guard record; TryRead's bool tells whether a record was read.
 */
namespace App.Core.Licensing;

public interface ITrialGuardStore
{
    bool TryRead(out TrialGuardRecord? record);
    void Write(TrialGuardRecord record);
}
