/*
 * Returns the local database key as raw bytes.
 */
namespace SyneLix.IBDDiskApp.Contracts.Native
{
    public interface ISecurity
    {
        byte[] GetDatabaseKey();
    }
}
