/*
 * Empty generic base for repository messages, tied to the model type.
 */
namespace Ralsanex.Common.Repositories
{
    public class RepositoryEvent<T>
    {
    }
}
