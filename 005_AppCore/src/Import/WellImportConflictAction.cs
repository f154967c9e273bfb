/*
 * Lists the choices for an imported well that clashes with an existing one: cancel, rename or
 * replace.
 */
namespace App.Core.Import;

public enum WellImportConflictAction
{
    Cancel,
    Rename,
    Replace
}
