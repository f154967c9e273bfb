/*
 * A report editor tab loads a report with its well, writes edits back through ApplyTo, and can be
 * switched to read-only.
 */
using VeldaNex.Core.Entities;

namespace App.Core.Data;

public interface IReportTab
{
    void Load(DailyReport report, Well well);
    void ApplyTo(DailyReport report);
    void SetReadOnly(bool readOnly);
}
