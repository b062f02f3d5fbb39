/*
 * Exposes the platform SecureStorage static calls through the ISecureStorage interface, each
 * member forwarding directly so callers can be given a substitute.
 */
namespace Ralsanex.CalvaVel.App.Services.Storage;

[ExcludeFromCodeCoverage]
public class SecureStorageService : ISecureStorage
{
    public Task<string> GetAsync(string key) => SecureStorage.GetAsync(key);
    public Task SetAsync(string key, string value) => SecureStorage.SetAsync(key, value);
    public bool Remove(string key) => SecureStorage.Remove(key);
    public void RemoveAll() => SecureStorage.RemoveAll();
}
