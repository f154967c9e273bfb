/*
 * Supplies the data directory and database file paths, with a call to make sure the directories
 * exist.
 */
namespace App.Core.Data;

public interface IDataPathProvider
{
    string DataDirectory { get; }
    string DatabaseFile { get; }
    void EnsureDirectories();
}
